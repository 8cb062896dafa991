/*
 * Data carriers for server playlist timing: PlaylistItemModel holds one item's UTC play time, text
 * and position, and PlayHourDataModel carries the requested hour in and receives the computed
 * offsets back.
 */
using System;
using JalleRio.Alnofen.CarmenSystem.API.Server;

namespace JalleRio.Alnofen.CarmenSystem.API.Server.Data
{
    public class PlaylistItemModel
    {
        public DateTime PlayTimeUtc { get; set; }

        public string Description { get; set; }

        public int Position { get; set; }
    }

    public class PlayHourDataModel
    {
        public DateTime PlayHourUtc { get; set; }
        public DateTime StartHourUtc { get; set; }

        /// <summary>
        /// Always zero, because every offset in this model is measured from StartHourUtc.
        /// </summary>
        public TimeSpan StartTijdsein { get { return TimeSpan.Zero; }}

        public TimeSpan StartPlaylist { get; set; }
        public TimeSpan TotalPlayTime { get; set; }

        public TimeSpan StartInternet { get; set; }
        public TimeSpan EndInternet { get; set; }

        public TimeSpan StartRebroadcasting { get; set; }
        public TimeSpan EndRebroadcasting { get; set; }

    }
}
