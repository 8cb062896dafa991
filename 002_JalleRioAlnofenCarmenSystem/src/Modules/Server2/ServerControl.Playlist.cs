/*
 * Chooses and starts the next playlist item for automatic playback, and routes user edits of the
 * server playlist. PlayNextItemByAutomaat works through a fixed chain of selection rules over
 * serverplaylistAdmin.ServerPlaylistBindingList and the shared ServerData.Default state: the
 * current commercial block, info block, tijdsein status, current UTC hour and separate
 * ToPlayPlaylist. It starts the first candidate that plays; a candidate that fails is flagged in
 * error and a new pass begins. The insert, remove, switch and move methods hand the edit to
 * NetworkTcpCommunicationHost in Slave mode and otherwise queue a UserActionEvent on
 * ServerData.Default.UserActionEvents. The remaining methods read Serverplaylist to report the
 * next item or check whether a move is allowed.
 */
namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2;

using System;
using System.Linq;
using Configuration;
using Configuration.ServerConfig;
using Data;
using JetBrains.Annotations;
using NetworkCommunication;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Events;

/// <summary>
/// Represents the ServerControl class 
/// </summary>
public partial class ServerControl
{
    /// <summary>
    /// Plays the next item by automaat.
    /// </summary>
    /// <param name="pItemThatTriggerOnMix">The p item that trigger on mix.</param>
    /// <param name="ByTijdsein">if set to <c>true</c> [by tijdsein].</param>
    /// <returns></returns>
    private bool PlayNextItemByAutomaat([CanBeNull] serverplaylistData pItemThatTriggerOnMix = null, bool ByTijdsein = false)
    {
        // Records both inputs, so the selection rule logged later can be matched to the call that
        // caused it.
        LogData(nameof(PlayNextItemByAutomaat), "pItemThatTriggerOnMix: " + pItemThatTriggerOnMix + ", ByTijdsein: " + ByTijdsein);

        // Holds the candidate across the rule chain. It is cleared after a failed start so the
        // next loop pass runs every rule again. The loop is left only by break after a successful
        // start, or by return false when no rule finds anything.
        serverplaylistData tostart = null;
        while (true)
        {
            // Reset on every pass. It names the rule that chose the item and is used only for
            // logging.
            var selectedby = "";
            if (tostart == null)
            {
                // Rule 1 applies only while a commercial block is marked as playing and no
                // separate ToPlayPlaylist is set. It continues that same block and does not jump
                // to other content.
                if (ServerData.Default.CommercialBlockIsPlaying != null)
                {
                    if (ServerData.Default.ToPlayPlaylist == null)
                    {
                        // Takes the lowest-position available, loadable item of the playing block
                        // that is neither playing nor played. When a trigger item is given, the
                        // candidate must also lie after it. Example: trigger at position 12 and
                        // block items at 11, 13 and 14 gives 13.
                        tostart = serverplaylistAdmin.ServerPlaylistBindingList.Where(
                                x => (x.IsAvailable
                                      && x.IsCommercialBlockAudioItem
                                      && x.PlaylistItemCommercial.PlaylistCommerciaBlock
                                          .Equals(ServerData.Default.CommercialBlockIsPlaying)
                                      && x.LoadInAutomaat)
                                  && ((pItemThatTriggerOnMix == null
                                       || x.PositionServerPlaylist > pItemThatTriggerOnMix.PositionServerPlaylist)
                                      && (!x.IsPlaying && !x.IsPlayed)))
                            .OrderBy(x => x.PositionServerPlaylist)
                            .FirstOrDefault();
                        if (tostart != null)
                        {
                            selectedby = "Commercial";
                        }
                    }
                }
            }

            if (tostart == null)
            {
                // Rule 2 is the same as rule 1, but for the info block recorded in
                // InfoBlockIsPlaying.
                if (ServerData.Default.InfoBlockIsPlaying != null)
                {
                    if (ServerData.Default.ToPlayPlaylist == null)
                    {
                        tostart = serverplaylistAdmin.ServerPlaylistBindingList.Where(
                                x => (x.IsAvailable
                                      && x.IsInfoBlockAudioItem
                                      && x.PlaylistInfoplanItem.PlaylistInfoPlanBlock.Equals(
                                          ServerData.Default.InfoBlockIsPlaying)
                                      && x.LoadInAutomaat)
                                  && (pItemThatTriggerOnMix == null
                                      || x.PositionServerPlaylist > pItemThatTriggerOnMix.PositionServerPlaylist)
                                  && (!x.IsPlaying && !x.IsPlayed))
                            .OrderBy(x => x.PositionServerPlaylist)
                            .FirstOrDefault();
                        if (tostart != null)
                        {
                            selectedby = "InfoCommercial";
                        }
                    }
                }
            }

            if (tostart == null)
            {
                // Rule 3 picks the first unplayed, non-playing tijdsein item that belongs to the
                // current UTC playlist hour. It is tried before normal playlist items, so a due
                // tijdsein takes precedence.
                tostart = serverplaylistAdmin.ServerPlaylistBindingList.Where(
                        x => (x.IsAvailable
                              && x.DateHourPlaylist.Equals(ServerData.Default.CurrentHourUtc)
                              && x.IsTijdseinItem
                              && x.LoadInAutomaat)
                          && (pItemThatTriggerOnMix == null
                              || x.PositionServerPlaylist > pItemThatTriggerOnMix.PositionServerPlaylist)
                          && (!x.IsPlaying && !x.IsPlayed))
                    .OrderBy(x => x.PositionServerPlaylist)
                    .FirstOrDefault();

                if (tostart != null)
                {
                    selectedby = "Tijdsein";
                }
            }

            if (tostart == null)
            {
                //Do try to react on the tijdsein after a stop event,
                if (ServerData.Default.TijdseinCurrentStatus == ServerData.TijdseinStatus.TijdseinPlaying)
                {
                    // Applies the same filter as rule 3, but is only reached while the tijdsein
                    // status is TijdseinPlaying.
                    var testtijdsein = serverplaylistAdmin.ServerPlaylistBindingList.Where(
                            x => (x.IsAvailable
                                  && x.DateHourPlaylist.Equals(ServerData.Default.CurrentHourUtc)
                                  && x.IsTijdseinItem
                                  && x.LoadInAutomaat)
                              && (pItemThatTriggerOnMix == null
                                  || x.PositionServerPlaylist > pItemThatTriggerOnMix.PositionServerPlaylist)
                              && (!x.IsPlaying && !x.IsPlayed))
                        .OrderBy(x => x.PositionServerPlaylist)
                        .FirstOrDefault();
                    if (testtijdsein != null)
                    {
                        tostart = testtijdsein;
                    }

                    if (tostart != null)
                    {
                        selectedby = "Tijdsein na stop";
                    }
                }
            }

            if (tostart == null)
            {
                // Rule 5 takes items from the separate ToPlayPlaylist when one is set. Unlike the
                // other rules, this filter does not check IsAvailable or the trigger position; it
                // only checks LoadInAutomaat and the playing/played state.
                if (ServerData.Default.ToPlayPlaylist != null)
                {
                    tostart = ServerData.Default.ToPlayPlaylist.Where(
                            x => (x.LoadInAutomaat && !x.IsPlaying && !x.IsPlayed))
                        .OrderBy(x => x.PositionServerPlaylist)
                        .FirstOrDefault();
                    if (tostart != null)
                    {
                        selectedby = "Playlist seperated";
                    }
                }
            }

            if (tostart == null)
            {
                // Rule 6a applies when a trigger item is given: it takes the next playlist or
                // info/commercial item after the trigger. A feed item qualifies even if it is
                // already marked played, as long as it is not playing.
                if (pItemThatTriggerOnMix != null)
                {
                    tostart = serverplaylistAdmin.ServerPlaylistBindingList
                        .Where(x => x.IsAvailable
                                    &&
                                    (x.IsPlaylistAudioItem || x.IsInfoOrCommercialAudioItem)
                                    && x.LoadInAutomaat
                                    && !x.IsPlaying
                                    && (!x.IsPlayed || x.IsFeed)
                                    && x.PositionServerPlaylist >
                                    pItemThatTriggerOnMix.PositionServerPlaylist)
                        .OrderBy(x => x.PositionServerPlaylist)
                        .FirstOrDefault();
                    if (tostart != null)
                    {
                        selectedby = "pItemThatTriggerOnMix";
                    }
                }
                else
                {
                    //Ask an other way to get one through playlist
                    //using the playing playlist

                    //And waiting for the next item
                    var playedorplaying = serverplaylistAdmin.ServerPlaylistBindingList
                        .Where(x => x.IsAvailable
                                    &&
                                    (x.IsPlaylistAudioItem || x.IsInfoOrCommercialAudioItem)
                                    && x.IsPlaying)
                        .OrderBy(x => x.PositionServerPlaylist).FirstOrDefault();

                    // Without a trigger, an anchor is needed: the lowest-position item that is
                    // playing, or failing that, the lowest-position played item.
                    if (playedorplaying == null)
                    {
                        //Get also something that is played
                        //And waiting for the next item
                        playedorplaying = serverplaylistAdmin.ServerPlaylistBindingList
                            .Where(x => x.IsAvailable
                                        && (x.IsPlaylistAudioItem || x.IsInfoOrCommercialAudioItem)
                                        && x.IsPlayed)
                            .OrderBy(x => x.PositionServerPlaylist).FirstOrDefault();
                    }

                    if (playedorplaying != null)
                    {
                        // When the anchor is a feed, only the item directly after it is examined.
                        // It is kept only if it is itself a feed that is already playing. Example:
                        // anchor feed at position 5 and a playing feed at 6 gives 6; a normal item
                        // at 6 is discarded, and the general search below runs instead.
                        if (playedorplaying.IsFeed)
                        {
                            tostart = serverplaylistAdmin.ServerPlaylistBindingList
                                .Where(x =>
                                    x.IsAvailable
                                    && x.PositionServerPlaylist >
                                    playedorplaying.PositionServerPlaylist
                                    && (x.IsPlaylistAudioItem || x.IsInfoOrCommercialAudioItem))
                                .OrderBy(x => x.PositionServerPlaylist)
                                .FirstOrDefault();
                            if (tostart != null)
                            {
                                if (!tostart.IsFeed)
                                {
                                    tostart = null;
                                }
                                else if (!tostart.IsPlaying)
                                {
                                    tostart = null;
                                }
                            }
                        }

                        // Takes the first loadable item after the anchor that is neither playing
                        // nor played.
                        if (tostart == null)
                        {
                            //And waiting for the next item
                            tostart = serverplaylistAdmin.ServerPlaylistBindingList
                                .Where(
                                    x => x.IsAvailable
                                         && x.PositionServerPlaylist >
                                         playedorplaying.PositionServerPlaylist
                                         &&
                                         (x.IsPlaylistAudioItem || x.IsInfoOrCommercialAudioItem)
                                         && x.LoadInAutomaat
                                         && !x.IsPlaying
                                         && !x.IsPlayed)
                                .OrderBy(x => x.PositionServerPlaylist)
                                .FirstOrDefault();
                        }

                        if (tostart != null)
                        {
                            // The anchor is included in the log text, so the position the search
                            // started from can be seen.
                            selectedby = "playedorplaying = " + playedorplaying;
                        }
                    }
                }
            }

            // The last-resort rule takes the lowest-position loadable item whose hour is the
            // current UTC hour or later. It has no playing/played filter.
            if (tostart == null)
            {
                tostart = serverplaylistAdmin.ServerPlaylistBindingList
                    .Where(x => x.IsAvailable
                                && (pItemThatTriggerOnMix == null ||
                                    x.PositionServerPlaylist >
                                    pItemThatTriggerOnMix.PositionServerPlaylist)
                                && (x.IsPlaylistAudioItem || x.IsInfoOrCommercialAudioItem)
                                && x.LoadInAutomaat
                                && x.DateHourPlaylist >= ServerData.Default.CurrentHourUtc)
                    .OrderBy(x => x.PositionServerPlaylist)
                    .FirstOrDefault();

                if (tostart != null)
                {
                    selectedby = "first";
                }
            }


            // No rule produced a candidate. The method returns false, and the commercial and info
            // block state is left untouched.
            if (tostart == null)
            {
                LogData(nameof(PlayNextItemByAutomaat), "tostart: null");
                return false;
            }

            LogData(nameof(PlayNextItemByAutomaat), "tostart: " + tostart + ", selectedBy: " + selectedby);

            //Play it
            var playing = false;
            // A feed's player may already be running from an earlier entry of the same audio file.
            if (tostart.IsFeed)
            {
                // If the player is already playing, no new start is made. Entries of the same
                // audio file from earlier playlist hours are stopped through
                // Serverplaylist.ItemStopped, and the start counts as successful.
                if (tostart.GetCarmenAudioPlayerRelated.IsPlayingAnItem())
                {
                    //Itemloader already playing
                    //Stop the rest off the feed
                    foreach (var va in tostart.GetCarmenAudioFile.ServerplaylistDataCollection
                                 .Where(
                                     a => a.DateHourPlaylist < ServerData.Default.CurrentHourUtc))
                    {
                        Serverplaylist.ItemStopped(va);
                    }

                    playing = true;
                }
                else
                {
                    // A feed that actually starts playing raises StatusFeedChangedEvent, so
                    // listeners learn the feed status changed. A failed start raises nothing.
                    playing = tostart.GetCarmenAudioPlayerRelated.PlaySound();
                    if (playing)
                    {
                        //Popin that the use off feature stared playing
                        _srvcontrol.StatusFeedChangedEvent
                            .Invoke(this);
                    }
                }
            }
            else
            {
                // For non-feed items, a missing player counts as a failed start, and no exception
                // is thrown.
                playing = tostart.GetCarmenAudioPlayerRelated != null &&
                          tostart.GetCarmenAudioPlayerRelated.PlaySound();
            }

            if (playing)
            {
                break;
            }

            LogData(nameof(PlayNextItemByAutomaat), "Playing is false.");

            // A failed candidate is flagged inerror and its player is closed. Clearing tostart
            // makes the next pass select again from the first rule.
            tostart.inerror = true;
            tostart.GetCarmenAudioPlayerRelated?.ClosePlayer();
            tostart = null;
        }

        // After a successful start, the block of the started item is recorded only if no block was
        // recorded yet. This is what makes rules 1 and 2 keep following that block on later calls.
        if (ServerData.Default.CommercialBlockIsPlaying == null)
        {
            if (tostart.IsCommercialBlockAudioItem)
            {
                ServerData.Default.CommercialBlockIsPlaying = tostart.PlaylistItemCommercial.PlaylistCommerciaBlock;
            }
        }

        // Same as above, for the info block of the started item.
        if (ServerData.Default.InfoBlockIsPlaying == null)
        {
            if (tostart.IsInfoBlockAudioItem)
            {
                ServerData.Default.InfoBlockIsPlaying = tostart.PlaylistInfoplanItem.PlaylistInfoPlanBlock;
            }
        }

        // tostart is non-null whenever the loop ends through break, so this line returns true.
        return tostart != null;
    }

