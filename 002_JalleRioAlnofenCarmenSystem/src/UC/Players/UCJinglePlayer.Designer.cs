using System;

namespace JalleRio.Alnofen.CarmenSystem.UC.Players
{
    public partial class UCJinglePlayer : UCPlayerAbstract
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            panelInfo = new DevComponents.DotNetBar.PanelEx();
            this.DigitalLEDMs = new PerpetuumSoft.Widgets.DigitalLED();
            this.DigitalLEDMinSec = new PerpetuumSoft.Widgets.DigitalLED();
            this.ProgressBarPlaying = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.lblTitle = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ucJinglePlayerButton2 = new JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton();
            this.ucJinglePlayerButton3 = new JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton();
            this.ucJinglePlayerButton1 = new JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton();
            this.ucJinglePlayerButton5 = new JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton();
            this.ucJinglePlayerButton4 = new JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton();
            panelInfo.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelInfo
            // 
            panelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            panelInfo.CanvasColor = System.Drawing.SystemColors.Control;
            tableLayoutPanel1.SetColumnSpan(panelInfo, 5);
            panelInfo.Controls.Add(this.DigitalLEDMs);
            panelInfo.Controls.Add(this.DigitalLEDMinSec);
            panelInfo.Controls.Add(this.ProgressBarPlaying);
            panelInfo.Controls.Add(this.lblTitle);
            panelInfo.DisabledBackColor = System.Drawing.Color.Empty;
            panelInfo.Location = new System.Drawing.Point(0, 1);
            panelInfo.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            panelInfo.MinimumSize = new System.Drawing.Size(58, 48);
            panelInfo.Name = "panelInfo";
            panelInfo.Size = new System.Drawing.Size(261, 53);
            panelInfo.Style.Alignment = System.Drawing.StringAlignment.Center;
            panelInfo.Style.BackColor1.Color = System.Drawing.Color.DimGray;
            panelInfo.Style.BackColor2.Color = System.Drawing.Color.Black;
            panelInfo.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            panelInfo.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelInfo.Style.GradientAngle = 90;
            panelInfo.TabIndex = 0;
            // 
            // DigitalLEDMs
            // 
            this.DigitalLEDMs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.DigitalLEDMs.BackColor = System.Drawing.Color.Transparent;
            this.DigitalLEDMs.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.None;
            this.DigitalLEDMs.Digits.ActiveColor = System.Drawing.Color.Yellow;
            this.DigitalLEDMs.Digits.DigitHeight = 18;
            this.DigitalLEDMs.Digits.DigitSpace = 2;
            this.DigitalLEDMs.Digits.DigitWidth = 10;
            this.DigitalLEDMs.Digits.InactiveColor = System.Drawing.Color.Empty;
            this.DigitalLEDMs.Digits.SegmentThickness = 3;
            this.DigitalLEDMs.Location = new System.Drawing.Point(213, 8);
            this.DigitalLEDMs.Margin = new System.Windows.Forms.Padding(1);
            this.DigitalLEDMs.Name = "DigitalLEDMs";
            this.DigitalLEDMs.Size = new System.Drawing.Size(41, 24);
            this.DigitalLEDMs.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.DigitalLEDMs.TabIndex = 5;
            this.DigitalLEDMs.Text = "000";
            // 
            // DigitalLEDMinSec
            // 
            this.DigitalLEDMinSec.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.DigitalLEDMinSec.BackColor = System.Drawing.Color.Transparent;
            this.DigitalLEDMinSec.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.None;
            this.DigitalLEDMinSec.Digits.ActiveColor = System.Drawing.Color.White;
            this.DigitalLEDMinSec.Digits.InactiveColor = System.Drawing.Color.Transparent;
            this.DigitalLEDMinSec.Digits.SegmentThickness = 3;
            this.DigitalLEDMinSec.Location = new System.Drawing.Point(144, 3);
            this.DigitalLEDMinSec.Name = "DigitalLEDMinSec";
            this.DigitalLEDMinSec.Size = new System.Drawing.Size(90, 29);
            this.DigitalLEDMinSec.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.DigitalLEDMinSec.TabIndex = 4;
            this.DigitalLEDMinSec.Text = "00:00";
            // 
            // ProgressBarPlaying
            // 
            this.ProgressBarPlaying.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ProgressBarPlaying.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.ProgressBarPlaying.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ProgressBarPlaying.Location = new System.Drawing.Point(5, 36);
            this.ProgressBarPlaying.Name = "ProgressBarPlaying";
            this.ProgressBarPlaying.Size = new System.Drawing.Size(249, 14);
            this.ProgressBarPlaying.TabIndex = 2;
            this.ProgressBarPlaying.Text = "Z";
            this.ProgressBarPlaying.Value = 50;
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.Yellow;
            this.lblTitle.Location = new System.Drawing.Point(6, 1);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(132, 29);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "De storm in een glas water";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.Controls.Add(panelInfo, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ucJinglePlayerButton2, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.ucJinglePlayerButton3, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.ucJinglePlayerButton1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ucJinglePlayerButton5, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.ucJinglePlayerButton4, 4, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(261, 101);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // ucJinglePlayerButton2
            // 
            this.ucJinglePlayerButton2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucJinglePlayerButton2.Location = new System.Drawing.Point(104, 54);
            this.ucJinglePlayerButton2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.ucJinglePlayerButton2.Name = "ucJinglePlayerButton2";
            this.ucJinglePlayerButton2.Size = new System.Drawing.Size(52, 46);
            this.ucJinglePlayerButton2.TabIndex = 7;
            this.ucJinglePlayerButton2.Type = JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton.TypeEnum.Pause;
            // 
            // ucJinglePlayerButton3
            // 
            this.ucJinglePlayerButton3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucJinglePlayerButton3.Location = new System.Drawing.Point(52, 54);
            this.ucJinglePlayerButton3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.ucJinglePlayerButton3.Name = "ucJinglePlayerButton3";
            this.ucJinglePlayerButton3.Size = new System.Drawing.Size(52, 46);
            this.ucJinglePlayerButton3.TabIndex = 8;
            this.ucJinglePlayerButton3.Type = JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton.TypeEnum.Stop;
            // 
            // ucJinglePlayerButton1
            // 
            this.ucJinglePlayerButton1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucJinglePlayerButton1.Location = new System.Drawing.Point(0, 54);
            this.ucJinglePlayerButton1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.ucJinglePlayerButton1.Name = "ucJinglePlayerButton1";
            this.ucJinglePlayerButton1.Size = new System.Drawing.Size(52, 46);
            this.ucJinglePlayerButton1.TabIndex = 6;
            this.ucJinglePlayerButton1.Type = JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton.TypeEnum.Play;
            // 
            // ucJinglePlayerButton5
            // 
            this.ucJinglePlayerButton5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucJinglePlayerButton5.Location = new System.Drawing.Point(156, 54);
            this.ucJinglePlayerButton5.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.ucJinglePlayerButton5.Name = "ucJinglePlayerButton5";
            this.ucJinglePlayerButton5.Size = new System.Drawing.Size(52, 46);
            this.ucJinglePlayerButton5.TabIndex = 10;
            this.ucJinglePlayerButton5.Type = JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton.TypeEnum.Cue;
            // 
            // ucJinglePlayerButton4
            // 
            this.ucJinglePlayerButton4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucJinglePlayerButton4.Location = new System.Drawing.Point(208, 54);
            this.ucJinglePlayerButton4.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.ucJinglePlayerButton4.Name = "ucJinglePlayerButton4";
            this.ucJinglePlayerButton4.Size = new System.Drawing.Size(53, 46);
            this.ucJinglePlayerButton4.TabIndex = 11;
            this.ucJinglePlayerButton4.Type = JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton.TypeEnum.Eject;
            // 
            // UCJinglePlayer
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(261, 101);
            this.Name = "UCJinglePlayer";
            this.Size = new System.Drawing.Size(261, 101);
            panelInfo.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code

        internal PerpetuumSoft.Widgets.DigitalLED DigitalLEDMinSec;
        private System.Windows.Forms.ToolTip toolTip1;
        private DevComponents.DotNetBar.PanelEx panelInfo;
        private DevComponents.DotNetBar.Controls.ProgressBarX ProgressBarPlaying;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Buttons.UCJinglePlayerButton ucJinglePlayerButton5;
        private Buttons.UCJinglePlayerButton ucJinglePlayerButton3;
        private Buttons.UCJinglePlayerButton ucJinglePlayerButton2;
        private Buttons.UCJinglePlayerButton ucJinglePlayerButton1;
        private PerpetuumSoft.Widgets.DigitalLED DigitalLEDMs;
        private Buttons.UCJinglePlayerButton ucJinglePlayerButton4;
    }
}
