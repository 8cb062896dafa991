using System;
using DevComponents.DotNetBar;
using JalleRio.Alnofen.CarmenSystem.UC.Buttons;
using JalleRio.Alnofen.CarmenSystem.UC.GraphicControls;
using JalleRio.Alnofen.CarmenSystem.UC.PlayControls;

namespace JalleRio.Alnofen.CarmenSystem.UC.Players {
    partial class UCLivePlayer {
        /// <summary> 
        /// Vereist voor Windows.Forms-klassenontwerper
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        private System.Windows.Forms.ToolTip toolTip1;
        private Matrix matrix1;
        private Matrix matrix2;
        private PanelEx panelEx1;
        private PanelEx panelEx2;
        private PerpetuumSoft.Widgets.DigitalLED DigitalLEDMs;
        internal PerpetuumSoft.Widgets.DigitalLED DigitalLEDMinSec;
        private PerpetuumSoft.Widgets.AdvancedSlider AdvsliderPitchControl;
        private SuperTooltip superTooltip1;
        private UCJinglePlayerButton ucJinglePlayerButtonBackward;
        private UCJinglePlayerButton ucJinglePlayerButtonForward;
        private UCJinglePlayerButton ucJinglePlayerButtonStop;
        private UCJinglePlayerButton ucJinglePlayerButtonPause;
        private UCJinglePlayerButton ucJinglePlayerButtonPlay;
        private UCJinglePlayerButton ucJinglePlayerButtonCue;
        private UCJinglePlayerButton ucJinglePlayerButtonEject;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private PlayProgressBar playProgressBar1;
        private PerpetuumSoft.Widgets.DigitalLED DigitalLEDIntro;
        private PerpetuumSoft.Widgets.AdvancedLevel AdvancedLevelIntro;
        private LabelX lblTotalTime;
        private LabelX lblYear;
        private LabelX lblCue;
        private LabelX lblMix;
        private LabelX lblOuttro;
        private LabelX lblIntro;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private LabelX lblStartPoint;
        private LabelX labelXStatus;
        private LabelX labelXTotalInList;

