/*
 * Keeps the server playlist, the audio players and the server status flags in step when a player
 * stops a sound, when linked items are toggled and when the automaat is switched on or off.
 * PlayerSoundStopped marks the stopped playlist items, then acts by player type: it closes
 * players, restarts feed players or returns the server to Live. It ends by rechecking the playlist
 * and the automaat players. AutomaatSwitch moves ServerData.Default.ServerStatus between
 * combinations of Automaat, Live, Feed and AutomaatStopping, and stops, closes, loads and starts
 * players to match. All methods share the state held in ServerData.Default: the status flags,
 * TijdseinCurrentStatus, NextHourIsLive and the player collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using Alnofen.DataModel;
using JalleRio.Alnofen.CarmenSystem.Actions;
using JalleRio.Alnofen.CarmenSystem.Audio.Player;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;
using JalleRio.Alnofen.CarmenSystem.UC.UI.FlashingLed;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2
{
    public partial class ServerControl
    {
        private void PlayerSoundStopped(CarmenAudioPlayer pCap, CarmenAudioFile pCarmenAudioFile)
        {
            LogData("PlayerSoundStopped", string.Format("CarmenAudioPlayer: {0}, CarmenAudioFile: {1}", pCap, pCarmenAudioFile));
            if(pCarmenAudioFile.ServerplaylistData != null && pCap.PlayerType != PlayerTypeEnum.Feed)
            {
                // When ItemStopped returns false the method returns here, so none of the
                // type-specific handling, CheckPlaylist or CheckAutomaatPlayersTimerFunction runs
                // for this stop.
                if (!Serverplaylist.ItemStopped(pCarmenAudioFile.ServerplaylistData))
                {
                    return;
                }
                if (PlayingItemEvent != null)
                {
                    PlayingItemEvent(this, null, TimeControl.CurrentTimeUtc);
                }
            }
            else if (pCap.PlayerType == PlayerTypeEnum.Feed)
            {
                // A feed file can carry several playlist items. Only those whose hour is at or
                // before the current UTC hour are marked stopped, and ItemStopped's result is
                // ignored here, unlike the branch above.
                foreach (serverplaylistData srvplData in pCarmenAudioFile.ServerplaylistDataCollection)
                {
                    if (srvplData.DateHourPlaylist <= ServerData.Default.CurrentHourUtc)
                    {
                        Serverplaylist.ItemStopped(srvplData);
                    }
                }
                _srvcontrol.StatusFeedChangedEvent(this);
                Actions.Actions.FeedStopped(pCap.PlayerId);
            }
            // Feed players match neither branch below, so after the bookkeeping above they go
            // straight to the final checks.
            if(pCap.PlayerType == PlayerTypeEnum.AutomaatPlayer)
            {
                pCap.ClosePlayer();
                if (ServerData.Default.TijdseinCurrentStatus != ServerData.TijdseinStatus.TijdseinPlaying)//Als tijdsein process aan de gang is skip deze statements
                {
                    // Feed players flagged FeedOpenAfterAutomaat are reopened only when the
                    // Automaat flag is clear and the Feed flag is set, and a feed status event is
                    // raised for each player started.
                    if ((ServerData.Default.ServerStatus & ServerData.ServerStatusEnum.Automaat) != ServerData.ServerStatusEnum.Automaat)
                    {
                        if ((ServerData.Default.ServerStatus & ServerData.ServerStatusEnum.Feed) == ServerData.ServerStatusEnum.Feed)
                        {
                            foreach (CarmenAudioPlayer cap in ServerData.Default.CarmenAudioPlayerDataCollection.Where(x => x.PlayerType == PlayerTypeEnum.Feed && x.FeedOpenAfterAutomaat))
                            {
                                cap.PlaySound(null, true);
                                _srvcontrol.StatusFeedChangedEvent(this);
                            }
                        }
                    }
                    if ((ServerData.Default.ServerStatus & ServerData.ServerStatusEnum.AutomaatStopping) == ServerData.ServerStatusEnum.AutomaatStopping)
                    {
                        // The count must equal exactly 4. A player counts when it is idle or when
                        // it has passed the mix point of all its items. With fewer than four
                        // automaat players in the collection the switch to Live cannot happen, and
                        // with more than four it happens as soon as any four qualify.
                        if ((ServerData.Default.ServerStatus & ServerData.ServerStatusEnum.Live) == ServerData.ServerStatusEnum.Live)
                        {
                            if (ServerData.Default.CarmenAudioPlayerDataCollection.Count(x => x.PlayerType == PlayerTypeEnum.AutomaatPlayer && (!x.IsPlayingAnItem() || (x.IsPlayingAnItem() && x.MixReachedAllPlaylistItems()))) == 4)
                            {
                                // alle players stopped in status stopping
                                // terug gaan naar Live
                                ServerStatusChange(ServerData.ServerStatusEnum.Live);
                            }
                        }
                    }
                }
            }
            else if ((pCap.PlayerType == PlayerTypeEnum.LivePlayer) || (pCap.PlayerType == PlayerTypeEnum.JinglePlayer) || (pCap.PlayerType == PlayerTypeEnum.JinglePad))
            {
                // A live or jingle player is closed only while the tijdsein is playing and its
                // item belongs to an hour other than the current one. Otherwise it stays loaded
                // and only the item event is raised.
                if(pCarmenAudioFile.ServerplaylistData != null && pCarmenAudioFile.ServerplaylistData.DateHourPlaylist != ServerData.Default.CurrentHourUtc && ServerData.Default.TijdseinCurrentStatus == ServerData.TijdseinStatus.TijdseinPlaying)
                {
                    pCap.ClosePlayer();
                }
                if (PlayingItemEvent != null)
                {
                    PlayingItemEvent(this, null, TimeControl.CurrentTimeUtc);
                }
            }
            // These two checks run on every path through the method except the early return after
            // ItemStopped.
            Serverplaylist.CheckPlaylist(false);
            CheckAutomaatPlayersTimerFunction();
        }

        /// <summary>
        /// Acts only while the tijdsein is playing. It searches the current hour for tijdsein items
        /// placed after the given item that are available and unplayed. If none exist, the process
        /// is marked done. Example: given position 5 and the only such tijdsein item at position 3,
        /// the status becomes TijdseinProcessDone. An exception is logged and leaves the status
        /// unchanged.
        /// </summary>
        private void CheckTijdseinReset(serverplaylistData pSrvPlData)
        {
            if (ServerData.Default.TijdseinCurrentStatus == ServerData.TijdseinStatus.TijdseinPlaying)
            {
                LogData("PlayerMixPositionReach", "CheckTijdseinReset. TijdseinCurrentStatus = TijdsseinPlaying");
                try
                {
                    if (!serverplaylistAdmin.ServerPlaylistBindingList.Where(x => x.DateHourPlaylist.Equals(ServerData.Default.CurrentHourUtc) && x.PositionServerPlaylist > pSrvPlData.PositionServerPlaylist && x.Type == ServerPlaylistTypeEnum.Tijdsein && x.IsAvailable && x.IsPlayed == false).Any())
                    {
                        LogData("PlayerMixPositionReach", "Tijdsein on Done");
                        ServerData.Default.TijdseinCurrentStatus = ServerData.TijdseinStatus.TijdseinProcessDone;
                    }
                }
                catch(Exception exc)
                {
                    LogData("CheckTijdseinReset", "", true, exc);
                }
            }
        }

        /// <summary>
        /// Added link items go to a player whose LoadWithLinkGroup equals the item's group. Jingles
        /// go to the first jingle pad or jingle player. Tracks go to the first live player, or
        /// failing that the one chosen by GetLivePlayerForSemiliveBySettings. Items that are
        /// neither jingle nor track, or that find no player, are not loaded.
        /// </summary>
        private void LoadOrRemovePlayersForLinkToggle(List<serverplaylistLinkData> itemsadd, List<serverplaylistLinkData> itemsremoved)
        {
            foreach (serverplaylistLinkData add in itemsadd)
            {
                IEnumerable<CarmenAudioPlayer> caps = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.LoadWithLinkGroup.Equals(add.LinkGroup));
                if (caps.Count() > 0)
                {
                    CarmenAudioPlayer cap = null;
                    if (add.serverplaylistData.IsJingle)
                    {
                        cap = caps.Where(a => (a.PlayerType == PlayerTypeEnum.JinglePad || a.PlayerType == PlayerTypeEnum.JinglePlayer)).FirstOrDefault();
                        if(cap != null)
                        {
                            LoadPlayerWithCarmenAudioFileServer(cap, new CarmenAudioFile(add.serverplaylistData, cap), null, true);
                        }
                    }
                    else if (add.serverplaylistData.IsTrack)
                    {
                        cap = caps.Where(a => a.PlayerType == PlayerTypeEnum.LivePlayer).FirstOrDefault();
                        if (cap == null)
                        {
                            // get live player by player settings
                            cap = GetLivePlayerForSemiliveBySettings(add.LinkGroup);
                        }
                        if (cap != null)
                        {
                            LoadPlayerWithCarmenAudioFileServer(cap, new CarmenAudioFile(add.serverplaylistData, cap), null, true);
                        }
                    }
                }
            }
            // A removed item is unloaded only if its LoadedCarmenAudioPlayer is still in the
            // collection. Only the deck holding a file with the same playlist item ID is closed,
            // and the other decks keep their files.
            foreach (serverplaylistLinkData remove in itemsremoved.Where(a => a.LoadedCarmenAudioPlayer != null))
            {
                CarmenAudioPlayer cap = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => (a == remove.LoadedCarmenAudioPlayer)).FirstOrDefault();
                if (cap != null)
                {
                    // First throws InvalidOperationException when no deck of that player holds the
                    // removed item.
                    short socket = cap._deckdata.First(a => (a.Value.CarmenAudioFileLoaded != null && a.Value.CarmenAudioFileLoaded.ServerplaylistData != null && a.Value.CarmenAudioFileLoaded.ServerplaylistData.ID == remove.serverplaylistData.ID)).Key;
                    cap.ClosePlayer(socket);
                }
            }
        }

        /// <summary>
        /// Enabling returns at once only when the status is exactly Automaat; combined flags such
        /// as Automaat with Live go on. A tijdsein-triggered enable sets Automaat, may switch Live
        /// on for a live next hour, and loads no items. A manual enable keeps Live alongside
        /// Automaat while a live or jingle player is busy, or stops feed players when Feed is set.
        /// It then clears NextHourIsLive.
        /// </summary>
        private void AutomaatSwitch(bool pEnabled, bool EnabledBecauseOfTijdsein)
        {
            LogData("AutomaatSwitch", "AutomaatSwitch: " + pEnabled.ToString() + ", EnabledBecauseOfTijdsein: " + EnabledBecauseOfTijdsein.ToString());
            if (pEnabled)
            {
                if (ServerData.Default.ServerStatus == ServerData.ServerStatusEnum.Automaat)
                {
                    return;
                }

                if (EnabledBecauseOfTijdsein)
                {
                    //Seintje occured
                    ServerStatusChange(ServerData.ServerStatusEnum.Automaat);
                    if (ServerData.Default.NextHourIsLive)
                    {
                        LogData("AutomaatSwitch", "NextHourIsLive is true");
                        LiveSwitch(true);
                    }
                }
                else
                {
                    if(ServerData.Default.CarmenAudioPlayerDataCollection.Where(x => (x.PlayerType == PlayerTypeEnum.JinglePad || x.PlayerType == PlayerTypeEnum.JinglePlayer || x.PlayerType == PlayerTypeEnum.LivePlayer) && x.IsPlayingAnItem()).Any())
                    {
                        LogData("AutomaatSwitch", "Playing live players.");
                        ServerData.Default.ServerStatus = ServerData.ServerStatusEnum.Automaat | ServerData.ServerStatusEnum.Live;
                        ServerStatusChange(ServerData.Default.ServerStatus);
                    }
                    else if ((ServerData.Default.ServerStatus & ServerData.ServerStatusEnum.Feed) == ServerData.ServerStatusEnum.Feed)
                    {
                        LogData("AutomaatSwitch", "Playing feed.");
                        foreach (CarmenAudioPlayer cap in ServerData.Default.CarmenAudioPlayerDataCollection.Where(x => x.PlayerType == PlayerTypeEnum.Feed && x.IsPlayingAnItem()))
                        {
                            cap.StopSound(null, 0);
                        }
                        ServerStatusChange(ServerData.ServerStatusEnum.Automaat);
                    }
                    else
                    {
                        LogData("AutomaatSwitch", "On");
                        // automaat on; status automaat and current hour NO Live
                        ServerStatusChange(ServerData.ServerStatusEnum.Automaat);
                    }
                    ServerData.Default.NextHourIsLive = false;
                    ResetNextHourStatusEvent(this, FlashingLightStatus.Off);
                }

                // Players playing a tijdsein item, or playing a file without playlist data, are
                // left open even when past duration plus mix.
                foreach (CarmenAudioPlayer cap in ServerData.Default.CarmenAudioPlayerDataCollection.Where(x => x.PlayerType == PlayerTypeEnum.AutomaatPlayer && x.IsPlayingAnItem() && x.GetCurrentPosition() > (x.GetSoundDuration() + x.GetPlayingCarmenAudioFile.Mix) && x.GetPlayingCarmenAudioFile.ServerplaylistData != null && x.GetPlayingCarmenAudioFile.ServerplaylistData.IsTijdseinItem == false))//close already ended players
                {
                    cap.ClosePlayer();
                }
                if(EnabledBecauseOfTijdsein == false)
                {
                    // Only a manual enable loads items here, calling LoadNextItemInAutomaat four
                    // times and ignoring its results.
                    for (int i = 0; i < 4; i++)
                    {
                        LoadNextItemInAutomaat();
                    }
                }
                if ((ServerData.Default.ServerStatus & ServerData.ServerStatusEnum.Live) != ServerData.ServerStatusEnum.Live)//Play directly when not in live mode
                {
                    int playing = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.AutomaatPlayer && a.IsPlayingAnItem() && !a.MixReachedAllPlaylistItems()).Count();
                    // Playback starts directly only when no tijdsein is playing, no automaat
                    // player is still before its mix point, no commercial or info block is playing
                    // and no ToPlayPlaylist is pending.
                    if (ServerData.Default.TijdseinCurrentStatus != ServerData.TijdseinStatus.TijdseinPlaying && playing == 0 && ServerData.Default.CommercialBlockIsPlaying == null && ServerData.Default.InfoBlockIsPlaying == null && ServerData.Default.ToPlayPlaylist == null)
                    {
                        PlayNextItemByAutomaat(null, false);
                        // Each round loads one more item and tries again until an automaat or feed
                        // player is playing. The loop ends the method once LoadNextItemInAutomaat
                        // returns false.
                        while(ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => (a.PlayerType == PlayerTypeEnum.AutomaatPlayer || a.PlayerType == PlayerTypeEnum.Feed) && a.IsPlayingAnItem()).Count() <= 0)
                        {
                            LogData("AutomaatSwitch", "PlayNextItemByAutomaat doesn't play an item. Load next and play next.");
                            if (!LoadNextItemInAutomaat())
                            {
                                return;
                            }
                            PlayNextItemByAutomaat(null, false);
                        }
                    }
                }
            }
            else
            {
                // Disabling changes status only when the Automaat flag is set. Live and
                // AutomaatStopping are set, plus Feed when FeedEnabled is true. Info, commercial
                // and tijdsein items keep playing, so PlayerSoundStopped later sees
                // AutomaatStopping and returns to plain Live once the players are done.
                if ((ServerData.Default.ServerStatus & ServerData.ServerStatusEnum.Automaat) == ServerData.ServerStatusEnum.Automaat)
                {
                    //automaat stopping
                    if (ServerData.Default.FeedEnabled == false)
                    {
                        ServerStatusChange(ServerData.ServerStatusEnum.Live | ServerData.ServerStatusEnum.AutomaatStopping);
                    }
                    else
                    {
                        ServerStatusChange(ServerData.ServerStatusEnum.Live | ServerData.ServerStatusEnum.Feed | ServerData.ServerStatusEnum.AutomaatStopping);
                    }
                    CloseAutomaatPlayersWhenSwitchLiveAutomaat();
                    foreach (CarmenAudioPlayer cap in ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.AutomaatPlayer && a.IsPlayingAnItem() && a.GetPlayingCarmenAudioFile.ServerplaylistData.IsInfoOrCommercialAudioItem == false && a.GetPlayingCarmenAudioFile.ServerplaylistData.IsTijdseinItem == false))//loed Op the remote player
                    {
                        // Regular automaat items fade out with 1000 passed to StopSound, while
                        // feed players below are stopped with 0.
                        cap.StopSound(null, 1000);
                    }
                    foreach (CarmenAudioPlayer cap in ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.Feed && a.IsPlayingAnItem()))
                    {
                        cap.StopSound(null, 0);
                    }
                    _srvcontrol.StatusFeedChangedEvent(this);
                }
                // These two lines run on every disable, whether or not the Automaat flag was set.
                ServerData.Default.NextHourIsLive = false;
                ResetNextHourStatusEvent(this, FlashingLightStatus.Off);
            }
        }
    }
}
