/*
 * Wraps a playlistitems row as an IPlayTime for CalculatePlayTimes. It is never a tijdsein item or
 * event, never playing or played, and always available, with a zero play position. Its PlayTime is
 * therefore always set from the running cursor, its length comes from PlaylistItemBE, and its
 * order comes from the row's position.
 */
using Alnofen.DataModel.Interfaces;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2;
using System;
using Alnofen.DataModel;

namespace JalleRio.Alnofen.CarmenSystem.Support
{
    public class VTPlaylistItem : IPlayTime
    {
        public VTPlaylistItem(playlistitems plitem, DateTime dateHour)
        {
            PlaylistItem = plitem;
            DateHour = dateHour;
        }

        public DateTime DateHour { get; }

        public DateTime PlayTime { get; set; }

        public bool IsTijdseinItem => false;

        public bool IsPlaylistItem => true;

        public bool IsEvent => false;

        public playlistitems PlaylistItem { get; }

        public tijdsein_playlistitem TijdseinPlaylistItem => null;

        public bool IsPlaying => false;

        public TimeSpan CurrentPlayPosition => TimeSpan.Zero;

        public bool IsPlayed => false;

        public bool Available => true;

        public int PositionServerPlaylist => PlaylistItem.position;
    }
}
