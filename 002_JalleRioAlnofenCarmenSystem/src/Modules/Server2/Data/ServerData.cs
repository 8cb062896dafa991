/*
 * Holds the shared runtime state of the server. A lazily created instance is reached through
 * Default, and queues carry player, user and data action events between threads. A flag set
 * records which modes are active, and playlists are stored by Guid, with ToPlayGuid selecting the
 * current one. Further fields track the Tijdsein process, the current hour and the hardware
 * objects. A fixed list of ServerPlayer slots is built once in a static property and shared by
 * every instance. The two player query methods read the collection of Default, not of the instance
 * they are called on.
 */
using log4net;
using JalleRio.Alnofen.CarmenSystem.Audio.Player;
using JalleRio.Alnofen.CarmenSystem.Hardware.Keyboard;
using JalleRio.Alnofen.CarmenSystem.Hardware.Velleman;
using JalleRio.Alnofen.CarmenSystem.Hardware.XKeys;
using JalleRio.Alnofen.CarmenSystem.Modules.CommunicationService.Server;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Events;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Timers;
using Alnofen.DataModel;
using JalleRio.Alnofen.CarmenSystem.Configuration;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data {
    public class ServerData {
        /// <summary>
        /// Backing field for Default; it stays null until the first read of Default creates the
        /// instance.
        /// </summary>
        private static ServerData _default;
        
        /// <summary>
        /// Created on first read and then returned on every later read; the public constructor
        /// still allows separate instances that do not share this state.
        /// </summary>
        public static ServerData Default
        {
            get
            {
                if (_default == null)
                {
                    _default = new ServerData();
                }
                return _default;
            }
        }

        /// <summary>
        /// Every collection is created here, so none of them starts null. ServerStatus is not
        /// assigned and stays 0, which matches none of the flag values, so the four status
        /// properties all read false until it is set.
        /// </summary>
        public ServerData() {
            ServerMessagesExtern = new Queue<ServerMessage>();
            CurrentUser = new CurrentUser();
            CarmenAudioPlayerDataCollection = new List<CarmenAudioPlayer>();
            PlayerActionEvents = new ConcurrentQueue<PlayerActionEventData>();
            UserActionEvents = new ConcurrentQueue<UserActionEventDataAbstract>();
            DataActionEvents = new ConcurrentQueue<DataActionEventAbstract>();
            TijdseinCurrentStatus = TijdseinStatus.NotInit;
            ToPlayItemsAsEvent = new Dictionary<Guid, List<serverplaylistData>>();
            MessagesForUser = new List<string>();
        }

        /// <summary>
        /// The player of the Carmen audio players
        /// </summary>
        public List<CarmenAudioPlayer> CarmenAudioPlayerDataCollection { get; set; }

        /// <summary>
        /// The actions that are happening by players
        /// </summary>
        public ConcurrentQueue<PlayerActionEventData> PlayerActionEvents { get; set; }

        /// <summary>
        /// The event queues are ConcurrentQueue, so producers and consumers on different threads
        /// can enqueue and dequeue without an extra lock.
        /// </summary>
        public ConcurrentQueue<UserActionEventDataAbstract> UserActionEvents { get; set; }

        public ConcurrentQueue<DataActionEventAbstract> DataActionEvents { get; set; }

        /// <summary>
        /// Each value occupies its own bit, so modes combine with a bitwise OR. For example, Live |
        /// Feed is 0b1010, which is 10, and both LiveEnabled and FeedEnabled then read true.
        /// </summary>
        [Flags]
        public enum ServerStatusEnum {
            NotInit = 0b00000000_00000000_00000000_00000001,
            Live = 0b00000000_00000000_00000000_00000010,
            Automaat = 0b00000000_00000000_00000000_00000100,
            Feed = 0b00000000_00000000_00000000_00001000,
            AutomaatStopping = 0b00000000_00000000_00000000_00010000

        }

        /// <summary>
        /// Set from outside. The four properties below each test one bit of this value.
        /// </summary>
        public ServerStatusEnum ServerStatus { get; set; }

        /// <summary>
        /// Only the Automaat bit is tested. With Automaat | AutomaatStopping (4 | 16 = 20),
        /// AutomaatRunning and AutomaatStopping are both true, so a stopping automaat still counts
        /// as running.
        /// </summary>
        public bool AutomaatRunning {
            get {
                return (ServerStatus & ServerStatusEnum.Automaat) != 0;
            }
        }

        public bool AutomaatStopping {
            get {
                return (ServerStatus & ServerStatusEnum.AutomaatStopping) != 0;
            }
        }

        public bool LiveEnabled {
            get {
                return (ServerStatus & ServerStatusEnum.Live) != 0;
            }
        }

        public bool FeedEnabled {
            get {
                return (ServerStatus & ServerStatusEnum.Feed) != 0;
            }
        }

        /// <summary>
        /// The commercial block class of the current commercial block that is Playing
        /// </summary>
        public playlistcommercialblock CommercialBlockIsPlaying { get; set; }

        /// <summary>
        /// The info block class of the current info associated with 'playlistcommercialblock'
        /// </summary>
        public playlistinfoplan InfoBlockIsPlaying { get; set; }

        /// <summary>
        /// The playlists as an event
        /// </summary>
        public Dictionary<Guid,List<serverplaylistData>> ToPlayItemsAsEvent { get; set; }

        /// <summary>
        /// Key into ToPlayItemsAsEvent that chooses the list ToPlayPlaylist returns.
        /// </summary>
        public Guid ToPlayGuid { get; set; }

        /// <summary>
        /// Looks up ToPlayGuid and returns the stored list itself. It returns null when the
        /// dictionary holds no entry for that key, so callers must check for null before using the
        /// result.
        /// </summary>
        public List<serverplaylistData> ToPlayPlaylist {
            get {
                if (ToPlayItemsAsEvent.ContainsKey(ToPlayGuid)) {
                    return ToPlayItemsAsEvent[ToPlayGuid];
                }
                else {
                    return null;
                }
            } 
        }

        public DateTime TijdseinTimeCounting { get; set; }

        public DateTime? TijdseinTimeBuilding { get; set; }

        public DateTime? TijdseinTimeToForceStartTijdsein { get; set; }

        
        public DateTime? TijdseinTimeToSwitchHour { get; set; }

        public ServerTijdseinValuesEnum? TijdseinComingType { get; set; }

        /// <summary>
        /// A plain enum, unlike ServerStatusEnum. TijdseinCurrentStatus holds exactly one of these
        /// states at a time, starting at NotInit from the constructor. Nothing in this class
        /// enforces the order in which states follow each other.
        /// </summary>
        public enum TijdseinStatus {
            NotInit,
            OnLoad,
            WaitOnTimeCountTijdseinTimes,
            WaitToBuildTijdseinPlaylistAndLoadNextPlaylist,
            BusyWaitToBuildTijdseinPlaylistAndLoadNextPlaylist,
            WaitToSwitchHour,
            SwitchHourBusy,
            WaitForceStartTijdsein,
            TijdseinPlaying,
            TijdseinProcessDone
        }

        public TijdseinStatus TijdseinCurrentStatus { 
            get; set; }

        public bool TijdseinSwitchNextHourDone { get; set; }

        public int TijdseinHours { get; set; }

        /// <summary>
        /// Counter to force start TijdSein this counter will be null before time of force start TijdSein and after the TijdSein process is busy
        /// </summary>
        public TimeSpan? TijdSeinCountDownForceStart { get; set; }
        

        /// <summary>
        /// Can the TijdSein hour be run immediately
        /// </summary>
        public bool TijdseinRunNowStartFromClient { get; set; }

        /// <summary>
        /// Only stored here. Through ISynchronizeInvoke, other code can run calls on the thread
        /// that owns the control instead of touching it from a worker thread.
        /// </summary>
        public ISynchronizeInvoke ContainerControlOfDisplayServerplaylist { get; set; }

        /// <summary>
        ///     Queue is for communication with external services
        /// </summary>
        public Queue<ServerMessage> ServerMessagesExtern { get; set; }

        /// <summary>
        /// Shared by all ServerData instances. It stays null until the first read of ServerPlayers.
        /// </summary>
        private static List<ServerPlayer> _serverplayers=null;
        /// <summary>
        /// Built once on first read, giving 4 Automaat, 4 Feed, 4 Jingle, 2 Live and 12 JinglePad
        /// entries: 26 in all, in that order. Later reads return the same list object.
        /// </summary>
        public static List<ServerPlayer> ServerPlayers
        {
            get
            {
                if (_serverplayers == null)
                {
                    _serverplayers = new List<ServerPlayer>();

                    // PlayerId restarts at 0 for each type, so only PlayerType together with
                    // PlayerId identifies a slot. ServerPlayer.ToString adds one for display, so
                    // Automaat id 0 shows as "#1".
                    for (int i = 0; i < 4; i++)
                    {
                        _serverplayers.Add(new ServerPlayer()
                        {
                            PlayerType = PlayerTypeEnum.AutomaatPlayer,
                            PlayerId = i
                        });
                    }
                    for (int i = 0; i < 4; i++)
                    {
                        _serverplayers.Add(new ServerPlayer()
                        {
                            PlayerType = PlayerTypeEnum.Feed,
                            PlayerId = i
                        });
                    }
                    for (int i = 0; i < 4; i++)
                    {
                        _serverplayers.Add(new ServerPlayer()
                        {
                            PlayerType = PlayerTypeEnum.JinglePlayer,
                            PlayerId = i
                        });
                    }
                    for (int i = 0; i < 2; i++)
                    {
                        _serverplayers.Add(new ServerPlayer()
                        {
                            PlayerType = PlayerTypeEnum.LivePlayer,
                            PlayerId = i
                        });
                    }
                    for (int i = 0; i < 12; i++)
                    {
                        _serverplayers.Add(new ServerPlayer()
                        {
                            PlayerType = PlayerTypeEnum.JinglePad,
                            PlayerId = i
                        });
                    }
                    
                }
                return _serverplayers;
            }
        }

        public bool AutomaatApplicationStartedWithoutPlaying { get; set; }

        /// <summary>
        /// Changes of 'LiveLijn / (Automaat)' will be occur with the next current hour
        /// </summary>
        public bool NextHourIsLive { get; set; }

        public bool PauseAutomaat { get; set; }

        /// <summary>
        /// Filters the collection of Default, whatever instance this is called on. It keeps
        /// Automaat players that have playlist items and a loaded file whose playlist data is
        /// present and not a Tijdsein item, and that are not playing. The result is a new list, so
        /// callers can change it without altering CarmenAudioPlayerDataCollection.
        /// </summary>
        public List<CarmenAudioPlayer> GetLoadedAndWaitingPlayingAutomaatPlayers() {            
            List<CarmenAudioPlayer> carmenAudioPlayers = new List<CarmenAudioPlayer>();
            carmenAudioPlayers.AddRange(Default.CarmenAudioPlayerDataCollection.Where(x => (x.PlayerType==PlayerTypeEnum.AutomaatPlayer) && (x.GetTotalPlaylistItems > 0) && (x.GetPlayingCarmenAudioFile.ServerplaylistData != null && x.GetPlayingCarmenAudioFile.ServerplaylistData.IsTijdseinItem == false) && x.IsPlayingAnItem()==false));
            return carmenAudioPlayers;
        }

        /// <summary>
        /// Same filter as GetLoadedAndWaitingPlayingAutomaatPlayers except that IsPlayingAnItem
        /// must be true. The two results never overlap, and together they hold every loaded
        /// non-Tijdsein Automaat player.
        /// </summary>
        public List<CarmenAudioPlayer> GetPlayingAutomaatPlayers() {
            List<CarmenAudioPlayer> carmenAudioPlayers = new List<CarmenAudioPlayer>();
            carmenAudioPlayers.AddRange(Default.CarmenAudioPlayerDataCollection.Where(x => (x.PlayerType==PlayerTypeEnum.AutomaatPlayer) && (x.GetTotalPlaylistItems > 0) && (x.GetPlayingCarmenAudioFile.ServerplaylistData != null && x.GetPlayingCarmenAudioFile.ServerplaylistData.IsTijdseinItem == false) && x.IsPlayingAnItem()));
            return carmenAudioPlayers;
        }


        /// <summary>
        /// Only used by Automaat if it's there...
        /// </summary>
        public System.Windows.Forms.Form FormAutomaat { get; set; }

        /// <summary>
        /// Only used by Live if it's there...
        /// </summary>
        public System.Windows.Forms.Form FormLive { get; set; }

        public bool UseLive { get; set; }

        /// <summary>
        /// if its true then Automaat Module is enabled
        /// </summary>
        public bool AutomaatModuleEnabled { get; set; }

        public bool ServerInit { get; set; }

        /// <summary>
        /// Is the server down...
        /// </summary>
        public bool ServerDown { get; set; }


        /// <summary>
        /// Backing value for CurrentHourUtc. It is only read outside slave mode.
        /// </summary>
        DateTime _currentHourUtc;
        /// <summary>
        /// Indicates what current hour is playing...
        /// </summary>
        public DateTime CurrentHourUtc {
            get {
                // In slave mode the stored value is ignored and the hour is derived instead: first
                // from the last playlist in the binding list, otherwise from the current time.
                if (ServerConfiguration.Default.AutomaatSection.ServerMode == Configuration.ServerConfig.AutomaatSection.ServerModeEnum.Slave)
                {
                    //Here we check if there (still) exists a playlist in the bindinglist... If there's no playlist we should simply
                    //return the current hour
                    if (serverplaylistAdmin.ServerPlaylistBindingList.Count > 0)
                    {
                        // The last entry in the binding list decides the hour, so the order of
                        // that list matters here.
                        return serverplaylistAdmin.ServerPlaylistBindingList.Last().DateHourPlaylist;
                    }
                    else
                    {
                        // The current UTC time is truncated to the whole hour. For example,
                        // 14:37:12 becomes 14:00:00 on the same day. The new DateTime is built
                        // without a DateTimeKind, so its Kind is Unspecified.
                        var tUtc = TimeControl.CurrentTimeUtc;
                        return new DateTime(tUtc.Year, tUtc.Month, tUtc.Day,tUtc.Hour,0,0);
                    }
                }
                else
                {
                    return _currentHourUtc;
                }
            }
            // Always stores the value, even in slave mode, where the getter does not read it back.
            set { 
                _currentHourUtc = value; 
            }
        }


        public CurrentUser CurrentUser { get; set; }

        public Hardware.Velleman.VellemanHardware VellemanHardwareRunningObject { get; set; }

        /// <summary>
        /// XKeys object
        /// </summary>
        public XKeysControl XKeysRunningObject { get; set; }

        /// <summary>
        /// Keyboard object
        /// </summary>
        public JalleRio.Alnofen.CarmenSystem.Hardware.Keyboard.KeyboardHardware KeyboardHardwareObject { get; set; }

        /// <summary>
        /// A plain List, not a concurrent collection like the event queues, so writers on several
        /// threads would need their own locking.
        /// </summary>
        public List<string> MessagesForUser { get; set; }

        public bool CacheReloading { get; set; }

        public DateTime? StartAutomaatTime { get; set; }

    }
}