    /// <summary>
    /// Inserts the playlist item.
    /// </summary>
    /// <param name="pAudioItemToAdd">The p audio item to add.</param>
    /// <param name="SetTop">if set to <c>true</c> [set top].</param>
    /// <param name="SetBelow">if set to <c>true</c> [set below].</param>
    /// <param name="pSrvPlistId">The p SRV plist id.</param>
    public void InsertPlaylistItem(global::Alnofen.DataModel.Interfaces.IAudioItem pAudioItemToAdd, bool SetTop, bool SetBelow,
        Guid pSrvPlistId)
    {
        // In Slave mode, the insert is not applied locally. It is sent to the host, which performs
        // it.
        if (ServerConfiguration.Default.AutomaatSection.ServerMode == AutomaatSection.ServerModeEnum.Slave)
        {
            // The host out of services has to set the task! and will let us know
            NetworkTcpCommunicationHost.Default.InsertPlaylistItem(pAudioItemToAdd,
                SetTop,
                SetBelow,
                pSrvPlistId);
        }
        else
        {
            // On a non-slave server, the insert is only queued; it takes effect when
            // ServerData.Default.UserActionEvents is processed. SetTop, SetBelow and the target
            // row id are passed unchanged, so how they are interpreted depends on that handler.
            ServerData.Default.UserActionEvents.Enqueue(
                new UserActionEventPlaylistInsert
                {
                    AudioItemToAdd = pAudioItemToAdd,
                    SetOnTop = SetTop,
                    SetOnBelow = SetBelow,
                    SetOnPositionWithId = pSrvPlistId
                });
        }
    }

