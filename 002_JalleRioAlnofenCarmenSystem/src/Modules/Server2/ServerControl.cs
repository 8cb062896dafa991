/*
 * Starts and stops the Carmen server module through one shared instance that ties the automaat and
 * live forms' audio players, the signal hardware and the network host into the shared ServerData
 * state. Init must run after the forms are loaded: it fills ServerData, picks the current user
 * from the database, hooks the player events and starts a one-shot background timer plus a 30 ms
 * UI timer. One second later the background callback starts the hardware on the UI thread, opens
 * the network host and runs the master or slave cycle, stopping the network when that cycle
 * returns. ServerDown marks shutdown and pumps UI messages until that callback reports it is done.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using JalleRio.Alnofen.CarmenSystem;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Interfaces;
using JalleRio.Alnofen.CarmenSystem.Audio.Player;
using JalleRio.Alnofen.CarmenSystem.Hardware.Velleman;
using JalleRio.Alnofen.CarmenSystem.Hardware.XKeys;
using JalleRio.Alnofen.CarmenSystem.Hardware.Keyboard;
using JalleRio.Alnofen.CarmenSystem.NetworkCommunication;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using Alnofen.DataModel;

using ServerConfig = JalleRio.Alnofen.CarmenSystem.Configuration.ServerConfig;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2
{
    /// <summary>
    /// Kern van de Carmen server module.
    /// Stelt automatische én live programma’s samen.
    /// </summary>
    public partial class ServerControl
    {
        #region static fields
        /// <summary>
        /// Static, so it is shared by all code in the module; each Init call replaces it with a
        /// new, empty admin object.
        /// </summary>
        public static serverplaylistAdmin Serverplaylist;
        /// <summary>
        /// Replaced with an empty list on every Init call, so nothing cached before Init survives
        /// it.
        /// </summary>
        public static List<ServerplaylistCacheData> ServerplaylistCacheDb;
        #endregion

        #region event declarations

        /// <summary>
        /// The static events here can be handled without going through Default; the instance events
        /// below only fire for handlers attached to the shared instance.
        /// </summary>
        public static event MessageForUserDelegate MessageForUserEvent;
        public static event SystemMessageDelegate SystemMessageEvent;
        public event StatusChangedDelegate StatusChangedEvent;
        public event StatusFeedChangedDelegate StatusFeedChangedEvent;
        public static event TijdseinTimeToForceStartTijdseinDelegate TijdseinTimeToForceStartTijdseinEvent;
        public static event TijdseinStartNowDelegate TijdseinStartNowEvent;
        public static event PlayingItemDelegate PlayingItemEvent;
        public event AutomaatPauseDelegate AutomaatPauseEvent;
        public event EventHandler ShowMixEditor;
        public event EventHandler ServerInitDone;
        public event NextHourLiveStatusChangedDelegate ResetNextHourStatusEvent;
        public event ServerControlNewMessagesForUserDelegate ServerControlNewMessagesForUserEvent;
        #endregion

        /// <summary>
        /// One-shot timer: its period is Infinite, so ServerTimer runs a single time on a
        /// thread-pool thread and then runs the server cycle for the rest of the session.
        /// </summary>
        private System.Threading.Timer _tmrserver;
        /// <summary>
        /// Set to true only as the last step of ServerTimer; ServerDown spins until it sees this
        /// flag.
        /// </summary>
        private bool timerIsDone;
        /// <summary>
        /// WinForms timer taken from the automaat form, so its Tick handler runs on the UI thread.
        /// </summary>
        private Timer _uitimer;

        /// <summary>
        /// Backing field for Default; stays null until Default is first read.
        /// </summary>
        private static ServerControl _srvcontrol;

        /// <summary>
        /// Lazily creates the instance on first access and returns that same object on every later
        /// call.
        /// </summary>
        public static ServerControl Default
        {
            get
            {
                if (_srvcontrol == null)
                {
                    _srvcontrol = new ServerControl();
                }
                return _srvcontrol;
            }
        }

        /// <summary>
        /// Deze procedure word gestart nadat alle forms zijn geladen
        /// </summary>
        public bool Init(IServerForm pFormAutomaat, IServerForm pFormLive, ISynchronizeInvoke pSyncInvoke)
        {
            #region settings

            // Every later marshalling to the UI thread, including all Invoke calls in ServerTimer,
            // goes through this object.
            ServerData.Default.ContainerControlOfDisplayServerplaylist = pSyncInvoke;
            // Passing null for a form turns off that half of the module: no players of that kind
            // are created below.
            ServerData.Default.AutomaatModuleEnabled = pFormAutomaat != null;
            ServerData.Default.UseLive = pFormLive != null;

            // Stays NotInit until ServerTimer changes the status to Live.
            ServerData.Default.ServerStatus = ServerData.ServerStatusEnum.NotInit;

            ServerData.Default.FormAutomaat = pFormAutomaat as Form;
            ServerData.Default.FormLive = pFormLive as Form;

            // de aangemaakte servers plaatsen in de datacollection

            Serverplaylist = new serverplaylistAdmin();

            ServerplaylistCacheDb = new List<ServerplaylistCacheData>();

            // check of de default user bekend is

            string strdefaultuser = ServerConfiguration.Default.LiveSection.DefaultUser;

            // Picks the account for the configured default user: "administrator" (any letter case)
            // takes the first account flagged isadmin, "anoniem" takes the first account flagged
            // isanonymouse, and any other value must match a username exactly.
            using (AlnofenEntities db = new AlnofenEntities())
            {
                if (!string.IsNullOrEmpty(strdefaultuser))
                {
                    if (strdefaultuser.ToLower().Equals("administrator"))
                    {
                        // account voor admin ophalen uit de database
                        ServerData.Default.CurrentUser.CurrentUserAccount = db.users_account
                            .Where(d => d.isadmin == 1).FirstOrDefault();
                    }
                    else if (strdefaultuser.ToLower().Equals("anoniem"))
                    {
                        ServerData.Default.CurrentUser.CurrentUserAccount = db.users_account
                            .Where(d => d.isanonymouse == 1).FirstOrDefault();
                    }
                    else
                    {
                        ServerData.Default.CurrentUser.CurrentUserAccount = db.users_account
                            .Where(d => d.username.Equals(strdefaultuser)).FirstOrDefault();
                    }
                }

                // Fallback for a name with no match, or an empty setting with no account set yet:
                // the first anonymous account is used; if the database has none, the account stays
                // null.
                if (ServerData.Default.CurrentUser.CurrentUserAccount == null)
                {
                    // set current user to anonymouse
                    ServerData.Default.CurrentUser.CurrentUserAccount = db.users_account
                            .Where(d => d.isanonymouse == 1).FirstOrDefault();
                }
            }

            // automaat players aanmaken wanneer de automaat module actief is

            if (ServerData.Default.AutomaatModuleEnabled)
            {
                // Collection order matters to code that walks it: 4 automaat players, 4 feeds, 4
                // jingle players, then 2 live players and 12 jingle pads. Each control returned
                // for a type must be the matching user control class, or the cast throws.
                for (short ctr = 0; ctr < 4; ctr++)
                {
                    CarmenAudioPlayer cap = ((UC.Players.UCAutomaatPlayer)
                        (pFormAutomaat.GetUserControlPlayer(PlayerTypeEnum.AutomaatPlayer, ctr))).GetCarmenAudioPlayer;
                    cap.CarmenAudioPlayer_SoundPlaying += this.automaat_capdata_SoundPlay;
                    cap.CarmenAudioPlayer_SoundStopped += this.cap_carmenaudiofilesoundstoppedevent;
                    cap.CarmenAudioPlayer_SoundDone += this.automaat_capdata_SoundDone;
                    cap.CarmenAudioPlayer_MixReachged += this.capdata_MixPositionReach;
                    cap.CarmenAudioFilePlayPositionSeekEvent += this.capdata_CarmenAudioFilePlayPositionSeekEvent;
                    cap.CarmenAudioPlayer_FileChanged += this.Cap_CarmenAudioPlayer_FileChanged;
                    ServerData.Default.CarmenAudioPlayerDataCollection.Add(cap);
                }

                // add the feed players
                for (short ctr = 0; ctr < 4; ctr++)
                {
                    // Feed players get only the playing and stopped handlers; they send no done,
                    // mix, seek or file-changed events to this class.
                    CarmenAudioPlayer cap = ((UC.Players.UCFeed)
                        (pFormAutomaat.GetUserControlPlayer(PlayerTypeEnum.Feed, ctr))).GetCarmenAudioPlayer;
                    cap.CarmenAudioPlayer_SoundStopped += this.cap_carmenaudiofilesoundstoppedevent;
                    cap.CarmenAudioPlayer_SoundPlaying += this.automaat_capdata_SoundPlay;
                    ServerData.Default.CarmenAudioPlayerDataCollection.Add(cap);
                }

                // add the jingle players 
                for (short ctr = 0; ctr < 4; ctr++)
                {
                    CarmenAudioPlayer cap = ((UC.Players.UCJinglePlayer)
                        (pFormAutomaat.GetUserControlPlayer(PlayerTypeEnum.JinglePlayer, ctr))).GetCarmenAudioPlayer;
                    cap.CarmenAudioPlayer_SoundPlaying += this.automaat_capdata_SoundPlay;
                    cap.CarmenAudioPlayer_SoundStopped += this.cap_carmenaudiofilesoundstoppedevent;
                    cap.CarmenAudioPlayer_SoundDone += this.automaat_capdata_SoundDone;
                    cap.CarmenAudioPlayer_MixReachged += this.capdata_MixPositionReach;
                    cap.CarmenAudioFilePlayPositionSeekEvent += this.capdata_CarmenAudioFilePlayPositionSeekEvent;
                    cap.CarmenAudioPlayer_FileChanged += this.Cap_CarmenAudioPlayer_FileChanged;
                    ServerData.Default.CarmenAudioPlayerDataCollection.Add(cap);
                }
            }

            // Live players and jingle pads come from the live form and get the same full set of
            // handlers as the automaat players.
            if (ServerData.Default.UseLive)
            {
                // add the live playoutr
                for (short ctr = 0; ctr < 2; ctr++)
                {
                    CarmenAudioPlayer cap = ((UC.Players.UCLivePlayer)
                        (pFormLive.GetUserControlPlayer(PlayerTypeEnum.LivePlayer, ctr))).GetCarmenAudioPlayer;
                    cap.CarmenAudioPlayer_SoundPlaying += this.automaat_capdata_SoundPlay;
                    cap.CarmenAudioPlayer_SoundStopped += this.cap_carmenaudiofilesoundstoppedevent;
                    cap.CarmenAudioPlayer_SoundDone += this.automaat_capdata_SoundDone;
                    cap.CarmenAudioPlayer_MixReachged += this.capdata_MixPositionReach;
                    cap.CarmenAudioFilePlayPositionSeekEvent += this.capdata_CarmenAudioFilePlayPositionSeekEvent;
                    cap.CarmenAudioPlayer_FileChanged += this.Cap_CarmenAudioPlayer_FileChanged;
                    ServerData.Default.CarmenAudioPlayerDataCollection.Add(cap);
                }

                // add the jingle pad players
                for (short ctr = 0; ctr < 12; ctr++)
                {
                    CarmenAudioPlayer cap = ((UC.Players.UCJingePlayerSmall)
                        (pFormLive.GetUserControlPlayer(PlayerTypeEnum.JinglePad, ctr))).GetCarmenAudioPlayer;
                    cap.CarmenAudioPlayer_SoundPlaying += this.automaat_capdata_SoundPlay;
                    cap.CarmenAudioPlayer_SoundStopped += this.cap_carmenaudiofilesoundstoppedevent;
                    cap.CarmenAudioPlayer_SoundDone += this.automaat_capdata_SoundDone;
                    cap.CarmenAudioPlayer_MixReachged += this.capdata_MixPositionReach;
                    cap.CarmenAudioFilePlayPositionSeekEvent += this.capdata_CarmenAudioFilePlayPositionSeekEvent;
                    cap.CarmenAudioPlayer_FileChanged += this.Cap_CarmenAudioPlayer_FileChanged;
                    ServerData.Default.CarmenAudioPlayerDataCollection.Add(cap);
                }
            }

            using (AlnofenEntities db = new AlnofenEntities())
            {
                // set the feed captions, feed files first
                foreach (CarmenAudioPlayer cap in ServerData.Default.CarmenAudioPlayerDataCollection)
                {
                    // Every player is initialised for the server module here, not just the feeds;
                    // players only reach this loop if they were added above.
                    cap.Init(ModulesEnum.Server);
                    if (cap.PlayerType == PlayerTypeEnum.Feed)
                    {
                        // A feed player is matched to its database row by feednumber == PlayerId;
                        // a missing row is treated the same as an inactive one.
                        feeds dbfeed = db.feeds.Where(a => a.feednumber == cap.PlayerId).FirstOrDefault();
                        if (dbfeed != null && dbfeed.active == 1)
                        {
                            string errstring = null;
                            // The feed file is loaded with StartOnCue, so it waits in the player
                            // until its start cue is hit instead of playing right away.
                            CarmenAudioFile cafile = new CarmenAudioFile(dbfeed, (int)dbfeed.volume, CarmenAudioFile.StartSettingsEnum.StartOnCue);
                            cap.PlaylistItemAddOrReplace(cafile, out errstring);
                            // now set status to closed, file is loaded, player will play the file when startcue is hit
                            cap.GetSetFeedStatus = CarmenAudioPlayer.FeedStatus.FeedClosed;
                        }
                        else
                        {
                            // Marks the feed as not active, so it has no file and no closed state
                            // to start from.
                            cap.GetSetFeedStatus = CarmenAudioPlayer.FeedStatus.FeedNotActive;
                        }
                    }
                }
            }

            // init the attached signal handling hardware
            ServerData.Default.CurrentHourUtc = DateTimeType.DateTimeFunctions.ConvertToHour(TimeControl.CurrentTimeUtc);

            // dit is Velleman P8804 signalen
            ServerData.Default.VellemanHardwareRunningObject = new VellemanHardware();
            // Velleman, XKeys and keyboard input all report to the same handler, so any signal
            // source takes the same path through the server.
            ServerData.Default.VellemanHardwareRunningObject.InputSignalEvent += this.HardwareRunningObject_InputSignalEvent;
            ServerData.Default.VellemanHardwareRunningObject.Init();

            // dit is XKeys signalen
            ServerData.Default.XKeysRunningObject = new XKeysControl();
            ServerData.Default.XKeysRunningObject.InputSignalEvent += this.HardwareRunningObject_InputSignalEvent;
            ServerData.Default.XKeysRunningObject.Init();

            // hardware toetsenbord
            ServerData.Default.KeyboardHardwareObject = new KeyboardHardware();
            ServerData.Default.KeyboardHardwareObject.InputSignalEvent += this.HardwareRunningObject_InputSignalEvent;
            ServerData.Default.KeyboardHardwareObject.Init();

            // start the timer
            _tmrserver = new System.Threading.Timer(ServerTimer, null, 1000, System.Threading.Timeout.Infinite);

            // timer2 will run on main thread, to refresh CarmenAudioPlayerUserControll
            _uitimer = ((JalleRio.Alnofen.CarmenSystem.Interfaces.IFormAutomaat)ServerData.Default.FormAutomaat).GetUiTimer;
            // 30 ms ticks drive the refresh of the player controls on the main thread through
            // ServerTimerInMain.
            _uitimer.Interval = 30;
            _uitimer.Tick += this.ServerTimerInMain;
            _uitimer.Enabled = true;

            #endregion

            // The only exit: Init returns true whenever it gets this far, and failures show up as
            // exceptions instead.
            return true;
        }

        /// <summary>
        /// called bij afsluiten van Carmen
        /// </summary>
        public void ServerDown()
        {
            // Makes a second call a no-op, so the hardware is stopped and the wait below happens
            // only once.
            if (ServerData.Default.ServerDown)
            {
                return;
            }
            // ServerInit is cleared here; it was set to true in ServerTimer once the hardware had
            // started.
            ServerData.Default.ServerDown = true;
            ServerData.Default.ServerInit = false;

            ServerData.Default.VellemanHardwareRunningObject.Stop();
            ServerData.Default.XKeysRunningObject.Stop();

            // wacht er op totdat de laatste timercycle is afgesloten
            while (!timerIsDone)
            {
                // Pumps messages while waiting. ServerTimer blocks on Invoke calls to the UI
                // thread, so a plain wait here would leave those calls, and with them the timer
                // thread, stuck.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Runs once on a thread-pool thread. Each Invoke is synchronous: the background thread
        /// waits until the UI thread has run the delegate.
        /// </summary>
        private void ServerTimer(object state)
        {
            // Lets the UI thread handle its pending messages before the status switches to Live.
            ServerData.Default.ContainerControlOfDisplayServerplaylist.Invoke(
                (MethodInvoker)(() => { Application.DoEvents(); }), null);

            ServerStatusChange(ServerData.ServerStatusEnum.Live);

            // Records that the application is up without anything playing yet.
            ServerData.Default.AutomaatApplicationStartedWithoutPlaying = true;

            ServerData.Default.ContainerControlOfDisplayServerplaylist.Invoke(
                (MethodInvoker)(() =>
                {
                    // Each hardware object is started from inside a call on the UI thread, not
                    // from this background thread.
                    ServerData.Default.VellemanHardwareRunningObject.Start(System.Threading.Tasks.TaskScheduler.Current);
                }), null);

            ServerData.Default.ContainerControlOfDisplayServerplaylist.Invoke(
                (MethodInvoker)(() =>
                {
                    ServerData.Default.XKeysRunningObject.Start(System.Threading.Tasks.TaskScheduler.Current);
                }), null);

            ServerData.Default.ContainerControlOfDisplayServerplaylist.Invoke(
                (MethodInvoker)(() =>
                {
                    ServerData.Default.KeyboardHardwareObject.Start(System.Threading.Tasks.TaskScheduler.Current);
                }), null);

            // Set only after all three hardware inputs have been started.
            ServerData.Default.ServerInit = true;

            // start the network communication
            NetworkTcpCommunicationHost.Default.NetworkCommunicationMessageEvent += Default_NetworkCommunicationMessageEvent;
            // The handler is attached before the host starts listening, so messages that arrive
            // right after start-up still reach it.
            NetworkTcpCommunicationHost.Default.StartByServer(ServerConfiguration.Default.AutomaatSection.ServerModeListenerPort);

            // start the cycle
            if (ServerConfiguration.Default.AutomaatSection.ServerMode == ServerConfig.AutomaatSection.ServerModeEnum.Off
                || ServerConfiguration.Default.AutomaatSection.ServerMode == ServerConfig.AutomaatSection.ServerModeEnum.Master)
            {
                // Both Off and Master run the master cycle; every other mode runs as slave. The
                // cycle call blocks, so the lines after it run only once the cycle ends.
                ServerTimerAsMaster();
            }
            else
            {
                ServerTimerAsSlave();
            }

            // stop network
            NetworkTcpCommunicationHost.Default.Stop();

            // Signals ServerDown that the last timer cycle and the network shutdown are finished.
            timerIsDone = true;
        }
    }
}
