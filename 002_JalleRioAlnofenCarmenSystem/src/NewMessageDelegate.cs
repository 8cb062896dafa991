/*
 * Handler shape passing a ServerMessage from the communication service server.
 */
using JalleRio.Alnofen.CarmenSystem.Modules.CommunicationService.Server;

namespace JalleRio.Alnofen.CarmenSystem;

public delegate void NewMessageDelegate(object sender, ServerMessage Message);
