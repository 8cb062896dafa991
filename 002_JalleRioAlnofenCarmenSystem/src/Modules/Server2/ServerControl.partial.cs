/*
 * Picks audio players for semi-live playback, reports server and bar status, and turns user
 * actions and player callbacks into queued events. Player choice reads settings from
 * ServerConfiguration.Default and scans the shared player list in ServerData.Default. It prefers a
 * player that is empty or already loaded for the same link group, and falls back to closing a
 * player whose items carry no link group. User actions (bar click, Automaat, Live) and player
 * callbacks (play, stop, mix position) are not acted on here; they are enqueued on
 * ServerData.Default.UserActionEvents or PlayerActionEvents. Status changes are stored in
 * ServerData, then raised on the thread of the serverplaylist container control.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Data;
using MongoDB.Bson;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;
using JalleRio.Alnofen.CarmenSystem.Audio.Player;
using DevComponents.DotNetBar;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2;
using System.Net.Http.Headers;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Alnofen.DataModel;
using System.ServiceModel.Configuration;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Events;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using Newtonsoft.Json;

using ServerConfig = JalleRio.Alnofen.CarmenSystem.Configuration.ServerConfig;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2
{
    public partial class ServerControl
    {

        /// <summary>
        /// Chooses where a group's semi-live jingles go, by the SemiLiveJinglesPlay setting: a
        /// jingle player, a jingle pad, or the passed cap when neither mode is set. Returns null
        /// after showing a message box when no player qualifies.
        /// </summary>
        private CarmenAudioPlayer GetJinglePlayerForSemiliveBySettings(Guid pForGroup, CarmenAudioPlayer cap)
        {
            // Jingle player mode starts at the configured player id and walks the ids, wrapping,
            // until one qualifies or the start id comes round again.
            if (ServerConfiguration.Default.LiveSection.SemiLiveJinglesPlay == ServerConfig.LiveSection.SemiLiveJinglesPlayEnum.PlayInJinglePlayer)
            {
                CarmenAudioPlayer JinglePlayerToUse = null;
                int jingleplayerid = ServerConfiguration.Default.LiveSection.SemiLiveJinglesPlayJinglePlayer;

                do
                {
                    // First requires a jingle player with each visited id to exist in the
                    // collection, otherwise it throws InvalidOperationException.
                    JinglePlayerToUse = ServerData.Default.CarmenAudioPlayerDataCollection.Where(x => x.PlayerType == PlayerTypeEnum.JinglePlayer && x.PlayerId == jingleplayerid).First();
                    // A player holding items with no link group is taken over and closed before it
                    // is returned. Because this is tested before the empty check, the first such
                    // player visited wins over a later empty one.
                    if (JinglePlayerToUse.GetTotalPlaylistItems > 0 && JinglePlayerToUse.LoadWithLinkGroup == Guid.Empty)
                    {
                        JinglePlayerToUse.ClosePlayer();
                        return JinglePlayerToUse;
                    }
                    else if (JinglePlayerToUse.GetTotalPlaylistItems == 0 || (JinglePlayerToUse.GetTotalPlaylistItems > 0 && JinglePlayerToUse.LoadWithLinkGroup.Equals(pForGroup)))
                    {
                        // An empty player, or one already loaded for this same group, is returned
                        // without closing, so a group's jingles collect in one player. Players
                        // holding another group's items are skipped.
                        return JinglePlayerToUse;
                    }

                    // Ids wrap from 3 back to 0. For example, a configured id of 2 visits 2, 3, 0,
                    // 1 and then stops.
                    if (++jingleplayerid >= 4)
                        jingleplayerid = 0;
                } while (jingleplayerid != ServerConfiguration.Default.LiveSection.SemiLiveJinglesPlayJinglePlayer);

                // Reached when every visited player holds items linked to another group.
                MessageBoxEx.Show("Er zijn geen vrije jingle players beschikbaar.");
                return null;
            }
            else if (ServerConfiguration.Default.LiveSection.SemiLiveJinglesPlay == ServerConfig.LiveSection.SemiLiveJinglesPlayEnum.PlayInJinglePad)
            {
                CarmenAudioPlayer JinglePlayerToUse = null;
                // StartFromFirst takes the lowest PlayerId that qualifies.
                if (ServerConfiguration.Default.LiveSection.SemiLiveJinglesPlayJinglePad == ServerConfig.LiveSection.SemiLiveJinglesPlayJinglePadEnum.StartFromFirst)
                {
                    // First pass matches empty pads and pads already loaded for this group in one
                    // filter. The lowest id wins either way, so an empty pad 1 is chosen over pad
                    // 2 holding this group.
                    JinglePlayerToUse = ServerData.Default.CarmenAudioPlayerDataCollection.Where(x => x.PlayerType == PlayerTypeEnum.JinglePad && (x.GetTotalPlaylistItems == 0 || (x.GetTotalPlaylistItems > 0 && x.LoadWithLinkGroup.Equals(pForGroup)))).OrderBy(x => x.PlayerId).FirstOrDefault();

                    if (JinglePlayerToUse != null)
                        return JinglePlayerToUse;

                    // Any pad with an empty link group would already have matched above if it were
                    // empty. This pass can therefore only find pads holding unlinked items, which
                    // are closed before reuse.
                    JinglePlayerToUse = ServerData.Default.CarmenAudioPlayerDataCollection.Where(x => x.PlayerType == PlayerTypeEnum.JinglePad && x.LoadWithLinkGroup == Guid.Empty).OrderBy(x => x.PlayerId).FirstOrDefault();
                    if (JinglePlayerToUse != null)
                    {
                        JinglePlayerToUse.ClosePlayer();
                        return JinglePlayerToUse;
                    }

                    // No pad is empty, linked to this group or unlinked.
                    MessageBoxEx.Show("Er zijn geen vrije jingle pads beschikbaar voor de overige jingle playlist items.");
                    return null;
                }
                else if (ServerConfiguration.Default.LiveSection.SemiLiveJinglesPlayJinglePad == ServerConfig.LiveSection.SemiLiveJinglesPlayJinglePadEnum.StartFromLatest)
                {
                    // StartFromLatest applies the same two passes but takes the highest PlayerId
                    // through LastOrDefault.
                    JinglePlayerToUse = ServerData.Default.CarmenAudioPlayerDataCollection.Where(x => x.PlayerType == PlayerTypeEnum.JinglePad && (x.GetTotalPlaylistItems == 0 || (x.GetTotalPlaylistItems > 0 && x.LoadWithLinkGroup.Equals(pForGroup)))).OrderBy(x => x.PlayerId).LastOrDefault();

                    if (JinglePlayerToUse != null)
                        return JinglePlayerToUse;

                    JinglePlayerToUse = ServerData.Default.CarmenAudioPlayerDataCollection.Where(x => x.PlayerType == PlayerTypeEnum.JinglePad && x.LoadWithLinkGroup == Guid.Empty).OrderBy(x => x.PlayerId).LastOrDefault();
                    if (JinglePlayerToUse != null)
                    {
                        JinglePlayerToUse.ClosePlayer();
                        return JinglePlayerToUse;
                    }

                    MessageBoxEx.Show("Er zijn geen vrije jingle pads beschikbaar voor de overige jingle playlist items.");
                    return null;

                }
            }

            // Any other setting leaves the caller's player unchanged.
            return cap;
        }

        /// <summary>
        /// Finds a live player already loaded for the group, otherwise the lowest-numbered empty
        /// one. Returns null when neither exists.
        /// </summary>
        private CarmenAudioPlayer GetLivePlayerForSemiliveBySettings(Guid pForGroup)
        {
            var lp = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.LivePlayer && a.GetTotalPlaylistItems > 0 && a.LoadWithLinkGroup.Equals(pForGroup)).FirstOrDefault();
            if (lp == null)
            {
                // Only empty live players are ordered by PlayerId; the group match above takes the
                // first in collection order.
                lp = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.LivePlayer && a.GetTotalPlaylistItems == 0).OrderBy(a => a.PlayerId).FirstOrDefault();
            }

            return lp;
        }

        /// <summary>
        /// Logs the change and stores the new status before raising StatusChangedEvent. The event
        /// is raised through Control.Invoke on the serverplaylist container, so handlers run on
        /// that control's thread and this call waits until they return.
        /// </summary>
        private void ServerStatusChange(ServerData.ServerStatusEnum pNewServerStatus)
        {
            LogData("ServerStatusChange", "New status: " + pNewServerStatus.ToString());
            ServerData.Default.ServerStatus = pNewServerStatus;
            ServerData.Default.ContainerControlOfDisplayServerplaylist.Invoke(new System.Windows.Forms.MethodInvoker(() =>
            {
                StatusChangedEvent(this, pNewServerStatus);
            }), null);
        }

        /// <summary>
        /// Static, so it raises SystemMessageEvent with a null sender. With no subscribers the
        /// message is dropped.
        /// </summary>
        public static void SystemMessage(string Message, EventLogEntryType Type = EventLogEntryType.Information)
        {
            if (SystemMessageEvent != null)
                SystemMessageEvent(null, Message, Type);
        }
        /// <summary>
        /// With a null message, it picks a default text from the Tijdsein state and playlist state
        /// before raising MessageForUserEvent.
        /// </summary>
        private void SetBarMessage(string pMessage = null, bool pAlert = false, bool AlsoForSlave = true)
        {
            if (pMessage == null)
            {
                // While waiting for a forced Tijdsein start or the hour switch with a countdown
                // value set, it returns without raising anything and leaves the bar as it is.
                if ((ServerData.Default.TijdseinCurrentStatus == ServerData.TijdseinStatus.WaitForceStartTijdsein || ServerData.Default.TijdseinCurrentStatus == ServerData.TijdseinStatus.WaitToSwitchHour) && ServerData.Default.TijdSeinCountDownForceStart.HasValue)
                {
                    return;
                }
                else if (ServerData.Default.TijdseinCurrentStatus == ServerData.TijdseinStatus.TijdseinPlaying && ServerData.Default.TijdseinComingType.Value != ServerTijdseinValuesEnum.Aucun)
                {
                    // Reading TijdseinComingType.Value assumes the coming type is set whenever the
                    // status is TijdseinPlaying.
                    pMessage = "Tijdsein";
                }
                else
                {
                    // Fallback priority: an empty playlist first, then a panic playlist, else the
                    // application name and version.
                    if (Serverplaylist.CurrentPlaylistIsEmpty)
                    {
                        pMessage = string.Format("GEEN PLAYLIST");
                    }
                    else if (Serverplaylist.CurrentPlaylistIsPanic)
                    {
                        pMessage = string.Format("PLAYLIST IS PANIEK");
                    }
                    else
                    {
                        pMessage = string.Format("{0} {1}", GlobalConfiguration.ApplicationName, GlobalConfiguration.Version);
                    }
                }
            }
            // The alert flag and AlsoForSlave pass through unchanged to subscribers.
            MessageForUserEvent(this, pMessage, pAlert, AlsoForSlave);
        }

        public void BarMessageUserClick()
        {
            // Only queued; the click is acted on where UserActionEvents is consumed.
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventBarMessageUserClick());
        }

        public void Automaat(bool pEnabled = true, bool EnabledBecauseOfTijdsein = false)
        {
            LogData("Automaat", "Enabled: " + pEnabled + ", EnabledBecauseOfTijdsein: " + EnabledBecauseOfTijdsein);
            // A pending automatic start time is cancelled, and the bar reverts to its default
            // text, before the switch is queued.
            if (ServerData.Default.StartAutomaatTime != null)
            {
                ServerData.Default.StartAutomaatTime = null;
                SetBarMessage(null, false, true);
            }
            // EnabledBecauseOfTijdsein travels with the event so it can be told apart from a
            // user-driven switch.
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventAutomaatLive { Enable = pEnabled, Type = Events.UserActionEventAutomaatLive.TypeAction.Automaat, AutomaatBecauseOfTijdsein = EnabledBecauseOfTijdsein });
        }
        public void Live(bool pEnabled = true)
        {
            LogData("Live", "Enabled: " + pEnabled);
            if (ServerData.Default.StartAutomaatTime != null)
            {
                ServerData.Default.StartAutomaatTime = null;
                SetBarMessage(null, false, true);
            }

            // Turning Live off also clears a pending next-hour-live flag and sets its indicator to
            // Off. Turning Live on leaves the flag as it is.
            if (!pEnabled && ServerData.Default.NextHourIsLive)
            {
                ServerData.Default.NextHourIsLive = false;
                ResetNextHourStatusEvent(this, UC.UI.FlashingLed.FlashingLightStatus.Off);
            }

            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventAutomaatLive { Enable = pEnabled, Type = Events.UserActionEventAutomaatLive.TypeAction.Live });
        }


        /// <summary>
        /// The sender must be a CarmenAudioPlayer or the cast throws. Only this event carries an
        /// EventTime, taken from the player's start time.
        /// </summary>
        private void automaat_capdata_SoundPlay(object sender, short pPlaylistId, CarmenAudioFile pCarmenAudioFileServer, DateTime StartTimePlaying)
        {
            LogData("automaat_capdata_SoundPlay", "PlaylistId,  " + pPlaylistId.ToString() + ", Caf: " + pCarmenAudioFileServer.ToString());
            ServerData.Default.PlayerActionEvents.Enqueue(new PlayerActionEventData()
            {
                ActionFlags = PlayerActionEventData.PlayerActionEventFlags.SoundPlay,
                CarmenAudioFileObject = pCarmenAudioFileServer,
                CarmenAudioPlayerObject = (CarmenAudioPlayer)sender,
                EventTime = StartTimePlaying
            });
        }

        /// <summary>
        /// Queues a SoundStopped event for the player and file; it has no event time.
        /// </summary>
        private void cap_carmenaudiofilesoundstoppedevent(object sender, short pPlaylistId, CarmenAudioFile pCarmenAudioFileServer)
        {
            LogData("cap_carmenaudiofilesoundstoppedevent", "PlaylistId,  " + pPlaylistId.ToString() + ", Caf: " + pCarmenAudioFileServer.ToString());
            ServerData.Default.PlayerActionEvents.Enqueue(new PlayerActionEventData()
            {
                ActionFlags = PlayerActionEventData.PlayerActionEventFlags.SoundStopped,
                CarmenAudioFileObject = pCarmenAudioFileServer,
                CarmenAudioPlayerObject = (CarmenAudioPlayer)sender
            });
        }
        /// <summary>
        /// Queues a MixPositionReached event for the player and file.
        /// </summary>
        private void capdata_MixPositionReach(object sender, short pPlaylistId, CarmenAudioFile pCarmenAudioFileServer)
        {
            LogData("capdata_MixPositionReach", "PlaylistId,  " + pPlaylistId.ToString() + ", Caf: " + pCarmenAudioFileServer.ToString());
            ServerData.Default.PlayerActionEvents.Enqueue(new PlayerActionEventData()
            {
                ActionFlags = PlayerActionEventData.PlayerActionEventFlags.MixPositionReached,
                CarmenAudioFileObject = pCarmenAudioFileServer,
                CarmenAudioPlayerObject = (CarmenAudioPlayer)sender
            });
        }

        private void automaat_capdata_SoundDone(object sender, short pPlaylistId, CarmenAudioFile pCarmenAudioFileServer)
        {
        }

        /// <summary>
        /// A seek changes the remaining time of the playing item, so the playlist's play times are
        /// recalculated.
        /// </summary>
        private void capdata_CarmenAudioFilePlayPositionSeekEvent(object sender, short pPlaylistId, double NewPosition)
        {
            Serverplaylist.RecalculatePlaytimes();
        }

        private void Cap_CarmenAudioPlayer_FileChanged(object sender, short pPlaylistId, CarmenAudioFile pCarmenAudioFileServerData)
        {
            // Files not linked to a serverplaylist entry are skipped.
            if (pCarmenAudioFileServerData.ServerplaylistData != null)
                pCarmenAudioFileServerData.ServerplaylistData.ReloadData();
        }
    }
}
