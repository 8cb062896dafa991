/*
 * Orders the server playlist, computes play times and keeps link groups consistent, and it reacts
 * to player events by updating item state and taking finished items out of the playlist.
 * CalculatePlaytimes renumbers PositionServerPlaylist hour by hour under LockObjectPlaylist,
 * passes the binding list to PlaylistHelpers.CalculatePlayTimes, then repairs the link markers.
 * ItemPlaying and ItemPlayed update the flags of one item and reset the other members of its link
 * group in the same hour when needed. ItemStopped decides whether a stopped item, its link group
 * or its commercial or info block leaves the playlist. CheckPlaylistOnServerTimerTask runs a
 * recalculation that was flagged earlier and removes at most one item per call.
 */
using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;
using log4net;
using JalleRio.Alnofen.CarmenSystem.Audio.Player;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;
using JalleRio.Alnofen.CarmenSystem.Support;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2
{
    public partial class serverplaylistAdmin
    {
        /// <summary>
        /// Rebuilds the order of every item, then play times and link markers. fromDateHour only
        /// appears in the log, so every call processes the complete list.
        /// </summary>
        private void CalculatePlaytimes(DateTime? fromDateHour, string Reason)
        {
            // A server in Slave mode never recalculates.
            if (ServerConfiguration.Default.AutomaatSection.ServerMode == JalleRio.Alnofen.CarmenSystem.Configuration.ServerConfig.AutomaatSection.ServerModeEnum.Slave) return;
            // A call that arrives while a calculation is running returns at once and does not
            // wait. The flag has to be cleared on every exit path, or all later calls would be
            // skipped.
            if (_calculatePlaytimesBusy)
            {
                return;
            }

            _calculatePlaytimesBusy = true;

            // The request flag is cleared before the work starts, so
            // CheckPlaylistOnServerTimerTask sees any request made after this point.
            CalculatePlaylistIsNeeded = false;
            LogData("CalculatePlaytimes. From: " + (fromDateHour.HasValue ? fromDateHour.ToString() : "(complete)"), "Start. Reason: " + Reason);
            // With an empty list the busy flag is reset here because the normal reset at the end
            // is never reached.
            if (ServerPlaylistBindingList.Count == 0)
            {
                _calculatePlaytimesBusy = false;
                return;
            }

            lock (LockObjectPlaylist)
            {
                // Holds the items in their new order. It lets later loops skip items already
                // placed, and the link repair walks it afterwards.
                List<serverplaylistData> spllist = new List<serverplaylistData>();
                // The counter is never reset between hours, so positions are unique across the
                // whole list. For example, an hour with two time-signal items and three other
                // items takes 0 to 4, and the next hour starts at 5.
                int _positionplaylist = 0;

                //Eerst voor alle plitems in BindingList
                foreach (var grp in ServerPlaylistBindingList
                                    .ToList()
                                    .GroupBy(x => x.DateHourPlaylist)
                                    .OrderBy(x => x.Key))
                {
                    //Eerst de plitems hebben die type van tijdsein bevatten.
                    foreach (serverplaylistData pltijdsein in grp
                                                            .Where(x => x.IsTijdseinItem)
                                                            .OrderBy(x => x.PositionTijdsein))
                    {
                        if (pltijdsein.PositionServerPlaylist != _positionplaylist)
                        {
                            pltijdsein.PositionServerPlaylist = _positionplaylist;
                        }
                        _positionplaylist++;
                        spllist.Add(pltijdsein);
                    }

                    //Vervolgens, voor het plitem met muziek, de commercial, commer block, info planitem, en vervanging per uur
                    foreach (serverplaylistData plitem in grp
                                                        .Where(x => x.IsPlaylistAudioItem || x.IsInfoOrCommercialAudioItem || x.IsFeed)
                                                        .OrderBy(x => x.PositionPlaylist))
                    {
                        //Skip de plitems die er al tussen zitten, zoals commitem bij commblock of infoitem bij infoblock
                        if (spllist.Contains(plitem))
                        {
                            // Items that were already placed together with their commercial or
                            // info block are skipped.
                            continue;
                        }

                        //commitem of blockitem commercial
                        if (plitem.IsCommercialBlockAudioItem)
                        {
                            // The first item met from a commercial block pulls in every item of
                            // that block in this hour, ordered by PositionInCommercialOrInfoBlock.
                            // The block stays contiguous even when its items had PositionPlaylist
                            // values spread out between other items.
                            foreach (serverplaylistData plitemcomminblock in grp.Where(x => x.IsCommercialBlockAudioItem && x.PlaylistItemCommercial.PlaylistCommerciaBlock.Equals(plitem.PlaylistItemCommercial.PlaylistCommerciaBlock)).OrderBy(x => x.PositionInCommercialOrInfoBlock))
                            {
                                plitemcomminblock.PositionServerPlaylist = _positionplaylist;
                                _positionplaylist++;
                                spllist.Add(plitemcomminblock);
                            }
                        }
                        else if (plitem.IsInfoBlockAudioItem)
                        {
                            // Info blocks are grouped in the same way as commercial blocks, using
                            // their PlaylistInfoPlanBlock.
                            foreach (serverplaylistData plitemCommInInfoBlock in grp.Where(x => x.IsInfoBlockAudioItem && x.PlaylistInfoplanItem.PlaylistInfoPlanBlock.Equals(plitem.PlaylistInfoplanItem.PlaylistInfoPlanBlock)).OrderBy(x => x.PositionInCommercialOrInfoBlock))
                            {
                                plitemCommInInfoBlock.PositionServerPlaylist = _positionplaylist;
                                _positionplaylist++;
                                spllist.Add(plitemCommInInfoBlock);
                            }
                        }
                        else
                        {
                            // An ordinary item takes the next position on its own.
                            plitem.PositionServerPlaylist = _positionplaylist;
                            _positionplaylist++;
                            spllist.Add(plitem);
                        }
                    }
                }

                // Times are computed over the whole binding list and need the positions assigned
                // above. TijdseinTimeToForceStartTijdsein is passed along for the time-signal
                // handling.
                PlaylistHelpers.CalculatePlayTimes(ServerPlaylistBindingList.Cast<IPlayTime>().ToList(), ServerData.Default.TijdseinTimeToForceStartTijdsein, null);

                foreach (var plitem in spllist)
                {
                    if (plitem.IsLinked)
                    {
                        // The members of this item's link group are ordered by the positions just
                        // assigned.
                        var links = spllist.Where(x => x.IsLinked && x.LinkGroup.Equals(plitem.LinkGroup)).OrderBy(x => x.PositionServerPlaylist);

                        // A group with a single member is passed to LinkToggle.
                        if (links.Count() == 1)
                        {
                            LinkToggle(links.First());

                        }
                        else if (links.First().Equals(plitem))
                        {
                            // The first member becomes LinkBegin, the last LinkEnd and the ones
                            // between LinkFollow. For example, members at positions 4, 5 and 7 get
                            // Begin, Follow and End. LinkChange is only called when the marker
                            // differs.
                            if (plitem.Link != serverplaylistData.LinkOption.LinkBegin)
                            {
                                plitem.LinkChange(serverplaylistData.LinkOption.LinkBegin, plitem.LinkGroup);
                            }
                        }
                        else if (links.Last().Equals(plitem))
                        {
                            if (plitem.Link != serverplaylistData.LinkOption.LinkEnd)
                            {
                                plitem.LinkChange(serverplaylistData.LinkOption.LinkEnd, plitem.LinkGroup);
                            }
                        }
                        else
                        {
                            if (plitem.Link != serverplaylistData.LinkOption.LinkFollow)
                            {
                                plitem.LinkChange(serverplaylistData.LinkOption.LinkFollow, plitem.LinkGroup);
                            }
                        }
                    }
                }
            }

            LogData("CalculatePlaytimes", "End");
            _calculatePlaytimesBusy = false;
        }


        /// <summary>
        /// Returns the commercial block that is due now, or null. It looks only at items of the
        /// current UTC hour that are in a commercial block, not played and not loaded in the
        /// automation.
        /// </summary>
        public playlistcommercialblock GetCommercialBlockThatMustLoadNowInAutomaat()
        {
            var commergrp = ServerPlaylistBindingList
                                .Where(x => x.DateHourPlaylist.Equals(ServerData.Default.CurrentHourUtc) && x.IsCommercialBlockAudioItem && !x.IsPlayed && !x.LoadInAutomaat)
                                .OrderBy(x => x.PositionServerPlaylist)
                                .GroupBy(x => x.PlaylistItemCommercial.PlaylistCommerciaBlock);
            // GroupBy keeps the order in which keys first appear, so the first group is the block
            // of the lowest-positioned qualifying item, and First() within it is that block's
            // earliest item. The block is returned only when that item's PlayTime is within 60
            // seconds of now, on either side. For example, with PlayTime 12:00:30 and now 12:01:10
            // the gap is 40 seconds and the block is returned; with now 11:59:00 the gap is 90
            // seconds and the result is null.
            if (commergrp.Count() > 0)
            {
                if (Math.Abs((commergrp.First().First().PlayTime - TimeControl.CurrentTimeUtc).TotalSeconds) <= 60)
                {
                    return commergrp.First().Key;
                }
            }

            return null;
        }

        /// <summary>
        /// Moves a running time through one item. An unset value (MinValue) is first seeded from
        /// the item's PlayTime, or from its hour when PlayTime is unset. Items that are playing
        /// with a known time, and items already played, replace the running value with their actual
        /// PlayTime. Every other item takes the running value as its PlayTime.
        /// </summary>
        private void SetPlayTime(serverplaylistData pSrvPlaylist, ref DateTime pTimeToset)
        {
            LogData("SetPlayTime", "pSrvPlaylist: " + pSrvPlaylist.ToString() + ", TimeToSet: " + pTimeToset.ToString());
            if (pTimeToset == DateTime.MinValue)
            {
                pTimeToset = pSrvPlaylist.PlayTime == DateTime.MinValue ? pSrvPlaylist.DateHourPlaylist : pSrvPlaylist.PlayTime;
            }

            if (pSrvPlaylist.IsPlaying && pSrvPlaylist.PlayTime != DateTime.MinValue)
            {
                pTimeToset = pSrvPlaylist.PlayTime;
            }
            else if (pSrvPlaylist.IsPlayed)
            {
                pTimeToset = pSrvPlaylist.PlayTime;
            }
            else
            {
                pSrvPlaylist.PlayTime = pTimeToset;
            }
        }



        /// <summary>
        /// Records the real start time, resets the other members of the item's link group within
        /// the same hour, then recalculates from the item's hour.
        /// </summary>
        public void ItemPlaying(serverplaylistData pSrvPlaylist, DateTime StartPlayingTime)
        {
            pSrvPlaylist.IsPlaying = true;
            pSrvPlaylist.PlayTime = StartPlayingTime;
            if (pSrvPlaylist.IsLinked)
            {
                foreach (var plitem in ServerPlaylistBindingList
                                .Where(x => !x.Equals(pSrvPlaylist)
                                        && x.DateHourPlaylist.Equals(pSrvPlaylist.DateHourPlaylist)
                                        && x.IsLinked && x.LinkGroup.Equals(pSrvPlaylist.LinkGroup)))
                {
                    plitem.Reset();
                }
            }
            bool recalculates = false;


            RecalculatePlaytimes(recalculates, pSrvPlaylist.DateHourPlaylist);

        }

        /// <summary>
        /// Only a full play marks the item as played. A partial play of a linked item resets the
        /// other members of its group in the same hour. The query is copied to a list before any
        /// reset runs.
        /// </summary>
        public void ItemPlayed(serverplaylistData pSrvPlaylist, HowItemPlayedOptions pHowItemPlayed, bool pPlayedWholeSong = true)
        {
            LogData("ItemPlayed", "pSRvPlayList: " + pSrvPlaylist.ToString() + ", HowItemPlayed: " + pHowItemPlayed.ToString() + ", PlayedWholeSong: " + pPlayedWholeSong.ToString());
            if (pPlayedWholeSong)
            {
                pSrvPlaylist.IsPlayed = true;
            }

            if (!pPlayedWholeSong && pSrvPlaylist.IsLinked)
            {
                //Reset alles welke is gelinked
                foreach (var plitem in ServerPlaylistBindingList
                                .Where(x => !x.Equals(pSrvPlaylist)
                                        && x.DateHourPlaylist.Equals(pSrvPlaylist.DateHourPlaylist)
                                        && x.IsLinked && x.LinkGroup.Equals(pSrvPlaylist.LinkGroup)).ToList())
                {
                    plitem.Reset();
                }
            }
        }



        /// <summary>
        /// Returns false when the item's hour is not among the loaded hours, when it has no related
        /// player, or when no deck of that player holds this item. Otherwise it returns true, and
        /// it removes items only when the loaded hour is flagged MustRemoved.
        /// </summary>
        public bool ItemStopped(serverplaylistData pSrvPlaylist)
        {
            pSrvPlaylist.IsPlaying = false;

            //Check of de datum gewijzigd is, deze hadden we in het zelfde uur gestart, dus dan nog laten staan.
            LoadedPlaylistInServerplaylistData loadedpldata = _loadedplaylisthours.FirstOrDefault(x => x.DateHourPlaylist.Equals(pSrvPlaylist.DateHourPlaylist));

            if (loadedpldata == null || pSrvPlaylist.GetCarmenAudioPlayerRelated == null || !pSrvPlaylist.GetCarmenAudioPlayerRelated._deckdata.Any(a => a.Value.CarmenAudioFileLoaded != null && a.Value.CarmenAudioFileLoaded.ServerplaylistData != null && a.Value.CarmenAudioFileLoaded.ServerplaylistData == pSrvPlaylist))
            {
                return false;
            }

            if (loadedpldata != null && !loadedpldata.MustRemoved)
            {
                return true;
            }


            // A linked item still counts as in use when another playing member of its group exists
            // in the same hour. Members in other hours also count, but only while the time signal
            // is not playing.
            bool playlistcontainsAudiothatAreLinked = false;



            //Kijk naar gelinkte index.
            playlistcontainsAudiothatAreLinked = (pSrvPlaylist.IsLinked && ServerPlaylistBindingList.Where(x => (x.DateHourPlaylist.Equals(pSrvPlaylist.DateHourPlaylist) || (!x.DateHourPlaylist.Equals(pSrvPlaylist.DateHourPlaylist) && ServerData.Default.TijdseinCurrentStatus != ServerData.TijdseinStatus.TijdseinPlaying)) && x.IsLinked && x.IsPlaying && !x.Equals(pSrvPlaylist) && x.LinkGroup.Value.Equals(pSrvPlaylist.LinkGroup.Value)).Count() > 0);


            //Kijk naar commericalblock en infoblock
            if (playlistcontainsAudiothatAreLinked == false)
            {
                if (pSrvPlaylist.IsInfoOrCommercialAudioItem)
                {
                    var commercialorinfoblock = GetCommercialInfoBlockItemsRelated(pSrvPlaylist).Where(a => !a.inerror).ToList();
                    // Block items in error are ignored. The block stays while any remaining item
                    // is playing or while the stopped item is not the last item of the block. For
                    // example, in a block A, B, C, stopping B keeps the block, and stopping C with
                    // nothing playing removes it.
                    playlistcontainsAudiothatAreLinked = commercialorinfoblock.Where(a => a.IsPlaying || !commercialorinfoblock.Last().Equals(pSrvPlaylist)).Count() > 0;




                }
            }

            //als er nu geen gelinkte meer zitten die playing zijn dan verwijder deze
            if (!playlistcontainsAudiothatAreLinked)
            {
                bool islinked = pSrvPlaylist.IsLinked;
                List<serverplaylistData> pllist = new List<serverplaylistData>() { pSrvPlaylist };
                if (islinked)
                {
                    // For a linked item the removal list holds the other members of its group in
                    // any hour. The stopped item itself is not in this list.
                    pllist = ServerPlaylistBindingList.Where(x => x.IsLinked && x.LinkGroup.Value.Equals(pSrvPlaylist.LinkGroup.Value) && !x.Equals(pSrvPlaylist)).ToList();
                }
                else if (pSrvPlaylist.IsInfoOrCommercialAudioItem)
                {
                    // For a commercial or info item the whole related block is removed, including
                    // items in error.
                    pllist = GetCommercialInfoBlockItemsRelated(pSrvPlaylist);
                }

                foreach(serverplaylistData spl in pllist)
                {
                    RemoveFromServerplaylist(spl, false);
                }

               
            }
            return true;
        }

        /// <summary>
        /// Handles the recalculation request flag and the removal of items that were saved.
        /// </summary>
        public void CheckPlaylistOnServerTimerTask()
        {
            if (CalculatePlaylistIsNeeded)
            {
                CalculatePlaytimes(null, "CalculatePlaylistIsNeeded");
            }

            // An item leaves the binding list only when it is marked for removal after saving and
            // no pending entry in ServerplaylistDataChange has its ID. At most one item goes per
            // call.
            var spl = ServerPlaylistBindingList.FirstOrDefault(a => a.AfterSaveInDataSourceRemoveFromBindinglist && ServerplaylistDataChange.All(b => b.ID != a.ID));

            if (spl != null)
            {
                // The change handler is detached before the item is removed from the list.
                spl.PropertyChanged -= pSrvData_PropertyChanged;
                ServerPlaylistBindingList.RemovePlaylistItem(spl);
            }

        }
    }
}
