/*
 * Ties a server playlist entry to a link group id and to the audio player that holds it.
 */
using System;
using JalleRio.Alnofen.CarmenSystem.Audio.Player;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data
{
    public class serverplaylistLinkData
    {
        public serverplaylistData serverplaylistData { get; set; }

        public Guid LinkGroup { get; set; }

        public CarmenAudioPlayer LoadedCarmenAudioPlayer { get; set; }
    }
}
