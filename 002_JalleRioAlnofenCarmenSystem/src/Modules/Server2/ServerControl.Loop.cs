/*
 * Runs the server's loop. A master loads the current hour and then, each round, drains the player,
 * user and data event queues, checks the time signal, the automaat players and the playlist,
 * cleans data, saves changed entries and hands collected messages to the window. A slave instead
 * first takes over what its master sent and then handles only its own player and user events and
 * messages. Every step runs through RunCycleStep, so an exception in one step is logged and the
 * round goes on, and rounds are separated by a short sleep until ServerDown is set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Alnofen.DataModel;
using JalleRio.Alnofen.CarmenSystem.Audio.Player;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Events;
using JalleRio.Alnofen.CarmenSystem.NetworkCommunication;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2
{
    public partial class ServerControl
    {
        /// <summary>
        /// Play states of an entry in the terms of the automaat's loading rules.
        /// </summary>
        public static class ClAudioPlayerEvent_Tbl
        {
            /// <summary>
            /// serverplaylistData._status maps an entry to one of these by checking Played, then
            /// Playing, Loading and Loaded, with Cued for any other entry.
            /// </summary>
            public enum Enum_PlaylistItemStatus
            {
                Cued,
                Playing,
                Played,
                Loading,
                Loaded
            }
        }

        /// <summary>
        /// Kinds of entries that the loading rules skip or follow.
        /// </summary>
        public static class ClAudioSoundBase
        {
            public enum ItemType
            {
                Audio,
                Live,
                Feed
            }
        }

        /// <summary>
        /// Loading rules set for the whole server playlist.
        /// </summary>
        public static class Serverplaylistitems
        {
            /// <summary>
            /// Whether the automaat may choose a voice track where not enough time is left; unset means no.
            /// </summary>
            public static bool? IsAutomationMaySelectVoiceOverWhenNotEnoughSpace { get; set; }
        }
    
        /// <summary>
        /// Milliseconds between two rounds of the server loop.
        /// </summary>
        private const int SERVER_CYCLE_MS = 20;

        /// <summary>
        /// The server loop of a master (or a server on its own): loads the current hour and, until
        /// the server goes down, handles the queued events, the time signal, the automaat players
        /// and the saving of the server playlist.
        /// </summary>
        private void ServerTimerAsMaster()
        {
            // The hour is loaded, the cache cleared and the time signal put in its loading state
            // before the first round, so the loop starts from a freshly loaded hour.
            Serverplaylist.Init(ServerData.Default.CurrentHourUtc, false);
            ServerplaylistCacheDb.Clear();
            ServerData.Default.TijdseinCurrentStatus = ServerData.TijdseinStatus.OnLoad;
            while (!ServerData.Default.ServerDown)
            {
                // Queued events are handled first, so the time signal, automaat and playlist
                // checks of the same round see their effects, and saving comes after every step
                // that can change entries.
                RunCycleStep(HandlePlayerActionEvents);
                RunCycleStep(HandleUserActionEvents);
                RunCycleStep(HandleDataActionEvents);
                RunCycleStep(TijdseinCheck);
                RunCycleStep(CheckAutomaatPlayersTimerFunction);
                RunCycleStep(Serverplaylist.CheckPlaylistOnServerTimerTask);
                RunCycleStep(CleanAndCheckData);
                RunCycleStep(SaveServerplaylistChanges);
                RunCycleStep(HandleMessagesForUser);
                // Each round sleeps 20 ms after its work, so rounds come somewhat less often than
                // every 20 ms when the steps take time.
                Thread.Sleep(SERVER_CYCLE_MS);
            }
            // One more save after the loop writes any changes queued since the last save of the
            // loop.
            RunCycleStep(SaveServerplaylistChanges);
        }

        /// <summary>
        /// The server loop of a slave: its server playlist, message bar and time signal come from
        /// the master; its own players and the operator's actions are handled as on a master.
        /// </summary>
        private void ServerTimerAsSlave()
        {
            // A slave has no save step and no time-signal or automaat checks; its playlist changes
            // arrive through HandleMasterData, which runs first so the round's events act on the
            // master's latest state.
            while (!ServerData.Default.ServerDown)
            {
                RunCycleStep(HandleMasterData);
                RunCycleStep(HandlePlayerActionEvents);
                RunCycleStep(HandleUserActionEvents);
                RunCycleStep(HandleMessagesForUser);
                Thread.Sleep(SERVER_CYCLE_MS);
            }
        }

        /// <summary>
        /// One step of the loop; an error is logged and the loop goes on.
        /// </summary>
        private void RunCycleStep(Action pStep)
        {
            try
            {
                pStep();
            }
            catch (Exception e)
            {
                // The step is logged under its method's name; only this step fails for this round,
                // and the next step and later rounds still run.
                LogData(pStep.Method.Name, e.Message, true, e);
            }
        }

        private void HandlePlayerActionEvents()
        {
            // The queue is drained completely each round, so events are handled in the order they
            // were queued.
            while (ServerData.Default.PlayerActionEvents.TryDequeue(out PlayerActionEventData action))
            {
                // srvData is null for audio that has no server playlist entry; no entry is then
                // marked as playing, but PlayingItemEvent is still raised.
                serverplaylistData srvData = action.CarmenAudioFileObject?.ServerplaylistData;
                switch (action.ActionFlags)
                {
                    case PlayerActionEventData.PlayerActionEventFlags.SoundPlay:
                        if (srvData != null)
                            Serverplaylist.ItemPlaying(srvData, action.EventTime);
                        PlayingItemEvent?.Invoke(this, action.CarmenAudioFileObject.AudioItem, action.EventTime);
                        // A feed player also reports through Actions that its feed plays, by the
                        // player's id.
                        if (action.CarmenAudioPlayerObject.PlayerType == PlayerTypeEnum.Feed)
                            Actions.Actions.FeedPlaying(action.CarmenAudioPlayerObject.PlayerId);
                        break;
                    case PlayerActionEventData.PlayerActionEventFlags.SoundStopped:
                        PlayerSoundStopped(action.CarmenAudioPlayerObject, action.CarmenAudioFileObject);
                        break;
                    case PlayerActionEventData.PlayerActionEventFlags.MixPositionReached:
                        PlayerMixPositionReach(action.CarmenAudioPlayerObject, action.CarmenAudioFileObject);
                        break;
                }
            }
        }

        private void HandleUserActionEvents()
        {
            while (ServerData.Default.UserActionEvents.TryDequeue(out UserActionEventDataAbstract action))
            {
                // Every user action is logged by its ToString before it is handled.
                LogData(nameof(HandleUserActionEvents), action.ToString());
                switch (action)
                {
                    case UserActionEventPlayer player:
                        HandlePlayerAction(player);
                        break;
                    case UserActionEventPlaylistInsert insert:
                        InsertPlaylistItemByTimer(insert.AudioItemToAdd, insert.SetOnTop, insert.SetOnBelow, insert.SetOnPositionWithId);
                        break;
                    case UserActionEventPlaylistRemove remove:
                        RemovePlaylistItemByTimer(remove.ServerplaylistDataId);
                        break;
                    case UserActionEventPlaylistSwitch change:
                        SwitchPlaylistItemsByTimer(change.ServerplaylistData1Id, change.ServerplaylistData2Id);
                        break;
                    case UserActionEventPlaylistMove move:
                        MovePlaylistItemToEndByTimer(move.ServerplaylistDataId);
                        break;
                    case UserActionEventSetNextEvent nextEvent:
                        SetNextEventByTimer(nextEvent.SelectedSeverplaylistId);
                        break;
                    case UserActionEventButton button:
                        if (button.ButtonType == UserActionEventButton.Button.PauseAutomaatSwitch)
                            PauseAutomaatSwitchByTimer();
                        else if (button.ButtonType == UserActionEventButton.Button.StartEvent)
                            StartEventByTimer();
                        else
                            PlayNextItemByAutomaat();
                        break;
                    case UserActionEventAutomaatLive automaatLive:
                        if (automaatLive.Type == UserActionEventAutomaatLive.TypeAction.Automaat)
                            AutomaatSwitch(automaatLive.Enable, automaatLive.AutomaatBecauseOfTijdsein);
                        else
                            LiveSwitch(automaatLive.Enable);
                        break;
                    case UserActionEventJinglePad jinglePad:
                        if (jinglePad.Action == UserActionEventJinglePad.ActionType.LoadJinglePad)
                            JinglePad_LoadJinglePadByTimer(jinglePad.JinglepadToLoad);
                        else
                            JinglePad_CloseAllJinglePadsByTimer(jinglePad.CloseSemiLive);
                        break;
                    case UserActionEventPlaylistLinkToggle linkToggle:
                        serverplaylistData linkData = Serverplaylist.GetServerplaylistDataById(linkToggle.ServerplaylistDataId);
                        // An id that no longer matches an entry drops the action.
                        if (linkData == null) break;
                        var added = new List<serverplaylistLinkData>();
                        var removed = new List<serverplaylistLinkData>();
                        // A toggle lets Serverplaylist.LinkToggle fill both lists; any other link
                        // action only removes, and only an entry that is linked, together with the
                        // player it is loaded in.
                        if (linkToggle.TypeLink == UserActionEventPlaylistLinkToggle.TypeLinkAction.LinkToggle)
                            Serverplaylist.LinkToggle(linkData, linkToggle.ForceStartNewGroup, linkToggle.ForceEndGroup, ref added, ref removed);
                        else if (linkData.IsLinked)
                            removed.Add(new serverplaylistLinkData { serverplaylistData = linkData, LinkGroup = linkData.LinkGroup.Value, LoadedCarmenAudioPlayer = linkData.GetCarmenAudioPlayerRelated });
                        // Called every time, also with two empty lists, so the players follow
                        // whatever the link change produced.
                        LoadOrRemovePlayersForLinkToggle(added, removed);
                        break;
                    case UserActionEventPlaylistChangePlayPosition playPosition:
                        Serverplaylist.ChangeStartPosition(playPosition.ServerplaylistDataId);
                        break;
                    case UserActionEventBarMessageUserClick _:
                        SetBarMessage();
                        break;
                }
            }
        }

        /// <summary>
        /// The actions on one player, as the player controls and the hardware ask them.
        /// </summary>
        private void HandlePlayerAction(UserActionEventPlayer pAction)
        {
            CarmenAudioPlayer cap = pAction.CarmenAudioPlayerDataObj;
            switch (pAction.Action)
            {
                case UserActionEventPlayer.ActionTypes.Load:
                    // Without an audio item the player loads the server playlist entry by its id;
                    // player types other than live, jingle and jingle pad ignore Load.
                    bool byId = pAction.AudioItem == null;
                    if (cap.PlayerType == PlayerTypeEnum.LivePlayer)
                    {
                        if (byId) Liveplayer_LoadByTimer(cap, pAction.ServerplaylistDataId); else Liveplayer_LoadByTimer(cap, pAction.AudioItem);
                    }
                    else if (cap.PlayerType == PlayerTypeEnum.JinglePlayer)
                    {
                        if (byId) Jingleplayer_LoadByTimer(cap, pAction.ServerplaylistDataId); else Jingleplayer_LoadByTimer(cap, pAction.AudioItem);
                    }
                    else if (cap.PlayerType == PlayerTypeEnum.JinglePad)
                    {
                        if (byId) Jinglepad_LoadByTimer(cap, pAction.ServerplaylistDataId); else Jinglepad_LoadByTimer(cap, pAction.AudioItem);
                    }
                    break;
                case UserActionEventPlayer.ActionTypes.Play:
                    Play(cap, pAction.StartByFaderHardware);
                    break;
                case UserActionEventPlayer.ActionTypes.Stop:
                    StopButtonPressed(cap, false);
                    break;
                case UserActionEventPlayer.ActionTypes.Pause:
                    cap.PauseSound();
                    break;
                case UserActionEventPlayer.ActionTypes.GotoCue:
                    // Back to the cue of the file that is playing, or to 0 when there is none.
                    cap.SeekSound(cap.GetPlayingCarmenAudioFile?.Cue ?? 0);
                    break;
                case UserActionEventPlayer.ActionTypes.SeekOnDiff:
                    // The position moves by SeekDiff but never below 0: at 5000 ms a diff of -8 s
                    // gives -3000, which becomes 0.
                    cap.SeekSound(Math.Max(0, cap.GetCurrentPosition() + pAction.SeekDiff.TotalMilliseconds));
                    break;
                case UserActionEventPlayer.ActionTypes.UnloadPlaylistItem:
                    cap.ClosePlayer(pAction.PlaylistItemToRemove);
                    break;
                case UserActionEventPlayer.ActionTypes.Close:
                    // Players of the same link group are closed before this player itself.
                    ClosePlayersWithLinkgroup(cap);
                    cap.ClosePlayer();
                    break;
                case UserActionEventPlayer.ActionTypes.JinglePadSwitchPlayStop:
                    // The same button stops a playing pad; otherwise it starts the pad's file,
                    // first setting whether that file loops.
                    if (cap.IsPlayingAnItem())
                        StopButtonPressed(cap, true);
                    else
                    {
                        CarmenAudioFile next = cap.GetCarmenAudioFile();
                        if (next != null) next.InLoop = pAction.JinglePadPlayOrStopInLoop;
                        Play(cap, false);
                    }
                    break;
                case UserActionEventPlayer.ActionTypes.FeedStartStop:
                    FeedByTimer(cap, pAction.FeedStartStop);
                    break;
                case UserActionEventPlayer.ActionTypes.SetTempo:
                    // A tempo request is only logged; the player is not changed.
                    LogData(nameof(HandlePlayerAction), "Tempo " + pAction.TempoValue + " is not supported by the playback engine.");
                    break;
            }
        }

        /// <summary>
        /// Edited mix and fade points: stored on the entry's playlist item and used when it loads next.
        /// </summary>
        private void HandleDataActionEvents()
        {
            while (ServerData.Default.DataActionEvents.TryDequeue(out DataActionEventAbstract action))
            {
                // Only mix and fade changes are handled; any other data event is taken off the
                // queue and dropped.
                if (!(action is DataActionEventMixFadeDataChanged mixFade)) continue;
                var changed = new List<serverplaylistData>();
                foreach (var item in mixFade.ServerPlaylistDataIdsThatIsChanged)
                {
                    serverplaylistData srvData = Serverplaylist.GetServerplaylistDataById(item.Key);
                    // Entries that are gone or have no playlist item cannot hold mix data and are
                    // skipped.
                    if (srvData?.PlaylistItem == null) continue;
                    // New mix data takes its cue from the audio item, so SetTimesFromAudioItem,
                    // which then prefers this cue, keeps the autostart point where it was.
                    var mixdata = srvData.PlaylistItem.playlistitems_mixdata ?? (srvData.PlaylistItem.playlistitems_mixdata = new playlistitems_mixdata { id = Guid.NewGuid(), cue = srvData.AudioItem?.cue ?? 0 });
                    mixdata.mix = item.Value.Mix;
                    mixdata.fadeinstart = item.Value.FadeInStart;
                    mixdata.fadeinlength = item.Value.FadeInLength;
                    mixdata.fadeoutstart = item.Value.FadeOutStart;
                    mixdata.fadeoutlength = item.Value.FadeOutLength;
                    // ReloadData rereads the audio item and recomputes the entry's times from the
                    // new mix data.
                    srvData.ReloadData();
                    changed.Add(srvData);
                }
                // The changed entries are passed on in one call per event, also when the list is
                // empty.
                Serverplaylist.MixAndFadeDataChanged(changed);
            }
        }

        /// <summary>
        /// Writes the changed entries of the server playlist to the serverplaylist table, with the
        /// mix data of their playlist items.
        /// </summary>
        private void SaveServerplaylistChanges()
        {
            // Returning early avoids opening a database context in rounds with nothing to save.
            if (Serverplaylist.ServerplaylistDataChange.IsEmpty) return;
            using (var db = new AlnofenEntities())
            {
                // All entries queued so far go into one SaveChanges; when the same id comes twice,
                // Find returns the same row and the later values overwrite the earlier ones.
                while (Serverplaylist.ServerplaylistDataChange.TryDequeue(out serverplaylistDatasourceData data))
                {
                    serverplaylist row = db.serverplaylist.Find(data.ID);
                    // An entry with no stored row yet gets a new row with its own id.
                    if (row == null)
                    {
                        row = new serverplaylist { id = data.ID };
                        db.serverplaylist.Add(row);
                    }
                    row.type = data.Type;
                    row.position = data.Position;
                    row.playtime = data.PlayTime;
                    // SetInStoreAsPlayed wins and stores Played, then SetEvent stores EventSet,
                    // and otherwise the entry's own status is stored.
                    row.status = data.SetInStoreAsPlayed ? (byte)ServerPlaylistStatusEnum.Played : data.SetEvent ? (byte)ServerPlaylistStatusEnum.EventSet : data.Status;
                    row.inerror = data.InError;
                    row.displaystatus = data.DisplayStatus;
                    // IdOrNull turns an empty id into null, so an entry without that link stores
                    // no reference.
                    row.playlistitem_id = IdOrNull(data.playlistitem_id);
                    row.playlistcommercialblockitem_id = IdOrNull(data.playlistcommercialblockitem_id);
                    row.cplanpingel_id = IdOrNull(data.cplanpingel_id);
                    row.playlistcommercialblockforpingel_id = IdOrNull(data.playlistcommercialblockforpingel_id);
                    row.playlistinfoplanitem_id = IdOrNull(data.playlistinfoplanitem_id);
                    row.infoplanpingle_id = IdOrNull(data.infoplanpingle_id);
                    row.playlistinfoplanrelated_id = IdOrNull(data.playlistinfoplanrelated_id);
                    row.tijdsein_playlistitem_id = IdOrNull(data.tijdsein_playlistitem_id);
                    // Mix data is written only when it was set and the row has a playlist item to
                    // carry it.
                    if (data.PlaylistMixDataSet && row.playlistitem_id.HasValue)
                    {
                        playlistitems item = db.playlistitems.Include("playlistitems_mixdata").FirstOrDefault(a => a.id == row.playlistitem_id.Value);
                        // A missing playlist item skips only its mix data; the row fields above
                        // are already set and are still saved.
                        if (item == null) continue;
                        if (item.playlistitems_mixdata == null)
                            item.playlistitems_mixdata = new playlistitems_mixdata { id = Guid.NewGuid() };
                        item.playlistitems_mixdata.mix = data.PlaylistMixData_Mix;
                        item.playlistitems_mixdata.fadeinstart = data.PlaylistMixData_FadeInStart;
                        item.playlistitems_mixdata.fadeinlength = data.PlaylistMixData_FadeInLength;
                        item.playlistitems_mixdata.fadeoutstart = data.PlaylistMixData_FadeOutStart;
                        item.playlistitems_mixdata.fadeoutlength = data.PlaylistMixData_FadeOutLength;
                    }
                }
                db.SaveChanges();
            }
        }

        private static Guid? IdOrNull(Guid pId)
        {
            return pId == Guid.Empty ? (Guid?)null : pId;
        }

        /// <summary>
        /// Hands the messages that the loop collected to the window.
        /// </summary>
        private void HandleMessagesForUser()
        {
            if (ServerData.Default.MessagesForUser.Count == 0) return;
            // The messages are copied and the collection cleared before the event, so handlers get
            // a list that later messages do not change.
            List<string> messages = ServerData.Default.MessagesForUser.ToList();
            ServerData.Default.MessagesForUser.Clear();
            ServerControlNewMessagesForUserEvent?.Invoke(this, messages);
        }

        /// <summary>
        /// What a slave received from its master: server-playlist changes, the message bar and the
        /// time signal's start.
        /// </summary>
        private void HandleMasterData()
        {
            var received = ServerMaster.ServerplaylistDataReceivedFromServer;
            // A null queue means there is nothing to take over in this round.
            while (received != null && received.TryDequeue(out ServerMaster.ServerplaylistQueData data))
                Serverplaylist.CommunicationPlaylistItem(data.ServerplaylistCommunicationDataItem, data.ListChangedType, data.PropertyChanged);
            if (ServerMaster.CurrentMessageBarData != null && ServerMaster.CurrentMessageBarData.NewData)
            {
                // The flag is cleared before the message is shown, so each new message is applied
                // once.
                ServerMaster.CurrentMessageBarData.NewData = false;
                SetBarMessage(ServerMaster.CurrentMessageBarData.Message, ServerMaster.CurrentMessageBarData.Alert, false);
            }
            if (ServerMaster.TijdseinDataObj != null && ServerMaster.TijdseinDataObj.NewData)
            {
                ServerMaster.TijdseinDataObj.NewData = false;
                // Only the time at which to force the time signal's start is taken over from the
                // master.
                ServerData.Default.TijdseinTimeToForceStartTijdsein = ServerMaster.TijdseinDataObj.ForceTijdseinStart;
            }
        }

        /// <summary>
        /// Shows the players' times on their controls; the UI timer of the server window calls it.
        /// </summary>
        private void ServerTimerInMain(object sender, EventArgs e)
        {
            foreach (CarmenAudioPlayer cap in ServerData.Default.CarmenAudioPlayerDataCollection)
                cap.RefreshUserInterface();
        }

        private void Default_NetworkCommunicationMessageEvent(object sender, string pMessage, EventLogEntryType pType)
        {
            // Network messages go to SystemMessage with the entry type they came with.
            SystemMessage(pMessage, pType);
        }
    }
}
