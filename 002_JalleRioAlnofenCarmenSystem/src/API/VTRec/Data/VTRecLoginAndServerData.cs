/*
 * Holds login credentials, a client GUID, the client version with a flag marking it unsupported,
 * and four integer server settings for VT recording, all as plain settable properties.
 */
using System;

namespace JalleRio.Alnofen.CarmenSystem.API.VTRec.Data
{
    public class VTRecLoginAndServerData
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public Guid GuidId { get; set; }

        public string ClientVersion { get; set; }
        public bool ClientVersionNotSupported { get; set; }

        /// <summary>
        /// The four ServerConfig values are bare integers; nothing here enforces a unit or range.
        /// </summary>
        public int ServerConfigVTRecMixSpeed { get; set; }
        public int ServerConfigVTRecBackgroundAudioStreams { get; set; }
        public int ServerConfigVTRecIntroCompensation { get; set; }
        public int ServerConfigVTRecOuttroCompensation { get; set; }
    }
}
