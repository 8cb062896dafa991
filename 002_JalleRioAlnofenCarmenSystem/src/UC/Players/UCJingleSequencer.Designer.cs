using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using PerpetuumSoft.Widgets;

namespace JalleRio.Alnofen.CarmenSystem.UC.Players {
    public class UCJingleSequencer : UserControl {
        /// <summary>
        /// Component für die Jinglesequenz
        /// </summary>
        public class JinglePlayerData {
            public UCJingePlayerSmall JinglePlayerSmall;
        }

        private Dictionary<short, JinglePlayerData> _jingledata;

        private short _playing = -1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public UCJingleSequencer() {
            InitializeComponent();
            _jingledata = new Dictionary<short, JinglePlayerData>();
            for (var i = (short)1; i <= 6; i++) {
                _jingledata.Add(i, null);
            }
            //Event für Play handling von extern
            UCJingePlayerSmall.PlayingMixEndReachedEvent += UCJingePlayerSmall_PlayingMixEndReachedEvent;
            //Event externer Anstoß
            UCJingePlayerSmall.SetJingleSequenceEvent += UCJingePlayerSmall_SetJingleSequenceEvent;
        }



        /// <summary>
        /// Event von gezogenen Player
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="pJingleSequenceId"></param>
        private void UCJingePlayerSmall_SetJingleSequenceEvent(Object sender, short pJingleSequenceId) {
            HandleJinglePlayer(pJingleSequenceId, sender as UCJingePlayerSmall);
        }
        /// <summary>
        /// Handling beim DropEnter einer Jinglesequenz
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void digitalLED6_DragEnter(object sender, DragEventArgs e) {
            if ((e.Data != null)) {
                if (e.Data.GetData(e.Data.GetFormats()[0]) is UCJingePlayerSmall) {
                    e.Effect = DragDropEffects.Copy;
                }
                else {
                    e.Effect = DragDropEffects.None;
                }
            }
        }
        /// <summary>
        /// Handling beim DropOver einer Jinglesequenz
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void digitalLEDOver_DragOver(object sender, DragEventArgs e) {
            if (e.Data != null) {
                if (e.Data.GetData(e.Data.GetFormats()[0]) is UCJingePlayerSmall) {
                    e.Effect = DragDropEffects.Copy;
                }
                else {
                    e.Effect = DragDropEffects.None;
                }
            }
        }
        /// <summary>
        /// Handling beim dropen einer Jingleseqeuenz auf ein Jingle Position Control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void digitalLEDDrop_DragDrop(object sender, DragEventArgs e) {
            if ((e.Data != null) == false) {
                return;
            }

            var jinglePlayer = (e.Data.GetData(e.Data.GetFormats()[0]) as UCJingePlayerSmall);
            if ((jinglePlayer != null) == false) {
                return;
            }

