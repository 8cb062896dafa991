/*
 * Read view of a scheduled play entry: its hour and play time, whether it is a playlist, tijdsein
 * or event entry, its play state and its position in the server playlist. Only PlayTime can be
 * set.
 */
using System;

namespace Alnofen.DataModel.Interfaces
{
	public interface IPlayTime
    {
        DateTime DateHour { get; }

        DateTime PlayTime { get; set; }

        bool IsTijdseinItem { get; }

        bool IsPlaylistItem { get; }

        bool IsEvent { get; }

        playlistitems PlaylistItem { get; }

        tijdsein_playlistitem TijdseinPlaylistItem { get; }

        bool IsPlaying { get; }

        TimeSpan CurrentPlayPosition { get; }

        bool IsPlayed { get; }

        bool Available { get; }

        int PositionServerPlaylist { get; }
    }
}
