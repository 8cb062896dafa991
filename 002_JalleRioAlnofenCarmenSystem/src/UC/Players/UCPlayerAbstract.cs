/*
 * Base user control for the audio players. It builds its own CarmenAudioPlayer, creates a 30 ms UI
 * timer on load that drives an optional callback, and turns transport commands, drops and loads
 * into ServerControl.Default calls keyed by PlayerID. Each command works out PlayerType from the
 * concrete subclass and switches on it, so a type with no case in a switch gets no server call.
 * Every command except Play passes the semilive commercial/info confirmation first, directly or
 * through PlayerControlLoad, and stops if the user declines. SetCallbackUITimer must be called
 * before the control loads, because the timer is wired only in OnLoad.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;
using JalleRio.Alnofen.CarmenSystem.Audio.Player;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;

namespace JalleRio.Alnofen.CarmenSystem.UC.Players
{
    /// <summary>
    /// Only the concrete types listed in PlayerType can derive from this class safely; any other
    /// subclass makes that property throw.
    /// </summary>
    public abstract class UCPlayerAbstract : System.Windows.Forms.UserControl , IDisposable
    {
        /// <summary>
        /// The audio player is created here, before OnLoad, and is given this control; Dispose
        /// releases it.
        /// </summary>
        public UCPlayerAbstract()
        {
            GetCarmenAudioPlayer = new JalleRio.Alnofen.CarmenSystem.Audio.Player.CarmenAudioPlayer(this);
        }

        /// <summary>
        /// Designer setup runs here rather than in the constructor, so timer1 and components exist
        /// only after the control has loaded. The callback is read at this moment: one set later is
        /// stored but never attached. With no callback, the timer is created but never started.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitializeComponent();

            if (_callback != null)
            {
                timer1.Tick += _callback;
                timer1.Start();
            }
        }
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components;
        private bool _isDisposed;
        private EventHandler _callback;

        /// <summary>
        /// The _isDisposed flag makes a second call skip the cleanup but still reach base.Dispose.
        /// The tick handler is detached before the timer is disposed. If the control never loaded,
        /// timer1 is null and only the audio player is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_isDisposed)
            {
                if (timer1 != null)
                {
                    timer1.Tick -= _callback;
                    timer1.Enabled = false;
                    timer1.Dispose();
                    timer1 = null;
                }
                GetCarmenAudioPlayer.Dispose();
                _isDisposed = true;
            }
            base.Dispose(disposing);

        }

        /// <summary>
        /// The player that controls the Stop/Playing/pausing audio on this UCPlayer
        /// </summary>
        [Browsable(false)]
        public JalleRio.Alnofen.CarmenSystem.Audio.Player.CarmenAudioPlayer GetCarmenAudioPlayer { get; internal set; }

        /// <summary>
        /// Wires a callback tichk event when starting the player.
        /// Unwire this in the Dispose method of the player to avaiud memory leaks!!! 
        /// </summary>
        /// <param name="callback"></param>
        public void SetCallbackUITimer(EventHandler callback)
        {
            // Only stores the handler; OnLoad attaches it. Passing null leaves the timer stopped
            // at load.
            _callback = callback;
        }

        /// <summary>
        /// N.B.                                                                                            !!!!!!!!!!!
        /// Bij het toevoegen van een nieuw UCPlayer ALTIJD DE REGEL toevoegen onder de regels met de andere UCPlayers
        /// Anders werkt de virtual playliost niet goed.
        /// </summary>
        [Browsable(false)]
        public PlayerTypeEnum PlayerType
        {
            // Compares the exact runtime type, so a class derived from a listed control does not
            // match and falls through to the exception. UCSmallPlayer and UCPlayerWithoutUI both
            // map to ModulePlayer. This getter runs in every command below, so an unknown type
            // makes the command throw before the server is called.
            get
            {
                if (this.GetType() == typeof(UCAutomaatPlayer))
                {
                    return PlayerTypeEnum.AutomaatPlayer;
                }
                else if (this.GetType() == typeof(UCJinglePlayer))
                {
                    return PlayerTypeEnum.JinglePlayer;
                }
                else if (this.GetType() == typeof(UCJingePlayerSmall))
                {
                    return PlayerTypeEnum.JinglePad;
                }
                else if (this.GetType() == typeof(UCFeed))
                {
                    return PlayerTypeEnum.Feed;
                }
                else if (this.GetType() == typeof(UCLivePlayer))
                {
                    return PlayerTypeEnum.LivePlayer;
                }
                else if (this.GetType() == typeof(UCSmallPlayer))
                {
                    return PlayerTypeEnum.ModulePlayer;
                }
                else if (this.GetType() == typeof(UCPlayerWithoutUI))
                {
                    return PlayerTypeEnum.ModulePlayer;
                }

                throw new ApplicationException("Error in UCPlayerAbstrat.PlayerType. Unknown PlayerType");
            }
        }

        /// <summary>
        /// Playerid voor communicatie met de server. Deze wordt na het plaatsen van de player bij het systeem automatisch gevuld
        /// </summary>
        [Browsable(true)]
        public int PlayerID { get; set; }

        /// <summary>
        /// File in playlist has an infinite loop. Pressing the Stop button will finish the playing of the file.
        /// </summary>
        [Browsable(false)]
        public bool InLoop { get; set; }
        /// <summary>
        /// Abstract members that each concrete player implements; the code in this class never
        /// calls them itself.
        /// </summary>
        public abstract List<IAudioItem> AudioItemToLoad { get; set; }
        public abstract void InitControl();
        public abstract void InitCarmenAudioPlayer();
        public abstract bool IsFeedOnly { get; set; }
        /// <summary>
        /// Interval 30 ms gives about 33 ticks per second for the UI callback.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 30;
            // 
            // UCPlayerAbstract
            // 
            this.DoubleBuffered = true;
            this.Name = "UCPlayerAbstract";
            this.Size = new System.Drawing.Size(202, 135);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Passes a TimeSpan of -5 seconds as a difference, not an absolute position. It always
        /// goes to the live-player seek call, whatever PlayerType is.
        /// </summary>
        public void PlayerControlBackward()
        {
            if (!SharedSupportForPlayers.ConfirmActionWhenPlayingSemiliveAndCommercialInfoBlockItem(this, PlayerType, PlayerID))
                return;

            var pos = TimeSpan.FromSeconds(-5);

            ServerControl.Default.LivePlayer_SeekOnDiff(PlayerID, pos);
        }

        /// <summary>
        /// Same as PlayerControlBackward with +5 seconds.
        /// </summary>
        public void PlayerControlForward()
        {
            if (!SharedSupportForPlayers.ConfirmActionWhenPlayingSemiliveAndCommercialInfoBlockItem(this, PlayerType, PlayerID))
                return;

            var pos = TimeSpan.FromSeconds(5);

            ServerControl.Default.LivePlayer_SeekOnDiff(PlayerID, pos);
        }

        /// <summary>
        /// Only LivePlayer and JinglePlayer have a stop call. For other types the confirmation can
        /// still appear, but nothing is sent.
        /// </summary>
        public void PlayerControlStop()
        {
            if (!SharedSupportForPlayers.ConfirmActionWhenPlayingSemiliveAndCommercialInfoBlockItem(this, PlayerType, PlayerID))
                return;

            switch (PlayerType)
            {
                case PlayerTypeEnum.LivePlayer:
                    ServerControl.Default.LivePlayer_Stop(PlayerID);
                    break;
                case PlayerTypeEnum.JinglePlayer:
                    ServerControl.Default.Jingleplayer_Stop(PlayerID);
                    break;
            }
        }

        public void PlayerControlPause()
        {
            if (!SharedSupportForPlayers.ConfirmActionWhenPlayingSemiliveAndCommercialInfoBlockItem(this, PlayerType, PlayerID))
                return;

            switch (PlayerType)
            {
                case PlayerTypeEnum.LivePlayer:
                    ServerControl.Default.LivePlayer_Pause(PlayerID);
                    break;
                case PlayerTypeEnum.JinglePlayer:
                    ServerControl.Default.Jingleplayer_Pause(PlayerID);
                    break;
            }
        }

        /// <summary>
        /// Sends Play without the semilive commercial/info confirmation that the other commands
        /// use.
        /// </summary>
        public void PlayerControlPlay()
        {
            switch (PlayerType)
            {
                case PlayerTypeEnum.LivePlayer:
                    ServerControl.Default.Liveplayer_Play(PlayerID);
                    break;
                case PlayerTypeEnum.JinglePlayer:
                    ServerControl.Default.Jingleplayer_Play(PlayerID);
                    break;
            }
        }

        public void PlayerControlCue()
        {
            if (!SharedSupportForPlayers.ConfirmActionWhenPlayingSemiliveAndCommercialInfoBlockItem(this, PlayerType, PlayerID))
                return;

            switch (PlayerType)
            {
                case PlayerTypeEnum.LivePlayer:
                    ServerControl.Default.LivePlayer_Cue(PlayerID);
                    break;
                case PlayerTypeEnum.JinglePlayer:
                    ServerControl.Default.Jingleplayer_Cue(PlayerID);
                    break;
            }
        }

        /// <summary>
        /// Closing has two gates. First comes the semilive confirmation. Then, if the server
        /// reports a linked group playing on this player, a second prompt aborts on any answer but
        /// Yes. Each of the three supported types checks and closes through its own server calls;
        /// other types do nothing.
        /// </summary>
        public void PlayerControlClose()
        {
            if (!SharedSupportForPlayers.ConfirmActionWhenPlayingSemiliveAndCommercialInfoBlockItem(this, PlayerType, PlayerID))
                return;

            switch (PlayerType)
            {
                case PlayerTypeEnum.LivePlayer:
                    if ((ServerControl.Default.LivePlayer_CurrentLinkedGroupPlaying(PlayerID)) &&
                        (SharedSupportForPlayers.ConfirmClosePlayerOfPlayingLinkedGroup(this) !=
                            DialogResult.Yes))
                    {
                        return;
                    }

                    ServerControl.Default.LivePlayer_Close(PlayerID);

                    break;
                case PlayerTypeEnum.JinglePlayer:
                    if ((ServerControl.Default.Jingleplayer_CurrentLinkedGroupPlaying(PlayerID)) &&
                        (SharedSupportForPlayers.ConfirmClosePlayerOfPlayingLinkedGroup(this) !=
                            DialogResult.Yes))
                    {
                        return;
                    }

                    ServerControl.Default.Jingleplayer_Close(PlayerID);

                    break;
                case PlayerTypeEnum.JinglePad:
                    if ((ServerControl.Default.Jinglepad_CurrentLinkedGroupPlaying(PlayerID)) &&
                        (SharedSupportForPlayers.ConfirmClosePlayerOfPlayingLinkedGroup(this) !=
                            DialogResult.Yes))
                    {
                        return;
                    }

                    ServerControl.Default.Jinglepad_Close(PlayerID);
                    break;
            }
        }

        /// <summary>
        /// Only the live player takes a tempo; the value is passed on unchecked.
        /// </summary>
        public void PlayerControlSetTempo(int value)
        {
            if (!SharedSupportForPlayers.ConfirmActionWhenPlayingSemiliveAndCommercialInfoBlockItem(this, PlayerType, PlayerID))
                return;

            switch (PlayerType)
            {
                case PlayerTypeEnum.LivePlayer:
                    ServerControl.Default.LivePlayer_SetTempo(PlayerID, value);
                    break;
            }
        }

        /// <summary>
        /// Accepts four kinds of drop data, tested in this order: a file name list, a Track or
        /// Jingle data model, a Guid, and finally whatever object is in the first listed format.
        /// The first match wins, so a drop that carries both a file name and a Track loads the
        /// file. Every branch ends in a PlayerControlLoad overload, which applies the confirmation
        /// and the PlayerType switch.
        /// </summary>
        public void PlayerControlDragDrop(DragEventArgs e)
        {
            if (e.Data.GetDataPresent("FileName"))
            {
                string[] dragStrings = e.Data.GetData("FileName") as string[];
                if (dragStrings != null)
                    if ((dragStrings.Length > 0))
                    {
                        // Only the first dropped file is used; dropping three files loads just the
                        // first.
                        string fname = dragStrings[0];
                        if (!File.Exists(fname))
                        {
                            MessageBoxEx.Show(this, "Bestand niet toegankelijk of gevonden: " + fname,
                                this.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // Only this branch catches exceptions and shows them in a message box;
                        // failures in the database branches below reach the caller.
                        try
                        {
                            IAudioItem item = null;

                            FileInfo fi = new FileInfo(dragStrings[0]);
                            digitalfade df = null;

                            // The context is only needed to fetch the system fade setting Normaal;
                            // it is disposed before the fade object goes to CreateAudiofileObject.
                            using (var entities = new AlnofenEntities())
                            {
                                df =
                                    JalleRio.Alnofen.CarmenSystem.BusinessEntities.digitalfadeBE.GetSystemItem(entities,
                                        JalleRio.Alnofen.CarmenSystem.BusinessEntities.digitalfadeBE.SystemDigitalFadeEnum.Normaal);
                            }

                            var af = JalleRio.Alnofen.CarmenSystem.BusinessEntities.audiofilesBE.CreateAudiofileObject(df, fi);

                            // A null result means no audio object could be made from the file; the
                            // user is told and nothing is loaded.
                            if (af == null)
                            {
                                MessageBoxEx.Show(this,
                                    "Er kan geen audioobject van worden gemaakt: " + fname,
                                    this.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            item = af;

                            PlayerControlLoad(item);
                        }
                        catch (Exception er)
                        {
                            MessageBoxEx.Show(this, "Fout: " + er.Message, this.ProductName, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        }
                    }
            }
            else if ((e.Data.GetDataPresent(typeof(Alnofen.CarmenSystem.RavenDB.DataModels.Track))) ||
                     (e.Data.GetDataPresent(typeof(Alnofen.CarmenSystem.RavenDB.DataModels.Jingle))))
            {
                using (var dataEntities = new AlnofenEntities())
                {
                    // Without proxies, the query returns plain entities instead of lazy-loading
                    // proxies, and the context is disposed when this block ends. The Include calls
                    // therefore load the related rows eagerly.
                    dataEntities.Configuration.ProxyCreationEnabled = false;

                    IAudioItem item = null;

                    if (e.Data.GetDataPresent(typeof(Alnofen.CarmenSystem.RavenDB.DataModels.Track)))
                    {
                        // This reads the Track type that was just checked, whatever format is
                        // listed first.
                        Alnofen.CarmenSystem.RavenDB.DataModels.Track dataitem =
                            e.Data.GetData(typeof(Alnofen.CarmenSystem.RavenDB.DataModels.Track)) as Alnofen.CarmenSystem.RavenDB.DataModels.Track;

                        // Finds the database track with the dropped item's id, along with its
                        // artist and fade. If no row matches, item stays null and the drop is
                        // silently ignored.
                        item =
                            dataEntities.digitaltracks.Include("digitalartist")
                                .Include("digitalfade")
                                .FirstOrDefault(a => a.id == dataitem.id);
                    }
                    else if (e.Data.GetDataPresent(typeof(Alnofen.CarmenSystem.RavenDB.DataModels.Jingle)))
                    {
                        Alnofen.CarmenSystem.RavenDB.DataModels.Jingle dataitem = e.Data.GetData(typeof(Alnofen.CarmenSystem.RavenDB.DataModels.Jingle)) as Alnofen.CarmenSystem.RavenDB.DataModels.Jingle;
                        // Jingles are matched the same way, loaded with their category.
                        item =
                            dataEntities.jingles.Include("jinglescategorie")
                                .FirstOrDefault(a => a.id == dataitem.id);
                    }

                    if (item != null)
                    {
                        PlayerControlLoad(item);
                    }
                }
            }
            else if (e.Data.GetDataPresent(typeof(Guid)))
            {
                // Guid.Empty counts as no item and is ignored. Any other Guid is handed to the
                // server-id overload without being resolved here.
                Guid dataitem = (Guid)e.Data.GetData(typeof(Guid));

                if (dataitem != Guid.Empty)
                {
                    PlayerControlLoad(dataitem);
                }
            }
            else
            {
                // Fallback: reads the first listed format and loads it only if the object
                // implements IAudioItem; otherwise the drop has no effect.
                IAudioItem dataitem = e.Data.GetData(e.Data.GetFormats()[0]) as IAudioItem;
                if (dataitem != null)
                {
                    PlayerControlLoad(dataitem);
                }
            }
        }

        /// <summary>
        /// Routes a local audio item to the server for LivePlayer, JinglePlayer or JinglePad; other
        /// types get nothing after the confirmation.
        /// </summary>
        public void PlayerControlLoad(IAudioItem pAudioitem)
        {
            if (!SharedSupportForPlayers.ConfirmActionWhenPlayingSemiliveAndCommercialInfoBlockItem(this, PlayerType, PlayerID))
                return;

            switch (PlayerType)
            {
                case PlayerTypeEnum.LivePlayer:
                    ServerControl.Default.Liveplayer_Load(PlayerID, pAudioitem);
                    break;
                case PlayerTypeEnum.JinglePlayer:
                    ServerControl.Default.Jingleplayer_Load(PlayerID, pAudioitem);
                    break;
                case PlayerTypeEnum.JinglePad:
                    ServerControl.Default.Jinglepad_Load(PlayerID, pAudioitem);
                    break;
            }
        }

        /// <summary>
        /// Same routing as the IAudioItem overload, but passes a Guid identifier instead of an
        /// item.
        /// </summary>
        public void PlayerControlLoad(Guid pSrvDataId)
        {
            if (!SharedSupportForPlayers.ConfirmActionWhenPlayingSemiliveAndCommercialInfoBlockItem(this, PlayerType, PlayerID))
                return;

            switch (PlayerType)
            {
                case PlayerTypeEnum.LivePlayer:
                    ServerControl.Default.Liveplayer_Load(PlayerID, pSrvDataId);
                    break;
                case PlayerTypeEnum.JinglePlayer:
                    ServerControl.Default.Jingleplayer_Load(PlayerID, pSrvDataId);
                    break;
                case PlayerTypeEnum.JinglePad:
                    ServerControl.Default.Jinglepad_Load(PlayerID, pSrvDataId);
                    break;
            }
        }

        /// <summary>
        /// Always uses the JinglePad toggle call, whatever PlayerType is, and passes the current
        /// InLoop flag with it.
        /// </summary>
        public void PlayerControlPlayOrStop()
        {
            if (!SharedSupportForPlayers.ConfirmActionWhenPlayingSemiliveAndCommercialInfoBlockItem(this, PlayerType, PlayerID))
                return;

            ServerControl.Default.Jinglepad_PlayOrStop(PlayerID, InLoop);
        }
    }
}