            var led = (sender as DigitalLED);
            var lastChar = led.Name[led.Name.Length - 1];
            var pos = short.Parse(lastChar.ToString());
            HandleJinglePlayer(pos, jinglePlayer);
        }
        /// <summary>
        /// Handling des JinglePlayers in der Jinglesequenz (Drag&Drop)
        /// </summary>
        /// <param name="pPosition"></param>
        /// <param name="pJinglePlayerNumber"></param>
        private void HandleJinglePlayer(Int16 pPosition, UCJingePlayerSmall pJinglePlayerNumber) {
            if (pPosition == 0) {
                foreach (var jingle in _jingledata.Where(j => {
                                                             if (j.Value != null) {
                                                                 return j.Value.JinglePlayerSmall.PlayerID == pJinglePlayerNumber.PlayerID;
                                                             }
                                                             return false;
                                                         }).ToList()) {
                    _jingledata[jingle.Key] = null;
                    GetLEDControlOfPosition(jingle.Key).Text = " 0";
                }
            }
            else {
                _jingledata[pPosition] = new JinglePlayerData { JinglePlayerSmall = pJinglePlayerNumber };
                if (pJinglePlayerNumber.PlayerID + 1 < 10) {
                    GetLEDControlOfPosition(pPosition).Text = string.Format(" {0}", (pJinglePlayerNumber.PlayerID + 1).ToString());
                }
                else {
                    GetLEDControlOfPosition(pPosition).Text = (pJinglePlayerNumber.PlayerID + 1).ToString();
                }
            }
        }
        private DigitalLED GetLEDControlOfPosition(Int16 Position) {
            DigitalLED led = null;
            switch (Position) {
            case 1:
                led = digitalLED1;
                break;

            case 2:
                led = digitalLED2;
                break;

            case 3:
                led = digitalLED3;
                break;

            case 4:
                led = digitalLED4;
                break;

            case 5:
                led = digitalLED5;
                break;

            case 6:
                led = digitalLED6;
                break;
            }
            return led;
        }
        /// <summary>
        /// Startet den nächsten belegten und nicht leeren Jingle nach der aktuellen Position
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucJinglePlayerButton2_Load(object sender, EventArgs e) {
            foreach (var jingle in _jingledata.Where(j => j.Key > _playing && j.Value != null).OrderBy(j => j.Key)) {
                if (!jingle.Value.JinglePlayerSmall.GetCarmenAudioPlayer.IsEmpty) {
                    jingle.Value.JinglePlayerSmall.Play();
                    _playing = jingle.Key;
                    return;
                }
            }
        }
        /// <summary>
        /// Erkerkennen ob das Lied fertig ist
        /// und eine neue Runde gestartet werden muss
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="PlayerID"></param>
        private void UCJingePlayerSmall_PlayingMixEndReachedEvent(Object sender, short PlayerID) {
            if (_playing != -1) {
                bool NextPlayerID = false;

                switch (_playing) {
                case 1:
                    NextPlayerID = ucJingleSequencerButton1to2.ContinuePlayEnabled;
                    break;
                case 2:
                    NextPlayerID = ucJingleSequencerButton2to3.ContinuePlayEnabled;
                    break;
                case 3:
                    NextPlayerID = ucJingleSequencerButton3to4.ContinuePlayEnabled;
                    break;
                case 4:
                    NextPlayerID = ucJingleSequencerButton4to5.ContinuePlayEnabled;
                    break;
                case 5:
                    NextPlayerID = ucJingleSequencerButton5to6.ContinuePlayEnabled;
                    break;

                }
                if (NextPlayerID) {
                    ucJinglePlayerButton2_Load(this, null);
                    return;
                }

                _playing = -1;
            }
        }

        private void ucJinglePlayerButton1_Click(object sender, EventArgs e) {
            //Stop aktuelles Lied (wenn eins läuft)
            if (_jingledata.ContainsKey(_playing) && _jingledata[_playing] != null && _jingledata[_playing].JinglePlayerSmall.GetCarmenAudioPlayer.IsPlayingAnItem()) {
                _jingledata[_playing].JinglePlayerSmall.Stop();
            }
            _playing = -1;
        }

