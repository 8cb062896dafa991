/*
 * Handler shape passing a network message and its EventLogEntryType severity.
 */
using System.Diagnostics;

namespace JalleRio.Alnofen.CarmenSystem;

public delegate void NetworkCommunicationMessageDelegate(object sender, string Message, EventLogEntryType TypeMessage);
