using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Windows.Forms;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Events;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;
using JalleRio.Alnofen.CarmenSystem.Audio.Player;
using static JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data.ServerData;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2
{
    public partial class ServerControl
    {
        #region Methods

        #region Methods Jinglepad
        /// <summary>
        /// Speel de jinglepadplayer af (alleen als action-jinglepad), maar doe hetzelfde als paused
        /// </summary>
        /// <param name="pPlayerId"></param>
        public void Jinglepad_PlayOrStop(int pPlayerId, bool pInLoop)
        {
            // First() throws when no jingle pad player has this id, so the id must be a configured
            // pad.
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventPlayer
            {
                Action = UserActionEventPlayer.ActionTypes.JinglePadSwitchPlayStop,
                CarmenAudioPlayerDataObj = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.JinglePad && a.PlayerId == pPlayerId).First(),
                JinglePadPlayOrStopInLoop = pInLoop,
                ActionManualByUserAction = true
            });
        }

        /// <summary>
        /// Speel de jinglepad af (alleen als action-jinglepad)
        /// </summary>
        /// <param name="pPlayerId"></param>
        public void Jinglepad_Play(int pPlayerId, bool pInLoop)
        {
            // Unlike the play-or-stop switch, this play action is not marked as a manual user
            // action.
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventPlayer
            {
                Action = UserActionEventPlayer.ActionTypes.Play,
                CarmenAudioPlayerDataObj = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.JinglePad && a.PlayerId == pPlayerId).First(),
                JinglePadPlayOrStopInLoop = pInLoop
            });
        }

        /// <summary>
        /// Geef event aan serverthreat om te cue naar de jinglepad
        /// </summary>
        /// <param name="pPlayerId"></param>
        public void Jinglepad_Cue(int pPlayerId)
        {
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventPlayer
            {
                Action = UserActionEventPlayer.ActionTypes.GotoCue,
                CarmenAudioPlayerDataObj = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a=>a.PlayerType == PlayerTypeEnum.JinglePad && a.PlayerId == pPlayerId).First()
            });
        }

        public void Jinglepad_Stop(int pPlayerId)
        {
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventPlayer
            {
                Action = UserActionEventPlayer.ActionTypes.Stop,
                CarmenAudioPlayerDataObj = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.JinglePad && a.PlayerId == pPlayerId).First()
            });
        }

        public void Jinglepad_Pause(int pPlayerId)
        {
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventPlayer
            {
                Action = UserActionEventPlayer.ActionTypes.Pause,
                CarmenAudioPlayerDataObj = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.JinglePad && a.PlayerId == pPlayerId).First()
            });
        }

        public void Jinglepad_Close(int pPlayerId)
        {
            // Close is marked manual so the server thread can tell it apart from closes done by
            // automation.
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventPlayer
            {
                Action = UserActionEventPlayer.ActionTypes.Close,
                CarmenAudioPlayerDataObj = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.JinglePad && a.PlayerId == pPlayerId).First(),
                ActionManualByUserAction = true
            });
        }

        public bool Jinglepad_CurrentLinkedGroupPlaying(int pPlayerId)
        {
            // Throws when no jingle pad with this id exists, like the queued pad actions.
            CarmenAudioPlayer lCarmenAudioPlayer = ServerData.Default.CarmenAudioPlayerDataCollection.Where(x => x.PlayerType == PlayerTypeEnum.JinglePad && x.PlayerId.Equals(pPlayerId)).First();
            return CurrentLinkedGroupPlaying(lCarmenAudioPlayer);
        }

        /// <summary>
        /// Geef event aan serverthreat om voeding te beginnen
        /// </summary>
        /// <param name="pFeedNr"></param>
        public void Feed(Int16 pFeedNr, Boolean pStart)
        {
            //starttime verwijderen
            if (ServerData.Default.StartAutomaatTime != null)
            {
                ServerData.Default.StartAutomaatTime = null;
                SetBarMessage();
            }

            // The feed player is resolved here on the calling thread, so an unknown feed number
            // throws before anything is queued.
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventPlayer
            {
                Action = UserActionEventPlayer.ActionTypes.FeedStartStop,
                CarmenAudioPlayerDataObj = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.Feed && a.PlayerId == pFeedNr).First(),
                FeedStartStop = pStart
            });
        }

        public bool FeedActive(Int16 pFeedNr)
        {
            CarmenAudioPlayer lCarmenAudioPlayer = ServerData.Default.CarmenAudioPlayerDataCollection.Where(x => x.PlayerType == PlayerTypeEnum.Feed && x.PlayerId.Equals(pFeedNr)).First();
            // A feed counts as active when its player holds at least one playlist item, whether or
            // not it is playing.
            return lCarmenAudioPlayer.GetTotalPlaylistItems > 0;
        }

        public CarmenAudioPlayer.FeedStatus FeedStatus(Int16 pFeedNr)
        {
            CarmenAudioPlayer lCarmenAudioPlayer = ServerData.Default.CarmenAudioPlayerDataCollection.Where(x => x.PlayerType == PlayerTypeEnum.Feed && x.PlayerId.Equals(pFeedNr)).First();
            // Without a loaded audio file the feed always reports closed, whatever status the
            // player holds.
            if (lCarmenAudioPlayer.GetCarmenAudioFile() != null)
            {
                return lCarmenAudioPlayer.GetSetFeedStatus;
            }
            return CarmenAudioPlayer.FeedStatus.FeedClosed;
        }

        /// <summary>
        /// Controleer of huidige linked items playen. Is alleen relevant voor linked jingles. Als playergroup er niet uit wil met
        /// "ClosePlayersWithLinkgroup", kijkt deze method of er nog andere nog not played items meer wel in het bestand voorkomen. 
        /// Komt een playingitem voor die linked is, dan retourneert deze method true.
        /// </summary>
        /// <param name="pCap"></param>
        /// <returns></returns>
        private bool CurrentLinkedGroupPlaying(CarmenAudioPlayer pCap)
        {
            // True only when the player has a link group and some linked item of that group in the
            // server playlist is playing; an empty Guid always gives false.
            return pCap.LoadWithLinkGroup != Guid.Empty && serverplaylistAdmin.ServerPlaylistBindingList.Where(x => x.IsLinked == true ? 
            (x.LinkGroup.Equals(pCap.LoadWithLinkGroup) ? 
            x.IsPlaying == true : false) : false).Count() > 0;
        }

        /// <summary>
        /// Nu nog geen controle op totdatetime, maar wel op niet linked, deze plaatsen dan het eerste
        /// Linkgroup item niet als eerste plaatsen, maar eerst hun eigen groep prefixen
        /// </summary>
        /// <param name="pCap"></param>
        /// <param name="pCaf"></param>
        private bool LoadPlayerWithCarmenAudioFileServer(CarmenAudioPlayer pCap, CarmenAudioFile pCaf, Int16? pPosition, Boolean pLoadManual)
        {
            String _errorMessage = null;
            if (pCaf.ServerplaylistData != null)
            {
                // A player type of 0 is treated like a jingle player when deciding fade-out.
                if (pCap.PlayerType == PlayerTypeEnum.JinglePad || pCap.PlayerType == PlayerTypeEnum.JinglePlayer || pCap.PlayerType == (PlayerTypeEnum)0)
                {
                    if (pCaf.ServerplaylistData.IsLinked == true)
                    {
                        // The last linked item of the group by playlist position keeps fade-out
                        // off; all earlier items fade out. Example: a group at positions 3, 5 and
                        // 8 gives fade-out to 3 and 5, not to 8.
                        serverplaylistData lSpd = serverplaylistAdmin.ServerPlaylistBindingList.Where(x => x.IsLinked == true ? x.LinkGroup.Value.Equals(pCaf.ServerplaylistData.LinkGroup.Value) : false).OrderBy(a => a.PositionServerPlaylist).LastOrDefault();
                        if (lSpd != null && pCaf.ServerplaylistData.Equals(lSpd))
                        {
                            pCaf.FadeOutEnabled = false;
                        }
                        else
                        {
                            pCaf.FadeOutEnabled = true;
                        }
                    }
                    else
                    {
                        pCaf.FadeOutEnabled = false;
                    }
                }
            }
            Int16 _result;
            if (pPosition != null)
            {
                _result = pCap.PlaylistItemAddOrReplace(pCaf, out _errorMessage, (Int16)pPosition);
            }
            else
            {
                _result = pCap.PlaylistItemAddOrReplace(pCaf, out _errorMessage);
            }

            // PlaylistItemAddOrReplace returns -1 when the item is refused; any other value counts
            // as success.
            const Int16 cgiAddOrReplaceGeweigerd = -1;
            // The refusal message is only shown for manual loads on jingle pad, jingle or live
            // players, so automatic loads fail silently.
            if (_result == cgiAddOrReplaceGeweigerd && (pCap.PlayerType == PlayerTypeEnum.JinglePad || pCap.PlayerType == PlayerTypeEnum.JinglePlayer || pCap.PlayerType == PlayerTypeEnum.LivePlayer) && pLoadManual)
            {
                ServerData.Default.MessagesForUser.Add(String.Format("Audio '{0}' fout: {1}", pCaf.ToString(), _errorMessage));
            }
            return _result == cgiAddOrReplaceGeweigerd ? false : true;
        }

        /// <summary>
        /// Sluit hetgeen dat voor linkgroup start heeft in een playlistgroup. Methode is in jingle of live aanwezig bij stopbutton.
        /// Er mag geen starttijd (ServerData.Default.StartAutomaatTime) aanwezig zijn
        /// </summary>
        /// <param name="pCapThatClose"></param>
        private void ClosePlayersWithLinkgroup(CarmenAudioPlayer pCapThatClose)
        {
            // Selects started linked items of the closing player's group whose following item in
            // their player has not started yet, and only when some playlist row relates its player
            // to the closing group.
            foreach (serverplaylistData k in (from a in serverplaylistAdmin.ServerPlaylistBindingList where
                // gestart
                (a.GetCarmenAudioFile != null ? a.GetCarmenAudioFile.GetThreadStatus.IsInPlayingRange() == true && a.IsLinked == true && a.LinkGroup.Equals(pCapThatClose.LoadWithLinkGroup) : false) &&
                // hetgeen na dit item in jingle speelt, nog niet gestart is
                (a.GetCarmenAudioPlayerRelated != null ? a.GetCarmenAudioPlayerRelated.ThreadStatusFromNextPlayingItem().IsInPlayingRange() == false : false) &&
                // hetgeen in de playlistgroup staat
                (serverplaylistAdmin.ServerPlaylistBindingList.Where(x => x.GetCarmenAudioPlayerRelated != null && x.GetCarmenAudioPlayerRelated.LoadWithLinkGroup.Equals(pCapThatClose.LoadWithLinkGroup)).Count() > 0) select a).ToList())
            {
                if (k.GetCarmenAudioPlayerRelated != null)
                {
                    k.GetCarmenAudioPlayerRelated.ClosePlayer();
                }
            }
            // The playlist is rechecked after closing so the remaining items are reevaluated.
            Serverplaylist.CheckPlaylist(false);
        }

        /// <summary>
        /// pStartbyFader is true als via de fadercontrol de start wordt gedaan. In semi-live kan het zijn dat het eerste item, dat wel
        /// in semi-live, niet linked is. Daardoor kan de fadercontrol van player twee starten. Dat wordt hierdoor voorkomen.
        /// Dit alles wordt gedaan naast de controle of een item het event gekregen heeft in serverthreat
        /// </summary>
        /// <param name="pCap"></param>
        /// <param name="pStartbyFader"></param>
        private void Play(CarmenAudioPlayer pCap, Boolean pStartbyFader)
        {
            LogData("Play", string.Format("Player: {0}, GetTotalinPlaylistItem: {1}, LoadWithLinkGroup: {2}, Fader: {3}", pCap, pCap.GetTotalPlaylistItems, pCap.LoadWithLinkGroup, pStartbyFader), false, null);
            if (pCap.GetTotalPlaylistItems > 0)
            {
                if (pCap.LoadWithLinkGroup != Guid.Empty)
                {
                    // Returns early when any current-hour-or-later linked item of this group
                    // already has a player that is playing and not paused, so a second start of
                    // the same group is ignored.
                    if (serverplaylistAdmin.ServerPlaylistBindingList.Where(x => x.DateHourPlaylist >= ServerData.Default.CurrentHourUtc && x.IsPlaylistAudioItem == true && x.IsLinked == true ? x.LinkGroup.Value.Equals(pCap.LoadWithLinkGroup) && x.GetCarmenAudioPlayerRelated != null && x.GetCarmenAudioPlayerRelated.IsPlayingAnItem() == true ? x.GetCarmenAudioPlayerRelated.IsInPause() == false : false : false).Any() == true)
                    {
                        return;
                    }
                    // Group members are ordered by playlist position; First() throws if no audio
                    // item of this group has a related player, so LoadWithLinkGroup must match a
                    // loaded item.
                    IOrderedEnumerable<serverplaylistData> spdOrdered = serverplaylistAdmin.ServerPlaylistBindingList.Where(x => x.IsPlaylistAudioItem == true && x.IsLinked == true ? x.LinkGroup.Value.Equals(pCap.LoadWithLinkGroup) && x.GetCarmenAudioPlayerRelated != null : false).OrderBy(x => x.PositionServerPlaylist);
                    // A fader start only plays when this player holds the first item of the group;
                    // otherwise the first item is started instead of this player.
                    if (!pStartbyFader || (pStartbyFader && spdOrdered.First().GetCarmenAudioPlayerRelated.Equals(pCap)))
                    {
                        serverplaylistData _spd = spdOrdered.First();
                        // PlayingStartedHardware is set before PlaySoundNext so the item is marked
                        // as started by hardware once playback begins.
                        _spd.PlayingStartedHardware = true;
                        _spd.GetCarmenAudioPlayerRelated.PlaySoundNext();
                    }
                    else
                    {
                        LogData("Play", string.Format("Not playing because of faderstart and item is not the first in semilive. This is {0}.", spdOrdered.First().GetCarmenAudioFile), false, null);
                    }
                }
                else if (pCap.IsInPause() == true)
                {
                    pCap.PlaySound(null, true);
                }
                else if (pCap.IsPlayingAnItem() == false)
                {
                    CarmenAudioFile _caf = pCap.GetCarmenAudioFile();
                    if (_caf != null)
                    {
                        if (_caf.ServerplaylistData != null)
                        {
                            _caf.ServerplaylistData.PlayingStartedHardware = true;
                        }
                        pCap.PlaySoundNext();
                    }
                }
            }
        }

        /// <summary>
        /// Iedereen drukt op stopknop, zelfs jingle of live deel van semilive. Stopknop voorafgaande aan counter
        /// Indien hij automaat meestuurt, dan deze opnieuw opstarten in endmode, anders opnieuw starten
        /// </summary>
        /// <param name="pCap"></param>
        private void StopButtonPressed(CarmenAudioPlayer pCap, Boolean pStopImmediatly)
        {
            if (pCap.LoadWithLinkGroup != Guid.Empty)
            {
                // Collects started items of the group that belong to this player, either as the
                // related player or as the semi-live player of an item that has a related player.
                foreach (serverplaylistData k in (from a in serverplaylistAdmin.ServerPlaylistBindingList where
                    // gestart
                    (a.GetCarmenAudioFile != null ? a.GetCarmenAudioFile.GetThreadStatus.IsInPlayingRange() == true && a.IsLinked == true && a.LinkGroup.Equals(pCap.LoadWithLinkGroup) : false) &&
                    // zowel jingle als live selectie
                    (pCap.Id == a.IdCarmenAudioPlayerRelated || (a.IdCarmenAudioPlayerRelated.HasValue && pCap.Id == a.IdPlayerSemiLive)) select a).ToList())
                {
                    if (pStopImmediatly)
                    {
                        k.GetCarmenAudioPlayerRelated.StopSound();
                    }
                    else
                    {
                        // Fade-out length comes from each item's own audio file, so each linked
                        // player fades by its own setting.
                        k.GetCarmenAudioPlayerRelated.StopSound(fadeOutMs: k.GetCarmenAudioFile.FadeOutLength);
                    }
                    // Each deck is reset after stopping so the linked players do not keep the
                    // stopped item loaded.
                    k.GetCarmenAudioPlayerRelated.ResetAllDeck();
                }
            }
            else
            {
                if (pStopImmediatly)
                {
                    pCap.StopSound();
                }
                else
                {
                    // GetPlayingCarmenAudioFile is read to get the fade length, so this path
                    // expects an item to be playing.
                    pCap.StopSound(fadeOutMs: pCap.GetPlayingCarmenAudioFile.FadeOutLength);
                }
            }
            // Automatic playout only resumes when the server is in both Live and Automaat mode at
            // once.
            if ((ServerData.Default.ServerStatus & ServerStatusEnum.Live) == ServerStatusEnum.Live && (ServerData.Default.ServerStatus & ServerStatusEnum.Automaat) == ServerStatusEnum.Automaat)
            {
                // Resumes only when no player at all is still playing an item, so a stop of one
                // player while another plays leaves the mode unchanged.
                if (!(ServerData.Default.CarmenAudioPlayerDataCollection.Where(any => any.IsPlayingAnItem() == true).Count() > 0))
                {
                    // The next item is taken from the item of the stopped player, read after the
                    // stop call.
                    PlayNextItemByAutomaat(pCap.GetPlayingCarmenAudioFile.ServerplaylistData);
                    ServerStatusChange(ServerStatusEnum.Automaat);
                }
            }
        }

        /// <summary>
        /// Controle op wegingen uit playlist, inhoudelijk op PlayItemEvents, soms krijgen deze een eenzijdige AddRange,
        /// maar dit moet na de controles een Clear zijn
        /// </summary>
        private void CleanAndCheckData()
        {
            // Keys are gathered first and removed afterwards, since removing from the dictionary
            // while enumerating it would throw.
            List<Guid> lKeysToRemove = new List<Guid>();
            foreach (KeyValuePair<Guid, List<serverplaylistData>> _kvp in ServerData.Default.ToPlayItemsAsEvent)
            {
                if (_kvp.Value.Count == 0)
                {
                    lKeysToRemove.Add(_kvp.Key);
                }
            }
            foreach (Guid k in lKeysToRemove)
            {
                ServerData.Default.ToPlayItemsAsEvent.Remove(k);
            }
        }
        #endregion
        #endregion
    }
}
