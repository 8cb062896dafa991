/*
 * Chooses and loads the next playlist item for the automaat player, which is the first
 * CarmenAudioPlayer flagged _isForAutomaat. Each pass of the loop copies the shared server
 * playlist under its lock. It then tries a fixed chain of selectors in priority order: time
 * signal, commercial block, info block, separate playlist, start position, running live item,
 * startup option, position after playing or played items, clock time and last played, with a panic
 * track as the final fallback. The chosen ID is looked up in the live binding list and either
 * handed to the first deck as a feed or loaded into the player. A failed load marks the item in
 * error and repeats the selection, stopping the automaat after five failures.
 */
using log4net;
using JalleRio.Alnofen.CarmenSystem.Audio.Player;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;
using System;
using System.Collections.Generic;
using System.Linq;

using ServerConfig = JalleRio.Alnofen.CarmenSystem.Configuration.ServerConfig;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2
{
    public partial class ServerControl
    {
        /// <summary>
        /// Load next item in automaat. 
        /// </summary>
        private bool LoadNextItemInAutomaat()
        {
            // Only the first player flagged for the automaat is used; when there is none the
            // method returns true, so having no automaat player is not reported as a failure.
            CarmenAudioPlayer cap = ServerData.Default.CarmenAudioPlayerDataCollection.Where(p => p._isForAutomaat).FirstOrDefault();
            if (cap == null)
            {
                return true;
            }
            // Counts failed loads across loop passes; a failed pass increments triesLoad, and the
            // fifth failure stops the automaat and ends the method with false.
            int maxTriesLoad = 5;
            int triesLoad = 0;
            // Each pass selects again from a fresh snapshot. The loop is left by break after a
            // successful load, or by one of the returns inside it.
            while (true)
            {
                // Guid.Empty means no item has been chosen yet, and every later selector checks
                // for it so that the first selector to find an item wins. Reason only feeds the
                // log line written after selection.
                Guid nextplitem = Guid.Empty;
                string reason = null;
                List<ServerplaylistTempObj> playlistCopy = null;
                // The binding list is copied while LockObjectPlaylist is held, so the many LINQ
                // queries below run on a list that cannot change under them. Each copy keeps the
                // source item in onobj.
                lock(serverplaylistAdmin.LockObjectPlaylist)
                {
                    playlistCopy = serverplaylistAdmin.ServerPlaylistBindingList
                        .Select(p => new ServerplaylistTempObj(p)
                        {
                            onobj = p
                        }).ToList();
                }
                // Each selector wraps its exception in a new one labelled with the step name, so a
                // failure shows which stage of the selection threw.
                try
                {
                    // Tijdsein
                    ServerplaylistTempObj serverplaylistsingal = playlistCopy
                        .Where(p =>
                            p.IsAvailableToSelectForLoadingAndPlaying &&
                            !p.IsFeed &&
                            p.IsSignal
                            )
                        .OrderBy(p => p.PlayTime)
                        .FirstOrDefault();
                    // A time signal outranks everything else: if any available non-feed signal
                    // exists, the one with the earliest PlayTime is taken.
                    if (serverplaylistsingal != null)
                    {
                        reason = "Tijdsein";
                        nextplitem = serverplaylistsingal.id;
                    }
                }
                catch (Exception ex)
                {
                    // The signal query's exception becomes the inner exception, so the original
                    // stack trace is kept.
                    throw new Exception("During tijdsein", ex);
                }

                // Commercials are chosen only while a commercial block is playing and no separate
                // playlist is set. Otherwise this stage is skipped and later stages decide.
                if (nextplitem == Guid.Empty && ServerData.Default.CommercialBlockIsPlaying != null && ServerData.Default.ToPlayPlaylist == null)
                {
                    try
                    {
                        // Commercial block
                        ServerplaylistTempObj serverplaylistCommercialBlock = playlistCopy
                        .Where(p =>
                            p.IsAvailableToSelectForLoadingAndPlaying &&
                            !p.IsFeed &&
                            p.IsCommercial
                            )
                        .OrderBy(p => p.PlayTime)
                        .FirstOrDefault();
                        // The earliest available non-feed commercial by PlayTime is taken, which
                        // keeps the block playing in schedule order.
                        if (serverplaylistCommercialBlock != null)
                        {
                            reason = "commercialblock";
                            nextplitem = serverplaylistCommercialBlock.id;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("During commercialblock", ex);
                    }

                    // The block has no item left and the automaat is no longer on, so the method
                    // ends without loading anything.
                    if (nextplitem == Guid.Empty && (ServerData.Default.ServerStatus & ServerData.ServerStatusEnum.Automaat) != ServerData.ServerStatusEnum.Automaat)
                    {
                        return true;
                    }
                }
                // Mirrors the commercial stage for info blocks, with the same condition that no
                // separate playlist is active. It only runs when no signal or commercial was
                // chosen.
                if (nextplitem == Guid.Empty && ServerData.Default.InfoBlockIsPlaying != null && ServerData.Default.ToPlayPlaylist == null)
                {
                    try
                    {
                        // Infoblock
                        ServerplaylistTempObj serverplaylistInfoblock = playlistCopy
                            .Where(p =>
                                p.IsAvailableToSelectForLoadingAndPlaying &&
                                !p.IsFeed &&
                                p.IsInfoblock
                                )
                            .OrderBy(p => p.PlayTime)
                            .FirstOrDefault();
                        if (serverplaylistInfoblock != null)
                        {
                            reason = "Infoblock";
                            nextplitem = serverplaylistInfoblock.id;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("During infoblock", ex);
                    }
                }

                // The separate playlist is queried directly from ServerData rather than from the
                // snapshot, and its items expose ID instead of the temp object's id.
                if (nextplitem == Guid.Empty && ServerData.Default.ToPlayPlaylist != null)
                {
                    try
                    {
                        serverplaylistData serverplaylist = ServerData.Default.ToPlayPlaylist
                            .Where(p =>
                                p.IsAvailableToSelectForLoadingAndPlaying &&
                                !p.IsFeed
                                )
                            .OrderBy(p => p.PlayTime)
                            .FirstOrDefault();
                        if (serverplaylist != null)
                        {
                            reason = "Seperated playlist";
                            nextplitem = serverplaylist.ID;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("During seperated playlist", ex);
                    }
                }

                // If nothing is found after PnA and state is changed.
                if (nextplitem == Guid.Empty && (ServerData.Default.ServerStatus & ServerData.ServerStatusEnum.Automaat) != ServerData.ServerStatusEnum.Automaat)
                {
                    return true;
                }


                // Verplaats positie
                if (nextplitem == Guid.Empty && (Serverplaylist.StartPosition != null && Serverplaylist.StartPosition.IsAvailableToSelectForLoadingAndPlaying))
                {
                    nextplitem = Serverplaylist.StartPosition.ID;
                    reason = "new start position";
                    //check if if exist in serverplaylistadmin.ServerPlaylistBindingList
                    if (serverplaylistAdmin.ServerPlaylistBindingList.All(sp => sp.ID != nextplitem))
                    {
                        Serverplaylist.StartPosition = null;
                        nextplitem = Guid.Empty;
                        reason = "new start position, but not in serverplaylist binding list";
                    }
                }


                // This stage applies only while the Live status bit is set and no earlier stage
                // produced an item.
                if (nextplitem == Guid.Empty && (ServerData.Default.ServerStatus & ServerData.ServerStatusEnum.Live) == ServerData.ServerStatusEnum.Live)
                {
                    try
                    {
                        // Live stuck?
                        var playinglive = playlistCopy
                            .Where(p =>
                                p.ASItemType == ClAudioSoundBase.ItemType.Live &&
                                p.IsPlaying
                                )
                            .OrderBy(p => p.TimeToPlay);
                        // Of the live items currently playing, ordered by TimeToPlay, the last one
                        // sets the boundary. The first available live item in list order whose
                        // PlayTime is at or after that item's ToTime is taken.
                        if (playinglive.Count() > 0)
                        {
                            ServerplaylistTempObj serverplaylist = playlistCopy
                                .Where(p =>
                                    p.IsAvailableToSelectForLoadingAndPlaying &&
                                    !p.IsFeed &&
                                    p.IsLive && (
                                    p.PlayTime >= playinglive.Last().ToTime
                                    ))
                                .FirstOrDefault();
                            if (serverplaylist != null)
                            {
                                reason = "Live busy, find next";
                                nextplitem = serverplaylist.id;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("During live busy", ex);
                    }
                }

                // Everything from here down runs only when no earlier stage found an item. The
                // panic stage at the end of this block runs even when the snapshot is empty.
                if (nextplitem == Guid.Empty)
                {
                    if (playlistCopy.Count > 0)
                    {
                        // Startup
                        if (ServerData.Default.AutomaatApplicationStartedWithoutPlaying)
                        {
                            if (ServerConfiguration.Default.AutomaatSection.AutomaatStartOptionPlaylistEnumValue == ServerConfig.AutomaatSection.AutomaatStartOptionPlaylistEnum.StartPlaylistFromBegin)
                            {
                                try
                                {
                                    // Starting from the beginning takes the earliest non-feed item
                                    // by PlayTime, without checking availability or status.
                                    var next = playlistCopy
                                        .OrderBy(p => p.PlayTime)
                                        .Where(p =>
                                            !p.IsFeed
                                            )
                                        .FirstOrDefault();
                                    if (next != null)
                                    {
                                        reason = "AutomaatApplicationStartedWithoutPlaying 1";
                                        nextplitem = next.id;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    throw new Exception("During starting. StartPlaylistFromBegin.", ex);
                                }
                            }
                            else if (ServerConfiguration.Default.AutomaatSection.AutomaatStartOptionPlaylistEnumValue == ServerConfig.AutomaatSection.AutomaatStartOptionPlaylistEnum.StartPlaylistByTime)
                            {
                                try
                                {
                                    // Takes the last non-feed item by PlayTime whose ToTime is
                                    // already before the current UTC time. For example, with items
                                    // 9:00–9:04, 9:04–9:08 and 9:08–9:12 and a clock of 9:09, the
                                    // 9:04–9:08 item is chosen.
                                    var next = playlistCopy
                                        .OrderBy(p => p.PlayTime)
                                        .Where(p =>
                                            !p.IsFeed
                                            )
                                        .LastOrDefault(p =>
                                            p.ToTime < TimeControl.CurrentTimeUtc);
                                    if (next != null)
                                    {
                                        reason = "AutomaatApplicationStartedWithoutPlaying 2";
                                        nextplitem = next.id;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    throw new Exception("During starting. StartPlaylistByTime.", ex);
                                }
                            }
                            else if (ServerConfiguration.Default.AutomaatSection.AutomaatStartOptionPlaylistEnumValue == ServerConfig.AutomaatSection.AutomaatStartOptionPlaylistEnum.StartPlaylistAfterLatestPlayed)
                            {
                                try
                                {
                                    // Any non-feed item whose status is no longer Cued counts as
                                    // played here. The query is deferred, so Any and Last re-run
                                    // it against the snapshot.
                                    var played = playlistCopy
                                                .OrderBy(p => p.PlayTime)
                                                .Where(p =>
                                                    (p._status != ClAudioPlayerEvent_Tbl.Enum_PlaylistItemStatus.Cued) &&
                                                    !p.IsFeed
                                                );
                                    if (played.Any())
                                    {
                                        // Voice tracks pass this filter only when
                                        // IsAutomationMaySelectVoiceOverWhenNotEnoughSpace has the
                                        // value true. When it is null or false, voice tracks are
                                        // skipped.
                                        var next = playlistCopy
                                                    .OrderBy(p => p.PlayTime)
                                                    .Where(p =>
                                                        ((Serverplaylistitems.IsAutomationMaySelectVoiceOverWhenNotEnoughSpace.HasValue && Serverplaylistitems.IsAutomationMaySelectVoiceOverWhenNotEnoughSpace.Value) || !p.IsVoicetrack) &&
                                                        p.IsAvailableToSelectForLoadingAndPlaying &&
                                                        !p.IsFeed &&
                                                        p.PlayTime >= played.Last().ToTime
                                        ).FirstOrDefault();
                                        if (next != null)
                                        {
                                            reason = "AutomaatApplicationStartedWithoutPlaying 3";
                                            nextplitem = next.id;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    throw new Exception("During starting. StartPlaylistAfterLatestPlayed.", ex);
                                }
                            }
                        }
                        // This runs when no startup option applied or the chosen option found
                        // nothing, and it works from what is currently playing.
                        if (nextplitem == Guid.Empty)
                        {
                            try
                            {
                                // Only non-feed items with Playing status that are not voice
                                // tracks count. The last of them by PlayTime sets the boundary for
                                // the next item.
                                var playing = playlistCopy
                                            .OrderBy(p => p.PlayTime)
                                            .Where(p =>
                                                (p._status == ClAudioPlayerEvent_Tbl.Enum_PlaylistItemStatus.Playing) &&
                                                !p.IsFeed && p.IsVoicetrack == false
                                            );
                                if (playing.Any())
                                {
                                    // Candidates are available non-feed items starting at or after
                                    // the ToTime of the last playing item, in PlayTime order. The
                                    // loop takes the first candidate that passes the check and
                                    // stops.
                                    foreach (ServerplaylistTempObj plitem in playlistCopy
                                        .OrderBy(p => p.PlayTime)
                                        .Where(p =>
                                            p.IsAvailableToSelectForLoadingAndPlaying &&
                                            !p.IsFeed &&
                                            p.PlayTime >= playing.Last().ToTime
                                        ))
                                    {
                                        if (!plitem.IsFeed || playlistCopy.Where(p => p.ASItemType == ClAudioSoundBase.ItemType.Feed && p.incomingofid == plitem.id).FirstOrDefault() == null)
                                        {
                                            nextplitem = plitem.id;
                                            reason = "After playing";
                                            break;
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                throw new Exception("During after playing.", ex);
                            }
                            if (nextplitem == Guid.Empty)
                            {
                                try
                                {
                                    // Items that are Played, Loading or Loaded all count as
                                    // already handled, so an item still loading in the player also
                                    // moves the boundary forward.
                                    var played = playlistCopy
                                                .OrderBy(p => p.PlayTime)
                                                .Where(p =>
                                                    (p._status == ClAudioPlayerEvent_Tbl.Enum_PlaylistItemStatus.Played || p._status == ClAudioPlayerEvent_Tbl.Enum_PlaylistItemStatus.Loading || p._status == ClAudioPlayerEvent_Tbl.Enum_PlaylistItemStatus.Loaded) &&
                                                    !p.IsFeed
                                                );
                                    if (played.Any())
                                    {
                                        // As in the playing stage, the first available non-feed
                                        // item starting at or after the last handled item's ToTime
                                        // is taken. The reason text includes that last item.
                                        var next = playlistCopy
                                                    .OrderBy(p => p.PlayTime)
                                                    .Where(p =>
                                                        p.IsAvailableToSelectForLoadingAndPlaying &&
                                                        !p.IsFeed &&
                                                        p.PlayTime >= played.Last().ToTime
                                        ).FirstOrDefault();
                                        if (next != null)
                                        {
                                            reason = "After played or loaded. Last: " + played.Last().ToString();
                                            nextplitem = next.id;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    throw new Exception("During after played or loaded.", ex);
                                }
                            }

                            // Afspeel moment is bekend maar moet nog gecontroleerd worden
                            if (nextplitem == Guid.Empty)
                            {
                                try
                                {
                                    // Finds the earliest available, non-feed item whose TimeToPlay
                                    // has already passed, applying the same voice-track rule as
                                    // above.
                                    var item = playlistCopy
                                            .OrderBy(p => p.PlayTime)
                                            .Where(p =>
                                                ((Serverplaylistitems.IsAutomationMaySelectVoiceOverWhenNotEnoughSpace.HasValue && Serverplaylistitems.IsAutomationMaySelectVoiceOverWhenNotEnoughSpace.Value) || !p.IsVoicetrack) &&
                                                p.IsAvailableToSelectForLoadingAndPlaying &&
                                                p.TimeToPlay < TimeControl.CurrentTimeUtc &&
                                                !p.IsFeed
                                            ).FirstOrDefault();
                                    if (item != null)
                                    {
                                        reason = "By time";
                                        // The ID is set only from this second query. It picks the
                                        // earliest non-feed item by PlayTime that ends before the
                                        // found item starts, without an availability check. If
                                        // none exists, only the reason text "By time" remains and
                                        // selection continues.
                                        var nextTemp = playlistCopy
                                            .OrderBy(p => p.PlayTime)
                                            .Where(p =>
                                                ((Serverplaylistitems.IsAutomationMaySelectVoiceOverWhenNotEnoughSpace.HasValue && Serverplaylistitems.IsAutomationMaySelectVoiceOverWhenNotEnoughSpace.Value) || !p.IsVoicetrack) &&
                                                p.ToTime < item.PlayTime &&
                                                !p.IsFeed
                                            ).FirstOrDefault();
                                        if (nextTemp != null)
                                        {
                                            nextplitem = nextTemp.id;
                                            reason = "Prev by time";
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    throw new Exception("During by time or prev by time.", ex);
                                }
                            }
                        }
                        // Last played or end of the playlist is reached.
                        if (nextplitem == Guid.Empty)
                        {
                            try
                            {
                                // First take into account the latest played item
                                var lastplayedorplaying = playlistCopy
                                            .OrderBy(p => p.PlayTime)
                                            .Where(p =>
                                                (p._status == ClAudioPlayerEvent_Tbl.Enum_PlaylistItemStatus.Playing || p._status == ClAudioPlayerEvent_Tbl.Enum_PlaylistItemStatus.Played) &&
                                                p.IsFeed == false
                                            ).LastOrDefault();
                                if (lastplayedorplaying != null)
                                {
                                    // The comparison uses the FromTime of the last played or
                                    // playing item, not its ToTime. Any available item starting
                                    // after that item began qualifies, and the earliest one is
                                    // taken.
                                    var order = playlistCopy
                                        .OrderBy(p => p.PlayTime)
                                        .Where(p =>
                                            ((Serverplaylistitems.IsAutomationMaySelectVoiceOverWhenNotEnoughSpace.HasValue && Serverplaylistitems.IsAutomationMaySelectVoiceOverWhenNotEnoughSpace.Value) || !p.IsVoicetrack) &&
                                            p.IsAvailableToSelectForLoadingAndPlaying &&
                                            p.PlayTime > lastplayedorplaying.FromTime)
                                        .FirstOrDefault();
                                    if (order != null)
                                    {
                                        reason = "By last played or playing is not null";
                                        nextplitem = order.id;
                                    }
                                }
                                else
                                {
                                    // When nothing has played yet, the earliest available non-feed
                                    // item is taken, applying the voice-track rule.
                                    var firstplayingitem = playlistCopy
                                        .OrderBy(p => p.PlayTime)
                                        .Where(p =>
                                            ((Serverplaylistitems.IsAutomationMaySelectVoiceOverWhenNotEnoughSpace.HasValue && Serverplaylistitems.IsAutomationMaySelectVoiceOverWhenNotEnoughSpace.Value) || !p.IsVoicetrack) &&
                                            p.IsAvailableToSelectForLoadingAndPlaying &&
                                            p.IsFeed == false
                                        ).FirstOrDefault();
                                    if (firstplayingitem != null)
                                    {
                                        reason = "By last played or playing is null";
                                        nextplitem = firstplayingitem.id;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                throw new Exception("During By last played or playing is not null.", ex);
                            }
                        }
                    }

                    // Panic
                    if (nextplitem == Guid.Empty)
                    {
                        try
                        {
                            // The panic track is added through Serverplaylist and its ID is used
                            // as the selection. An empty ID sets a different reason and leads to
                            // the nothing-found branch below.
                            nextplitem = Serverplaylist.AddPanicTrack().ID;
                            if (nextplitem != Guid.Empty)
                            {
                                reason = "Panic";
                            }
                            else
                            {
                                reason = "Panic but doen't get ID";
                            }
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("During add panic.", ex);
                        }
                    }
                }
                // Nothing found
                if (nextplitem == Guid.Empty)
                {
                    MessageForUserEvent(this, "Er kan geen nieuw afspeelitem worden gevonden.", true, false);
                    Automaat(false, false);
                    return false;
                }

                // Defaults the reason to "?" so the log line always carries a reason text.
                if (reason == null) reason = "?";
                LogData(nameof(LoadNextItemInAutomaat), "Next item=" + nextplitem.ToString() + ", Reason=" + reason);
                // The chosen ID is resolved against the live binding list outside the lock, so the
                // flags set below change the shared item rather than the snapshot copy.
                serverplaylistData nextplitemobj = serverplaylistAdmin.ServerPlaylistBindingList.FirstOrDefault(p => p.ID == nextplitem);
                if (nextplitemobj != null)
                {
                    // IsBusyLoadingInPlayer stays set while the player is loaded and is cleared
                    // after the load returns, whatever its result.
                    nextplitemobj.IsBusyLoadingInPlayer = true;
                    int res = -1;
                    // Clearing the startup flag here means the startup options above no longer
                    // apply on later calls.
                    ServerData.Default.AutomaatApplicationStartedWithoutPlaying = false;
                    // A feed is not added as a playlist item. Its data goes to the first deck of
                    // the automaat player, and res is set to 0, which counts as a successful load.
                    if (nextplitemobj.IsFeed)
                    {
                        ServerData.Default.CarmenAudioPlayerDataCollection.Where(p => p._isForAutomaat).First()._deckdata[0].CarmenAudioFileLoaded.SetServerplaylistDataForFeed(nextplitemobj);
                        res = 0;
                    }
                    else
                    {
                        // Reset IsPlayed of the items still waiting (Cued) before checking out the next item; played items keep theirs
                        foreach (serverplaylistData l in serverplaylistAdmin.ServerPlaylistBindingList.Where(p => p._status == ClAudioPlayerEvent_Tbl.Enum_PlaylistItemStatus.Cued))
                        {
                            l.IsPlayed = false;
                        }
                        // The audio file object is built from the chosen item and the automaat
                        // player. The volume envelopes below are added to it before it is passed
                        // to the player.
                        var carmenAudioFile = new CarmenAudioFile(nextplitemobj, cap);

                        // This finds the available item directly before this one. If it is a
                        // voice track, this item fades toward the background level. The
                        // start of the fade is set from the end of the file, at Mix minus the
                        // intro compensation. For example, with Mix at 8000 and a compensation of
                        // 500, the fade starts at 7500.
                        var jw = serverplaylistAdmin.ServerPlaylistBindingList
                                                .Where(p => p.IsAvailable && p.ID != nextplitemobj.ID)
                                                .OrderBy(p => p.PlayTime)
                                                .Where(p => p.PlayTime < nextplitemobj.FromTime)
                                                .LastOrDefault();
                        if (jw != null && jw.IsAvailable && jw.IsVoicetrack)
                        {
                            // The intro compensation is subtracted from the Mix value, and the
                            // result is used as the fade start measured from the end of the file.
                            int seekFrom = (int)carmenAudioFile.Mix + (0 - ServerConfiguration.Default.AutomaatSection.VTRecIntroCompensation);
                            carmenAudioFile.Volumes.Add(new CarmenAudioFile.Volume()
                            {
                                id = 1,
                                SlideDuration = ServerConfiguration.Default.AutomaatSection.VTRecMixSpeed,
                                VolumeTarget = ServerConfiguration.Default.AutomaatSection.VTRecBackgroundAudioStreams,
                                StartSlideTimeFromEnd = seekFrom
                            });
                        }

                        // This finds the available item directly after this one. If it is a
                        // voice track, the volume drops straight to the background level from
                        // the beginning (volume 2, with no slide). It then slides back from that
                        // level at the time of the voice track's absolute Mix plus the outro
                        // compensation. For example, with a Mix of -3000 ms and a compensation of
                        // 200, the slide starts at 3200.
                        var jwnext = serverplaylistAdmin.ServerPlaylistBindingList
                            .Where(p => p.IsAvailable && p.ID != nextplitemobj.ID)
                                .OrderBy(p => p.PlayTime)
                                .Where(p => p.PlayTime > nextplitemobj.FromTime)
                                .FirstOrDefault();
                        // Both neighbour checks use the live binding list and consider only
                        // IsAvailable items. The chosen item itself is excluded by ID.
                        if (jwnext != null && jwnext.IsAvailable && jwnext.IsVoicetrack)
                        {
                            carmenAudioFile.Volumes.Add(new CarmenAudioFile.Volume()
                            {
                                id = 2,
                                VolumeTarget = ServerConfiguration.Default.AutomaatSection.VTRecBackgroundAudioStreams,
                                SlideDuration = 0,
                                StartSlideTimeFromBegin = 0
                            });
                            // Math.Abs turns a Mix given as a negative offset into a positive
                            // position from the start, before the outro compensation is added.
                            int seekFrom = (int)Math.Abs(jwnext.Mix.TotalMilliseconds) + ServerConfiguration.Default.AutomaatSection.VTRecOuttroCompensation;
                            carmenAudioFile.Volumes.Add(new CarmenAudioFile.Volume()
                            {
                                id = 3,
                                StartVolume = ServerConfiguration.Default.AutomaatSection.VTRecBackgroundAudioStreams,
                                SlideDuration = ServerConfiguration.Default.AutomaatSection.VTRecMixSpeed,
                                StartSlideTimeFromBegin = seekFrom
                            });
                        }
                        // A negative return value is treated as a failed load. Zero or more counts
                        // as success and ends the loop.
                        res = cap.PlaylistItemAddOrReplace(carmenAudioFile, out string errorMessage);
                        if (nextplitemobj.IsStream)
                        {
                            // A stream starts only if its PlayTime falls within five seconds from
                            // now or earlier. For example, at 12:00:00 an item at 12:00:04 starts,
                            // while one at 12:00:06 does not. StreamReconnectedDone is set after
                            // the start.
                            if (nextplitemobj.PlayTime <= TimeControl.CurrentTimeUtc.AddSeconds(5))
                            {
                                LogData(nameof(LoadNextItemInAutomaat), "Start stream. " + nextplitemobj.ToString());
                                nextplitemobj.GetCarmenAudioPlayerRelated.StartStream();
                                nextplitemobj.StreamReconnectedDone = true;
                            }
                        }
                    }
                    nextplitemobj.IsBusyLoadingInPlayer = false;
                    if (res > -1)
                    {
                        // Everything is going well, load next 
                        break;
                    }
                    else
                    {
                        // The failing item is marked inerror before the next pass takes a new
                        // snapshot and selects again.
                        log.InfoFormat("Error loading: " + nextplitem.ToString());
                        nextplitemobj.inerror = true;
                        triesLoad++;
                        // With maxTriesLoad at 5, the fifth failed load in one call switches the
                        // automaat off, shows a bar message with the count and returns false.
                        if (maxTriesLoad == triesLoad)
                        {
                            Automaat(false, false);
                            SetBarMessage("Al reeds " + maxTriesLoad.ToString() + " playlist items geprobeerd te laden. Automaat gestopt.", true, true);
                            return false;
                        }
                    }
                }
            }
            // Reached only through the break after a successful load.
            return true;
        }
    }
}
