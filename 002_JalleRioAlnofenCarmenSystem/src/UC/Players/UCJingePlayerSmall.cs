/*
 * A compact jingle player control. It shows the loaded item's name and time, and paints a green
 * pie over its panel that shrinks as the remaining time runs down. InitControl must run after
 * construction: it binds the time label to the audio player, wires the mouse, drag and paint
 * handlers, and starts the timer. The AudioItemToLoad setter reads the duration, and each timer
 * tick recomputes the pie angle, repainting only when it changes. A left click goes to the base
 * play-or-stop routine, a drop goes to the base drop routine once accepted, and mix-reached events
 * from the player are re-raised as a static event carrying this player's ID.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;
using JalleRio.Alnofen.CarmenSystem.Audio.Player;
using static JalleRio.Alnofen.CarmenSystem.Audio.Player.PlayerData;
using JalleRio.Alnofen.CarmenSystem.Modules;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2;
using JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;

namespace JalleRio.Alnofen.CarmenSystem.UC.Players
{
    /// <summary>
    /// Most player behaviour (play, stop, drop, close, loop, PlayerID) lives in UCPlayerAbstract;
    /// this class adds the pie display, the drop rules and the context menu actions.
    /// </summary>
    public class UCJingePlayerSmall : UC.Players.UCPlayerAbstract
    {
        /// <summary>
        /// Event which is triggered when the mix is reached.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="PlayerID"></param>
        public delegate void PlayingMixEndReachedDelegate(object sender, short PlayerID);
        /// <summary>
        /// Event which is triggered when the mix is reached
        /// </summary>
        public static event PlayingMixEndReachedDelegate PlayingMixEndReachedEvent;

        public delegate void SetJingleSequenceDelegate(object sender, Int16 pJingleSequenceId);
        /// <summary>
        /// Static as well; raised from the sequence submenu with a value from 1 to 6 taken from the
        /// clicked item's text.
        /// </summary>
        public static event SetJingleSequenceDelegate SetJingleSequenceEvent;
 


        /// <summary>
        /// Label font captured in InitControl and restored whenever the player is empty.
        /// </summary>
        private Font _currentfont;
        private Font _boldfont;
        List<IAudioItem> _audioitem;
        /// <summary>
        /// Pie sweep in degrees, from 360 at the start of the sound down to 0 at its end.
        /// </summary>
        Double _sweepvalue;
        /// <summary>
        /// Duration in the same units as GetCurrentPosition, so the ratio in SetSweeperValue is
        /// unitless; 0 means nothing loaded.
        /// </summary>
        Double _soundduration;

        private IContainer components;
        private PanelEx panelEx1;
        private LabelX labelX1;
        private LabelX labelX2;
        private PictureBox pictureBox1;
        private PictureBox pictureBoxLoop;
        private ContextMenuBar ContextMenuBarRightClick;
        private ButtonItem buttonItem1;
        private ButtonItem btnInLoop;
        private ButtonItem btnSetSequence;
        private ButtonItem btnitemSeq1;
        private ButtonItem btnitemSeq2;
        private ButtonItem btnitemSeq3;
        private ButtonItem btnitemSeq4;
        private ButtonItem btnitemSeq5;
        private ButtonItem btnitemSeq6;
        private ButtonItem btnitemClose;
        private Timer timer1;

        public UCJingePlayerSmall()
        {
            InitializeComponent();

        }
        /// <summary>
        /// Init the Carmen audio player 
        /// </summary>
        public override void InitCarmenAudioPlayer()
        {
            GetCarmenAudioPlayer.Init(ModulesEnum.Server);
        }

        /// <summary>
        /// Is feed only 
        /// </summary>
        public override Boolean IsFeedOnly { get; set; }


        /// <summary>
        /// Init the control
        /// </summary>
        public override void InitControl()
        {
            // Lets the audio player drive labelX2 itself as MM:SS, showing zeros when empty.
            this.GetCarmenAudioPlayer.SetTimeLabel(labelX2, DigitalLEDShowTypeEnum.MMSS, ShowEmptyLabelEnum.Zeros);
            if (!DesignMode)
            {
                // PlayerID is zero-based, so player 0 shows "Jingle player #1".
                this.labelX1.Text = string.Format("Jingle player #{0}", (PlayerID + 1).ToString());
            }

            // Each call adds another subscription of every handler below, so this method is meant
            // to run once per control.
            this.GetCarmenAudioPlayer.CarmenAudioPlayer_MixReachged += GetCarmenAudioPlayer_CarmenAudioPlayer_MixReachged;
            DragDrop += new DragEventHandler(UCJinglePlayer_DragDrop);
            DragOver += new DragEventHandler(UCJinglePlayer_DragOver);
            DragEnter += new DragEventHandler(UCJinglePlayer_DragEnter);
            this.panelEx1.MouseDown += Control_MouseDown;
            this.labelX2.MouseDown += Control_MouseDown;
            this.labelX1.MouseDown += Control_MouseDown;
            this.panelEx1.Paint += panelEx1_Paint;
            // Replaces the designer's 150 ms interval, giving about ten sweep updates per second.
            timer1.Interval = 100;
            timer1.Enabled = true;

            // Taken after InitializeComponent so it holds the designer font, before any bold font
            // is applied.
            this._currentfont = labelX2.Font;
        }
        /// <summary>
        /// The Audio items
        /// </summary>
        public override List<IAudioItem> AudioItemToLoad 
        {
            get
            {
                return _audioitem;
            }

            set
            {
                _audioitem = value;

                // Null and an empty list are handled alike: default title, blank time and zero
                // duration, which stops the pie.
                if ((_audioitem == null) || (_audioitem.Count == 0))
                {
                    this.labelX1.Text = string.Format("Jingle player #{0}", (PlayerID + 1).ToString());
                    this.labelX2.Text = "";
                    _soundduration = 0;
                }
                else
                {
                    this.labelX1.Text = _audioitem[0].ToString();
                    // The duration comes from the audio player, not from the item, so it reflects
                    // what the player holds when this setter runs.
                    _soundduration = GetCarmenAudioPlayer.GetSoundDuration();
                    SetSweeperValue();
                }
                // Forces an immediate repaint so the pie or the empty state shows without waiting
                // for a tick.
                this.panelEx1.Refresh();
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
        // While the player is empty the sweep is not recomputed and keeps its last value.
        if (!GetCarmenAudioPlayer.IsEmpty)
            {
                SetSweeperValue();
            }
        }

        void SetSweeperValue()
        {
            Double newSweepValue = 0;
            if (_soundduration > 0)
            {
                Double currentpos = GetCarmenAudioPlayer.GetCurrentPosition();
                // Example: duration 30 and position 12 give (30 - 12) / 30 * 360 = 216 degrees;
                // position 0 gives a full 360.
                newSweepValue = (_soundduration - currentpos) /_soundduration * 360;
            }

            if (_sweepvalue < 0)
            {
                _sweepvalue = 0;
            }

            // Repainting only on change avoids a redraw every tick while playback is paused.
            if (newSweepValue != _sweepvalue)
            {
                _sweepvalue = newSweepValue;
                panelEx1.Refresh();
            }

        }

        private void panelEx1_Paint(object sender, PaintEventArgs e)
        {
            // With nothing loaded, no pie is drawn and the label gets back its plain font.
            if((_audioitem == null) || (_audioitem.Count == 0)) {
                this.labelX2.BackColor = Color.Transparent;
                this.labelX2.ForeColor = Color.White;
                this.labelX2.BorderType = eBorderType.None;
                this.labelX2.Font = _currentfont;
               
                return;
            }

            // The pie's bounding box extends 50 px past every edge, so the ellipse overfills the
            // panel and its sweep reaches into the corners; a 430 x 274 panel gives (-50, -50,
            // 530, 374).
            Rectangle size = new Rectangle(-50, -50, panelEx1.Width +100, panelEx1.Height + 100);

            // Start angle -90 is twelve o'clock and positive sweeps run clockwise, so 216 degrees
            // covers top through lower left.
            e.Graphics.FillPie(Brushes.Green, size, -90, (float)_sweepvalue);
            Console.WriteLine(_sweepvalue);
            this.labelX2.BackColor = Color.Transparent;
            this.labelX2.ForeColor = Color.White;
            this.labelX2.BorderType = eBorderType.None;
            // The first paint with an item loaded builds a 14 pt bold font from the font saved at
            // init and later paints reuse it; the empty branch restores that saved font.
            if (this._boldfont == null)
            {
                this._boldfont = new Font(this._currentfont.FontFamily, 14, FontStyle.Bold);
            }
            this.labelX2.Font = this._boldfont;
            // Height fixed at 25 so the 14 pt bold time fits the label.
            this.labelX2.Height = 25;
        }
        #region Events
        /// <summary>
        /// The mouse down event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // dit is de echte link click, we drukken hier op play of pause.
                PlayerControlPlayOrStop();
            }
        }
        /// <summary>
        /// Send the Mix von the player 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="pPlaylistId"></param>
        /// <param name="pCarmenAudioFileServerData"></param>
        void GetCarmenAudioPlayer_CarmenAudioPlayer_MixReachged(object sender, Int16 pPlaylistId, CarmenAudioFile pCarmenAudioFileServerData)
        {
            // Forwards only events whose sender is this control's own player.
            if (sender.Equals(GetCarmenAudioPlayer))
            {
                // zend naar het hoofdprogramma
                if (PlayingMixEndReachedEvent != null)
                {
                    PlayingMixEndReachedEvent(this, (short)this.PlayerID);
                }
            }
        }
        #region Drag and Drop
        /// <summary>
        /// Sets if the object is allowed.
        /// </summary>
        void UCJinglePlayer_DragEnter(object sender, DragEventArgs e)
        {
            this.AllowTheDropObject(e);
        }
        /// <summary>
        /// Sets if the object is allowed
        /// </summary>
        void UCJinglePlayer_DragOver(object sender, DragEventArgs e)
        {
            this.AllowTheDropObject(e);
        }
        /// <summary>
        /// Returns is drop is allowed
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private Boolean AllowTheDropObject(DragEventArgs e)
        {
            // Starts as rejected; only the branches below can accept.
            Boolean effect = false;

            if (e.Data != null)
            {
                if (e.Data.GetDataPresent(typeof(FileInfo)))
                {
                    // files worden niet meer ondersteund!
                    effect = false;
                }
                else if (e.Data.GetDataPresent(typeof(Jingle)))
                {
                    effect = true;
                }
                else
                {
                    // Only the first data format is inspected; audio items are accepted just when
                    // they are rubriek items.
                    IAudioItem ai = e.Data.GetData(e.Data.GetFormats()[0]) as IAudioItem;
                    if (ai != null)
                    {
                        effect = (ai.TypeAudioItem == TypeAudioItemsEnum.RubriekItem);
                    }
                    else if (e.Data.GetData(e.Data.GetFormats()[0]) is Guid)
                    {
                        Guid serverguid = (Guid)e.Data.GetData(e.Data.GetFormats()[0]);
                        // An empty Guid is ignored; any other is looked up in the server playlist
                        // and accepted for playlist, info or commercial entries.
                        if (serverguid != Guid.Empty)
                        {
                            serverplaylistData serverplaylistdata = ServerControl.Serverplaylist.GetServerplaylistDataById(serverguid);
                            effect = serverplaylistdata.IsPlaylistAudioItem || serverplaylistdata.IsInfoOrCommercialAudioItem; 
                        }
                    }
                }
            }

            // Until the server data is initialised every drop is refused, whatever was dragged.
            if (!ServerData.Default.ServerInit)
            {
                effect = false;
            }

            if (effect)
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }

            return effect;
        }
        /// <summary>
        /// Drag the object
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UCJinglePlayer_DragDrop(object sender, DragEventArgs e)
        {
            // The rules run again at drop time and the base drop routine is called only when they
            // still accept.
            if (!AllowTheDropObject(e))
            {
                return;
            }

            this.PlayerControlDragDrop(e);
        }
        #endregion
        #endregion

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Starts a drag carrying this control itself as the data.
                DoDragDrop(this, DragDropEffects.Copy);
            }
        }
        /// <summary>
        /// Starts the audio
        /// </summary>
        public void Play()
        {
            // Play and Stop both run the same left-click path, so each one reaches the same base
            // play-or-stop call.
            Control_MouseDown(this, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
        }
        /// <summary>
        /// Stop the audio
        /// </summary>
        public void Stop()
        {
            Control_MouseDown(this, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
        }

        private void btnInLoop_Click(object sender, EventArgs e)
        {
            // The loop flag mirrors the loop icon's visibility, so toggling one always toggles the
            // other.
            pictureBoxLoop.Visible = !pictureBoxLoop.Visible;
            this.InLoop = pictureBoxLoop.Visible;
        }

        private void btnitemSeq1_Click(object sender, EventArgs e)
        {
            ButtonItem buttonItem = sender as ButtonItem;

            // All six sequence items share this handler; the item text is parsed, so "3" raises
            // the event with 3.
            SetJingleSequenceEvent(this, Int16.Parse(buttonItem.Text));
        }

        private void btnitemClose_Click(object sender, EventArgs e)
        {
            this.PlayerControlClose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            // The bold font is created lazily in the paint handler and is not part of the
            // components container, so it is disposed here separately.
            if (disposing && (_boldfont != null))
            {
                _boldfont.Dispose();
                _boldfont = null;
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// The same context menu is attached to the panel, both labels and both picture boxes; the
        /// timer is created disabled at 150 ms and InitControl starts it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.ContextMenuBarRightClick = new DevComponents.DotNetBar.ContextMenuBar();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.btnInLoop = new DevComponents.DotNetBar.ButtonItem();
            this.btnSetSequence = new DevComponents.DotNetBar.ButtonItem();
            this.btnitemSeq1 = new DevComponents.DotNetBar.ButtonItem();
            this.btnitemSeq2 = new DevComponents.DotNetBar.ButtonItem();
            this.btnitemSeq3 = new DevComponents.DotNetBar.ButtonItem();
            this.btnitemSeq4 = new DevComponents.DotNetBar.ButtonItem();
            this.btnitemSeq5 = new DevComponents.DotNetBar.ButtonItem();
            this.btnitemSeq6 = new DevComponents.DotNetBar.ButtonItem();
            this.btnitemClose = new DevComponents.DotNetBar.ButtonItem();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.pictureBoxLoop = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContextMenuBarRightClick)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.ContextMenuBarRightClick.SetContextMenuEx(this.panelEx1, this.buttonItem1);
            this.panelEx1.Controls.Add(this.ContextMenuBarRightClick);
            this.panelEx1.Controls.Add(this.pictureBoxLoop);
            this.panelEx1.Controls.Add(this.pictureBox1);
            this.panelEx1.Controls.Add(this.labelX2);
            this.panelEx1.Controls.Add(this.labelX1);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(430, 274);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            // 
            // ContextMenuBarRightClick
            // 
            this.ContextMenuBarRightClick.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.ContextMenuBarRightClick.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ContextMenuBarRightClick.IsMaximized = false;
            this.ContextMenuBarRightClick.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem1});
            this.ContextMenuBarRightClick.Location = new System.Drawing.Point(43, 27);
            this.ContextMenuBarRightClick.Name = "ContextMenuBarRightClick";
            this.ContextMenuBarRightClick.Size = new System.Drawing.Size(75, 25);
            this.ContextMenuBarRightClick.Stretch = true;
            this.ContextMenuBarRightClick.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.ContextMenuBarRightClick.TabIndex = 4;
            this.ContextMenuBarRightClick.TabStop = false;
            this.ContextMenuBarRightClick.Text = "contextMenuBar1";
            // 
            // buttonItem1
            // 
            this.buttonItem1.AutoExpandOnClick = true;
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnInLoop,
            this.btnSetSequence,
            this.btnitemClose});
            this.buttonItem1.Text = "buttonItem1";
            // 
            // btnInLoop
            // 
            this.btnInLoop.Image = global::JalleRio.Alnofen.CarmenSystem.Properties.Resources.Panorama11;
            this.btnInLoop.Name = "btnInLoop";
            this.btnInLoop.Text = "In loop";
            this.btnInLoop.Click += new System.EventHandler(this.btnInLoop_Click);
            // 
            // btnSetSequence
            // 
            this.btnSetSequence.Name = "btnSetSequence";
            this.btnSetSequence.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnitemSeq1,
            this.btnitemSeq2,
            this.btnitemSeq3,
            this.btnitemSeq4,
            this.btnitemSeq5,
            this.btnitemSeq6});
            this.btnSetSequence.Text = "Zet in volgorde";
            // 
            // btnitemSeq1
            // 
            this.btnitemSeq1.Name = "btnitemSeq1";
            this.btnitemSeq1.Text = "1";
            this.btnitemSeq1.Click += new System.EventHandler(this.btnitemSeq1_Click);
            // 
            // btnitemSeq2
            // 
            this.btnitemSeq2.Name = "btnitemSeq2";
            this.btnitemSeq2.Text = "2";
            this.btnitemSeq2.Click += new System.EventHandler(this.btnitemSeq1_Click);
            // 
            // btnitemSeq3
            // 
            this.btnitemSeq3.Name = "btnitemSeq3";
            this.btnitemSeq3.Text = "3";
            this.btnitemSeq3.Click += new System.EventHandler(this.btnitemSeq1_Click);
            // 
            // btnitemSeq4
            // 
            this.btnitemSeq4.Name = "btnitemSeq4";
            this.btnitemSeq4.Text = "4";
            this.btnitemSeq4.Click += new System.EventHandler(this.btnitemSeq1_Click);
            // 
            // btnitemSeq5
            // 
            this.btnitemSeq5.Name = "btnitemSeq5";
            this.btnitemSeq5.Text = "5";
            this.btnitemSeq5.Click += new System.EventHandler(this.btnitemSeq1_Click);
            // 
            // btnitemSeq6
            // 
            this.btnitemSeq6.Name = "btnitemSeq6";
            this.btnitemSeq6.Text = "6";
            this.btnitemSeq6.Click += new System.EventHandler(this.btnitemSeq1_Click);
            // 
            // btnitemClose
            // 
            this.btnitemClose.BeginGroup = true;
            this.btnitemClose.Name = "btnitemClose";
            this.btnitemClose.Text = "Leeg player";
            this.btnitemClose.Click += new System.EventHandler(this.btnitemClose_Click);
            // 
            // labelX2
            // 
            this.labelX2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ContextMenuBarRightClick.SetContextMenuEx(this.labelX2, this.buttonItem1);
            this.labelX2.ForeColor = System.Drawing.Color.White;
            this.labelX2.Location = new System.Drawing.Point(160, 140);
            this.labelX2.Margin = new System.Windows.Forms.Padding(5);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(110, 25);
            this.labelX2.TabIndex = 1;
            this.labelX2.Text = "00:12";
            this.labelX2.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // labelX1
            // 
            this.labelX1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ContextMenuBarRightClick.SetContextMenuEx(this.labelX1, this.buttonItem1);
            this.labelX1.ForeColor = System.Drawing.Color.White;
            this.labelX1.Location = new System.Drawing.Point(157, 116);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(116, 13);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "Jingle Player";
            this.labelX1.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // pictureBoxLoop
            // 
            this.pictureBoxLoop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ContextMenuBarRightClick.SetContextMenuEx(this.pictureBoxLoop, this.buttonItem1);
            this.pictureBoxLoop.Image = global::JalleRio.Alnofen.CarmenSystem.Properties.Resources.Panorama1;
            this.pictureBoxLoop.Location = new System.Drawing.Point(401, 241);
            this.pictureBoxLoop.Name = "pictureBoxLoop";
            this.pictureBoxLoop.Size = new System.Drawing.Size(26, 30);
            this.pictureBoxLoop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxLoop.TabIndex = 3;
            this.pictureBoxLoop.TabStop = false;
            this.pictureBoxLoop.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ContextMenuBarRightClick.SetContextMenuEx(this.pictureBox1, this.buttonItem1);
            this.pictureBox1.Image = global::JalleRio.Alnofen.CarmenSystem.Properties.Resources.PlayerModeMinimalMode1;
            this.pictureBox1.Location = new System.Drawing.Point(3, 241);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(26, 30);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            // 
            // timer1
            // 
            this.timer1.Interval = 150;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // UCJingePlayerSmall
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(116, 68);
            this.Name = "UCJingePlayerSmall";
            this.Size = new System.Drawing.Size(430, 274);
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ContextMenuBarRightClick)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
