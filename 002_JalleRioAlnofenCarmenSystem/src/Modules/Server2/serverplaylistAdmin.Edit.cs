/*
 * Edits the server playlist by inserting an audio item, swapping two items, moving one to the end
 * of its hour, removing items, applying mix and fade changes, dropping IsTijdseinItem entries and
 * toggling links. Database changes go through short-lived AlnofenEntities contexts, while
 * ServerPlaylistBindingList holds the in-memory copy that is shifted or trimmed to match. Most
 * edits clear UIUpdate, then call CalculatePlaytimes for the affected hour, then set UIUpdate back
 * to true.
 */
using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;
using JalleRio.Alnofen.CarmenSystem.BusinessEntities;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

using ServerConfig = JalleRio.Alnofen.CarmenSystem.Configuration.ServerConfig;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2
{
    public partial class serverplaylistAdmin
    {
        /// <summary>
        /// Picks the target hour playlist in one of three ways. If the list is empty, it uses the
        /// current UTC hour. If SetOnBelow is set, it uses the playlist of the last Playlist-type
        /// item, or the current hour when there is none. Otherwise it uses the playlist of the item
        /// whose ID is SetOnPositionWithPlaylistIdId, and the new item takes that item's position.
        /// </summary>
        public serverplaylistData InsertPlaylistItem(IAudioItem pAudioItem, bool SetOnTop, bool SetOnBelow, Guid SetOnPositionWithPlaylistIdId)
        {
            serverplaylistData previtem = null;
            serverplaylistData currentitem = null;
            serverplaylistData NewItem = null;

            playlistitems IPlItem = null;
            using (var context = new AlnofenEntities())
            {
                // With proxies off there is no lazy loading, so related collections must be
                // eager-loaded with Include, as the playlist queries below do.
                context.Configuration.ProxyCreationEnabled = false;

                //------------------------------------------------------
                IPlItem = PlaylistItemBE.CreatePlaylistItem(PlaylistItemBE.GetTypeByAudioItem(pAudioItem), pAudioItem, null, null, PlaylistItemPanicStatus.PlaylistItemPanic, context);
                //------------------------------------------------------

                playlists hourplaylist = null;
                // Stays null unless the item is inserted at an existing item's position.
                byte? setonpos = null;

                if (ServerPlaylistBindingList.Count == 0)
                {
                    hourplaylist = playlistBE.GetPlaylist(ServerData.Default.CurrentHourUtc, context);
                }
                else if (SetOnBelow)
                {
                    previtem = ServerPlaylistBindingList.Where(a => a.Type == ServerPlaylistTypeEnum.Playlist).LastOrDefault();
                    if (previtem == null)
                    {
                        hourplaylist = playlistBE.GetPlaylist(ServerData.Default.CurrentHourUtc, context);
                    }
                    else
                    {

                        hourplaylist = context.playlists.Include("playlistitems").Include("systemeditions").First(a => a.id == previtem.Playlist.id);
                    }
                }
                else
                {
                    //-- insert at current position
                    currentitem = ServerPlaylistBindingList.Where(a => a.ID == SetOnPositionWithPlaylistIdId).FirstOrDefault();
                    if (currentitem is null)
                    {
                        // Callers must handle null when the target ID is not in the list; this
                        // return comes before anything is saved or shifted.
                        return null;
                    }
                    setonpos = currentitem.PlaylistItem.position;
                    hourplaylist = context.playlists.Include("playlistitems").Include("systemeditions").First(a => a.id == currentitem.Playlist.id);
                }
                playlistBE.InsertPlaylistItem(hourplaylist, setonpos, IPlItem);
                context.playlistitems.Add(IPlItem);
                // The new row is saved before serverplaylistData is built from it with the same
                // context.
                context.SaveChanges();
                UIUpdate = false;

                NewItem = new serverplaylistData(IPlItem, true, context, pAudioItem);
            }

            //------------------------------------------------------
            // Get Server position
            //------------------------------------------------------
            int srvplpos = ServerPlaylistBindingList.Count;
            // By default the new item goes after the last in-memory entry. When inserting at
            // currentitem it takes that item's server position, so currentitem and everything
            // after it move down. For example, currentitem at 3 moves to 4, its successor from 4
            // to 5, and the new item gets 3.
            if (currentitem != null)
            {
                srvplpos = currentitem.PositionServerPlaylist;
            }

            // Shift in memory every item at or after the insert spot down one place, last first,
            // so the new item can take srvplpos without two items sharing a position.
            foreach (serverplaylistData pl in ServerPlaylistBindingList.Where(x => x.PositionServerPlaylist >= srvplpos).OrderByDescending(x => x.PositionServerPlaylist))
            {
                pl.PositionServerPlaylist += 1;
                // Only entries from the same hour playlist as currentitem get their playlist
                // position bumped. When appending, currentitem is null and no playlist positions
                // change.
                if (pl.IsPlaylistAudioItem && currentitem != null && pl.Playlist.id.Equals(currentitem.Playlist.id))
                {
                    pl.PlaylistItem.position += 1;
                }
            }

            NewItem.PositionServerPlaylist = srvplpos;

            // The server position must be set before the item is added to the list.
            AddToServerplaylist(NewItem);

            //------------------------------------------------------
            // Handle LinkGroup 
            if (previtem != null && previtem.IsLinked)
            {
                //------------------------------------------------------
                serverplaylistData.LinkOption linkoption;
                // previtem is set only in the SetOnBelow case. If the entry right after it is
                // linked in the same group, the new item continues the group; otherwise it is
                // marked as the group's end.
                serverplaylistData nextitem = ServerPlaylistBindingList.Where(x => x.PositionServerPlaylist == previtem.PositionServerPlaylist + 1).FirstOrDefault();
                if (nextitem is not null && nextitem.IsLinked && nextitem.LinkGroup.Equals(previtem.LinkGroup.Value) == true)
                {
                    linkoption = serverplaylistData.LinkOption.LinkFollow;

                }
                else
                {
                    linkoption = serverplaylistData.LinkOption.LinkEnd;
                }
                if (linkoption != serverplaylistData.LinkOption.NotLinked)
                {
                    NewItem.LinkChange(linkoption, previtem.LinkGroup.Value);
                }
            }
            else if (currentitem != null)
            {
                if (currentitem.IsLinked)
                {
                    // Inserting at the spot of a linked item joins the new item to that item's
                    // group as a follower.
                    NewItem.LinkChange(serverplaylistData.LinkOption.LinkFollow, currentitem.LinkGroup.Value);
                }
            }
            //------------------------------------------------------

            CalculatePlaytimes(NewItem.DateHourPlaylist, "InsertPlaylistitem");

            UIUpdate = true;

            return NewItem;
        }

        /// <summary>
        /// Does nothing unless the two items differ, are both playlist audio items and belong to
        /// the same playlist. Link option and group are exchanged first, so each link setting stays
        /// with its slot rather than travelling with the audio.
        /// </summary>
        public void SwitchPlaylistItems(serverplaylistData pSwitchItem1, serverplaylistData pSwitchItem2)
        {
            if (pSwitchItem1.Equals(pSwitchItem2)) { return; }
            if (pSwitchItem1.IsPlaylistAudioItem == false || pSwitchItem2.IsPlaylistAudioItem == false ) { return; }
            if (pSwitchItem1.Playlist.id.Equals(pSwitchItem2.Playlist.id) == false) { return; 

        }

            var link = pSwitchItem1.Link;
            var linkGroup = pSwitchItem1.LinkGroup;
            pSwitchItem1.LinkChange(pSwitchItem2.Link, pSwitchItem2.LinkGroup);
            pSwitchItem2.LinkChange(link, linkGroup);
            using (var context = new AlnofenEntities())
            {
                // The cached PlaylistItem objects are not tracked by this context, so the swapped
                // positions are copied onto these freshly loaded rows, which SaveChanges writes. A
                // row not found in the database is skipped.
                var i1 = context.playlistitems.Where(a => a.id == pSwitchItem1.PlaylistItem.id).FirstOrDefault();
                var i2 = context.playlistitems.Where(a => a.id == pSwitchItem2.PlaylistItem.id).FirstOrDefault();
                playlistBE.SwitchPlaylistItems(pSwitchItem1.PlaylistItem, pSwitchItem2.PlaylistItem);
                if (i1 != null) i1.position = pSwitchItem1.PlaylistItem.position;
                if (i2 != null) i2.position = pSwitchItem2.PlaylistItem.position;
                context.SaveChanges();
            }
            UIUpdate = false;

            // Both items share one playlist, so recalculating from the first item's hour covers
            // both.
            CalculatePlaytimes(pSwitchItem1.DateHourPlaylist, "SwitchPlaylistItems");

            UIUpdate = true;


        }
        /// <summary>
        /// Swaps the item with the entry that has the highest PositionPlaylist in the same hour, so
        /// that entry takes the moved item's old slot. If the item is already last, the swap
        /// returns early because both arguments are equal.
        /// </summary>
        public void MovePlaylistItemToEnd(serverplaylistData pSwitchItem)
        {
            var i = ServerPlaylistBindingList.Where(a => a.DateHourPlaylist == pSwitchItem.DateHourPlaylist).OrderBy(a=>a.PositionPlaylist).LastOrDefault();
            if (i != null)
                SwitchPlaylistItems(pSwitchItem, i);
        }
        /// <summary>
        /// IDs not found in the list are skipped. Each found item is unlinked first, then removed
        /// from memory. Its database rows are deleted only if it has a Serverplaylist record and
        /// the server is not in Slave mode.
        /// </summary>
        public void RemovePlaylistItem(List<Guid> pRemoveItems)
        {
            UIUpdate = false;
            DateTime? recalculateFromView = null;
            foreach (Guid itemid in pRemoveItems)
            {
                var item = ServerPlaylistBindingList.FirstOrDefault(a => a.ID == itemid);
                if (item != null)
                {
                    if (item.IsLinked) LinkToggle(item);
                    // In Slave mode items leave only the in-memory list, and recalculateFromView
                    // stays null for them.
                    if (item.Serverplaylist != null && ServerConfiguration.Default.AutomaatSection.ServerMode != ServerConfig.AutomaatSection.ServerModeEnum.Slave)
                    {
                        // Holds the hour of the last item deleted from the database;
                        // CalculatePlaytimes gets null if none was deleted.
                        recalculateFromView = item.DateHourPlaylist;
                        if (item.IsPlaylistAudioItem == true)
                        {
                            using (var context = new AlnofenEntities())
                            {
                                var pitem = context.playlistitems.Include("serverplaylist").Where(a => a.id == item.PlaylistItem.id).FirstOrDefault();
                                if (pitem != null)
                                {
                                    playlistBE.RemovePlaylistItem(context, pitem);
                                    context.SaveChanges();
                                }
                            }
                        }
                        else if (item.IsCommercialBlockAudioItem == true)
                        {
                            using (AlnofenEntities context = new AlnofenEntities())
                            {
                                // The whole commercial block containing this item is removed,
                                // found by the block's id.
                                var pitem = context.playlistcommercialblock.Where(a => a.id == item.PlaylistItemCommercial.PlaylistCommerciaBlock.id).FirstOrDefault();
                                if (pitem != null)
                                {
                                    playlistcommercialblockBE.Remove(context, pitem);
                                }
                                context.SaveChanges();
                            }
                        }
                        else if (item.IsInfoBlockAudioItemButNotPingle == true)
                        {
                            {
                                using (var context = new AlnofenEntities())
                                {
                                    // The whole info-plan block containing this item is removed,
                                    // found by the block's id.
                                    var pitem = context.playlistinfoplan.Where(a => a.id == item.PlaylistInfoplanItem.PlaylistInfoPlanBlock.id).FirstOrDefault();
                                    if (pitem != null)
                                    {
                                        playlistinfoplanBE.Remove(context, pitem, true);
                                    }
                                    context.SaveChanges();
                                }
                                
                            }
                        }

                        // The serverplaylist row is deleted in its own context after the
                        // type-specific rows, for every item type.
                        using (var context = new AlnofenEntities())
                        {
                            var sitem = context.serverplaylist.Where(a => a.id == item.ID).FirstOrDefault();
                            if (sitem != null) { context.serverplaylist.Remove(sitem); }
                            context.SaveChanges();
                        }
                    }

                    RemoveFromServerplaylist(item, true);
                }
            }
            CalculatePlaytimes(recalculateFromView, "RemovePlaylistItem");
            UIUpdate = true;

        }
        /// <summary>
        /// Recalculates from the hour of the last item in the list; an empty list passes null.
        /// </summary>
        public void MixAndFadeDataChanged(List<serverplaylistData> srvplitemschanged)
        {

            DateTime? recalculateFromView = null;
            foreach (var item in srvplitemschanged)
            {
                recalculateFromView = item.DateHourPlaylist;
                SetDatasourceData(item, item.IsPlayed, item.Status == ServerPlaylistStatusEnum.Read_only);
            }
            CalculatePlaytimes(recalculateFromView, "MixAndFadeDataChanged");
        }
        public void TijdseinPlayDone()
        {

            LogData("TijDseinPlayDone", null);
            UIUpdate = false;
            // ToList takes a snapshot, so items can be removed from ServerPlaylistBindingList
            // while looping. Entries are removed only from memory, with false passed instead of
            // the true used in RemovePlaylistItem.
            foreach (var tsitem in ServerPlaylistBindingList.Where(x => x.DateHourPlaylist.Equals(ServerData.Default.CurrentHourUtc) && x.IsTijdseinItem).ToList())
            {
                var i = ServerPlaylistBindingList.First(x => x.ID.Equals(tsitem.ID));
                RemoveFromServerplaylist(i, false);
            }
            UIUpdate = true;

        }
        /// <summary>
        /// Calls the full overload with both flags false and with empty lists, whose filled
        /// contents are discarded here.
        /// </summary>
        public void LinkToggle(serverplaylistData pSrvData )
        {
            List<serverplaylistLinkData> previousLinkedItems = new List<serverplaylistLinkData>();
            List<serverplaylistLinkData> linkEndItems = new List<serverplaylistLinkData>();
            LinkToggle(pSrvData, false, false, ref previousLinkedItems, ref linkEndItems);
        }

    }
}
