/*
 * Takes actions from the user interface and turns most of them into typed events queued on
 * ServerData.Default.UserActionEvents or DataActionEvents, so another part of the server handles
 * them later, in order. TijdseinRunNow does not queue anything: when the time signal starts it
 * updates the status, raises events and stops players whose playlist items belong to an earlier
 * hour. It then marks those items as played, lifts the automaat pause and switches to Live() or
 * Automaat(). IsLinkedAndPlaying reads the playlist binding list directly. All of these methods
 * share state through the ServerData.Default singleton.
 */
using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;
using JalleRio.Alnofen.CarmenSystem.Audio.Player;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Events;
using JalleRio.Alnofen.CarmenSystem.Mixeditor3.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2
{

    using Data;
    #nullable enable

    public partial class ServerControl
    {

        private void TijdseinRunNow()
        {
            LogData("Call TijdseinRunNow. Type=" + ServerData.Default.TijdseinComingType.Value.ToString(), null);

            // Tijdsein Live
            ServerData.Default.TijdseinTimeToForceStartTijdsein = null;
            // The start moment is taken before any player is stopped, so TijdseinStartNowEvent
            // gets the time the signal began, not the time this method finished.
            DateTime timeStartEvent = TimeControl.CurrentTimeUtc;
            bool LiveTijdsein = true;
            // LiveTijdsein is true only when the coming type is not Live. In that case the status
            // becomes TijdseinPlaying and the bar message is set. For type Live the process is
            // marked done at once. The feed handling further down uses this flag.
            if (ServerData.Default.TijdseinComingType.Value != ServerTijdseinValuesEnum.Live)
            {
                ServerData.Default.TijdseinCurrentStatus = ServerData.TijdseinStatus.TijdseinPlaying;
                SetBarMessage("Tijdsein", false, true);
            }
            else
            {
                LiveTijdsein = false;
                ServerData.Default.TijdseinCurrentStatus = ServerData.TijdseinStatus.TijdseinProcessDone;
            }
            // Both events are raised only when something has subscribed. TijdseinStartNowEvent
            // also gets the current hour.
            if (TijdseinTimeToForceStartTijdseinEvent != null)
            {
                TijdseinTimeToForceStartTijdseinEvent(this, null);
            }
            if (TijdseinStartNowEvent != null)
            {
                TijdseinStartNowEvent(this, timeStartEvent, ServerData.Default.CurrentHourUtc);
            }

            //Stoppen van AutomaatPlayer
            CarmenAudioPlayer? AutomaatPlayerRunning = ServerData.Default.CarmenAudioPlayerDataCollection.FirstOrDefault(x => x.IsPlayingAnItem() && 
                !x.IsBusyFadeOutManual() &&
                x.GetPlayingCarmenAudioFile?.ServerplaylistData is { } &&
                 x.GetPlayingCarmenAudioFile.ServerplaylistData.DateHourPlaylist <= ServerData.Default.CurrentHourUtc.AddHours(-1) && 
                 x.PlayerType != PlayerTypeEnum.Feed
                 );

            // Stoppen van LivePlayers met LinkGroup
            CarmenAudioPlayer? LiveplayersRunning = ServerData.Default.CarmenAudioPlayerDataCollection.FirstOrDefault(x => x.IsPlayingAnItem() == false &&
                x.LoadWithLinkGroup != Guid.Empty &&
                !x.IsBusyFadeOutManual() &&
                x.GetPlayingCarmenAudioFile != null && x.GetPlayingCarmenAudioFile.ServerplaylistData != null &&
                x.GetPlayingCarmenAudioFile.ServerplaylistData.DateHourPlaylist <= ServerData.Default.CurrentHourUtc.AddHours(-1)
                );

            // AutomaatPlayerRunning is the first non-feed player that is playing, is not fading
            // out by hand, and whose item belongs to a playlist hour at least one hour before
            // CurrentHourUtc. With CurrentHourUtc 14:00, items of 13:00 or earlier qualify. Only
            // that one player is stopped here.
            if (AutomaatPlayerRunning != null)
            {
                // The item is marked as played before StopSound is called. Automaat players fade
                // out over UitfadenPlaylistVoorTijdsein. All other types fade out over
                // UitfadenTijdSemiliveAutomaat.
                if (AutomaatPlayerRunning.PlayerType == PlayerTypeEnum.AutomaatPlayer)
                {
                    Serverplaylist.ItemPlayed(AutomaatPlayerRunning.GetPlayingCarmenAudioFile.ServerplaylistData!, serverplaylistAdmin.HowItemPlayedOptions.ByAutomaat);
                    AutomaatPlayerRunning.StopSound(fadeOutMs: ServerConfiguration.Default.AutomaatSection.UitfadenPlaylistVoorTijdsein);
                }
                else
                {
                    // For non-automaat players, the way the item counts as played depends on
                    // whether it belongs to a link group.
                    if (AutomaatPlayerRunning.GetPlayingCarmenAudioFile.ServerplaylistData.IsLinked)
                    {
                        Serverplaylist.ItemPlayed(AutomaatPlayerRunning.GetPlayingCarmenAudioFile.ServerplaylistData, serverplaylistAdmin.HowItemPlayedOptions.ByLivePlayerInLinkgroup);
                    }
                    else
                    {
                        Serverplaylist.ItemPlayed(AutomaatPlayerRunning.GetPlayingCarmenAudioFile.ServerplaylistData, serverplaylistAdmin.HowItemPlayedOptions.ByLivePlayerWithoutLinkgroup);
                    }
                    AutomaatPlayerRunning.StopSound(fadeOutMs: ServerConfiguration.Default.AutomaatSection.UitfadenTijdSemiliveAutomaat);
                }
            }
            // LiveplayersRunning is a player that has a linked file of an earlier hour loaded but
            // is not playing it. Its whole link group is closed.
            if (LiveplayersRunning != null)
            {
                ClosePlayersWithLinkgroup(LiveplayersRunning);
            }

            // Als er een feed open staat de items af markeren op de playlist 
            IEnumerable<CarmenAudioPlayer> feedplayers = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.Feed && a.GetSetFeedStatus == CarmenAudioPlayer.FeedStatus.FeedOpen);
            // Each open feed has the item loaded in deck 0 marked as played, if that item has
            // playlist data. After that the feeds are stopped.
            if (feedplayers.Any())
            {
                foreach (CarmenAudioPlayer player in feedplayers)
                {
                    if (player._deckdata[0].CarmenAudioFileLoaded.ServerplaylistData != null)
                        Serverplaylist.ItemPlayed(player._deckdata[0].CarmenAudioFileLoaded.ServerplaylistData!, serverplaylistAdmin.HowItemPlayedOptions.ByAutomaat);
                }

                // For a Live coming type, at most one feed is stopped. That is the first feed with
                // an item from before the current hour, unless that same player is also the first
                // feed with an item in the current hour. Example: at 14:00, feed 3 holds items for
                // 13:00 and 14:00 and is first in both queries, so it keeps playing.
                if (LiveTijdsein == false)
                {
                    var playerObj = feedplayers
                        .Where(a => a.GetCarmenAudioFile().ServerplaylistDataCollection.Where(b => b.DateHourPlaylist < ServerData.Default.CurrentHourUtc).Count() > 0)
                        .FirstOrDefault();
                    var playerObj2 = feedplayers
                        .Where(a => a.GetCarmenAudioFile().ServerplaylistDataCollection.Where(b => b.DateHourPlaylist == ServerData.Default.CurrentHourUtc).Count() > 0)
                        .FirstOrDefault();

                    if (playerObj != null && (playerObj2 == null || playerObj2.PlayerId != playerObj.PlayerId))
                    {
                        playerObj.StopSound();
                        _srvcontrol.StatusFeedChangedEvent(this);
                        // Interval timer on automaat zal screen bijwerken indien nodig, CarmenAudioPlayer_PropertyChanged
                    }
                }
                else
                {
                    // Otherwise every open feed is stopped, and the feed status change is raised
                    // once for all of them.
                    foreach (CarmenAudioPlayer player in feedplayers)
                    {
                        player.StopSound();
                    }
                    _srvcontrol.StatusFeedChangedEvent(this);
                }
            }

            // An active pause is ended by setting PauseAutomaat to false. Each item still marked
            // as playing is then passed to PlayerSoundStopped, and listeners are told the new
            // pause value.
            if (ServerData.Default.PauseAutomaat == true)
            {
                ServerData.Default.PauseAutomaat = !ServerData.Default.PauseAutomaat;
                foreach (serverplaylistData item in Serverplaylist.GetPlayingItems())
                {
                    LogData("TijdeinRunNow", "insert PlayerActionEvents. SoundDone. serverplaylistData: " + item.ToString());
                    PlayerSoundStopped(item.GetCarmenAudioPlayerRelated, item.GetCarmenAudioFile);
                }
                AutomaatPauseEvent(this, ServerData.Default.PauseAutomaat);
            }

            // NextHourIsLive is used up here and reset, so the next hour goes back to automaat
            // unless NextHourLive is called again.
            if (ServerData.Default.NextHourIsLive == true)
            {
                ServerData.Default.NextHourIsLive = false;

                Live();
                //LiveTijdsein will be done with the delay. So bock at LiveTimerTick
            }
            else
            {
                Automaat();
                //AutomaatTijdsein will be done with the delay. So bock at AutomaatTimerTick
            }

        }





        /// <summary>
        /// Converts each changed MixObjects into millisecond values (a Mixtime of 2.5 s becomes
        /// 2500) and keeps the same Guid key. Keys cannot repeat because they come from a
        /// dictionary. One event is always queued, even when pChangedItems is empty.
        /// </summary>
        public void MixAndFadeDataChanged(Dictionary<Guid, MixObjects> pChangedItems)
        {
            Dictionary<Guid, DataActionEventMixFadeDataChanged.MixData> changedMixItems = new Dictionary<Guid, DataActionEventMixFadeDataChanged.MixData>();
            foreach (KeyValuePair<Guid, MixObjects> item in pChangedItems)
            {
                DataActionEventMixFadeDataChanged.MixData changedItem = new DataActionEventMixFadeDataChanged.MixData
                {
                    Mix = item.Value.Mixtime.TotalMilliseconds,
                    FadeInStart = item.Value.FadeIn.Start.TotalMilliseconds,
                    FadeInLength = item.Value.FadeIn.Lengte.TotalMilliseconds,
                    FadeOutStart = item.Value.FadeOut.Start.TotalMilliseconds,
                    FadeOutLength = item.Value.FadeOut.Lengte.TotalMilliseconds
                };

                changedMixItems.Add(item.Key, changedItem);
            }
            DataActionEventMixFadeDataChanged pActionEvent = new DataActionEventMixFadeDataChanged { ServerPlaylistDataIdsThatIsChanged = changedMixItems };
            ServerData.Default.DataActionEvents.Enqueue(pActionEvent);
        }

        public void StartEvent()
        {
            // Only a button event is queued; the start itself is handled when the queue is
            // processed.
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventButton { ButtonType = UserActionEventButton.Button.StartEvent });
        }

        /// <summary>
        /// Next hour is Live or Semi-Live.
        /// </summary>
        /// <returns>True when is live enabled</returns>
        public bool NextHourLive()
        {
            // The flag is flipped at once. An event is queued only while the time signal is
            // playing or waiting for its forced start. At other times TijdseinRunNow reads the
            // flag when the hour changes. The return value is the new state after the toggle.
            ServerData.Default.NextHourIsLive = !ServerData.Default.NextHourIsLive;
            if (ServerData.Default.TijdseinCurrentStatus == ServerData.TijdseinStatus.TijdseinPlaying || ServerData.Default.TijdseinCurrentStatus == ServerData.TijdseinStatus.WaitForceStartTijdsein)
            {
                //Vanaf nu automaat of live is eigenlijk niet mogelijk. Is alsnog gebeurd. Nu opgevangen.
                //Die twee blokken (tijdsein en ! tijdsein)(tijdsein moet eigenlijk overgeslagen worden als 
                // de tijdsein is begonnen, hou ik op dit moment de feature om het toch te kunnen doen. Er blijkt bug te zijn 
                // dat het blok nog wordt geschakeld terwijl aan de tijdsein moet begonnen. Nu opgevangen. Als de tijdsein
                // is begonnen wordt het niet uitgevoerd.
                LogData("NextHourLive", ServerData.Default.NextHourIsLive.ToString());
                ServerData.Default.UserActionEvents.Enqueue(
                    new UserActionEventAutomaatLive { Enable = ServerData.Default.NextHourIsLive, Type = UserActionEventAutomaatLive.TypeAction.Live }
                    );
            }
            return ServerData.Default.NextHourIsLive;
        }

        /// <summary>
        /// Onmiddelijk wisselen naar blok 
        /// </summary>
        /// <param name="pSrvPlaylistDataId">De te starten blok</param>
        public void ChangeStartPosition(Guid pSrvPlaylistDataId)
        {
            // Requests are dropped without notice while AutomaatRunning is true.
            if (!ServerData.Default.AutomaatRunning)
            {
                ServerData.Default.UserActionEvents.Enqueue(new UserActionEventPlaylistChangePlayPosition { ServerplaylistDataId = pSrvPlaylistDataId });
            }
        }

        public void FastMix()
        {
            // Queues only a button event, like StartEvent.
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventButton { ButtonType = UserActionEventButton.Button.FastMix });
        }

        // Pauze Automaat
        public void PauseAutomaatSwitch()
        {
            // Queues a button event. The pause itself is toggled when the queue is processed.
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventButton { ButtonType = UserActionEventButton.Button.PauseAutomaatSwitch });
        }

        // toggle link
        public void LinkToggle(Guid pSrvDataId, bool pForceStartNewGroup = false, bool pForceRemoveGroup = false)
        {
            // The two force flags are passed along unchanged. Whether they override the toggle is
            // decided where the event is processed.
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventPlaylistLinkToggle
            {
                TypeLink = UserActionEventPlaylistLinkToggle.TypeLinkAction.LinkToggle,
                ServerplaylistDataId = pSrvDataId,
                ForceStartNewGroup = pForceStartNewGroup,
                ForceEndGroup = pForceRemoveGroup
            });
        }
        /// <summary>
        /// Returns false if the item is missing or not linked, or if nothing in its link group is
        /// playing. Otherwise it returns true when the playing item's position is at or after this
        /// item's position. Example: a group at positions 3, 4 and 5, queried for 4: playing 5
        /// gives true, playing 3 gives false. A group of exactly two is true whenever either item
        /// plays.
        /// </summary>
        public bool IsLinkedAndPlaying(Guid pSrvDataId)
        {
            serverplaylistData? srvpldata = serverplaylistAdmin.ServerPlaylistBindingList.FirstOrDefault(a => a.ID == pSrvDataId && a.IsLinked);
            if (srvpldata == null)
                return false;
            // The group is a lazy ordered query, so it is evaluated again on each FirstOrDefault
            // and Count below.
            IOrderedEnumerable<serverplaylistData> grp = serverplaylistAdmin.ServerPlaylistBindingList.Where(a => a.IsLinked && a.LinkGroup == srvpldata.LinkGroup!.Value).OrderBy(a => a.PositionServerPlaylist);

            serverplaylistData? play = grp.FirstOrDefault(a => a.IsPlaying);
            if (play == null)
                return false;

            if (grp.Count() == 2)
                return true;

            // The item is always in the group, because it was found linked with this same
            // LinkGroup. That is why the null-forgiving operator holds here.
            serverplaylistData prev = grp.FirstOrDefault(a => a.ID == pSrvDataId)!;

            return play.PositionServerPlaylist >= prev.PositionServerPlaylist;
        }

        public void LinkRemoveFromPlayers(Guid pSrvData)
        {
            // Queues a link event of type RemoveFromPlayers for this playlist item.
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventPlaylistLinkToggle
            {
                TypeLink = UserActionEventPlaylistLinkToggle.TypeLinkAction.RemoveFromPlayers,
                ServerplaylistDataId = pSrvData
            });
        }

        /// <summary>
        /// The live player is looked up when the call is made, not when the event is processed.
        /// First throws InvalidOperationException if no LivePlayer has pPlayerId, so the caller
        /// gets the error.
        /// </summary>
        public void Liveplayer_Load(int pPlayerId, Guid pSrvPlaylistData)
        {
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventPlayer
            {
                Action = UserActionEventPlayer.ActionTypes.Load,
                CarmenAudioPlayerDataObj = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.LivePlayer && a.PlayerId == pPlayerId).First(),
                ServerplaylistDataId = pSrvPlaylistData,
                ActionManualByUserAction = true
            });
        }

        /// <summary>
        /// Same as the overload above, but loads a free audio item instead of a playlist entry, so
        /// the event carries no ServerplaylistDataId.
        /// </summary>
        public void Liveplayer_Load(int pPlayerId, IAudioItem pAudioItem)
        {
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventPlayer
            {
                Action = UserActionEventPlayer.ActionTypes.Load,
                CarmenAudioPlayerDataObj = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.LivePlayer && a.PlayerId == pPlayerId).First(),
                AudioItem = pAudioItem,
                ActionManualByUserAction = true
            });
        }

        public void Liveplayer_Play(int pPlayerId)
        {
            log.DebugFormat("Method: Liveplayer_Play. Parameters: {0}", pPlayerId);
            // The play request is logged and then queued. The player lookup throws in the same way
            // as in Liveplayer_Load.
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventPlayer
            {
                Action = UserActionEventPlayer.ActionTypes.Play,
                CarmenAudioPlayerDataObj = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.LivePlayer && a.PlayerId == pPlayerId).First(),
                ActionManualByUserAction = true
            });
        }
        /// <summary>
        /// pDiff is passed on as a relative offset in SeekDiff, not an absolute position. The
        /// player lookup can throw as in Liveplayer_Load.
        /// </summary>
        public void LivePlayer_SeekOnDiff(int pPlayerId, TimeSpan pDiff)
        {
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventPlayer
            {
                Action = UserActionEventPlayer.ActionTypes.SeekOnDiff,
                CarmenAudioPlayerDataObj = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.LivePlayer && a.PlayerId == pPlayerId).First(),
                SeekDiff = pDiff,
                ActionManualByUserAction = true
            });
        }




    }
}
