/*
 * Handles the moment a player reaches the mix point of the audio file it is playing, and decides
 * what the station does next. It first records the finished playlist item as played. It then
 * clears the shared markers for a running commercial block, info block or to-play playlist once no
 * later items of that block remain. From the ServerStatus flags and the state of the
 * AutomaatPlayer players it decides whether to switch to Automaat or to Live, then picks what
 * plays next: the next automaat item, feed players, a linked player in the same link group, or
 * nothing. All state is read from and written to ServerData.Default, so the order matters: markers
 * cleared early are tested again by the play-next step.
 */
#region

using System;
using System.Linq;
using JalleRio.Alnofen.CarmenSystem.Audio;
using JalleRio.Alnofen.CarmenSystem.Audio.Player;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;
using JalleRio.Alnofen.CarmenSystem.UC.UI.FlashingLed;

#endregion

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2
{
    public partial class ServerControl
    {

        /// <summary>
        ///     Evenement bij bereiken eind playing item ofwel het einde van het Mix tijdstip
        /// </summary>
        /// <param name="pCap"></param>
        /// <param name="pCarmenAudioFile"></param>
        private void PlayerMixPositionReach(CarmenAudioPlayer pCap, CarmenAudioFile pCarmenAudioFile)
        {
            LogData("PlayerMixPositionReach", string.Format("CarmenAudioPlayer: {0}, CarmenAudioFile: {1}", pCap,
                pCarmenAudioFile), false);

            // de playlist status item op het einde de Mix terug zetten
            if (pCarmenAudioFile.ServerplaylistData != null)
            {
                // True while automaat is running or stopping, or when the item is a time-signal,
                // info or commercial item; it also chooses which HowItemPlayedOptions value is
                // passed below.
                var isAutomaatOrTijdsein = ServerData.Default.AutomaatRunning ||
                                           ServerData.Default.AutomaatStopping ||
                                           (pCarmenAudioFile.ServerplaylistData != null &&
                                            (pCarmenAudioFile.ServerplaylistData.IsTijdseinItem ||
                                             pCarmenAudioFile.ServerplaylistData.IsInfoOrCommercialAudioItem));
                // Jingle pad, jingle player and pre-record players are the studio-triggered
                // players; an item finished on one of them counts as played by the studio unless
                // the automaat flag above also holds.
                var isJunglePadOrJingePlayer = (pCap.PlayerType == PlayerTypeEnum.JinglePad ||
                                                pCap.PlayerType == PlayerTypeEnum.JinglePlayer ||
                                                pCap.PlayerType == PlayerTypeEnum.PreRecord) &&
                                               pCarmenAudioFile.ServerplaylistData != null;

                // An item that fits neither group, for example an ordinary song on an automaat
                // player while automaat is neither running nor stopping, is not marked as played
                // here.
                if (isAutomaatOrTijdsein || isJunglePadOrJingePlayer)
                {
                    // A failure while marking the item is only logged, so the block, status and
                    // play-next handling below still runs.
                    try
                    {
                        // ByAutomaat wins when both flags are true: a commercial item fired from a
                        // jingle pad while automaat runs is recorded as played by automaat.
                        Serverplaylist.ItemPlayed(
                            pCarmenAudioFile.ServerplaylistData,
                            isAutomaatOrTijdsein
                                ? serverplaylistAdmin.HowItemPlayedOptions.ByAutomaat
                                : serverplaylistAdmin.HowItemPlayedOptions.ByStudio,
                            true);
                        LogData("PlayerMixPositionReach", "Played is set");
                    }
                    catch (Exception ex)
                    {
                        LogData("PlayerMixPositionReach", "Exception setitemplayed", true, ex);
                    }
                }
            }

            // Als er een commercialblock was afgespeeld gaan we kijken of deze nog items heeft te spelen dan wel dat deze afgerond was.
            // in dat geval het veld CommercialBlockIsPlaying leegmaken
            if (pCarmenAudioFile.ServerplaylistData != null &&
                ServerData.Default.CommercialBlockIsPlaying != null &&
                pCarmenAudioFile.ServerplaylistData.IsCommercialBlockAudioItem)
            {
                try
                {
                    // Counts items in the same playlist hour that belong to the commercial block
                    // marked as playing and sit at a higher Position than the finished item.
                    // Example: block items at positions 3, 4 and 5; finishing 4 gives a count of 1
                    // and the marker stays, finishing 5 gives 0.
                    var commblockitemtoplay = serverplaylistAdmin.ServerPlaylistBindingList.Count(x =>
                    {
                        if (!x.DateHourPlaylist.Equals(pCarmenAudioFile.ServerplaylistData.DateHourPlaylist)
                            || !x.IsCommercialBlockAudioItem ||
                            ServerData.Default.CommercialBlockIsPlaying == null) return false;
                        return x.PlaylistItemCommercial.PlaylistCommerciaBlock.id.Equals(
                                   ServerData.Default.CommercialBlockIsPlaying.id) &&
                               (x.Position > pCarmenAudioFile.ServerplaylistData.Position);
                    });
                    // A count of zero means the finished item was the last of its block. Clearing
                    // the marker also affects the Live check in the play-next step further down.
                    if (commblockitemtoplay == 0)
                    {
                        ServerData.Default.CommercialBlockIsPlaying = null;
                    }

                    LogData("PlayerMixPositionReach", "commblockitemtoplay: " + commblockitemtoplay);
                }
                catch (Exception ex)
                {
                    LogData("PlayerMixPositionReach", "Exception IsCommercialBlockAudioItem", true, ex);
                }
            }

            // Als er een infoblock was afgespeeld gaan we kijken of deze nog items heeft te spelen dan wel dat deze afgerond was.
            // in dat geval het veld InfoBlockIsPlaying leegmaken
            if (pCarmenAudioFile.ServerplaylistData != null &&
                ServerData.Default.InfoBlockIsPlaying != null &&
                pCarmenAudioFile.ServerplaylistData.IsInfoBlockAudioItem)
            {
                try
                {
                    // Same check as for the commercial block, but it matches items on the id of
                    // their PlaylistInfoPlanBlock against InfoBlockIsPlaying.
                    var commblockitemtoplay = serverplaylistAdmin.ServerPlaylistBindingList.Count(x =>
                    {
                        if (!x.DateHourPlaylist.Equals(pCarmenAudioFile.ServerplaylistData.DateHourPlaylist)
                            || !x.IsInfoBlockAudioItem || ServerData.Default.InfoBlockIsPlaying == null) return false;
                        return x.PlaylistInfoplanItem.PlaylistInfoPlanBlock.id.Equals(
                                   ServerData.Default.InfoBlockIsPlaying.id) &&
                               (x.Position > pCarmenAudioFile.ServerplaylistData.Position);
                    });
                    if (commblockitemtoplay == 0)
                    {
                        ServerData.Default.InfoBlockIsPlaying = null;
                    }

                    LogData("PlayerMixPositionReach", "commblockitemtoplay: " + commblockitemtoplay);
                }
                catch (Exception ex)
                {
                    LogData("PlayerMixPositionReach", "Exception IsInfoBlockAudioItem", true, ex);
                }
            }

            // Als er een playlist in de "toplay" stand staat gaan we kijken of deze nog items heeft te spelen dan wel dat deze afgerond was.
            // in dat geval de veld ToPlayPlaylist leegmaken
            if (pCarmenAudioFile.ServerplaylistData != null && ServerData.Default.ToPlayPlaylist != null &&
                ServerData.Default.ToPlayPlaylist.Contains(pCarmenAudioFile.ServerplaylistData))
            {
                try
                {
                    // Only items of the current UTC hour that are available and not yet played
                    // count as remaining. The query is deferred, so Any and the Count in the log
                    // each evaluate it again.
                    var a = ServerData.Default.ToPlayPlaylist.Where(x =>
                        x.DateHourPlaylist.Equals(ServerData.Default.CurrentHourUtc) &&
                        x.IsAvailable && !x.IsPlayed);
                    if (!a.Any())
                    {
                        // When nothing remains, the event playlist identified by ToPlayGuid is
                        // cleared and the guid is set back to Guid.Empty.
                        EventPlaylistSupport.ClearPlaylist(ServerData.Default.ToPlayGuid);
                        ServerData.Default.ToPlayGuid = Guid.Empty;
                    }

                    LogData("PlayerMixPositionReach", "commblockitemtoplay: " + a.Count());
                }
                catch (Exception ex)
                {
                    LogData("PlayerMixPositionReach", "Exception ToPlayPlaylist", true, ex);
                }
            }

            // De player welke pCarmenAudioFile aan het spelen is is beeindigt het item.
            if (pCarmenAudioFile.ServerplaylistData != null)
            {
                // Runs for every finished playlist item, before the switch and play-next steps
                // below that read TijdseinCurrentStatus.
                CheckTijdseinReset(pCarmenAudioFile.ServerplaylistData);
            }

            // Nog te spelen items berekenen en als alles op zit de uitzending onderbreken dan wel beeindigen
            var switchToLive = false;
            // switchToAutomaat is tested first below, so it takes precedence over switchToLive.
            // Each branch here sets only one of them, because a player has only one type.
            var switchToAutomaat = false;

            // let op dat deze calculatie niet in het statement hierboven geplaatst wordt. Jingleplayer en JunglePad zijn namelijk echt afhankelijk van Automaat play!
            if ((ServerData.Default.ServerStatus & ServerData.ServerStatusEnum.Live) == ServerData.ServerStatusEnum.Live &&
                (ServerData.Default.ServerStatus & ServerData.ServerStatusEnum.Automaat) == ServerData.ServerStatusEnum.Automaat)
            {
                LogData("PlayerMixPositionReach", "Live and Automaat are true");
                if (pCap.PlayerType == PlayerTypeEnum.AutomaatPlayer)
                {
                    // Goes live only when exactly four automaat players are idle or have passed
                    // the mix of all their playlist items. Example: three idle and one still
                    // before its mix gives a count of 3, so no switch.
                    switchToLive = ServerData.Default.CarmenAudioPlayerDataCollection.Count(x =>
                        x.PlayerType == PlayerTypeEnum.AutomaatPlayer &&
                        (!x.IsPlayingAnItem() || (x.IsPlayingAnItem() && x.MixReachedAllPlaylistItems()))) == 4;
                    if (switchToLive)
                    {
                        LogData("PlayerMixPositionReach", "SwitchToLive: " + switchToLive);
                    }
                }

                if (pCap.PlayerType == PlayerTypeEnum.JinglePad || pCap.PlayerType == PlayerTypeEnum.JinglePlayer ||
                    pCap.PlayerType == PlayerTypeEnum.PreRecord)
                {
                    // 1. Check we niet nog een Automaat player spelen. Als dit zo is dan hoeven we niets te doen.
                    var currentplayinginautomaat =
                        ServerData.Default.CarmenAudioPlayerDataCollection.Any(x =>
                            x.PlayerType == PlayerTypeEnum.AutomaatPlayer && x.IsPlayingAnItem() &&
                            !x.MixReachedAllPlaylistItems());
                    // If any automaat player is still before its mix, both switch flags stay false
                    // and the status is left as it is.
                    if (!currentplayinginautomaat)
                    {
                        // 2. Indien de player niet meer speelt op een Automaat player en tenminste 1 player bijv jinglepad open speelt dan moeten we Automaat starten.
                        var automaatNotPlaying = ServerData.Default.CarmenAudioPlayerDataCollection.Any(x =>
                            x.PlayerType == PlayerTypeEnum.AutomaatPlayer &&
                            (!x.IsPlayingAnItem() || (
                                x.IsPlayingAnItem() && x.MixReachedAllPlaylistItems())
                            ));
                        // automaatNotPlaying is true as soon as one automaat player is idle or
                        // past its mix; it does not require all of them.
                        LogData("PlayerMixPositionReach", "AutomaatNotPlaying: " + automaatNotPlaying);
                        // With the next-hour button set, the studio player's end leads to Live
                        // instead of resuming automaat.
                        if (ServerData.Default.NextHourIsLive)
                        {
                            // Als de status is Live, Automaat en de VolgendUur knop is ingedrukt is dan gaan we naar Live om...
                            switchToLive = automaatNotPlaying;
                        }
                        // Gewoon verdergaan met automaat.
                        else if (pCap.LoadWithLinkGroup == Guid.Empty)
                        {
                            // A player loaded without a link group resumes automaat as soon as one
                            // automaat player is free.
                            if (automaatNotPlaying)
                            {
                                switchToAutomaat = true;
                            }
                        }
                        else
                        {
                            // With a link group, automaat resumes only if no jingle pad, jingle
                            // player or pre-record player is still before the Mix of its file.
                            // Example: another jingle at 2 s with Mix at 10 s blocks the switch.
                            switchToAutomaat = !ServerData.Default.CarmenAudioPlayerDataCollection.Any(x =>
                                {
                                    return (x.PlayerType == PlayerTypeEnum.JinglePad ||
                                            x.PlayerType == PlayerTypeEnum.JinglePlayer ||
                                            x.PlayerType == PlayerTypeEnum.PreRecord) ?
                                           (x.IsPlayingAnItem() && x.GetCurrentPosition() < x.GetPlayingCarmenAudioFile.Mix) :
                                           false;
                                });
                        }
                    }

                    LogData("PlayerMixPositionReach",
                        "SwitchToAutomaat: " + switchToAutomaat + ", currentplayinginautomaat: " +
                        currentplayinginautomaat);
                }
            }

            if (switchToAutomaat)
            {
                // Sets the status to Automaat alone, so the Live flag that was set together with
                // it is no longer passed on.
                ServerStatusChange(ServerData.ServerStatusEnum.Automaat);
            }
            else if (switchToLive)
            {
                // The next-hour request is used up here: the flag is cleared and its flashing LED
                // is switched off before the status changes.
                ServerData.Default.NextHourIsLive = false;
                ResetNextHourStatusEvent.Invoke(this, FlashingLightStatus.Off);
                // The Feed flag is carried over when going live; otherwise the status becomes Live
                // alone.
                if ((ServerData.Default.ServerStatus & ServerData.ServerStatusEnum.Feed) ==
                    ServerData.ServerStatusEnum.Feed)
                {
                    ServerStatusChange(ServerData.ServerStatusEnum.Live | ServerData.ServerStatusEnum.Feed);
                }
                else
                {
                    ServerStatusChange(ServerData.ServerStatusEnum.Live);
                }
            }

            // 1. Tijdsein status is tijdsein beeindigen
            if (ServerData.Default.TijdseinCurrentStatus == ServerData.TijdseinStatus.TijdseinPlaying &&
                pCarmenAudioFile.ServerplaylistData != null)
            {
                // Nothing is loaded while any time-signal item is still playing. Otherwise
                // PlayNextItemByAutomaat is retried while it returns false and a time-signal item
                // is still available for loading, calling CheckPlaylist between attempts. The loop
                // ends on success or when no such item remains.
                LogData("PlayerMixPositionReach", "PlayNext for tijdsein");
                // stop uitvoering zo niet alle tijdseinen gespeeld zijn...
                if (!serverplaylistAdmin.ServerPlaylistBindingList.Any(a => a.IsTijdseinItem && a.IsPlaying))
                {
                    while (!PlayNextItemByAutomaat(pCarmenAudioFile.ServerplaylistData, false))
                    {
                        if (!serverplaylistAdmin.ServerPlaylistBindingList.Any(a =>
                                a.IsTijdseinItem && a.IsAvailableForLoadingAutomaatPlayer)) break;
                        // zorg dat er een playlist uur beschikbaar wordt gemaakt.
                        Serverplaylist.CheckPlaylist(false);
                    }
                }
            }
            // 2. Tijdsein status is geen tijdsein...
            else
            {
                // This branch is also reached when the time signal is playing but the finished
                // file has no playlist item; this test leaves that case without any follow-up.
                if (ServerData.Default.TijdseinCurrentStatus != ServerData.TijdseinStatus.TijdseinPlaying)
                {
                    // Only automaat players drive the playlist forward here; studio players are
                    // handled in the branch further down.
                    if (pCap.PlayerType == PlayerTypeEnum.AutomaatPlayer)
                    {
                        // The playlist advances when Live is not set, or when a commercial block,
                        // info block or to-play playlist is still marked. Because the earlier
                        // steps clear a marker once its block is done, a finished block during
                        // Live stops advancing here.
                        if (((ServerData.Default.ServerStatus & ServerData.ServerStatusEnum.Live)) == 0 ||
                            (ServerData.Default.CommercialBlockIsPlaying != null ||
                             ServerData.Default.InfoBlockIsPlaying != null || ServerData.Default.ToPlayPlaylist != null))
                        {
                            // als we geen live zijn gaat het er om de playlist door te kunnen spelen zodat er automatisch gestopt
                            // wordt als het einde van het playlist bestand bereikt wordt.
                            if (!serverplaylistAdmin.ServerPlaylistBindingList.Any(x =>
                                x.IsPlaying && x.IsStream && x.DateHour.Equals(ServerData.Default.CurrentHourUtc)))
                            {
                                // The return value is not checked here, unlike the time-signal
                                // loop above. This call is skipped while a stream item of the
                                // current UTC hour is playing.
                                PlayNextItemByAutomaat(pCarmenAudioFile.ServerplaylistData, false);
                            }
                            else
                            {
                                LogData("PlayerMixPositionReach", "Not calling next to play because of stream playing.");
                            }
                        }
                        // start uitsturing van de feedplayer als de uitzending nog niet is geactiveerd
                        else if ((ServerData.Default.ServerStatus & ServerData.ServerStatusEnum.Feed) ==
                                 ServerData.ServerStatusEnum.Feed)
                        {
                            // Live with Feed and no block marked: every feed player flagged
                            // FeedOpenAfterAutomaat is started with forceplay, and the feed status
                            // event fires once per started player.
                            foreach (var carmenfeedplayer in ServerData.Default.CarmenAudioPlayerDataCollection.Where(x =>
                                x.PlayerType == PlayerTypeEnum.Feed && x.FeedOpenAfterAutomaat))
                            {
                                carmenfeedplayer.PlaySound(forceplay: true);
                                _srvcontrol.StatusFeedChangedEvent(this);
                            }
                        }
                        else
                        {
                            // Live without Feed and no block marked: nothing more is started and
                            // the next-hour LED is switched off.
                            LogData("PlayerMixPositionReach",
                                "Do not start next. Status is " + ServerData.Default.ServerStatus);
                            ResetNextHourStatusEvent.Invoke(this, FlashingLightStatus.Off);
                        }
                    }
                    else if (pCap.PlayerType == PlayerTypeEnum.JinglePad ||
                             pCap.PlayerType == PlayerTypeEnum.JinglePlayer ||
                             pCap.PlayerType == PlayerTypeEnum.PreRecord)
                    {
                        // als we in de wachtstand staan en dus op tijdsein wachten gaan we auto draaien
                        if (ServerData.Default.AutomaatRunning &&
                            pCarmenAudioFile.ServerplaylistData != null &&
                            ServerData.Default.TijdseinCurrentStatus == ServerData.TijdseinStatus.WaitForceStartTijdsein)
                        {
                            // While automaat runs and a forced time signal is awaited, a finished
                            // studio item starts the next automaat item. The return skips the
                            // linked-player, feed and status checks below.
                            PlayNextItemByAutomaat(pCarmenAudioFile.ServerplaylistData, false);
                            ServerStatusChange(ServerData.ServerStatusEnum.Automaat);
                            return;
                        }

                        // True when no automaat player is playing before its mix; the feed and
                        // automaat checks below reuse it.
                        var noMorePlayingAnAutomaatPlayer =
                            !ServerData.Default.CarmenAudioPlayerDataCollection.Any(a =>
                                a.PlayerType == PlayerTypeEnum.AutomaatPlayer &&
                                a.IsPlayingAnItem() && !a.MixReachedAllPlaylistItems());
                        if (noMorePlayingAnAutomaatPlayer && pCarmenAudioFile.ServerplaylistData != null &&
                            pCarmenAudioFile.ServerplaylistData.IsLinked)
                        {
                            // Check er is een kanaal gekoppeld aan het item dat afgespeeld is.
                            var playLinkedPlayer = serverplaylistAdmin.ServerPlaylistBindingList
                                .OrderBy(a => a.PositionServerPlaylist)
                                .Where(x => x.IsLinked &&
                                            x.LinkGroup.Equals(pCarmenAudioFile.ServerplaylistData.LinkGroup) &&
                                            x.PositionServerPlaylist >
                                            pCarmenAudioFile.ServerplaylistData.PositionServerPlaylist &&
                                            x.GetCarmenAudioPlayerRelated != null)
                                .FirstOrDefault();
                            // playLinkedPlayer is the first item, ordered by
                            // PositionServerPlaylist, after the finished one in the same LinkGroup
                            // that has a related player.
                            if (playLinkedPlayer != null)
                            {
                                // Only a non-negative player id is played. Either way the method
                                // returns, so a found linked item stops the feed and automaat
                                // handling below even when no file is started.
                                var thevalue = playLinkedPlayer.GetCarmenAudioPlayerRelated.GetPlayerId(playLinkedPlayer.GetCarmenAudioFile);
                                if (thevalue > -1)
                                {
                                    playLinkedPlayer.GetCarmenAudioPlayerRelated.PlaySound(fileid: thevalue, forceplay: true);
                                }
                                return;
                            }
                        }

                        // Is uitsturing op feed open???? Prima kijken we niet verder omdat Automaat niet gestopt mag worden.
                        if (noMorePlayingAnAutomaatPlayer)
                        {
                            // With the automaat players done and a feed player open, the method
                            // stops here and automaat is not restarted.
                            if (ServerData.Default.CarmenAudioPlayerDataCollection.Where(a =>
                                    a.PlayerType == PlayerTypeEnum.Feed &&
                                    a.GetSetFeedStatus == CarmenAudioPlayer.FeedStatus.FeedOpen).Any())
                            {
                                return;
                            }
                        }

                        if ((ServerData.Default.ServerStatus & ServerData.ServerStatusEnum.Automaat) ==
                            ServerData.ServerStatusEnum.Automaat)
                        {
                            if (noMorePlayingAnAutomaatPlayer)
                            {
                                // Reached only when the Automaat flag is set and no automaat
                                // player is still before its mix. The next item is started and the
                                // status is set to Automaat again.
                                PlayNextItemByAutomaat(
                                    (pCarmenAudioFile.ServerplaylistData != null)
                                        ? pCarmenAudioFile.ServerplaylistData
                                        : null, false);
                                ServerStatusChange(ServerData.ServerStatusEnum.Automaat);
                            }
                        }
                    }
                }
            }
        }
    }
}
