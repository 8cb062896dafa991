/*
 * Pairs a playlist item with StartTime and EndTime; nothing checks that StartTime precedes
 * EndTime.
 */
using System;

namespace JalleRio.Alnofen.CarmenSystem.API.VTRec.Data
{
    public class VTRecReadAudioDataRequest
    {
        public VTRecPlaylistItemDataResponse VTRecPlaylistItemData { get; set; }
        public TimeSpan StartTime { get; set; }
        public TimeSpan EndTime { get; set; }
    }
}
