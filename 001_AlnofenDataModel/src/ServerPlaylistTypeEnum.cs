/*
 * Kinds of server playlist entry, numbered 0 to 9. They are a plain item and a tijdsein item, then
 * a commercial item with start, between and end pingel kinds, then the same four kinds for
 * infoplan. The aliases below reuse these numbers under other names.
 */
using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
	public enum ServerPlaylistTypeEnum
    {
        PlaylistItem = 0,
        TijdseinPlaylistItem = 1,
        CommercialPlaylistItem = 2,
        CommercialPingelStart = 3,
        CommercialPingelBetween = 4,
        CommercialPingelEnd = 5,
        InfoplanPlaylistItem = 6,
        InfoplanPlaylistItemStart = 7,
        InfoplanPlaylistItemBetween = 8,
        InfoplanPlaylistItemEnd = 9,
        // The names the server code uses for the same kinds.
        Playlist = PlaylistItem,
        Automaat = PlaylistItem,
        Tijdsein = TijdseinPlaylistItem,
        CommercialBlock = CommercialPlaylistItem,
        CampagnePingle = CommercialPingelStart,
        CampagnePingleOptional = CommercialPingelBetween,
        /// <summary>
        /// Aliases map by number, so CampagneAudioFile is 5 and InfoPlanPingle is 9.
        /// </summary>
        CampagneAudioFile = CommercialPingelEnd,
        InfoPlanSpot = InfoplanPlaylistItem,
        InfoPlanPlaceholderPingle = InfoplanPlaylistItemStart,
        InfoPlanPlaceholderPingleOptional = InfoplanPlaylistItemBetween,
        InfoPlanPingle = InfoplanPlaylistItemEnd
    }
}