    /// <summary>
    /// Removes the playlist item.
    /// </summary>
    /// <param name="pRemoveItem">The p remove item.</param>
    public void RemovePlaylistItem(Guid pRemoveItem)
    {
        // In Slave mode, the removal request is sent to the host by row id.
        if (ServerConfiguration.Default.AutomaatSection.ServerMode == AutomaatSection.ServerModeEnum.Slave)
        {
            // The host out of services has to set the task! and will let us know
            NetworkTcpCommunicationHost.Default.RemovePlaylistItem(pRemoveItem);
        }
        else
        {
            // Otherwise the removal is queued by server playlist row id and is applied later, in
            // queue order, with the other user actions.
            ServerData.Default.UserActionEvents.Enqueue(
                new UserActionEventPlaylistRemove
                {
                    ServerplaylistDataId = pRemoveItem
                });
        }
    }

    /// <summary>
    /// Switches the playlist items.
    /// </summary>
    /// <param name="pSwitchItem1">The p switch item1.</param>
    /// <param name="pSwitchItem2">The p switch item2.</param>
    public void SwitchPlaylistItems(Guid pSwitchItem1, Guid pSwitchItem2)
    {
        // In Slave mode, both row ids are forwarded to the host for the swap.
        if (ServerConfiguration.Default.AutomaatSection.ServerMode == AutomaatSection.ServerModeEnum.Slave)
        {
            // The host out of services has to set the task! and will let us know
            NetworkTcpCommunicationHost.Default.SwitchPlaylistItems(pSwitchItem1, pSwitchItem2);
        }
        else
        {
            // Otherwise the swap is queued with both ids in the order they were given.
            ServerData.Default.UserActionEvents.Enqueue(
                new UserActionEventPlaylistSwitch
                {
                    ServerplaylistData1Id = pSwitchItem1,
                    ServerplaylistData2Id = pSwitchItem2
                });
        }
    }

