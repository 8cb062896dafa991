/*
 * Chooses the audio output the mix editor should use, turns hardware input signals into queued
 * user actions or direct mode switches, checks whether a link-group player is playing an info or
 * commercial item, writes formatted log lines, and defines two private data holders. Output
 * selection and hardware handling both look up players in
 * ServerData.Default.CarmenAudioPlayerDataCollection by type and id. Player start, pause and stop
 * signals are not run here; they are wrapped as UserActionEventPlayer objects and enqueued on the
 * shared ServerData.Default.UserActionEvents queue for later processing. The playlist snapshot
 * class copies an entry's state once, at construction, so later rules read fixed values.
 */
using System;
using System.Linq;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using JalleRio.Alnofen.CarmenSystem.Hardware;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Events;
using static JalleRio.Alnofen.CarmenSystem.Support.MMSoftSupport;
using JalleRio.Alnofen.CarmenSystem.Audio.Player;
using System.Threading;
using System.Collections.Generic;
using log4net;
using System.Reflection;
using Alnofen.DataModel;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2
{
    /// <summary>
    /// This class is the heart of the server :)
    /// </summary>
    public partial class ServerControl
    {
        /// <summary>
        /// Used to register log information.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


        /// <summary>
        /// Overloaded method for getting the <see cref="JalleRio.Alnofen.CarmenSystem.Support.MMSoftSupport.Device"/> and <see cref="JalleRio.Alnofen.CarmenSystem.Support.MMSoftSupport.Device.Channel"/> to use in Mixedit.
        /// </summary>
        /// <param name="AudioDevice">The <see cref="JalleRio.Alnofen.CarmenSystem.Support.MMSoftSupport.Device"/> to use.</param>
        /// <param name="AudioDeviceChannel">The <see cref="JalleRio.Alnofen.CarmenSystem.Support.MMSoftSupport.Device.Channel"/> to use.</param>
        public void GetAudioDeviceForMixedit(out Device AudioDevice, out Device.Channel AudioDeviceChannel, out bool pAllowToPlay)
        {
            // Defaults for every exit path: no device, no channel, playing allowed. The
            // configured-channel branch returns early when no server player matches, so callers
            // must handle a null device with a null channel and pAllowToPlay still true.
            AudioDevice = null;
            AudioDeviceChannel = null;
            pAllowToPlay = true;
            
            // The setting is a string compared by ordinal equality with "True", so only that exact
            // spelling selects the live-player branch. Any other value uses the configured mix
            // editor channel.
            if (GeneralConfiguration.Default.GeneralSection.AudioDeviceOutputMixeditorByLivePlayers == Boolean.TrueString)
            {
                //collect the link groups of linked items that are playing
                List<Guid> playingLinkedGroups = serverplaylistAdmin.ServerPlaylistBindingList.Where(a => { return (a.IsLinked && a.LinkGroup.HasValue) ? a.IsPlaying : false; }).Select(a=>{ return a.LinkGroup.Value; }).ToList<Guid>();
                // First throws InvalidOperationException if no live player with id 0 exists. The
                // same holds for id 1 below.
                CarmenAudioPlayer cap0 = ServerData.Default.CarmenAudioPlayerDataCollection.First(x => x.PlayerType == PlayerTypeEnum.LivePlayer && x.PlayerId == 0);
                // True when any deck of live player 0 holds a file whose playlist entry is linked
                // and whose link group is among the groups currently playing in the server
                // playlist. Example: an item of group G is playing and deck 1 of player 0 holds
                // another item of G, so this is true and player 0 is not chosen.
                bool linkedItemShouldStopForPlayer0 = cap0._deckdata.Any(a => 
                    {
                        if ((a.Value.CarmenAudioFileLoaded != null) && (a.Value.CarmenAudioFileLoaded.ServerplaylistData != null) && (a.Value.CarmenAudioFileLoaded.ServerplaylistData.IsLinked))
                        {
                            if (a.Value.CarmenAudioFileLoaded.ServerplaylistData.LinkGroup.HasValue)
                            {
                                return playingLinkedGroups.Contains(a.Value.CarmenAudioFileLoaded.ServerplaylistData.LinkGroup.Value);
                            }
                        }
                        return false; 
                    });

                // Same check as for player 0, applied to the decks of live player 1.
                CarmenAudioPlayer cap1 = ServerData.Default.CarmenAudioPlayerDataCollection.First(x => x.PlayerType == PlayerTypeEnum.LivePlayer && x.PlayerId == 1);
                bool linkedItemShouldStopForPlayer1 = cap1._deckdata.Any(a =>
                {
                    if ((a.Value.CarmenAudioFileLoaded != null) && (a.Value.CarmenAudioFileLoaded.ServerplaylistData != null) && (a.Value.CarmenAudioFileLoaded.ServerplaylistData.IsLinked))
                    {
                        if (a.Value.CarmenAudioFileLoaded.ServerplaylistData.LinkGroup.HasValue)
                        {
                            return playingLinkedGroups.Contains(a.Value.CarmenAudioFileLoaded.ServerplaylistData.LinkGroup.Value);
                        }
                    }
                    return false;
                });
                
                // Player 0 is preferred, then player 1, and a player is chosen only when it is
                // idle and not tied to a playing link group. Example: player 0 is playing and
                // player 1 is idle with no linked block, so player 1's output is returned and
                // playing stays allowed.
                if (!cap0.IsPlayingAnItem() && !linkedItemShouldStopForPlayer0)
                {
                    AudioDevice = cap0.GetCurrentAudioDeviceOutput;
                    AudioDeviceChannel = cap0.GetCurrentAudioDeviceOutputChannel;
                }
                else if( !cap1.IsPlayingAnItem() && !linkedItemShouldStopForPlayer1)
                {
                    AudioDevice = cap1.GetCurrentAudioDeviceOutput;
                    AudioDeviceChannel = cap1.GetCurrentAudioDeviceOutputChannel;
                }
                else
                { 
                    // Neither live player is free. Player 0's output is still returned so the
                    // caller has a device, but pAllowToPlay tells it not to start playback.
                    AudioDevice = cap0.GetCurrentAudioDeviceOutput;
                    AudioDeviceChannel = cap0.GetCurrentAudioDeviceOutputChannel;
                    pAllowToPlay = false;
                }
            }
            else{
                // The configured channel is matched against ServerPlayer.Id. FirstOrDefault gives
                // null when no server player has that id.
                ServerPlayer player = ServerData.ServerPlayers.Where(x => x.Id == GeneralConfiguration.Default.GeneralSection.AudioDeviceOutputMixeditorChannel).FirstOrDefault();
                if (player == null) { AudioDevice = null; return; }

                // The server player's type and id select the matching audio player. First throws
                // if the collection holds no such player.
                CarmenAudioPlayer cap = ServerData.Default.CarmenAudioPlayerDataCollection.Where(x =>
                {
                    return (x.PlayerType == player.PlayerType && x.PlayerId == player.PlayerId);
                }).First();

                AudioDevice = cap.GetCurrentAudioDeviceOutput;
                AudioDeviceChannel = cap.GetCurrentAudioDeviceOutputChannel;
                // The device is returned even when the player is busy. Only the permission flag
                // reflects that it is already playing.
                if (cap.IsPlayingAnItem())
                {
                    pAllowToPlay = false;
                }
            }
        }

        /// <summary>
        /// Handles the incoming signal from the hardware.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="pHardwareActionData"></param>
        private void HardwareRunningObject_InputSignalEvent(object sender, HardwareActionData pHardwareActionData)
        {
            // Hardware signals are ignored until the server is initialised and once it is marked
            // down.
            if (ServerData.Default.ServerInit == true && ServerData.Default.ServerDown == false)
            {
                // Start, pause and stop signals need a target player. The other signal types are
                // handled by the else-if chain below, and any type not listed there is ignored.
                if (pHardwareActionData.Type == HardwareActionData.TypeChannel.StartPlayer || pHardwareActionData.Type == HardwareActionData.TypeChannel.PausePlayer || pHardwareActionData.Type == HardwareActionData.TypeChannel.StopPlayer)
                {
                    // cap stays null when the signal's player type is not live player, jingle
                    // player or jingle pad, and then nothing is queued.
                    CarmenAudioPlayer cap = null;

                    if (pHardwareActionData.PlayerTypePlayer == PlayerTypeEnum.LivePlayer)
                    { 
                        cap = ServerData.Default.CarmenAudioPlayerDataCollection.Where
                        (a => 
                            {
                                return 
                                (
                                    (a.PlayerType == PlayerTypeEnum.LivePlayer) && 
                                    (a.PlayerId == pHardwareActionData.PlayerNumber)
                                ); 
                            }
                        ).First();
                    }
                    else if (pHardwareActionData.PlayerTypePlayer == PlayerTypeEnum.JinglePlayer)
                    {
                        // Resolves the jingle player whose id equals the hardware player number.
                        // First throws when no such jingle player exists.
                        CarmenAudioPlayer ucjingleplayer = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => (a.PlayerType == PlayerTypeEnum.JinglePlayer && a.PlayerId == pHardwareActionData.PlayerNumber)).First();
                        int ucjingleplayerVpanelwherefaderwascontol = ucjingleplayer.PlayerId;
                        cap = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => (a.PlayerType == PlayerTypeEnum.JinglePlayer && a.PlayerId == ucjingleplayerVpanelwherefaderwascontol)).First();
                    }
                    else if (pHardwareActionData.PlayerTypePlayer == PlayerTypeEnum.JinglePad)
                    {
                        // Jingle pads are looked up the same way, by pad type and the hardware
                        // player number.
                        cap = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => (a.PlayerType == PlayerTypeEnum.JinglePad && a.PlayerId == pHardwareActionData.PlayerNumber)).First();
                    }

                    if (cap != null)
                    {
                        // Play is only an initial value. The outer condition limits the signal to
                        // the three cases below, so the switch always assigns the final action.
                        UserActionEventPlayer.ActionTypes uactiontype = UserActionEventPlayer.ActionTypes.Play;

                        switch (pHardwareActionData.Type)
                        {
                            case HardwareActionData.TypeChannel.StartPlayer:
                                uactiontype = UserActionEventPlayer.ActionTypes.Play;
                                break;
                            case HardwareActionData.TypeChannel.PausePlayer:
                                uactiontype = UserActionEventPlayer.ActionTypes.Pause;
                                break;
                            case HardwareActionData.TypeChannel.StopPlayer:
                                uactiontype = UserActionEventPlayer.ActionTypes.Stop;
                                break;
                        }

                        UserActionEventPlayer ep = new UserActionEventPlayer();
                        ep.Action = uactiontype;
                        // Marks the request as coming from a hardware fader, so the code that
                        // processes the queue can tell it apart from actions started elsewhere.
                        ep.StartByFaderHardware = true;
                        ep.CarmenAudioPlayerDataObj = cap;

                        //only if the organizer dons't have it 
                        if (ServerData.Default.UserActionEvents.Contains(ep) == false)
                        {
                            ServerData.Default.UserActionEvents.Enqueue(ep);
                        }
                    }
                }
                else if (pHardwareActionData.Type == HardwareActionData.TypeChannel.Event)
                {
                    // Event signals always enqueue a StartEvent button action. Unlike player
                    // actions, they are not checked against entries already in the queue.
                    ServerData.Default.UserActionEvents.Enqueue(new UserActionEventButton { ButtonType = UserActionEventButton.Button.StartEvent });
                }
                else if (pHardwareActionData.Type == HardwareActionData.TypeChannel.ShowMixEditor)
                {
                    // Opens the mix editor directly on the hardware thread, with this object as
                    // sender and null arguments, instead of going through the queue.
                    ShowMixEditor(this, null);
                }
                else if (pHardwareActionData.Type == HardwareActionData.TypeChannel.StartAutomaat)
                {
                    // Mode switches to automation and live are also run directly, not queued.
                    Automaat(true, false);
                }
                else if (pHardwareActionData.Type == HardwareActionData.TypeChannel.StartLive)
                {
                    Live(true);
                }
            }
        }

        /// <summary>
        /// Checks if the player as a playI active with a semilive item and is playing a commercial or info.
        /// </summary>
        /// <param name="pType"></param>
        /// <param name="pPlayerId"></param>
        /// <returns></returns>
        public bool PlayerLoadedWithSemiliveAndPlayingCommercialOrInfo(PlayerTypeEnum pType, int pPlayerId)
        {
            // First throws when no player with this type and id exists.
            CarmenAudioPlayer cap = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => { return (a.PlayerType == pType && a.PlayerId == pPlayerId); }).First();
            // True only when all three conditions hold: the player was loaded with a non-empty
            // link group, it is playing, and the playing file's playlist entry is an info or
            // commercial item. Because && short-circuits, the playing file is only read after
            // IsPlayingAnItem returns true.
            return (!cap.LoadWithLinkGroup.Equals(Guid.Empty) && cap.IsPlayingAnItem() && cap.GetPlayingCarmenAudioFile.ServerplaylistData.IsInfoOrCommercialAudioItem == true ? true : false);
        }

        /// <summary>
        /// Logs log data.
        /// </summary>
        /// <param name="Function"></param>
        /// <param name="Message"></param>
        private void LogData(String Function, String Message = null, Boolean error = false, Exception ex = null)
        {
            // Logging failures are caught and logged in turn, so a failure inside LogData never
            // reaches the caller.
            try
            {
                if (error)
                {
                    // Example: LogData("Load", null, true, ex) on managed thread 7 writes
                    // "ServerControl;Thread #7;Load;" at error level, with ex attached. A null
                    // message becomes an empty field.
                    log.Error(string.Format("ServerControl;Thread #{2};{0};{1}", Function, ((Message == null) ? "" : Message), Thread.CurrentThread.ManagedThreadId.ToString()), ex);
                }
                else
                {
                    // Non-error calls use the same semicolon layout at debug level, with no
                    // exception attached.
                    log.DebugFormat("ServerControl;Thread #{2};{0};{1}", Function, ((Message == null) ? "" : Message), Thread.CurrentThread.ManagedThreadId.ToString());
                }
            }
            catch (Exception lde)
            {
                log.Error("(ServerControl) EXCEPTION LogData.", lde);
            }
        }


        /// <summary>
        /// Groups a jingle with its fade and tempo settings and a number. Because the number is a
        /// byte, it is limited to 0 through 255.
        /// </summary>
        private class jinglepadjingle
        {
            public global::Alnofen.DataModel.jingles jingle { get; set; }
            public global::Alnofen.DataModel.digitalfade jinglefade { get; set; }
            public global::Alnofen.DataModel.digitaltempo jingletempo { get; set; }
            public byte number { get; set; }
        }

        /// <summary>
        /// Values are copied when the object is built, so later changes to the source entry's
        /// flags, times or status are not seen here. Reference-typed members such as the related
        /// player still point to the same objects as the source.
        /// </summary>
        private class ServerplaylistTempObj
        {
            /// <summary>
            /// A snapshot of the entry for the loading rules.
            /// </summary>
            public ServerplaylistTempObj(serverplaylistData p)
            {
                id = p.ID;
                Type = p.Type;
                IsAvailable = p.IsAvailable;
                IsPlaying = p.IsPlaying;
                PositionServerPlaylist = p.PositionServerPlaylist;
                DateHourPlaylist = p.DateHourPlaylist;
                IsTijdseinItem = p.IsTijdseinItem;
                LoadInAutomaat = p.LoadInAutomaat;
                IsAvailableForLoadingAutomaatPlayer = p.IsAvailableForLoadingAutomaatPlayer;
                IsAvailableToSelectForLoadingAndPlaying = p.IsAvailableToSelectForLoadingAndPlaying;
                PlayTime = p.PlayTime;
                IsCommercialBlockAudioItem = p.IsCommercialBlockAudioItem;
                GetCarmenAudioPlayerRelated = p.GetCarmenAudioPlayerRelated;
                // The null-conditional operator leaves these block references null when the entry
                // has no commercial or infoplan item.
                PlaylistItemCommercial = p.PlaylistItemCommercial?.PlaylistCommerciaBlock;
                IsInfoBlockAudioItem = p.IsInfoBlockAudioItem;
                PlaylistInfoplanItem = p.PlaylistInfoplanItem?.PlaylistInfoPlanBlock;
                IsPlaylistAudioItem = p.IsPlaylistAudioItem;
                IsInfoOrCommercialAudioItem = p.IsInfoOrCommercialAudioItem;
                IsEvent = p.IsEvent;
                IsPlayed = p.IsPlayed;
                IsFeed = p.IsFeed;
                // FeedId is the audio item's id for feed entries and Guid.Empty otherwise.
                FeedId = p.IsFeed ? p.AudioItem.id : Guid.Empty;
                // Becomes Guid.Empty when there is no related player, the player has no playing
                // file, or that file has no feed play.
                GetCarmenAudioPlayerRelatedFeedId = p.GetCarmenAudioPlayerRelated?.GetPlayingCarmenAudioFile?.FeedPlay?.id ?? Guid.Empty;
                Status = p.Status;
                IsVoicetrack = p.IsVoicetrack;
                _status = p._status;
                // Feed wins first. Otherwise the type is Live when the related player is a live
                // player, and Audio in every remaining case, including when there is no related
                // player. Example: a non-feed entry whose related player is a live player gets
                // Live.
                ASItemType = p.IsFeed ? ClAudioSoundBase.ItemType.Feed : p.GetCarmenAudioPlayerRelated != null && p.GetCarmenAudioPlayerRelated.PlayerType == PlayerTypeEnum.LivePlayer ? ClAudioSoundBase.ItemType.Live : ClAudioSoundBase.ItemType.Audio;
                TimeToPlay = p.PlayTime;
                // PlayDurationStartToMix is added to the play time. Example: a play time of
                // 10:00:00 plus 3 minutes 30 seconds gives a ToTime of 10:03:30.
                ToTime = p.PlayTime + p.PlayDurationStartToMix;
                // The entry's own id is stored only for feed entries that have a related player.
                // All others get Guid.Empty.
                incomingofid = p.IsFeed && p.GetCarmenAudioPlayerRelated != null ? p.ID : Guid.Empty;
            }

            /// <summary>
            /// The constructor does not set this, so it stays null unless a caller assigns it.
            /// </summary>
            public serverplaylistData onobj { get; set; }
            public bool IsAvailableToSelectForLoadingAndPlaying { get; set; }
            public bool IsSignal => IsTijdseinItem;
            public bool IsCommercial => IsCommercialBlockAudioItem;
            public bool IsInfoblock => IsInfoBlockAudioItem;
            /// <summary>
            /// Live means a playlist audio item that is not an event.
            /// </summary>
            public bool IsLive => IsPlaylistAudioItem && !IsEvent;
            public bool IsVoicetrack { get; set; }
            public ClAudioSoundBase.ItemType ASItemType { get; set; }
            public ClAudioPlayerEvent_Tbl.Enum_PlaylistItemStatus _status { get; set; }
            public DateTime TimeToPlay { get; set; }
            public DateTime ToTime { get; set; }
            /// <summary>
            /// FromTime reads TimeToPlay. That value equals PlayTime at construction, but the two
            /// properties can later be set apart.
            /// </summary>
            public DateTime FromTime => TimeToPlay;
            public Guid incomingofid { get; set; }
            public Guid id { get; set; }
            public ServerPlaylistTypeEnum Type { get; set; }
            public bool IsAvailable { get; set; }
            public bool IsPlaying { get; set; }
            public int PositionServerPlaylist { get; set; }
            public DateTime DateHourPlaylist { get; set; }
            public bool IsTijdseinItem { get; set; }
            public bool LoadInAutomaat { get; set; }
            public bool IsAvailableForLoadingAutomaatPlayer { get; set; }
            public DateTime PlayTime { get; set; }
            public bool IsCommercialBlockAudioItem { get; set; }
            public CarmenAudioPlayer GetCarmenAudioPlayerRelated { get; set; }
            public playlistcommercialblock PlaylistItemCommercial { get; set; }
            public bool IsInfoBlockAudioItem { get; set; }
            public playlistinfoplan PlaylistInfoplanItem { get; set; }
            public bool IsPlaylistAudioItem { get; set; }
            public bool IsInfoOrCommercialAudioItem { get; set; }
            public bool IsEvent { get; set; }
            public bool IsPlayed { get; set; }
            public bool IsFeed { get; set; }
            public Guid FeedId { get; set; }
            public Guid GetCarmenAudioPlayerRelatedFeedId { get; set; }
            public ServerPlaylistStatusEnum Status { get; set; }
        }

    }
}
