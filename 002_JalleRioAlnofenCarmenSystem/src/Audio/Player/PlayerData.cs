using Alnofen.DataModel;
using DevComponents.DotNetBar;
using JalleRio.Alnofen.CarmenSystem.Modules;
using static JalleRio.Alnofen.CarmenSystem.Support.MMSoftSupport;
using JalleRio.Alnofen.CarmenSystem.UC.PlayControls;
using System.Collections.Generic;
using System.Windows.Forms;
using static JalleRio.Alnofen.CarmenSystem.Audio.Player.CarmenAudioPlayer;
using System.Drawing;
using PerpetuumSoft.Widgets;
using System.Threading.Tasks;

namespace JalleRio.Alnofen.CarmenSystem.Audio.Player
{
    public class PlayerData
    {
        public ModulesEnum Module { get; set; }
        

        
        

    /// <summary>
        /// A class to hold extra time displays
        /// </summary>
        public class ExtraTimeDisplays
        {
            public PerpetuumSoft.Widgets.DigitalLED DigitalLed;
            public LabelX Label;
            public AdvancedLevel AdvancedLevel;
            public string FormatString;
            public enum ShowTime
            {
                FixTime,
                CountdownTime
            }
            public ShowTime ShowTimeValue;

            public ExtraTimeDisplays(PerpetuumSoft.Widgets.DigitalLED pDigitalLed,
                PerpetuumSoft.Widgets.AdvancedLevel pAdvancedLabel,
                LabelX pLabel, string pFormatString)
            {
                this.DigitalLed = pDigitalLed;
                this.AdvancedLevel = pAdvancedLabel;
                this.Label = pLabel;
                this.FormatString = pFormatString;

                if (this.AdvancedLevel != null)
                {
                    // A range of 0 to 1 with value 0 shows an empty level until a time is known.
                    this.AdvancedLevel.Maximum = 1;
                    this.AdvancedLevel.Minimum = 0;
                    this.AdvancedLevel.Value = 0;
                }
                ShowTimeValue = ShowTime.FixTime;
            }

            public void SetControlWithNoTime(PlayerData pPlayerData)
            {
                if (this.DigitalLed != null)
                {
                    // A LabelShowByEmptyPlayer value outside these three leaves the LED text as it
                    // is.
                    if (pPlayerData.LabelShowByEmptyPlayer == ShowEmptyLabelEnum.Empty) { DigitalLed.Text = ""; }
                    else if (pPlayerData.LabelShowByEmptyPlayer == ShowEmptyLabelEnum.Lines) { DigitalLed.Text = "--:---"; }
                    else if (pPlayerData.LabelShowByEmptyPlayer == ShowEmptyLabelEnum.Zeros) { DigitalLed.Text = "00:000"; }
                }

                if (this.AdvancedLevel != null)
                {
                    // All three colours are set to yellow, so the level shows one flat colour
                    // while the player has no time.
                    this.AdvancedLevel.StartColor = System.Drawing.Color.Yellow;
                    this.AdvancedLevel.MiddleColor = System.Drawing.Color.Yellow;
                    this.AdvancedLevel.EndColor = System.Drawing.Color.Yellow;
                    this.AdvancedLevel.Maximum = 1;
                    this.AdvancedLevel.Value = 0;
                }

                if (this.Label != null)
                {
                    // FormatString must contain a {0} placeholder; the dash is put in its place.
                    this.Label.Text = string.Format(this.FormatString, "-");
                }
            }

            


            /// <summary>
            /// Each click switches between fixed time and countdown time.
            /// </summary>
            public void ClickEvent()
            {
                if (ShowTimeValue == ShowTime.CountdownTime)
                {
                    ShowTimeValue = ShowTime.FixTime;
                }
                else
                {
                    ShowTimeValue = ShowTime.CountdownTime;
                }
            }
        }

        /// <summary>
        /// List of extra time displays
        /// </summary>
        public Dictionary<string, ExtraTimeDisplays> ExtraTimeDisplayControls = new Dictionary<string, ExtraTimeDisplays>();
        /// <summary>
        /// GUI control to use task isntead of invoke
        /// </summary>
        public TaskScheduler UITaskScheduler { get; set; }

        /// <summary>
        /// If Feed is loaded through AudioSource then ensure on de StreamReconnection that only one stream can be started at a time
        /// </summary>
        public bool StreamReconnectionBusy { get; set; }