    /// <summary>
    /// Moves the playlist item to end.
    /// </summary>
    /// <param name="pSwitchItem">The p switch item.</param>
    public void MovePlaylistItemToEnd(Guid pSwitchItem)
    {
        // In Slave mode, the move-to-end request is sent to the host.
        if (ServerConfiguration.Default.AutomaatSection.ServerMode == AutomaatSection.ServerModeEnum.Slave)
        {
            // The host out of services has to set the task! and will let us know
            NetworkTcpCommunicationHost.Default.MovePlaylistItemToEnd(pSwitchItem);
        }
        else
        {
            // Otherwise a move event carrying the row id is queued.
            ServerData.Default.UserActionEvents.Enqueue(
                new UserActionEventPlaylistMove
                {
                    ServerplaylistDataId = pSwitchItem
                });
        }
    }

    /// <summary>
    /// Gets the next playing server item.
    /// </summary>
    /// <returns></returns>
    public serverplaylistData GetNextPlayingServerItem()
    {
        // Delegates directly to Serverplaylist and adds no logic of its own.
        return Serverplaylist.GetNextPlayingServerItem();
    }

    /// <summary>
    /// Sets the next event.
    /// </summary>
    /// <param name="pSelected">The p selected.</param>
    public void SetNextEvent(Guid pSelected)
    {
        // Unlike the edit methods above, this queues the event locally regardless of ServerMode.
        ServerData.Default.UserActionEvents.Enqueue(
            new UserActionEventSetNextEvent
            {
                SelectedSeverplaylistId = pSelected
            });
    }

