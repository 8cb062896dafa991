/*
 * Manages event playlists held in ServerData.Default.ToPlayItemsAsEvent, a map from playlist id to
 * its list of server playlist items. A lookup finds the first playlist that holds an item with a
 * given id. Adding, removing and clearing call SetForEventIsChanged on each item they touch.
 */
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2
{
    public class EventPlaylistSupport
    {
        #region Public & Private Methods
        /// <summary>
        /// Returns the key of the first playlist that holds an item with this id, or Guid.Empty
        /// when there is none. The match is by ID, not by reference.
        /// </summary>
        public static Guid GetEventPlaylistIDWhereItemIsMember(Guid ServerplaylistData)
        {
            Guid playlistId = Guid.Empty;

            foreach (var dix in ServerData.Default.ToPlayItemsAsEvent)
            {
                if (dix.Value.Where(a => (a.ID == ServerplaylistData)).Count() > 0)
                {
                    playlistId = dix.Key;
                    break;
                }
            }

            return playlistId;
        }

        public static bool IsSetForEvent(serverplaylistData ServerplaylistData)
        {
            return GetEventPlaylistIDWhereItemIsMember(ServerplaylistData.ID) != Guid.Empty;
        }

        public static void RemovePlaylistItemFromEventPlaylists(serverplaylistData ServerplaylistData)
        {
            Guid playlistId = GetEventPlaylistIDWhereItemIsMember(ServerplaylistData.ID);
            if (playlistId != Guid.Empty)
            {
                // Only the first matching playlist is changed. List.Remove matches by the type's
                // Equals, whereas the lookup matched by ID.
                ServerData.Default.ToPlayItemsAsEvent[playlistId].Remove(ServerplaylistData);
                ServerplaylistData.SetForEventIsChanged();
            }
        }

        public static void CreatePlaylist(Guid PlaylistId)
        {
            // Dictionary.Add throws an ArgumentException when a playlist with this id already
            // exists.
            ServerData.Default.ToPlayItemsAsEvent.Add(PlaylistId, new List<serverplaylistData>());
        }

        public static void AddToPlaylist(Guid PlaylistId, List<serverplaylistData> ServerplaylistData)
        {
            // The indexer throws a KeyNotFoundException unless CreatePlaylist was called for this
            // id. Items are not removed from any other event playlist they already belong to.
            ServerData.Default.ToPlayItemsAsEvent[PlaylistId].AddRange(ServerplaylistData);
            foreach (var item in ServerplaylistData)
            {
                item.SetForEventIsChanged();
            }
        }

        public static void ClearPlaylist(Guid PlaylistId)
        {
            // The ids are copied with ToList before the entry is removed, because the Where is
            // lazy and reads the playlist that the next line deletes. An unknown id throws a
            // KeyNotFoundException here.
            var wheres = serverplaylistAdmin.ServerPlaylistBindingList.Where(a => ServerData.Default.ToPlayItemsAsEvent[PlaylistId].Contains(a));
            var sel = wheres.Select(a => new { ID = a.ID }).ToList();

            ServerData.Default.ToPlayItemsAsEvent.Remove(PlaylistId);

            foreach (var id in sel)
            {
                // Each item is looked up again in the binding list, and items no longer there are
                // skipped.
                serverplaylistData serverplaylistData = serverplaylistAdmin.ServerPlaylistBindingList.Where(a => (a.ID == id.ID)).FirstOrDefault();
                if (serverplaylistData != null)
                {
                    serverplaylistData.SetForEventIsChanged();
                }
            }
        }
        #endregion
    }
}