        /// <summary>
        /// Current In was already changed during selecting a new file!
        /// </summary>
        public bool CurrentInLoopSetInAudioDj { get; set; }

        /// <summary>
        /// Device selected
        /// </summary>
        public Device AudioDevice { get; set; }
        public Device.Channel AudioDeviceChannelASIO { get; set; }

        //FeedPlayingFrom...
        public Device FeedPlayingFromAudioDevice { get; set;  }
        public Device.Channel FeedPlayingFromAudioDeviceChannelASIO { get; set; }

        public int VolumeMax { get; set; }

        /// <summary>
        /// Type audio driver
        /// </summary>
        public TypeAudioDriverEnum TypeAudioDriver { get; set; }

        /// <summary>
        /// Start time UTC for play 
        /// </summary>
        public System.DateTime StartPlayTimeUtc { get; set; }

        /// <summary>
        /// Wave picture box
        /// </summary>
        public PictureBox WavePictureBox { get; set; }
        /// <summary>
        /// Force wave creation
        /// </summary>
        public bool WaveCreateForce { get; set; }
        /// <summary>
        /// Use wave for dynamically display area
        /// </summary>
        public bool WaveScrollbarEnabled { get; set; }
        /// <summary>
        /// Control waveform (dynamically display)
        /// </summary>
        public DevComponents.DotNetBar.ScrollBar.HScrollBarAdv WaveScrollbarCntrl { get; set; }

        /// <summary>
        /// Each player type UC to display more info on the player
        /// </summary>
        public Alnofen.CarmenSystem.UC.Players.UCPlayerAbstract UserControlPlayer { get; set; }





        /// <summary>
        /// Show empty label option
        /// </summary>
        public enum ShowEmptyLabelEnum
        {
            Lines,
            Empty,
            Zeros
        }
        /// <summary>
        /// Show empty label instead of blanks spaces
        /// </summary>
        public ShowEmptyLabelEnum LabelShowByEmptyPlayer { get; set; }






        /// <summary>
        /// How does the player displayed the time?
        /// </summary>
        public enum DigitalLEDShowTypeEnum
        {
            HMMSS,
            MMSS
        }
        /// <summary>
        /// How does the player displayed the time?
        /// </summary>
        public DigitalLEDShowTypeEnum LabelShowType { get; set; }




        /// <summary>
        /// Digital LED control for MM.SS
        /// </summary>
        public PerpetuumSoft.Widgets.DigitalLED DigitalLEDMinSec { get; set; }

        /// <summary>
        /// Digital LED control for mm
        /// </summary>
        public PerpetuumSoft.Widgets.DigitalLED DigitalLEDMilSec { get; set; }

        /// <summary>
        /// Time
        /// </summary>
        public LabelX LabelTime { get; set; }

        /// <summary>
        /// Progressbar control on the player itself
        /// </summary>
        public PlayProgressBar PlayProgressBarControl { get; set; }

        /// <summary>
        /// Progressbar control on the Loaded form
        /// </summary>
        public DevComponents.DotNetBar.Controls.ProgressBarX ProgressBarControl { get; set; }

        /// <summary>
        /// VU-meter left control
        /// </summary>
        public AdvancedLevel VUMeterLeft { get; set; }

        /// <summary>
        /// VU-metet right control
        /// </summary>
        public AdvancedLevel VUMeterRight { get; set; }

        /// <summary>
        /// Label start point => label CUE
        /// </summary>
        public LabelX LabelStartPoint { get; set; }

        /// <summary>
        /// Label total items or files in the player
        /// </summary>
        public LabelX LabelTotalItems { get; set; }




        /// <summary>
        /// Wave Type isntance
        /// </summary>
        public List<WaveTypeMarker> WaveTypeMarkers = new List<WaveTypeMarker>();
        /// <summary>
        /// Wave Type Instance
        /// </summary>
        public class WaveTypeMarker
        {
            /// <summary>
            /// Audio Loaded WaveType
            /// </summary>
            public CarmenAudioPlayer.WaveTypeMarker WaveType { get; set; }
            /// <summary>
            /// Color of text => fore color. Look to <see cref="Color"/>
            /// </summary>
            public Color Color { get; set; }
        }









        public PlayerData()
        {
            // An empty player shows lines by default until LabelShowByEmptyPlayer is set to
            // another value.
            LabelShowByEmptyPlayer = ShowEmptyLabelEnum.Lines;
            WaveCreateForce = false;
            CurrentInLoopSetInAudioDj = false;
        }
    }
}
