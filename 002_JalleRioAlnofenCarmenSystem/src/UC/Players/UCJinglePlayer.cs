/*
 * A jingle player control that ties the base class's audio player to this control's LED time
 * displays and progress bar, and turns five transport buttons and drag-and-drop into calls to the
 * base PlayerControl methods. InitControl attaches every event handler, so the control does not
 * react to buttons or drops until it has run. Drops are checked by AllowTheDropObject on enter,
 * over and drop, and only accepted drops reach PlayerControlDragDrop. AudioItemToLoad stores the
 * item list and shows its first entry as the title.
 */
using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;
using JalleRio.Alnofen.CarmenSystem.Audio.Player;
using JalleRio.Alnofen.CarmenSystem.Modules;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2;
using JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace JalleRio.Alnofen.CarmenSystem.UC.Players
{
    public partial class UCJinglePlayer : UCPlayerAbstract
    {
        /// <summary>
        /// Backing list for AudioItemToLoad; null or empty means nothing is loaded and the title is
        /// blank.
        /// </summary>
        private List<IAudioItem> _audioitem;

        #region Constructor

        public UCJinglePlayer()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Abstract Methods

        public override void InitControl()
        {
            #region Set the DigitalLED controls and the ProgressBar to the Audio Player

            // Minutes and seconds go to DigitalLEDMinSec and the sub-second part to DigitalLEDMs;
            // with nothing loaded the displays show zeros.
            GetCarmenAudioPlayer.SetDigitalLEDControls(DigitalLEDMinSec,
                DigitalLEDMs, PlayerData.DigitalLEDShowTypeEnum.MMSS, PlayerData.ShowEmptyLabelEnum.Zeros);
            GetCarmenAudioPlayer.SetProgressBar(ProgressBarPlaying);

            #endregion Set the DigitalLED controls and the ProgressBar to the Audio Player

            // Drag'n Drop Events for the control to accept Objects
            DragDrop += UCJinglePlayer_DragDrop;
            // DragOver runs repeatedly while the mouse moves, so the drop effect is re-evaluated
            // each time rather than fixed by DragEnter alone.
            DragOver += UCJinglePlayer_DragOver;
            DragEnter += UCJinglePlayer_DragEnter;

            // Add Button Events
            ucJinglePlayerButton1.Click += ucJinglePlayerButton1_Click;
            ucJinglePlayerButton3.Click += ucJinglePlayerButton3_Click;
            ucJinglePlayerButton2.Click += ucJinglePlayerButton2_Click;
            ucJinglePlayerButton5.Click += ucJinglePlayerButton5_Click;
            ucJinglePlayerButton4.Click += ucJinglePlayerButton4_Click;

            // At run time the designer's sample title and 50% progress value are cleared.
            if (!DesignMode)
            {
                lblTitle.Text = string.Empty;
                ProgressBarPlaying.Value = 0;
            }
        }

        public override void InitCarmenAudioPlayer()
        {
            GetCarmenAudioPlayer.Init(ModulesEnum.Server);
        }

        #endregion Abstract Methods

        #region Public Properties

        public override bool IsFeedOnly
        {
            get; set;
        }

        public override List<IAudioItem> AudioItemToLoad
        {
            get
            {
                return _audioitem;
            }

            set
            {
                _audioitem = value;
                // The title colour is left as it was when the list is cleared.
                if (_audioitem == null || _audioitem.Count == 0)
                {
                    lblTitle.Text = string.Empty;
                    return;
                }
                lblTitle.ForeColor = Color.Yellow;
                // Only the first item is shown, so a list of three items displays the first item's
                // ToString.
                lblTitle.Text = _audioitem[0].ToString();
            }
        }

        #endregion Public Properties

        #region Drag And Drop

        private void UCJinglePlayer_DragEnter(object sender, DragEventArgs e)
        {
            _ = AllowTheDropObject(e);
        }

        private void UCJinglePlayer_DragOver(object sender, DragEventArgs e)
        {
            _ = AllowTheDropObject(e);
        }

        /// <summary>
        /// Accepted in order: any data with a FileName format, a Jingle, an IAudioItem of jingle
        /// type, or a Guid whose server playlist entry is a playlist or info/commercial item; a
        /// Track is refused.
        /// </summary>
        private bool AllowTheDropObject(DragEventArgs e)
        {
            bool tokay = false;

            if (e.Data != null)
            {
                if (e.Data.GetFormats().Contains("FileName"))
                {
                    tokay = true;
                }
                else if (e.Data.GetDataPresent(typeof(Jingle)))
                {
                    tokay = true;
                }
                else if (e.Data.GetDataPresent(typeof(Track)))
                {
                    tokay = false;
                }
                else
                {
                    // Only the first data format is inspected here.
                    if (e.Data.GetData(e.Data.GetFormats()[0]) is IAudioItem iAudioitem)
                    {
                        tokay = iAudioitem.TypeAudioItem == TypeAudioItemsEnum.JingleAudioItem;
                    }
                    else
                    {
                        // Data that is not a Guid becomes Guid.Empty and stays refused.
                        var itemid = e.Data.GetData(e.Data.GetFormats()[0]) is Guid guid ? guid : Guid.Empty;
                        if (itemid != Guid.Empty)
                        {
                            var item = ServerControl.Serverplaylist.GetServerplaylistDataById(itemid);
                            tokay = item.IsPlaylistAudioItem || item.IsInfoOrCommercialAudioItem;
                        }
                    }
                }
            }

            // An uninitialised server refuses every drop, overriding any acceptance above.
            if (!Modules.Server2.Data.ServerData.Default.ServerInit)
            {
                tokay = false;
            }

            if (tokay)
            {
                // Copy tells the drag source the data is copied, not moved.
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }

            return tokay;
        }

        private void UCJinglePlayer_DragDrop(object sender, DragEventArgs e)
        {
            // Checked again on drop so PlayerControlDragDrop only receives data this method
            // accepts.
            if (AllowTheDropObject(e))
            {
                PlayerControlDragDrop(e);
            }
        }

        #endregion Drag And Drop

        #region Button Events

        private void ucJinglePlayerButton1_Click(object sender, EventArgs e)
        {
            // Play button.
            PlayerControlPlay();
        }

        private void ucJinglePlayerButton5_Click(object sender, EventArgs e)
        {
            // Cue button.
            PlayerControlCue();
        }

        private void ucJinglePlayerButton3_Click(object sender, EventArgs e)
        {
            // Stop button.
            PlayerControlStop();
        }

        private void ucJinglePlayerButton2_Click(object sender, EventArgs e)
        {
            // Pause button.
            PlayerControlPause();
        }

        private void ucJinglePlayerButton4_Click(object sender, EventArgs e)
        {
            // The button set to Eject in the designer closes the player.
            PlayerControlClose();
        }

        #endregion Button Events
    }
}
