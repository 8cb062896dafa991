/*
 * Handler shape passing a list of new message strings for the user.
 */
using System.Collections.Generic;

namespace JalleRio.Alnofen.CarmenSystem;

public delegate void ServerControlNewMessagesForUserDelegate(object sender, List<string> Messages);
