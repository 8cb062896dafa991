/*
 * Runs timer-triggered playlist actions for the server control: removing, swapping and moving
 * items to the end of the server playlist, marking items as a pending event block, starting that
 * block, and toggling an Automaat pause. Each method finds its items by ID in
 * serverplaylistAdmin.ServerPlaylistBindingList and returns quietly when a guard fails. It then
 * closes or stops the audio players tied to the affected items before handing the change to
 * Serverplaylist or EventPlaylistSupport. The methods share state through ServerData.Default, such
 * as ToPlayGuid, ToPlayItemsAsEvent, the audio player collection and PauseAutomaat.
 * SetNextEventByTimer fills ToPlayItemsAsEvent, and StartEventByTimer later reads it to choose
 * which block to play.
 */
using Alnofen.DataModel;
using Microsoft.Win32;
using MongoDB.Bson;
using Newtonsoft.Json;
using JalleRio.Alnofen.CarmenSystem.Audio.Player;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using static JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data.ServerData;

using ServerConfig = JalleRio.Alnofen.CarmenSystem.Configuration.ServerConfig;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2
{
    public partial class ServerControl
    {
        /// <summary>
        /// Removes an item by ID. Tijdsein items and items that are playing or already played are
        /// kept, and an unknown ID does nothing.
        /// </summary>
        private void RemovePlaylistItemByTimer(Guid pRemoveItemId)
        {
            serverplaylistData pRemoveItem = serverplaylistAdmin.ServerPlaylistBindingList.FirstOrDefault(a => a.ID == pRemoveItemId);

            if (pRemoveItem != null) // can be null. why.
                if (pRemoveItem.IsTijdseinItem || pRemoveItem.IsPlaying || pRemoveItem.IsPlayed)
                {
                    
                    return;
                }

            if (pRemoveItem != null)
            {
                List<Guid> pLinkedItemsToRemove = new List<Guid> { pRemoveItem.ID };

                // For an info or commercial audio item, the removal set is replaced by the block
                // from GetCommercialInfoBlockItemsRelated. Removing one spot of a three-spot
                // commercial block therefore removes all three, and the chosen item is removed
                // only if that list contains it.
                if (pRemoveItem.IsInfoOrCommercialAudioItem)
                {
                    pLinkedItemsToRemove.Clear();

                    foreach (var item in Serverplaylist.GetCommercialInfoBlockItemsRelated(pRemoveItem))
                    {
                        pLinkedItemsToRemove.Add(item.ID);
                    }
                }

                // An audio item's player is closed only when it is not playing an item, so a
                // sounding player is left alone. IDs no longer found in the binding list are
                // skipped here but are still passed to RemovePlaylistItem.
                foreach (var item in pLinkedItemsToRemove)
                {
                    serverplaylistData a = serverplaylistAdmin.ServerPlaylistBindingList.Where(o=>o.ID==item).FirstOrDefault();

                    if(a != null)
                        if (a.IsPlaylistAudioItem)
                            if (a.GetCarmenAudioPlayerRelated != null)
                                if (!a.GetCarmenAudioPlayerRelated.IsPlayingAnItem())
                                {
                                    a.GetCarmenAudioPlayerRelated.ClosePlayer();
                                }

                }

                Serverplaylist.RemovePlaylistItem(pLinkedItemsToRemove);
            }


        }

        /// <summary>
        /// Swaps two items only when both exist, differ, are playlist audio items, belong to the
        /// same Playlist.id and neither is playing.
        /// </summary>
        private void SwitchPlaylistItemsByTimer(Guid pSwitchItem1Id, Guid pSwitchItem2Id)
        {
            var pSwitchItem1 = serverplaylistAdmin.ServerPlaylistBindingList.Where(a => a.ID == pSwitchItem1Id).FirstOrDefault();
            var pSwitchItem2 = serverplaylistAdmin.ServerPlaylistBindingList.Where(a => a.ID == pSwitchItem2Id).FirstOrDefault();

            // Both lookups can return null for an unknown ID; nothing is switched then.
            if (pSwitchItem1 == null || pSwitchItem2 == null) { return; }

            if (pSwitchItem1.Equals(pSwitchItem2)) { return; }  //switch same row not possible 

            if (!pSwitchItem1.IsPlaylistAudioItem || !pSwitchItem2.IsPlaylistAudioItem) { return; }

            if (!pSwitchItem1.Playlist.id.Equals(pSwitchItem2.Playlist.id)) { return; }

            if (pSwitchItem1.IsPlaying || pSwitchItem2.IsPlaying) { return; }

            // When at least one of the two items is linked, the swap is refused if any player
            // other than DbPlayer or SafetyDbPlayer has either item loaded, matched by InternalId.
            if (!(!pSwitchItem1.IsLinked && !pSwitchItem2.IsLinked))
            {


                if (ServerData.Default.CarmenAudioPlayerDataCollection.Where(a =>
                !(a.PlayerType == PlayerTypeEnum.DbPlayer || a.PlayerType == PlayerTypeEnum.SafetyDbPlayer) &&
                (a.GetPlayerPlaylistItemRelated != null && a.GetPlayerPlaylistItemRelated.InternalId == pSwitchItem1.InternalId ||
                    a.GetPlayerPlaylistItemRelated != null && a.GetPlayerPlaylistItemRelated.InternalId == pSwitchItem2.InternalId)).Count() > 0)
                {
                    return;
                }

            }


            // In Automaat status, the newest playing Automaat item (latest PlayTime) is the
            // reference. If item 1 sits in an Automaat player and item 2 plays after the
            // reference, item 1's player is closed, because item 1 will take item 2's place; the
            // else branch mirrors this. Example: reference 12:00 and item 2 at 12:05 closes item
            // 1's player.
            if (ServerData.Default.ServerStatus == ServerData.ServerStatusEnum.Automaat)
            {
                var newestPlayingItem = serverplaylistAdmin.ServerPlaylistBindingList
                    .Where(a => a.IsPlaying && a.Type == ServerPlaylistTypeEnum.Automaat)
                    .OrderBy(a => a.PlayTime)
                    .LastOrDefault();

                if (newestPlayingItem != null)
                {
                    if (pSwitchItem1.GetCarmenAudioPlayerRelated != null && pSwitchItem1.GetCarmenAudioPlayerRelated.PlayerType == PlayerTypeEnum.AutomaatPlayer)
                    {
                        if (pSwitchItem2.PlayTime > newestPlayingItem.PlayTime)
                        {
                            pSwitchItem1.GetCarmenAudioPlayerRelated.ClosePlayer();
                        }
                    }
                    else if (pSwitchItem2.GetCarmenAudioPlayerRelated != null && pSwitchItem2.GetCarmenAudioPlayerRelated.PlayerType == PlayerTypeEnum.AutomaatPlayer)
                    {
                        if (pSwitchItem1.PlayTime > newestPlayingItem.PlayTime)
                        {
                            pSwitchItem2.GetCarmenAudioPlayerRelated.ClosePlayer();
                        }
                    }
                }
            }

            // Every Automaat player whose loaded item shares a PlaylistSeq with a swapped item
            // held in an Automaat player is closed. Grouping by PlaylistSeq handles each sequence
            // once, and all closing happens before Serverplaylist performs the swap.
            foreach (var group in serverplaylistAdmin.ServerPlaylistBindingList.Where(a => (a.ID == pSwitchItem1.ID || a.ID == pSwitchItem2.ID) && a.GetCarmenAudioPlayerRelated != null && a.GetCarmenAudioPlayerRelated.PlayerType == PlayerTypeEnum.AutomaatPlayer).GroupBy(a => a.PlaylistSeq).ToList())
            {
                foreach (var player in ServerData.Default.CarmenAudioPlayerDataCollection.Where(a=>a.PlayerType == PlayerTypeEnum.AutomaatPlayer && a.GetPlayerPlaylistItemRelated != null && a.GetPlayerPlaylistItemRelated.PlaylistSeq.Equals(group.Key)))
                {
                    player.ClosePlayer();
                }
            }

            Serverplaylist.SwitchPlaylistItems(pSwitchItem1, pSwitchItem2);
        }

        /// <summary>
        /// Moves one audio item to the end of its playlist. Unknown, non-audio, playing or linked
        /// items stay where they are.
        /// </summary>
        private void MovePlaylistItemToEndByTimer(Guid pSwitchItemId)
        {
            var pSwitchItem = serverplaylistAdmin.ServerPlaylistBindingList.Where(a => a.ID == pSwitchItemId).FirstOrDefault();

            if (pSwitchItem == null || !pSwitchItem.IsPlaylistAudioItem) { return; }

            if (pSwitchItem.IsPlaying || pSwitchItem.IsPlaying) { return; }



            if (pSwitchItem.IsLinked) { return; } // dont move if item is linked 

            Serverplaylist.MovePlaylistItemToEnd(pSwitchItem);
        }

        /// <summary>
        /// Adds the selected item and related items to a pending event block, or takes them out of
        /// one. Nothing changes while a block is already chosen to play (ToPlayGuid not empty).
        /// </summary>
        private void SetNextEventByTimer(Guid pSelectedServerPlaylistId)
        {
            if (ServerData.Default.ToPlayGuid != Guid.Empty)
            {
                return;
            }

            serverplaylistData pSelected = serverplaylistAdmin.ServerPlaylistBindingList.Where(a => a.ID == pSelectedServerPlaylistId).FirstOrDefault();

            if (pSelected == null) { return; }

            List<serverplaylistData> pSelectedList = null;

            // The set depends on the kind of item: info or commercial uses
            // SelectPlaylistItemsForEvent, tijdsein builds its set below, and news uses only
            // itself. Any other kind leaves the list null, so nothing happens.
            if (pSelected.IsInfoOrCommercialAudioItem)
            {
                pSelectedList = Serverplaylist.SelectPlaylistItemsForEvent(pSelected);
            }
            else if (pSelected.IsTijdseinItem)
            {
                pSelectedList = Serverplaylist.GetTijdseinItems(ServerData.Default.CurrentHourUtc);

                // After the tijdsein items of the current hour, the hour's other items are added
                // in PositionPlaylist order, stopping at the first one that cannot be selected.
                // Example: if the item at position 3 fails, positions 1 and 2 are added and
                // position 4 is not, even if it could be.
                foreach (var item in serverplaylistAdmin.ServerPlaylistBindingList.Where(a => a.DateHourPlaylist == ServerData.Default.CurrentHourUtc && !a.IsTijdseinItem).OrderBy(a => a.PositionPlaylist))
                {
                    if (item.CanBeSelectedForEvent)
                    {
                        pSelectedList.Add(item);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            else if (pSelected.IsNewsItem)
            {
                pSelectedList = new List<serverplaylistData> { pSelected };
            }


            if (pSelectedList != null && pSelectedList.Count > 0)
            {
                // If the item is not yet set for an event it is added to a block; otherwise the
                // else branch takes it out.
                if (!EventPlaylistSupport.IsSetForEvent(pSelected))
                {
                    // Items that already belong to an event playlist are taken out first, so each
                    // item ends up in only one event playlist.
                    foreach (var pItem in pSelectedList)
                    {
                        if (EventPlaylistSupport.GetEventPlaylistIDWhereItemIsMember(pItem.ID) != Guid.Empty)
                        {
                            EventPlaylistSupport.RemovePlaylistItemFromEventPlaylists(pItem);
                        }
                    }

                    var pNewPlaylistGuid = Guid.NewGuid();

                    // The nearest earlier item in the same hour decides the target. If that item
                    // is already set for an event, the new items join its event playlist, so
                    // adjacent selections merge into one block; otherwise a new playlist with the
                    // fresh GUID is created.
                    var pLastEventItem = serverplaylistAdmin.ServerPlaylistBindingList
                        .Where(a => a.PositionServerPlaylist < pSelected.PositionServerPlaylist && a.DateHourPlaylist == pSelected.DateHourPlaylist)
                        .OrderBy(a => a.PositionServerPlaylist)
                        .LastOrDefault();

                    if (pLastEventItem != null && EventPlaylistSupport.IsSetForEvent(pLastEventItem))
                    {
                        pNewPlaylistGuid = EventPlaylistSupport.GetEventPlaylistIDWhereItemIsMember(pLastEventItem.ID);
                    }
                    else
                    {
                        EventPlaylistSupport.CreatePlaylist(pNewPlaylistGuid);
                    }

                    EventPlaylistSupport.AddToPlaylist(pNewPlaylistGuid, pSelectedList);
                }
                else
                {
                    // An info or commercial selection takes its whole event playlist out. Any
                    // other kind takes out the selected item and everything after it, then puts
                    // the later items into a new event playlist. Example: block 5,6,7 with 6
                    // selected keeps 5, drops 6 and moves 7 to a new block.
                    var pPlaylistId = EventPlaylistSupport.GetEventPlaylistIDWhereItemIsMember(pSelected.ID);

                    List<serverplaylistData> pItemsToCheckList = null;

                    if (pSelected.IsInfoOrCommercialAudioItem)
                    {
                        pItemsToCheckList = ServerData.Default.ToPlayItemsAsEvent[pPlaylistId].ToList();
                    }
                    else
                    {
                        pItemsToCheckList = ServerData.Default.ToPlayItemsAsEvent[pPlaylistId].Where(a => a.PositionServerPlaylist >= pSelected.PositionServerPlaylist).ToList();
                    }
                    foreach (var item in pItemsToCheckList)
                    {
                        EventPlaylistSupport.RemovePlaylistItemFromEventPlaylists(item);
                    }

                    if (!pSelected.IsInfoOrCommercialAudioItem)
                    {
                        var pNewPlaylistGuid = Guid.NewGuid();
                        EventPlaylistSupport.CreatePlaylist(pNewPlaylistGuid);
                        EventPlaylistSupport.AddToPlaylist(pNewPlaylistGuid, pItemsToCheckList.Where(a => a != pSelected).ToList());
                    }
                }
            }
        }

        /// <summary>
        /// Starts the earliest pending event block. If the system is waiting for a forced tijdsein,
        /// it plays the next Automaat item and runs the tijdsein at once instead.
        /// </summary>
        private void StartEventByTimer()
        {
            if (ServerData.Default.TijdseinCurrentStatus == TijdseinStatus.WaitForceStartTijdsein)
            {
                LogData(nameof(StartEventByTimer), "WaitForceStartTijdsein but event is send.");

                PlayNextItemByAutomaat();
                TijdseinRunNow();

                return;
            }

            if (ServerData.Default.TijdseinCurrentStatus == TijdseinStatus.TijdseinPlaying)
            {
                LogData(nameof(StartEventByTimer), "Not running because tijdseinCurrentState == TijdseinPlaying");
                return;
            }

            // Nothing starts while a commercial block, an info block or ToPlayPlaylist is active,
            // and the log records which of them is set.
            if (ServerData.Default.CommercialBlockIsPlaying != null || ServerData.Default.InfoBlockIsPlaying != null || ServerData.Default.ToPlayPlaylist != null)
            {
                LogData(nameof(StartEventByTimer), $"Not running because CommBlock={(ServerData.Default.CommercialBlockIsPlaying != null ? "not null" : "null")}, InfoBlock={(ServerData.Default.InfoBlockIsPlaying != null ? "not null" : "null")}, ToPlayPlaylist={(ServerData.Default.ToPlayPlaylist != null ? "not null" : "null")}");
                return;
            }

            bool pSwitch = false;

            if (ServerData.Default.ToPlayItemsAsEvent.Count > 0)
            {
                serverplaylistData pSwitchToItem = null;
                Guid pSwitchPlaylistGuid = Guid.Empty;

                // Each pending block is judged by its lowest-positioned item. Among blocks whose
                // first item is available to load and play, the lowest position wins and its key
                // becomes ToPlayGuid. Example: first items at 12 (unavailable) and 40 (available)
                // select the block at 40.
                foreach (var item in ServerData.Default.ToPlayItemsAsEvent)
                {
                    var pFirstInBlock = item.Value.OrderBy(x => x.PositionServerPlaylist).First();

                    if (pFirstInBlock.IsAvailableToSelectForLoadingAndPlaying)
                    {
                        if (pSwitchToItem == null || pSwitchToItem.PositionServerPlaylist > pFirstInBlock.PositionServerPlaylist)
                        {
                            pSwitchToItem = pFirstInBlock;
                            pSwitchPlaylistGuid = item.Key;
                        }
                    }
                }

                if (pSwitchPlaylistGuid != Guid.Empty)
                {
                    ServerData.Default.ToPlayGuid = pSwitchPlaylistGuid;
                    pSwitch = true;
                }
            }

            // When no block qualifies, the method returns before any player is touched.
            if (!pSwitch) { return; }

            // Automaat players are closed, playing feed players are stopped and the feed status
            // change is raised, all before the block loads.
            CloseAutomaatPlayersWhenSwitchLiveAutomaat();

            foreach (var item in ServerData.Default.CarmenAudioPlayerDataCollection.Where(x => x.PlayerType == PlayerTypeEnum.Feed && x.IsPlayingAnItem()))
            {
                item.StopSound();
            }

            _srvcontrol.StatusFeedChangedEvent(this);

            // Loading waits until at least one Automaat player holds no playlist items, since
            // LoadNextItemInAutomaat needs an empty Automaat player.
            while (ServerData.Default.CarmenAudioPlayerDataCollection.Where(x => x.GetTotalPlaylistItems == 0 && x.PlayerType == PlayerTypeEnum.AutomaatPlayer).Count() <= 0)
            {
            }

            LoadNextItemInAutomaat();
            PlayNextItemByAutomaat();

            //after start of block, if config set, then switch to automaat
            if (ServerConfiguration.Default.AutomaatSection.AfterBroadcastingBlockInLive == ServerConfig.AutomaatSection.AfterbroadcastingBlockInLiveEnum.Automaat)
            {
                Automaat(true, false);
            }
                
        }

        /// <summary>
        /// Flips the Automaat pause, but only while Automaat is running and at least one Automaat
        /// item is playing.
        /// </summary>
        private void PauseAutomaatSwitchByTimer()
        {
            if (ServerData.Default.AutomaatRunning)
            {
                List<serverplaylistData> pPlayingItems = Serverplaylist.GetPlayingItems().Where(x => x.Type == ServerPlaylistTypeEnum.Automaat).ToList();

                if (pPlayingItems.Count() > 0)
                {
                    ServerData.Default.PauseAutomaat = !ServerData.Default.PauseAutomaat;

                    foreach (var item in pPlayingItems)
                    {
                        if (ServerData.Default.PauseAutomaat)
                        {
                            item.GetCarmenAudioPlayerRelated.PauseSound();
                        }
                        else
                        {
                            item.GetCarmenAudioPlayerRelated.PlaySound(null, true);

                            // On resume, PlayTime moves forward by the paused span, computed as
                            // now minus (PlayTime + player position). Example: PlayTime 10:00:00,
                            // position 30 s, now 10:01:00 gives 30 s paused, so PlayTime becomes
                            // 10:00:30 and PlayTime plus position again equals now.
                            TimeSpan pPausedTime = TimeControl.CurrentTimeUtc - (item.PlayTime + TimeSpan.FromMilliseconds(item.GetCarmenAudioPlayerRelated.GetCurrentPosition()));
                            item.PlayTime += pPausedTime;
                        }
                    }

                    // On pause, Automaat items playing in their after-mix are stopped outright
                    // rather than paused.
                    if (ServerData.Default.PauseAutomaat)
                    {
                        foreach (var item in Serverplaylist.GetPlayingAfterMixItems().Where(x => x.Type == ServerPlaylistTypeEnum.Automaat).ToList())
                        {
                            item.GetCarmenAudioPlayerRelated.StopSound();
                        }
                    }

                    // Listeners receive the new pause state once all players have been changed.
                    AutomaatPauseEvent(this, ServerData.Default.PauseAutomaat);
                }
            }
        }
    }
}