        private void ucJinglePlayerButton3_Click(object sender, EventArgs e) {
            if (_playing == -1) {
                return;
            }
            //Stop aktuelles Lied (wenn eins läuft)
            if (_jingledata.ContainsKey(_playing) && _jingledata[_playing] != null && _jingledata[_playing].JinglePlayerSmall.GetCarmenAudioPlayer.IsPlayingAnItem()) {
                _jingledata[_playing].JinglePlayerSmall.Stop();
            }
            UCJingePlayerSmall_PlayingMixEndReachedEvent(this, this._playing);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ucJingleSequencerButton4to5 = new JalleRio.Alnofen.CarmenSystem.UC.Players.UCJingleSequencerButton();
            this.digitalLED4 = new PerpetuumSoft.Widgets.DigitalLED();
            this.ucJingleSequencerButton3to4 = new JalleRio.Alnofen.CarmenSystem.UC.Players.UCJingleSequencerButton();
            this.ucJingleSequencerButton2to3 = new JalleRio.Alnofen.CarmenSystem.UC.Players.UCJingleSequencerButton();
            this.digitalLED6 = new PerpetuumSoft.Widgets.DigitalLED();
            this.ucJingleSequencerButton1to2 = new JalleRio.Alnofen.CarmenSystem.UC.Players.UCJingleSequencerButton();
            this.digitalLED1 = new PerpetuumSoft.Widgets.DigitalLED();
            this.digitalLED2 = new PerpetuumSoft.Widgets.DigitalLED();
            this.digitalLED3 = new PerpetuumSoft.Widgets.DigitalLED();
            this.digitalLED5 = new PerpetuumSoft.Widgets.DigitalLED();
            this.ucJingleSequencerButton5to6 = new JalleRio.Alnofen.CarmenSystem.UC.Players.UCJingleSequencerButton();
            this.ucJinglePlayerButton2 = new JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton();
            this.ucJinglePlayerButton1 = new JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton();
            this.ucJinglePlayerButton3 = new JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 11;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 63F));
            this.tableLayoutPanel1.Controls.Add(this.ucJingleSequencerButton4to5, 7, 0);
            this.tableLayoutPanel1.Controls.Add(this.digitalLED4, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.ucJingleSequencerButton3to4, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.ucJingleSequencerButton2to3, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.digitalLED6, 10, 0);
            this.tableLayoutPanel1.Controls.Add(this.ucJingleSequencerButton1to2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.digitalLED1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.digitalLED2, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.digitalLED3, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.digitalLED5, 8, 0);
            this.tableLayoutPanel1.Controls.Add(this.ucJingleSequencerButton5to6, 9, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(888, 76);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // ucJingleSequencerButton4to5
            // 
            this.ucJingleSequencerButton4to5.ContinuePlayEnabled = false;
            this.ucJingleSequencerButton4to5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucJingleSequencerButton4to5.Location = new System.Drawing.Point(558, 3);
            this.ucJingleSequencerButton4to5.Name = "ucJingleSequencerButton4to5";
            this.ucJingleSequencerButton4to5.Size = new System.Drawing.Size(99, 70);
            this.ucJingleSequencerButton4to5.TabIndex = 132;
            // 
            // digitalLED4
            // 
            this.digitalLED4.AllowDrop = true;
            this.digitalLED4.BackColor = System.Drawing.Color.Black;
            this.digitalLED4.Bevel.InnerBorder = true;
            this.digitalLED4.Bevel.OutterBorder = true;
            this.digitalLED4.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Inset;
            this.digitalLED4.Digits.DigitHeight = 28;
            this.digitalLED4.Digits.DigitWidth = 14;
            this.digitalLED4.Digits.InactiveColor = System.Drawing.Color.Empty;
            this.digitalLED4.Digits.SegmentSpace = 2;
            this.digitalLED4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.digitalLED4.Location = new System.Drawing.Point(498, 3);
            this.digitalLED4.Name = "digitalLED4";
            this.digitalLED4.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.digitalLED4.Size = new System.Drawing.Size(54, 70);
            this.digitalLED4.TabIndex = 130;
            this.digitalLED4.Text = " 0";
            this.digitalLED4.DragDrop += new System.Windows.Forms.DragEventHandler(digitalLEDDrop_DragDrop);
            this.digitalLED4.DragEnter += new System.Windows.Forms.DragEventHandler(digitalLED6_DragEnter);
            this.digitalLED4.DragOver += new System.Windows.Forms.DragEventHandler(digitalLEDOver_DragOver);
            // 
            // ucJingleSequencerButton3to4
            // 
            this.ucJingleSequencerButton3to4.ContinuePlayEnabled = false;
            this.ucJingleSequencerButton3to4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucJingleSequencerButton3to4.Location = new System.Drawing.Point(393, 3);
            this.ucJingleSequencerButton3to4.Name = "ucJingleSequencerButton3to4";
            this.ucJingleSequencerButton3to4.Size = new System.Drawing.Size(99, 70);
            this.ucJingleSequencerButton3to4.TabIndex = 129;
            // 
            // ucJingleSequencerButton2to3
            // 
            this.ucJingleSequencerButton2to3.ContinuePlayEnabled = false;
            this.ucJingleSequencerButton2to3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucJingleSequencerButton2to3.Location = new System.Drawing.Point(228, 3);
            this.ucJingleSequencerButton2to3.Name = "ucJingleSequencerButton2to3";
            this.ucJingleSequencerButton2to3.Size = new System.Drawing.Size(99, 70);
            this.ucJingleSequencerButton2to3.TabIndex = 128;
            // 
            // digitalLED6
            // 
            this.digitalLED6.AllowDrop = true;
            this.digitalLED6.BackColor = System.Drawing.Color.Black;
            this.digitalLED6.Bevel.InnerBorder = true;
            this.digitalLED6.Bevel.OutterBorder = true;
            this.digitalLED6.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Inset;
            this.digitalLED6.Digits.DigitHeight = 28;
            this.digitalLED6.Digits.DigitWidth = 14;
            this.digitalLED6.Digits.InactiveColor = System.Drawing.Color.Empty;
            this.digitalLED6.Digits.SegmentSpace = 2;
            this.digitalLED6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.digitalLED6.Location = new System.Drawing.Point(828, 3);
            this.digitalLED6.Name = "digitalLED6";
            this.digitalLED6.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.digitalLED6.Size = new System.Drawing.Size(57, 70);
            this.digitalLED6.TabIndex = 133;
            this.digitalLED6.Text = " 0";
            this.digitalLED6.DragDrop += new System.Windows.Forms.DragEventHandler(digitalLEDDrop_DragDrop);
            this.digitalLED6.DragEnter += new System.Windows.Forms.DragEventHandler(digitalLED6_DragEnter);
            this.digitalLED6.DragOver += new System.Windows.Forms.DragEventHandler(digitalLEDOver_DragOver);
            // 
            // ucJingleSequencerButton1to2
            // 
            this.ucJingleSequencerButton1to2.ContinuePlayEnabled = false;
            this.ucJingleSequencerButton1to2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucJingleSequencerButton1to2.Location = new System.Drawing.Point(63, 3);
            this.ucJingleSequencerButton1to2.Name = "ucJingleSequencerButton1to2";
            this.ucJingleSequencerButton1to2.Size = new System.Drawing.Size(99, 70);
            this.ucJingleSequencerButton1to2.TabIndex = 127;
            // 
            // digitalLED1
            // 
            this.digitalLED1.AllowDrop = true;
            this.digitalLED1.BackColor = System.Drawing.Color.Black;
            this.digitalLED1.Bevel.InnerBorder = true;
            this.digitalLED1.Bevel.OutterBorder = true;
            this.digitalLED1.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Inset;
            this.digitalLED1.Digits.DigitHeight = 28;
            this.digitalLED1.Digits.DigitWidth = 14;
            this.digitalLED1.Digits.InactiveColor = System.Drawing.Color.Empty;
            this.digitalLED1.Digits.SegmentSpace = 2;
            this.digitalLED1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.digitalLED1.Location = new System.Drawing.Point(3, 3);
            this.digitalLED1.Name = "digitalLED1";
            this.digitalLED1.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.digitalLED1.Size = new System.Drawing.Size(54, 70);
            this.digitalLED1.TabIndex = 123;
            this.digitalLED1.Text = " 0";
            this.digitalLED1.DragDrop += new System.Windows.Forms.DragEventHandler(digitalLEDDrop_DragDrop);
            this.digitalLED1.DragEnter += new System.Windows.Forms.DragEventHandler(digitalLED6_DragEnter);
            this.digitalLED1.DragOver += new System.Windows.Forms.DragEventHandler(digitalLEDOver_DragOver);
            // 
            // digitalLED2
            // 
            this.digitalLED2.AllowDrop = true;
            this.digitalLED2.BackColor = System.Drawing.Color.Black;
            this.digitalLED2.Bevel.InnerBorder = true;
            this.digitalLED2.Bevel.OutterBorder = true;
            this.digitalLED2.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Inset;
            this.digitalLED2.Digits.DigitHeight = 28;
            this.digitalLED2.Digits.DigitWidth = 14;
            this.digitalLED2.Digits.InactiveColor = System.Drawing.Color.Empty;
            this.digitalLED2.Digits.SegmentSpace = 2;
            this.digitalLED2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.digitalLED2.Location = new System.Drawing.Point(168, 3);
            this.digitalLED2.Name = "digitalLED2";
            this.digitalLED2.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.digitalLED2.Size = new System.Drawing.Size(54, 70);
            this.digitalLED2.TabIndex = 124;
            this.digitalLED2.Text = " 0";
            this.digitalLED2.DragDrop += new System.Windows.Forms.DragEventHandler(digitalLEDDrop_DragDrop);
            this.digitalLED2.DragEnter += new System.Windows.Forms.DragEventHandler(digitalLED6_DragEnter);
            this.digitalLED2.DragOver += new System.Windows.Forms.DragEventHandler(digitalLEDOver_DragOver);
            // 
            // digitalLED3
            // 
            this.digitalLED3.AllowDrop = true;
            this.digitalLED3.BackColor = System.Drawing.Color.Black;
            this.digitalLED3.Bevel.InnerBorder = true;
            this.digitalLED3.Bevel.OutterBorder = true;
            this.digitalLED3.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Inset;
            this.digitalLED3.Digits.DigitHeight = 28;
            this.digitalLED3.Digits.DigitWidth = 14;
            this.digitalLED3.Digits.InactiveColor = System.Drawing.Color.Empty;
            this.digitalLED3.Digits.SegmentSpace = 2;
            this.digitalLED3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.digitalLED3.Location = new System.Drawing.Point(333, 3);
            this.digitalLED3.Name = "digitalLED3";
            this.digitalLED3.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.digitalLED3.Size = new System.Drawing.Size(54, 70);
            this.digitalLED3.TabIndex = 125;
            this.digitalLED3.Text = " 0";
            this.digitalLED3.DragDrop += new System.Windows.Forms.DragEventHandler(digitalLEDDrop_DragDrop);
            this.digitalLED3.DragEnter += new System.Windows.Forms.DragEventHandler(digitalLED6_DragEnter);
            this.digitalLED3.DragOver += new System.Windows.Forms.DragEventHandler(digitalLEDOver_DragOver);
            // 
            // digitalLED5
            // 
            this.digitalLED5.AllowDrop = true;
            this.digitalLED5.BackColor = System.Drawing.Color.Black;
            this.digitalLED5.Bevel.InnerBorder = true;
            this.digitalLED5.Bevel.OutterBorder = true;
            this.digitalLED5.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Inset;
            this.digitalLED5.Digits.DigitHeight = 28;
            this.digitalLED5.Digits.DigitWidth = 14;
            this.digitalLED5.Digits.InactiveColor = System.Drawing.Color.Empty;
            this.digitalLED5.Digits.SegmentSpace = 2;
            this.digitalLED5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.digitalLED5.Location = new System.Drawing.Point(663, 3);
            this.digitalLED5.Name = "digitalLED5";
            this.digitalLED5.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.digitalLED5.Size = new System.Drawing.Size(54, 70);
            this.digitalLED5.TabIndex = 131;
            this.digitalLED5.Text = " 0";
            this.digitalLED5.DragDrop += new System.Windows.Forms.DragEventHandler(digitalLEDDrop_DragDrop);
            this.digitalLED5.DragEnter += new System.Windows.Forms.DragEventHandler(digitalLED6_DragEnter);
            this.digitalLED5.DragOver += new System.Windows.Forms.DragEventHandler(digitalLEDOver_DragOver);
            // 
            // ucJingleSequencerButton5to6
            // 
            this.ucJingleSequencerButton5to6.ContinuePlayEnabled = false;
            this.ucJingleSequencerButton5to6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucJingleSequencerButton5to6.Location = new System.Drawing.Point(723, 3);
            this.ucJingleSequencerButton5to6.Name = "ucJingleSequencerButton5to6";
            this.ucJingleSequencerButton5to6.Size = new System.Drawing.Size(99, 70);
            this.ucJingleSequencerButton5to6.TabIndex = 126;
            // 
            // ucJinglePlayerButton2
            // 
            this.ucJinglePlayerButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ucJinglePlayerButton2.Location = new System.Drawing.Point(3, 76);
            this.ucJinglePlayerButton2.Name = "ucJinglePlayerButton2";
            this.ucJinglePlayerButton2.Size = new System.Drawing.Size(50, 52);
            this.ucJinglePlayerButton2.TabIndex = 146;
            this.ucJinglePlayerButton2.Type = JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton.TypeEnum.Play;
            this.ucJinglePlayerButton2.Click += new System.EventHandler(this.ucJinglePlayerButton2_Load);
            // 
            // ucJinglePlayerButton1
            // 
            this.ucJinglePlayerButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ucJinglePlayerButton1.Location = new System.Drawing.Point(59, 76);
            this.ucJinglePlayerButton1.Name = "ucJinglePlayerButton1";
            this.ucJinglePlayerButton1.Size = new System.Drawing.Size(50, 52);
            this.ucJinglePlayerButton1.TabIndex = 145;
            this.ucJinglePlayerButton1.Type = JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton.TypeEnum.Stop;
            this.ucJinglePlayerButton1.Click += new System.EventHandler(this.ucJinglePlayerButton1_Click);
            // 
            // ucJinglePlayerButton3
            // 
            this.ucJinglePlayerButton3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ucJinglePlayerButton3.Location = new System.Drawing.Point(115, 76);
            this.ucJinglePlayerButton3.Name = "ucJinglePlayerButton3";
            this.ucJinglePlayerButton3.Size = new System.Drawing.Size(50, 52);
            this.ucJinglePlayerButton3.TabIndex = 144;
            this.ucJinglePlayerButton3.Type = JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton.TypeEnum.ArrowRight;
            this.ucJinglePlayerButton3.Click += new System.EventHandler(this.ucJinglePlayerButton3_Click);

            // 
            // UCJingleSequencer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucJinglePlayerButton2);
            this.Controls.Add(this.ucJinglePlayerButton1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.ucJinglePlayerButton3);
            this.Name = "UCJingleSequencer";
            this.Size = new System.Drawing.Size(890, 128);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private TableLayoutPanel tableLayoutPanel1;
        private JalleRio.Alnofen.CarmenSystem.UC.Players.UCJingleSequencerButton ucJingleSequencerButton1to2;
        private PerpetuumSoft.Widgets.DigitalLED digitalLED1;
        private PerpetuumSoft.Widgets.DigitalLED digitalLED2;
        private JalleRio.Alnofen.CarmenSystem.UC.Players.UCJingleSequencerButton ucJingleSequencerButton5to6;
        private PerpetuumSoft.Widgets.DigitalLED digitalLED3;
        private PerpetuumSoft.Widgets.DigitalLED digitalLED5;
        private JalleRio.Alnofen.CarmenSystem.UC.Players.UCJingleSequencerButton ucJingleSequencerButton4to5;
        private PerpetuumSoft.Widgets.DigitalLED digitalLED4;
        private JalleRio.Alnofen.CarmenSystem.UC.Players.UCJingleSequencerButton ucJingleSequencerButton3to4;
        private JalleRio.Alnofen.CarmenSystem.UC.Players.UCJingleSequencerButton ucJingleSequencerButton2to3;
        private PerpetuumSoft.Widgets.DigitalLED digitalLED6;
        private JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton ucJinglePlayerButton3;
        private JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton ucJinglePlayerButton1;
        private JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton ucJinglePlayerButton2;
    }
}