        /// <summary> 
        /// Er wordt gebruik gemaakt van alle gebruikte resources opschonen.
        /// </summary>
        /// <param name="disposing">waar als beheerde resources moeten worden verwijderd; anders false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Vereiste methode voor Designerondersteuning - pas de inhoud van deze methode niet met de code-editor aan.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.labelXTotalInList = new DevComponents.DotNetBar.LabelX();
            this.labelXStatus = new DevComponents.DotNetBar.LabelX();
            this.lblStartPoint = new DevComponents.DotNetBar.LabelX();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblIntro = new DevComponents.DotNetBar.LabelX();
            this.lblOuttro = new DevComponents.DotNetBar.LabelX();
            this.lblCue = new DevComponents.DotNetBar.LabelX();
            this.lblMix = new DevComponents.DotNetBar.LabelX();
            this.lblYear = new DevComponents.DotNetBar.LabelX();
            this.lblTotalTime = new DevComponents.DotNetBar.LabelX();
            this.DigitalLEDIntro = new PerpetuumSoft.Widgets.DigitalLED();
            this.AdvancedLevelIntro = new PerpetuumSoft.Widgets.AdvancedLevel();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.DigitalLEDMs = new PerpetuumSoft.Widgets.DigitalLED();
            this.DigitalLEDMinSec = new PerpetuumSoft.Widgets.DigitalLED();
            this.matrix2 = new JalleRio.Alnofen.CarmenSystem.UC.GraphicControls.Matrix();
            this.matrix1 = new JalleRio.Alnofen.CarmenSystem.UC.GraphicControls.Matrix();
            this.AdvsliderPitchControl = new PerpetuumSoft.Widgets.AdvancedSlider();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ucJinglePlayerButtonBackward = new JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton();
            this.ucJinglePlayerButtonEject = new JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton();
            this.ucJinglePlayerButtonForward = new JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton();
            this.ucJinglePlayerButtonCue = new JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton();
            this.ucJinglePlayerButtonStop = new JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton();
            this.ucJinglePlayerButtonPlay = new JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton();
            this.ucJinglePlayerButtonPause = new JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton();
            this.playProgressBar1 = new JalleRio.Alnofen.CarmenSystem.UC.PlayControls.PlayProgressBar();
            this.panelEx1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelEx1
            // 
            this.panelEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.Controls.Add(this.labelXTotalInList);
            this.panelEx1.Controls.Add(this.labelXStatus);
            this.panelEx1.Controls.Add(this.lblStartPoint);
            this.panelEx1.Controls.Add(this.tableLayoutPanel2);
            this.panelEx1.Controls.Add(this.lblYear);
            this.panelEx1.Controls.Add(this.lblTotalTime);
            this.panelEx1.Controls.Add(this.DigitalLEDIntro);
            this.panelEx1.Controls.Add(this.AdvancedLevelIntro);
            this.panelEx1.Controls.Add(this.panelEx2);
            this.panelEx1.Controls.Add(this.matrix2);
            this.panelEx1.Controls.Add(this.matrix1);
            this.panelEx1.Controls.Add(this.AdvsliderPitchControl);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Location = new System.Drawing.Point(2, 1);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(477, 224);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.Black;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 7;
            // 
            // LabelXTotalInList
            // 
            this.labelXTotalInList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelXTotalInList.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXTotalInList.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.labelXTotalInList.ForeColor = System.Drawing.Color.Chartreuse;
            this.labelXTotalInList.Location = new System.Drawing.Point(270, 163);
            this.labelXTotalInList.Name = "labelXTotalInList";
            this.labelXTotalInList.Size = new System.Drawing.Size(152, 23);
            this.labelXTotalInList.TabIndex = 28;
            this.labelXTotalInList.Text = "... en nog 2 items";
            this.labelXTotalInList.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // LabelXStatus
            // 
            this.labelXStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXStatus.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelXStatus.ForeColor = System.Drawing.Color.Chartreuse;
            this.labelXStatus.Location = new System.Drawing.Point(213, 3);
            this.labelXStatus.Name = "labelXStatus";
            this.labelXStatus.Size = new System.Drawing.Size(179, 23);
            this.labelXStatus.TabIndex = 24;
            this.labelXStatus.Text = "laden...";
            // 
            // LblStartPoint
            // 
            this.lblStartPoint.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStartPoint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblStartPoint.ForeColor = System.Drawing.Color.Yellow;
            this.lblStartPoint.Location = new System.Drawing.Point(10, 3);
            this.lblStartPoint.Name = "lblStartPoint";
            this.lblStartPoint.Size = new System.Drawing.Size(92, 23);
            this.lblStartPoint.TabIndex = 20;
            this.lblStartPoint.Text = "[ ---- ]";
            // 
            // TableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.ColumnCount = 4;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.Controls.Add(this.lblIntro, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblOuttro, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblCue, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblMix, 2, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(10, 192);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(412, 21);
            this.tableLayoutPanel2.TabIndex = 19;
            // 
            // lblIntro
            // 
            this.lblIntro.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblIntro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIntro.ForeColor = System.Drawing.Color.Yellow;
            this.lblIntro.Location = new System.Drawing.Point(3, 3);
            this.lblIntro.Name = "lblIntro";
            this.lblIntro.Size = new System.Drawing.Size(97, 15);
            this.lblIntro.TabIndex = 14;
            this.lblIntro.Text = "Intro: 0";
            // 
            // lblOuttro
            // 
            this.lblOuttro.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOuttro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOuttro.ForeColor = System.Drawing.Color.Yellow;
            this.lblOuttro.Location = new System.Drawing.Point(106, 3);
            this.lblOuttro.Name = "lblOuttro";
            this.lblOuttro.Size = new System.Drawing.Size(97, 15);
            this.lblOuttro.TabIndex = 15;
            this.lblOuttro.Text = "Outtro: 0";
            // 
            // lblCue
            // 
            this.lblCue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCue.ForeColor = System.Drawing.Color.Yellow;
            this.lblCue.Location = new System.Drawing.Point(312, 3);
            this.lblCue.Name = "lblCue";
            this.lblCue.Size = new System.Drawing.Size(97, 15);
            this.lblCue.TabIndex = 17;
            this.lblCue.Text = "Cue: 0";
            // 
            // LblMix
            // 
            this.lblMix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMix.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMix.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMix.ForeColor = System.Drawing.Color.Yellow;
            this.lblMix.Location = new System.Drawing.Point(209, 3);
            this.lblMix.Name = "lblMix";
            this.lblMix.Size = new System.Drawing.Size(97, 15);
            this.lblMix.TabIndex = 16;
            this.lblMix.Text = "Mix: 0";
            this.lblMix.Click += new System.EventHandler(this.lblMix_Click);
            // 
            // LblYear
            // 
            this.lblYear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblYear.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblYear.ForeColor = System.Drawing.Color.Yellow;
            this.lblYear.Location = new System.Drawing.Point(413, 1);
            this.lblYear.Name = "lblYear";
            this.lblYear.Size = new System.Drawing.Size(47, 23);
            this.lblYear.TabIndex = 18;
            this.lblYear.Text = "year";
            this.lblYear.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // LblTotalTime
            // 
            this.lblTotalTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTotalTime.ForeColor = System.Drawing.Color.Yellow;
            this.lblTotalTime.Location = new System.Drawing.Point(108, 3);
            this.lblTotalTime.Name = "lblTotalTime";
            this.lblTotalTime.Size = new System.Drawing.Size(90, 23);
            this.lblTotalTime.TabIndex = 13;
            this.lblTotalTime.Text = "0:00.000";
            this.lblTotalTime.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // DigitalLEDIntro
            // 
            this.DigitalLEDIntro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DigitalLEDIntro.BackColor = System.Drawing.Color.Transparent;
            this.DigitalLEDIntro.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.None;
            this.DigitalLEDIntro.Digits.ActiveColor = System.Drawing.Color.Yellow;
            this.DigitalLEDIntro.Digits.DigitHeight = 18;
            this.DigitalLEDIntro.Digits.DigitWidth = 10;
            this.DigitalLEDIntro.Digits.InactiveColor = System.Drawing.Color.Empty;
            this.DigitalLEDIntro.Location = new System.Drawing.Point(344, 29);
            this.DigitalLEDIntro.Name = "DigitalLEDIntro";
            this.DigitalLEDIntro.Size = new System.Drawing.Size(78, 24);
            this.DigitalLEDIntro.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIA" +
    "ACEAAB7AACGAACHAACOAACHAA}";
            this.DigitalLEDIntro.TabIndex = 12;
            this.DigitalLEDIntro.Text = "00.000";
            //
            // AdvancedLevelIntro
            //
            this.AdvancedLevelIntro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AdvancedLevelIntro.BarIndent = 1;
            this.AdvancedLevelIntro.BarWidth = 15;
            this.AdvancedLevelIntro.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.None;
            this.AdvancedLevelIntro.DangerColor = System.Drawing.Color.Yellow;
            this.AdvancedLevelIntro.EndColor = System.Drawing.Color.Yellow;
            this.AdvancedLevelIntro.Increment = 1;
            this.AdvancedLevelIntro.IndicatorWidth = 1;
            this.AdvancedLevelIntro.Labels = new string[0];
            this.AdvancedLevelIntro.LabelsPosition = PerpetuumSoft.Widgets.SliderElementsPosition.None;
            this.AdvancedLevelIntro.Location = new System.Drawing.Point(213, 54);
            this.AdvancedLevelIntro.Name = "AdvancedLevelIntro";
            this.AdvancedLevelIntro.ScaleColorMode = PerpetuumSoft.Widgets.ScaleColorMode.SingleColor;
            this.AdvancedLevelIntro.Size = new System.Drawing.Size(209, 19);
            this.AdvancedLevelIntro.StartColor = System.Drawing.Color.Yellow;
            this.AdvancedLevelIntro.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIA" +
    "ACEAAB7AACGAACHAACOAACHAA}";
            this.AdvancedLevelIntro.TabIndex = 11;
            this.AdvancedLevelIntro.TicksPosition = PerpetuumSoft.Widgets.SliderElementsPosition.None;
            this.AdvancedLevelIntro.TicksSubDivisionsCount = 0;
            // 
            // PanelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.Controls.Add(this.DigitalLEDMs);
            this.panelEx2.Controls.Add(this.DigitalLEDMinSec);
            this.panelEx2.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx2.Location = new System.Drawing.Point(10, 29);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(188, 44);
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(138)))), ((int)(((byte)(138)))));
            this.panelEx2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.TabIndex = 7;
            // 
            // DigitalLEDMs
            // 
            this.DigitalLEDMs.BackColor = System.Drawing.Color.Transparent;
            this.DigitalLEDMs.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.None;
            this.DigitalLEDMs.Digits.ActiveColor = System.Drawing.Color.Yellow;
            this.DigitalLEDMs.Digits.DigitHeight = 22;
            this.DigitalLEDMs.Digits.DigitSpace = 2;
            this.DigitalLEDMs.Digits.InactiveColor = System.Drawing.Color.Empty;
            this.DigitalLEDMs.Digits.SegmentThickness = 3;
            this.DigitalLEDMs.Location = new System.Drawing.Point(128, 10);
            this.DigitalLEDMs.Name = "DigitalLEDMs";
            this.DigitalLEDMs.Size = new System.Drawing.Size(52, 28);
            this.DigitalLEDMs.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIA" +
    "ACEAAB7AACGAACHAACOAACHAA}";
            this.DigitalLEDMs.TabIndex = 5;
            this.DigitalLEDMs.Text = "000";
            //
            // DigitalLEDMinSec
            // 
            this.DigitalLEDMinSec.BackColor = System.Drawing.Color.Transparent;
            this.DigitalLEDMinSec.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.None;
            this.DigitalLEDMinSec.Digits.ActiveColor = System.Drawing.Color.White;
            this.DigitalLEDMinSec.Digits.DigitHeight = 28;
            this.DigitalLEDMinSec.Digits.DigitSpace = 6;
            this.DigitalLEDMinSec.Digits.DigitWidth = 14;
            this.DigitalLEDMinSec.Digits.InactiveColor = System.Drawing.Color.Transparent;
            this.DigitalLEDMinSec.Digits.SegmentThickness = 3;
            this.DigitalLEDMinSec.Location = new System.Drawing.Point(3, 5);
            this.DigitalLEDMinSec.Name = "DigitalLEDMinSec";
            this.DigitalLEDMinSec.Size = new System.Drawing.Size(122, 33);
            this.DigitalLEDMinSec.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIA" +
    "ACEAAB7AACGAACHAACOAACHAA}";
            this.DigitalLEDMinSec.TabIndex = 4;
            this.DigitalLEDMinSec.Text = "0:00:00";
            // 
            // Matrix2
            // 
            this.matrix2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.matrix2.BackColor = System.Drawing.Color.Transparent;
            this.matrix2.Center = false;
            this.matrix2.Font = new System.Drawing.Font("Courier New", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.matrix2.ForeColor = System.Drawing.Color.Gold;
            this.matrix2.LineNumber = 1;
            this.matrix2.Location = new System.Drawing.Point(10, 114);
            this.matrix2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.matrix2.Name = "matrix2";
            this.matrix2.Size = new System.Drawing.Size(363, 25);
            this.matrix2.TabIndex = 4;
            // 
            // Matrix1
            // 
            this.matrix1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.matrix1.BackColor = System.Drawing.Color.Transparent;
            this.matrix1.Center = false;
            this.matrix1.Font = new System.Drawing.Font("Courier New", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.matrix1.ForeColor = System.Drawing.Color.Gold;
            this.matrix1.LineNumber = 0;
            this.matrix1.Location = new System.Drawing.Point(10, 82);
            this.matrix1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.matrix1.Name = "matrix1";
            this.matrix1.Size = new System.Drawing.Size(363, 24);
            this.matrix1.TabIndex = 3;
            // 
            // AdvsliderPitchControl
            // 
            this.AdvsliderPitchControl.ActiveBarColor = System.Drawing.Color.Gainsboro;
            this.AdvsliderPitchControl.ActiveLedColor = System.Drawing.Color.Gainsboro;
            this.AdvsliderPitchControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AdvsliderPitchControl.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.None;
            this.AdvsliderPitchControl.DangerColor = System.Drawing.Color.Gainsboro;
            this.AdvsliderPitchControl.InactiveLedColor = System.Drawing.Color.Gainsboro;
            this.AdvsliderPitchControl.Labels = new string[0];
            this.AdvsliderPitchControl.LabelsPosition = PerpetuumSoft.Widgets.SliderElementsPosition.None;
            this.AdvsliderPitchControl.Location = new System.Drawing.Point(438, 17);
            this.AdvsliderPitchControl.Margin = new System.Windows.Forms.Padding(0);
            this.AdvsliderPitchControl.Maximum = 15;
            this.AdvsliderPitchControl.Minimum = -15;
            this.AdvsliderPitchControl.Name = "AdvsliderPitchControl";
            this.AdvsliderPitchControl.Orientation = PerpetuumSoft.Widgets.Orientation.Vertical;
            this.AdvsliderPitchControl.Size = new System.Drawing.Size(27, 200);
            this.AdvsliderPitchControl.SliderSize = new System.Drawing.Size(20, 20);
            this.AdvsliderPitchControl.SliderStyle = PerpetuumSoft.Widgets.SliderStyle.Poko;
            this.AdvsliderPitchControl.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIA" +
    "ACEAAB7AACGAACHAACOAACHAA}";
            this.AdvsliderPitchControl.TabIndex = 9;
            this.AdvsliderPitchControl.Text = "advancedSlider1";
            this.AdvsliderPitchControl.TicksPosition = PerpetuumSoft.Widgets.SliderElementsPosition.None;
            this.AdvsliderPitchControl.WarningColor = System.Drawing.Color.Gainsboro;
            this.AdvsliderPitchControl.ValueChanged += new System.EventHandler(this.AdvsliderPitchControl_ValueChanged);
            // 
            // SuperTooltip1
            // 
            this.superTooltip1.DefaultTooltipSettings = new DevComponents.DotNetBar.SuperTooltipInfo("", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Office2007);
            this.superTooltip1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            //
            // TableLayoutPanel1
            //
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.tableLayoutPanel1.Controls.Add(this.ucJinglePlayerButtonBackward, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ucJinglePlayerButtonEject, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.ucJinglePlayerButtonForward, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.ucJinglePlayerButtonCue, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.ucJinglePlayerButtonStop, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.ucJinglePlayerButtonPlay, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.ucJinglePlayerButtonPause, 3, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(1, 242);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(475, 53);
            this.tableLayoutPanel1.TabIndex = 16;
            // 
            // UCJinglePlayerButtonBackward
            // 
            this.ucJinglePlayerButtonBackward.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucJinglePlayerButtonBackward.Location = new System.Drawing.Point(3, 3);
            this.ucJinglePlayerButtonBackward.Name = "ucJinglePlayerButtonBackward";
            this.ucJinglePlayerButtonBackward.Size = new System.Drawing.Size(61, 47);
            this.ucJinglePlayerButtonBackward.TabIndex = 9;
            this.ucJinglePlayerButtonBackward.Type = JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton.TypeEnum.Back;
            this.ucJinglePlayerButtonBackward.Click += new System.EventHandler(this.ucJinglePlayerButtonBackward_Load);
            // 
            // UCJinglePlayerButtonEject
            // 
            this.ucJinglePlayerButtonEject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucJinglePlayerButtonEject.Location = new System.Drawing.Point(405, 3);
            this.ucJinglePlayerButtonEject.Name = "ucJinglePlayerButtonEject";
            this.ucJinglePlayerButtonEject.Size = new System.Drawing.Size(67, 47);
            this.ucJinglePlayerButtonEject.TabIndex = 15;
            this.ucJinglePlayerButtonEject.Type = JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton.TypeEnum.Eject;
            this.ucJinglePlayerButtonEject.Click += new System.EventHandler(this.ucJinglePlayerButtonEject_Load);
            // 
            // UCJinglePlayerButtonForward
            // 
            this.ucJinglePlayerButtonForward.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucJinglePlayerButtonForward.Location = new System.Drawing.Point(70, 3);
            this.ucJinglePlayerButtonForward.Name = "ucJinglePlayerButtonForward";
            this.ucJinglePlayerButtonForward.Size = new System.Drawing.Size(61, 47);
            this.ucJinglePlayerButtonForward.TabIndex = 10;
            this.ucJinglePlayerButtonForward.Type = JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton.TypeEnum.Forward;
            this.ucJinglePlayerButtonForward.Click += new System.EventHandler(this.ucJinglePlayerButtonForward_Load);
            // 
            // UCJinglePlayerButtonCue
            // 
            this.ucJinglePlayerButtonCue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucJinglePlayerButtonCue.Location = new System.Drawing.Point(338, 3);
            this.ucJinglePlayerButtonCue.Name = "ucJinglePlayerButtonCue";
            this.ucJinglePlayerButtonCue.Size = new System.Drawing.Size(61, 47);
            this.ucJinglePlayerButtonCue.TabIndex = 14;
            this.ucJinglePlayerButtonCue.Type = JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton.TypeEnum.Cue;
            this.ucJinglePlayerButtonCue.Click += new System.EventHandler(this.ucJinglePlayerButtonCue_Load);
            // 
            // UCJinglePlayerButtonStop
            // 
            this.ucJinglePlayerButtonStop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucJinglePlayerButtonStop.Location = new System.Drawing.Point(137, 3);
            this.ucJinglePlayerButtonStop.Name = "ucJinglePlayerButtonStop";
            this.ucJinglePlayerButtonStop.Size = new System.Drawing.Size(61, 47);
            this.ucJinglePlayerButtonStop.TabIndex = 11;
            this.ucJinglePlayerButtonStop.Type = JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton.TypeEnum.Stop;
            this.ucJinglePlayerButtonStop.Click += new System.EventHandler(this.ucJinglePlayerButtonStop_Load);
            // 
            // UCJinglePlayerButtonPlay
            // 
            this.ucJinglePlayerButtonPlay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucJinglePlayerButtonPlay.Location = new System.Drawing.Point(271, 3);
            this.ucJinglePlayerButtonPlay.Name = "ucJinglePlayerButtonPlay";
            this.ucJinglePlayerButtonPlay.Size = new System.Drawing.Size(61, 47);
            this.ucJinglePlayerButtonPlay.TabIndex = 13;
            this.ucJinglePlayerButtonPlay.Type = JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton.TypeEnum.Play;
            this.ucJinglePlayerButtonPlay.Click += new System.EventHandler(this.ucJinglePlayerButtonPlay_Load);
            // 
            // UCJinglePlayerButtonPause
            // 
            this.ucJinglePlayerButtonPause.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucJinglePlayerButtonPause.Location = new System.Drawing.Point(204, 3);
            this.ucJinglePlayerButtonPause.Name = "ucJinglePlayerButtonPause";
            this.ucJinglePlayerButtonPause.Size = new System.Drawing.Size(61, 47);
            this.ucJinglePlayerButtonPause.TabIndex = 12;
            this.ucJinglePlayerButtonPause.Type = JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton.TypeEnum.Pause;
            this.ucJinglePlayerButtonPause.Click += new System.EventHandler(this.ucJinglePlayerButtonPause_Load);
            // 
            // PlayProgressBar1
            // 
            this.playProgressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.playProgressBar1.BackColor = System.Drawing.Color.Transparent;
            this.playProgressBar1.Duration = 0;
            this.playProgressBar1.Location = new System.Drawing.Point(-5, 220);
            this.playProgressBar1.Name = "playProgressBar1";
            this.playProgressBar1.PlayerId = -1;
            this.playProgressBar1.Size = new System.Drawing.Size(486, 22);
            this.playProgressBar1.TabIndex = 17;
            this.playProgressBar1.UserCanChangePosition = true;
            // 
            // ucLivePlayer
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.playProgressBar1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.Name = "UCLivePlayer";
            this.Size = new System.Drawing.Size(479, 297);
            this.panelEx1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
