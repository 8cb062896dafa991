/*
 * Playlist entry whose Playlists list holds further instances of this same type; nothing
 * initializes that list, so it may be null.
 */
using System;
using System.Collections.Generic;

namespace JalleRio.Alnofen.CarmenSystem.API.VTRec.Data
{
    public class VTRecPlaylistDataResponse
    {
        public List<VTRecPlaylistDataResponse> Playlists { get; set; }
        public Guid IDPlaylist { get; set; }
        public DateTime DateHour { get; set; }
        public int TotalItemsNotVTRecorded { get; set; }

        /// <summary>
        /// The two lock flags and LockedByUser are set independently, and nothing keeps them
        /// consistent.
        /// </summary>
        public bool LockedByAnotherUser { get; set; }
        public bool LockedByHimself { get; set; }
        public string LockedByUser { get; set; }
    }
}
