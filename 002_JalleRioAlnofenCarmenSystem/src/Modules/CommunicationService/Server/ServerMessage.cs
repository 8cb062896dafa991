/*
 * Exposes a static NewMessageEvent and a ServerRunning check that always returns true.
 */
using System.Net.Sockets;

namespace JalleRio.Alnofen.CarmenSystem.Modules.CommunicationService.Server
{
    public class ServerMessage
    {
        public static event NewMessageDelegate NewMessageEvent;

        public bool ServerRunning()
        {
            return true;
        }
    }
}
