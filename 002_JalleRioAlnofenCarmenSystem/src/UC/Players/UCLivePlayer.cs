/*
 * Drives a live player panel: it hands its displays to the shared audio player, shows the timings,
 * year and tooltip of the first queued item, and passes the transport buttons, the pitch slider
 * and drag-and-drop on to the base class player methods. InitControl connects the LEDs, progress
 * bar, extra time displays and labels to GetCarmenAudioPlayer and subscribes the drag handlers.
 * Setting AudioItemToLoad refreshes the labels each time a list is assigned. Drag enter, drag over
 * and drop all go through one acceptance check, which also sets the cursor effect.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;
using DevComponents.DotNetBar;
using JalleRio.Alnofen.CarmenSystem.Audio.Player;
using JalleRio.Alnofen.CarmenSystem.Modules;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;
using JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels;

namespace JalleRio.Alnofen.CarmenSystem.UC.Players {
    public partial class UCLivePlayer : UCPlayerAbstract {
        /// <summary>
        /// Blanks the placeholder texts set in the designer, such as "laden..." and "... en nog 2
        /// items", so nothing shows until real data arrives.
        /// </summary>
        public UCLivePlayer() {
            InitializeComponent();

            matrix1.Text = string.Empty;
            matrix2.Text = string.Empty;

            labelXStatus.Text = string.Empty;
            labelXTotalInList.Text = string.Empty;
        }

        /// <summary>
        /// Backing list for AudioItemToLoad; only its first element is shown, and it may be null or
        /// empty.
        /// </summary>
        private List<IAudioItem> _audioitem;

        /// <summary>
        /// The "introandouttro" and "mix" keys name extra time displays inside the audio player;
        /// lblMix_Click sends the same "mix" key back, so the two must stay equal.
        /// </summary>
        public override void InitControl() {
            GetCarmenAudioPlayer.SetDigitalLEDControls(DigitalLEDMinSec, DigitalLEDMs,
                                     PlayerData.DigitalLEDShowTypeEnum.HMMSS,
                                     PlayerData.ShowEmptyLabelEnum.Zeros);
            GetCarmenAudioPlayer.SetPlayProgressBarControl(playProgressBar1);
            GetCarmenAudioPlayer.SetExtraTimeDisplay("introandouttro", DigitalLEDIntro, AdvancedLevelIntro);
            GetCarmenAudioPlayer.SetExtraTimeDisplay("mix", lblMix, "Mix: {0}");
            GetCarmenAudioPlayer.SetLabelStartPoint(lblStartPoint);
            GetCarmenAudioPlayer.SetLabelTotalItems(labelXTotalInList);

            lblYear.Text = string.Empty;

            // The handlers are added with +=, so each call to InitControl adds another
            // subscription and every drag event then runs once per call.
            DragDrop += UCLivePlayer_DragDrop;
            DragOver += UCLivePlayer_DragOver;
            DragEnter += UCLivePlayer_DragEnter;
        }

        public override void InitCarmenAudioPlayer() {
            GetCarmenAudioPlayer.Init(ModulesEnum.Server);
        }

        public override bool IsFeedOnly { get; set; }

        public override List<IAudioItem> AudioItemToLoad {
            get { return _audioitem; }
            set {
                _audioitem = value;
                if (_audioitem == null || _audioitem.Count == 0) {
                    // A null or empty list resets the view: the pitch slider returns to the middle
                    // of its -15..15 range and the labels show "-".
                    AdvsliderPitchControl.Value = 0;

                    matrix1.AudioItem = null;

                    matrix2.AudioItem = null;

                    lblIntro.Text = "Intro: -";
                    lblOuttro.Text = "Outtro: -";
                    lblCue.Text = "Cue: -";
                    lblYear.Text = "";

                    lblTotalTime.Text = "0:00:00.000";

                    SetSuperToolTip1(null);
                }
                else {
                    // Only the first item of the list feeds the matrices, labels and tooltip.
                    var audioItem = _audioitem[0];

                    matrix1.AudioItem = audioItem;
                    matrix2.AudioItem = audioItem;

                    // The format drops hours, so 83456 ms shows as "Intro: 01:23.456".
                    var ts = TimeSpan.FromMilliseconds(audioItem.intro);
                    lblIntro.Text = string.Format("Intro: {0}", ts.ToString("mm\\:ss\\.fff"));
                    ts = TimeSpan.FromMilliseconds(audioItem.cue);
                    lblCue.Text = string.Format("Cue: {0}", ts.ToString("mm\\:ss\\.fff"));
                    ts = TimeSpan.FromMilliseconds(audioItem.duration - (audioItem.duration + audioItem.outtro));
                    lblOuttro.Text = string.Format("Outtro: {0}", ts.ToString("mm\\:ss\\.fff"));

                    if (audioItem.TypeAudioItem == TypeAudioItemsEnum.Digitaltrack) {
                        var digitaltrack = audioItem as global::Alnofen.DataModel.digitaltracks;
                        lblYear.Text = digitaltrack.year != 0 ? digitaltrack.year.ToString() : "-";
                    }

                    var tsDuration = TimeSpan.FromMilliseconds(audioItem.duration);

                    // When the playing file starts on its cue, the time before the cue is not
                    // played, so it is taken off the total: 180000 ms with cue 2500 gives 177500
                    // ms.
                    if (GetCarmenAudioPlayer.GetPlayingCarmenAudioFile.StartSetting == CarmenAudioFile.StartSettingsEnum.StartOnCue) {
                        tsDuration = tsDuration - TimeSpan.FromMilliseconds(audioItem.cue);
                    }

                    // Math.Floor of TotalHours keeps hours past 24 instead of wrapping them, so
                    // 177500 ms shows as "0:02:57.500".
                    lblTotalTime.Text = string.Format("{0}:{1}:{2}.{3}", Math.Floor(tsDuration.TotalHours).ToString("0"),
                        tsDuration.Minutes.ToString("00"),
                        tsDuration.Seconds.ToString("00"),
                        tsDuration.Milliseconds.ToString("000"));

                    // Only digital tracks set a tooltip here; for other item types the tooltips
                    // stay as they were.
                    if (audioItem.TypeAudioItem == TypeAudioItemsEnum.Digitaltrack) {
                        var superTooltipInfo = new SuperTooltipInfo();
                        superTooltipInfo.HeaderText = audioItem.ToString();
                        superTooltipInfo.Color = eTooltipColor.Lime;

                        var sb = new System.Text.StringBuilder();
                        var track = audioItem as global::Alnofen.DataModel.digitaltracks;
                        sb.AppendLine(string.IsNullOrEmpty(track.comment) ? "(geen commentaar)" : track.comment);
                        sb.AppendLine();
                        if (track.year != 0) {
                            sb.AppendLine(string.Format("Jaar: {0}", track.year.ToString()));
                        }
                        superTooltipInfo.BodyText = sb.ToString();

                        SetSuperToolTip1(superTooltipInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Sets e.Effect as a side effect and returns the same decision, so the drag handlers can
        /// use it for the cursor and the drop handler can use it as a guard. File names and Track
        /// objects are accepted and Jingle objects are refused. Any other payload is judged by its
        /// first data format.
        /// </summary>
        private bool AllowTheDropObject(DragEventArgs e) {
            var allow = false;

            if (e.Data != null) {
                if (e.Data.GetDataPresent("FileName")) {
                    allow = true;
                }
                else if (e.Data.GetDataPresent(typeof(Track))) {
                    allow = true;
                }
                else if (e.Data.GetDataPresent(typeof(Jingle))) {
                    allow = false;
                }
                else {
                    var audioItem = e.Data.GetData(e.Data.GetFormats()[0]) as IAudioItem;
                    if (audioItem != null) {
                        allow = audioItem.TypeAudioItem == TypeAudioItemsEnum.Digitaltrack;
                    }
                    else {
                        var dropped = e.Data.GetData(e.Data.GetFormats()[0]);
                        var id = dropped is Guid ? (Guid)dropped : Guid.Empty;
                        if (id != Guid.Empty) {
                            var data = ServerControl.Serverplaylist.GetServerplaylistDataById(id);
                            // Reduces to IsLinked || !IsJingle within playlist or info/commercial
                            // items: a linked jingle passes, an unlinked jingle does not.
                            allow = (data.IsPlaylistAudioItem || data.IsInfoOrCommercialAudioItem) && (!data.IsLinked && !data.IsJingle || data.IsLinked);
                        }
                    }
                }
            }

            // An uninitialised server vetoes every drop, whatever type was matched above.
            if (!ServerData.Default.ServerInit) allow = false;

            if (allow) {
                e.Effect = DragDropEffects.Copy;
            }
            else {
                e.Effect = DragDropEffects.None;
            }

            return allow;
        }

        private void UCLivePlayer_DragEnter(object sender, DragEventArgs e) {
            AllowTheDropObject(e);
        }

        private void UCLivePlayer_DragOver(object sender, DragEventArgs e) {
            AllowTheDropObject(e);
        }

        private void UCLivePlayer_DragDrop(object sender, DragEventArgs e) {
            // The check runs again at drop time because the server state may have changed since
            // the drag entered.
            if (!AllowTheDropObject(e)) return;

            PlayerControlDragDrop(e);
        }

        private bool _tempoenabled = true;

        /// <summary>
        /// Only direct children of the two panels get the tooltip, so the labels inside
        /// tableLayoutPanel2 are reached only through the table itself.
        /// </summary>
        private void SetSuperToolTip1(SuperTooltipInfo pStti) {
            foreach (Control label in panelEx1.Controls) {
                superTooltip1.SetSuperTooltip(label, pStti);
            }

            foreach (Control label in panelEx2.Controls) {
                superTooltip1.SetSuperTooltip(label, pStti);
            }

            superTooltip1.SetSuperTooltip(panelEx1, pStti);
            superTooltip1.SetSuperTooltip(panelEx2, pStti);
        }

        /// <summary>
        /// The transport handlers are wired to each button's Click event in the designer, despite
        /// the _Load names, and each one forwards to a base class player method; Eject maps to
        /// PlayerControlClose.
        /// </summary>
        private void ucJinglePlayerButtonBackward_Load(object sender, EventArgs e) {
            PlayerControlBackward();
        }

        private void ucJinglePlayerButtonForward_Load(object sender, EventArgs e) {
            PlayerControlForward();
        }

        private void ucJinglePlayerButtonStop_Load(object sender, EventArgs e) {
            PlayerControlStop();
        }

        private void ucJinglePlayerButtonPause_Load(object sender, EventArgs e) {
            PlayerControlPause();
        }

        private void ucJinglePlayerButtonPlay_Load(object sender, EventArgs e) {
            PlayerControlPlay();
        }

        private void ucJinglePlayerButtonCue_Load(object sender, EventArgs e) {
            PlayerControlCue();
        }

        private void ucJinglePlayerButtonEject_Load(object sender, EventArgs e) {
            PlayerControlClose();
        }

        private void AdvsliderPitchControl_ValueChanged(object sender, EventArgs e) {
            // The slider value, from -15 to 15, is passed on unchanged as the tempo setting.
            PlayerControlSetTempo(AdvsliderPitchControl.Value);
        }


        /// <summary>
        /// Both enabling and disabling put the slider back to 0, so a tempo offset never survives a
        /// toggle.
        /// </summary>
        public bool TempoEnabled {
            get { return _tempoenabled; }
            set {
                _tempoenabled = value;
                AdvsliderPitchControl.Value = 0;
                AdvsliderPitchControl.Enabled = value;
            }
        }

        /// <summary>
        /// Write-only: it pushes text to the status label and cannot be read back.
        /// </summary>
        public string SetStatus {
            set { labelXStatus.Text = value; }
        }

        private void lblMix_Click(object sender, EventArgs e) {
            GetCarmenAudioPlayer.ClickEventExtraTimeDisplay("mix");
        }
    }
}
