/*
 * Turns control requests for live players, jingle players and jingle pads into events on the
 * shared ServerData.Default.UserActionEvents queue instead of acting on the players directly. Each
 * per-player method finds its target in ServerData.Default.CarmenAudioPlayerDataCollection by
 * player type and player id, then enqueues a UserActionEventPlayer carrying the action and any
 * payload. The work itself happens wherever that queue is consumed, so the void methods only
 * record the request and return. The two CurrentLinkedGroupPlaying queries are the exception: they
 * resolve the player the same way and return an answer at once.
 */
using System;
using System.Linq;

using JalleRio.Alnofen.CarmenSystem.Audio.Player;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Events;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2
{
    public partial class ServerControl
    {
        #region LivePlayer Controls

        /// <summary>
        /// Filtering on type as well as id means a jingle player or pad with the same id is never
        /// picked here. First() throws InvalidOperationException when no live player has this id,
        /// so an unknown id fails in the caller's thread and nothing is enqueued.
        /// </summary>
        public void LivePlayer_Stop(int pPlayerId)
        {
            // This is the only method in the file that writes a debug log line before enqueuing.
            log.DebugFormat("Method: LivePlayer_Stop. Parameters: {0}", pPlayerId);
            // ActionManualByUserAction = true marks the event as a direct user request; every
            // play-control event here sets it except the UnloadPlaylistItem ones.
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventPlayer()
            {
                Action = UserActionEventPlayer.ActionTypes.Stop,
                CarmenAudioPlayerDataObj = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.LivePlayer && a.PlayerId == pPlayerId).First(),
                ActionManualByUserAction = true
            });
        }

        public void LivePlayer_Pause(int pPlayerId)
        {
            // Same lookup and enqueue as Stop, with the Pause action.
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventPlayer() { Action = UserActionEventPlayer.ActionTypes.Pause, CarmenAudioPlayerDataObj = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.LivePlayer && a.PlayerId == pPlayerId).First(), ActionManualByUserAction = true });
        }

        public void LivePlayer_Cue(int pPlayerId)
        {
            // Cue is sent as the GotoCue action; the player itself is not touched until the queued
            // event is handled.
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventPlayer() { Action = UserActionEventPlayer.ActionTypes.GotoCue, CarmenAudioPlayerDataObj = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.LivePlayer && a.PlayerId == pPlayerId).First(), ActionManualByUserAction = true });
        }

        public void LivePlayer_UnloadPlaylistItem(int pPlayerId, short PlaylistItemId)
        {
            // Carries the item id in PlaylistItemToRemove and leaves ActionManualByUserAction
            // unset, so the event keeps that property's default value.
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventPlayer() { Action = UserActionEventPlayer.ActionTypes.UnloadPlaylistItem, CarmenAudioPlayerDataObj = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.LivePlayer && a.PlayerId == pPlayerId).First(), PlaylistItemToRemove = PlaylistItemId });
        }

        public void LivePlayer_Close(int pPlayerId)
        {
            // Close goes through the queue like the other commands, so calls made in order reach
            // the queue in that order.
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventPlayer() { Action = UserActionEventPlayer.ActionTypes.Close, CarmenAudioPlayerDataObj = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.LivePlayer && a.PlayerId == pPlayerId).First(), ActionManualByUserAction = true });
        }

        public void LivePlayer_SetTempo(int pPlayerId, int pTempoValue)
        {
            // pTempoValue is copied to TempoValue unchanged; no range check happens here, so any
            // int reaches the queue consumer.
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventPlayer() { Action = UserActionEventPlayer.ActionTypes.SetTempo, CarmenAudioPlayerDataObj = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.LivePlayer && a.PlayerId == pPlayerId).First(), TempoValue = pTempoValue, ActionManualByUserAction = true });
        }

        /// <summary>
        /// Unlike the commands, this answers synchronously from the player's current state rather
        /// than through the queue.
        /// </summary>
        public bool LivePlayer_CurrentLinkedGroupPlaying(int pPlayerId)
        {
            // Throws InvalidOperationException when no live player has this id; otherwise the
            // found CarmenAudioPlayer is passed to CurrentLinkedGroupPlaying and its result
            // returned.
            CarmenAudioPlayer a = ServerData.Default.CarmenAudioPlayerDataCollection.Where(x => x.PlayerType == PlayerTypeEnum.LivePlayer && x.PlayerId.Equals(pPlayerId)).First();
            return CurrentLinkedGroupPlaying(a);
        }

        #endregion

        #region Jingleplayer Controls

        /// <summary>
        /// Loads an audio item object directly; the Guid overload below identifies the content by
        /// ServerplaylistDataId instead.
        /// </summary>
        public void Jingleplayer_Load(Int32 pPlayerId, global::Alnofen.DataModel.Interfaces.IAudioItem pAudioItem)
        {
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventPlayer() { Action = UserActionEventPlayer.ActionTypes.Load, CarmenAudioPlayerDataObj = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.JinglePlayer && a.PlayerId == pPlayerId).First(), AudioItem = pAudioItem, ActionManualByUserAction = true });
        }

        /// <summary>
        /// Only ServerplaylistDataId is set, so AudioItem stays unset on this event and the
        /// consumer has to resolve the content from the id.
        /// </summary>
        public void Jingleplayer_Load(Int32 pPlayerId, Guid pSrvPlaylistData)
        {
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventPlayer() { Action = UserActionEventPlayer.ActionTypes.Load, CarmenAudioPlayerDataObj = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.JinglePlayer && a.PlayerId == pPlayerId).First(), ServerplaylistDataId = pSrvPlaylistData, ActionManualByUserAction = true });
        }

        public void Jingleplayer_UnloadPlaylistItem(Int32 pPlayerId, short PlaylistItemId)
        {
            // As with the live player, this event omits ActionManualByUserAction and carries
            // PlaylistItemToRemove.
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventPlayer() { Action = UserActionEventPlayer.ActionTypes.UnloadPlaylistItem, CarmenAudioPlayerDataObj = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.JinglePlayer && a.PlayerId == pPlayerId).First(), PlaylistItemToRemove = PlaylistItemId });
        }

        public void Jingleplayer_Play(Int32 pPlayerId)
        {
            // Play appears for jingle players; the lookup is restricted to
            // PlayerTypeEnum.JinglePlayer.
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventPlayer() { Action = UserActionEventPlayer.ActionTypes.Play, CarmenAudioPlayerDataObj = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.JinglePlayer && a.PlayerId == pPlayerId).First(), ActionManualByUserAction = true });
        }

        public void Jingleplayer_Cue(Int32 pPlayerId)
        {
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventPlayer() { Action = UserActionEventPlayer.ActionTypes.GotoCue, CarmenAudioPlayerDataObj = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.JinglePlayer && a.PlayerId == pPlayerId).First(), ActionManualByUserAction = true });
        }

        public void Jingleplayer_Stop(Int32 pPlayerId)
        {
            // Stop enqueues without the debug log that LivePlayer_Stop writes.
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventPlayer() { Action = UserActionEventPlayer.ActionTypes.Stop, CarmenAudioPlayerDataObj = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.JinglePlayer && a.PlayerId == pPlayerId).First(), ActionManualByUserAction = true });
        }

        public void Jingleplayer_Pause(Int32 pPlayerId)
        {
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventPlayer() { Action = UserActionEventPlayer.ActionTypes.Pause, CarmenAudioPlayerDataObj = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.JinglePlayer && a.PlayerId == pPlayerId).First(), ActionManualByUserAction = true });
        }

        public void Jingleplayer_Close(Int32 pPlayerId)
        {
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventPlayer() { Action = UserActionEventPlayer.ActionTypes.Close, CarmenAudioPlayerDataObj = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.JinglePlayer && a.PlayerId == pPlayerId).First(), ActionManualByUserAction = true });
        }

        /// <summary>
        /// Same synchronous query as LivePlayer_CurrentLinkedGroupPlaying, resolving among jingle
        /// players only.
        /// </summary>
        public bool Jingleplayer_CurrentLinkedGroupPlaying(Int32 pPlayerId)
        {
            CarmenAudioPlayer a = ServerData.Default.CarmenAudioPlayerDataCollection.Where(x => x.PlayerType == PlayerTypeEnum.JinglePlayer && x.PlayerId.Equals(pPlayerId)).First();
            return CurrentLinkedGroupPlaying(a);
        }
        #endregion

        #region Jinglepad Controls

        /// <summary>
        /// Jingle pad players are looked up with PlayerTypeEnum.JinglePad, so ids here are matched
        /// only against pad entries.
        /// </summary>
        public void Jinglepad_Load(Int32 pPlayerId, global::Alnofen.DataModel.Interfaces.IAudioItem pAudioItem)
        {
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventPlayer() { Action = UserActionEventPlayer.ActionTypes.Load, CarmenAudioPlayerDataObj = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.JinglePad && a.PlayerId == pPlayerId).First(), AudioItem = pAudioItem, ActionManualByUserAction = true });
        }

        public void Jinglepad_Load(Int32 pPlayerId, Guid pSrvPlaylistData)
        {
            // The Guid overload sets ServerplaylistDataId instead of AudioItem, mirroring
            // Jingleplayer_Load.
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventPlayer() { Action = UserActionEventPlayer.ActionTypes.Load, CarmenAudioPlayerDataObj = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.JinglePad && a.PlayerId == pPlayerId).First(), ServerplaylistDataId = pSrvPlaylistData, ActionManualByUserAction = true });
        }

        /// <summary>
        /// Uses UserActionEventJinglePad rather than UserActionEventPlayer and performs no player
        /// lookup, so it cannot throw on an unknown id; the whole jinglepad object is passed along.
        /// </summary>
        public void JinglePad_LoadJinglePad(global::Alnofen.DataModel.jinglepad pJinglePadToLoad)
        {
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventJinglePad() { Action = UserActionEventJinglePad.ActionType.LoadJinglePad, JinglepadToLoad = pJinglePadToLoad });
        }
        /// <summary>
        /// Targets no single player: the event has only the CloseJinglePad action and the
        /// pCloseSemilive flag copied to CloseSemiLive.
        /// </summary>
        public void JinglePad_CloseAllJinglePads(bool pCloseSemilive)
        {
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventJinglePad() { Action = UserActionEventJinglePad.ActionType.CloseJinglePad, CloseSemiLive = pCloseSemilive });
        }
        /// <summary>
        /// Removes a playlist item from a pad player; as with the other unload calls,
        /// ActionManualByUserAction is left unset.
        /// </summary>
        public void Jinglepad_UnloadPlaylistItem(Int32 pPlayerId, short PlaylistItemId)
        {
            ServerData.Default.UserActionEvents.Enqueue(new UserActionEventPlayer() { Action = UserActionEventPlayer.ActionTypes.UnloadPlaylistItem, CarmenAudioPlayerDataObj = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.JinglePad && a.PlayerId == pPlayerId).First(), PlaylistItemToRemove = PlaylistItemId });
        }

        #endregion
    }
}
