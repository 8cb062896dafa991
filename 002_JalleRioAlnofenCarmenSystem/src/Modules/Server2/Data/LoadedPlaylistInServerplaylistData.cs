/*
 * Wraps a loaded playlist with two flags, one marking it for removal and one for whether it shows
 * on the user interface, and exposes the playlist's date-hour and formats directly.
 */
using System;
using Alnofen.DataModel;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data
{
    public class LoadedPlaylistInServerplaylistData
    {
        public LoadedPlaylistInServerplaylistData(playlists pPlaylist)
        {
            Playlist = pPlaylist;
            // New wrappers start hidden, and MustRemoved keeps its default of false.
            ShowOnUserInterface = false;
        }

        public playlists Playlist { get; private set; }

        public DateTime DateHourPlaylist
        {
            get { return Playlist.datehour; }
        }

        public formats GetFormats
        {
            get { return Playlist.formats; }
        }

        public bool MustRemoved { get; set; }

        public bool ShowOnUserInterface { get; set; }
    }
}