    /// <summary>
    /// Playlists the item can be replace or moved by another.
    /// </summary>
    /// <param name="pSelectedPlaylistItemToReplaceOrMovedId">The p selected playlist item to replace or moved id.</param>
    /// <param name="pPlaylistItemThatWillPlacedHere">The p playlist item that will placed here.</param>
    /// <returns></returns>
    public bool PlaylistItemCanBeReplaceOrMovedByAnother(Guid pSelectedPlaylistItemToReplaceOrMovedId,
        Guid pPlaylistItemThatWillPlacedHere)
    {
        // Looks up both rows by id on Serverplaylist.
        var playlistItemToReplace = Serverplaylist.GetServerplaylistDataById(pSelectedPlaylistItemToReplaceOrMovedId);
        var playlistItemToBePlaced = Serverplaylist.GetServerplaylistDataById(pPlaylistItemThatWillPlacedHere);

        // A replace or move is allowed only between rows of the same playlist hour. Example: a row
        // from the 14:00 hour cannot take the place of a row from the 15:00 hour.
        if (playlistItemToReplace.DateHourPlaylist != playlistItemToBePlaced.DateHourPlaylist)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Playlists the item can be moved.
    /// </summary>
    /// <param name="pSelectedPlaylistItemId">The p selected playlist item id.</param>
    /// <returns></returns>
    public bool PlaylistItemCanBeMoved(Guid pSelectedPlaylistItemId)
    {
        var playlistItemToMove = Serverplaylist.GetServerplaylistDataById(pSelectedPlaylistItemId);

        // An unknown id cannot be moved.
        if (playlistItemToMove == null)
        {
            return false;
        }

        // Only normal playlist audio items can be moved. Info, commercial and tijdsein rows are
        // rejected here.
        if (!playlistItemToMove.IsPlaylistAudioItem)
        {
            return false;
        }

        // News items are rejected even though they are playlist audio items.
        if (playlistItemToMove.IsNewsItem)
        {
            return false;
        }

        // Items that are playing or already played cannot be moved.
        if (playlistItemToMove.IsPlaying || playlistItemToMove.IsPlayed)
        {
            return false;
        }

        // Compares against what has already played, so a move cannot place an item into the past.
        var PlayingAndPlayed = Serverplaylist.GetPlayingAndPlayedItems();

        if (PlayingAndPlayed.Count > 0)
        {
            // An item at or before the position of the last entry returned is rejected. Example:
            // if that entry is at position 10, an item at 10 is refused and one at 11 is allowed.
            // When nothing has played yet, this check is skipped.
            if (playlistItemToMove.PositionServerPlaylist <= PlayingAndPlayed.Last().PositionServerPlaylist)
            {
                return false;
            }
        }

        return true;
    }
}
