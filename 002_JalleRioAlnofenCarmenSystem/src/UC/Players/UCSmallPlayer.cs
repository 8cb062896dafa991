/*
 * Fixed 124 by 36 pixel user control that shows play time on two LED digit displays, a wide one
 * starting as 0:00:00 and a narrow one starting as 000. Init can be reached from OnLoad or from
 * InitControl. It starts GetCarmenAudioPlayer for the Automaat module and hands it both displays,
 * and it does this once per instance. The control loads no items itself: AudioItemToLoad reads as
 * null and ignores assignments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PerpetuumSoft.Widgets;
using JalleRio.Alnofen.CarmenSystem.Audio.Player;
using JalleRio.Alnofen.CarmenSystem.Modules;
using JalleRio.Alnofen.CarmenSystem.UC.GraphicControls;

namespace JalleRio.Alnofen.CarmenSystem.UC.Players;

/// <summary>Player that can play back one audio sound at a time.</summary>
public class UCSmallPlayer : UCPlayerAbstract
{
    private bool _disposed;
    /// <summary>
    /// Set only after the player is initialised and the displays are bound, so a later call to Init
    /// from OnLoad or InitControl does nothing.
    /// </summary>
    private bool _isinit;

    /// <summary>Required designer variable.</summary>
    private IContainer components;

    private DigitalLED DigitalLedPlayTimeMs;
    private DigitalLED DigitalLedPlayTime;

    /// <summary>Player that can play back one audio sound at a time.</summary>
    public UCSmallPlayer()
    {
        InitializeComponent();

        Font = new Font(FontFamily.GenericSansSerif, 8.25f);
    }

    /// <summary>Raises the System.Windows.Forms.UserControl.Load event.</summary>
    /// <param name="e">An System.EventArgs that contains the event data.</param>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        // Initialize ...
        Init();
    }

    public override bool IsFeedOnly { get; set; }

    public override List<global::Alnofen.DataModel.Interfaces.IAudioItem> AudioItemToLoad
    {
        get => null;
        set { }
    }

    public override void InitControl() => Init();

    /// <summary>The initializer.</summary>
    public void Init()
    {
        if (!_isinit)
        {
            // Init module
            GetCarmenAudioPlayer.Init(ModulesEnum.Automaat);

            GetCarmenAudioPlayer.SetDigitalLEDControls(DigitalLedPlayTime,
                DigitalLedPlayTimeMs,
                PlayerData.DigitalLEDShowTypeEnum.HMMSS,
                PlayerData.ShowEmptyLabelEnum.Zeros);

            _isinit = true;
        }
    }

    public override void InitCarmenAudioPlayer()
    {
    }

    /// <summary>Clean up any resources being used.</summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        // Repeated Dispose calls return here, so the container and the base control are released
        // only once.
        if (_disposed) return;
        if (disposing) components?.Dispose();
        base.Dispose(disposing);
        _disposed = true;
    }

    #region Windows Form Designer generated code

    /// <summary>Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
    private void InitializeComponent()
    {
        DigitalLedPlayTimeMs = new DigitalLED();
        DigitalLedPlayTime = new DigitalLED();
        SuspendLayout();
        // 
        // DigitalLedPlayTimeMs
        // 
        DigitalLedPlayTimeMs.BackColor = Color.Black;
        DigitalLedPlayTimeMs.Bevel.Style = BevelStyle.Flat;
        DigitalLedPlayTimeMs.Digits.ActiveColor = Color.Yellow;
        DigitalLedPlayTimeMs.Digits.DigitHeight = 12;
        DigitalLedPlayTimeMs.Digits.DigitWidth = 6;
        DigitalLedPlayTimeMs.Digits.InactiveColor = Color.Black;
        DigitalLedPlayTimeMs.Digits.SegmentSpace = 0;
        DigitalLedPlayTimeMs.Location = new Point(89, 1);
        DigitalLedPlayTimeMs.Name = "DigitalLedPlayTimeMs";
        DigitalLedPlayTimeMs.Size = new Size(35, 35);
        DigitalLedPlayTimeMs.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
        DigitalLedPlayTimeMs.TabIndex = 27;
        DigitalLedPlayTimeMs.Text = "000";
        // 
        // DigitalLedPlayTime
        // 
        DigitalLedPlayTime.BackColor = Color.Black;
        DigitalLedPlayTime.Bevel.Style = BevelStyle.Flat;
        DigitalLedPlayTime.Digits.ActiveColor = Color.Yellow;
        DigitalLedPlayTime.Digits.InactiveColor = Color.Black;
        DigitalLedPlayTime.Location = new Point(1, 1);
        DigitalLedPlayTime.Name = "DigitalLedPlayTime";
        DigitalLedPlayTime.Size = new Size(95, 35);
        DigitalLedPlayTime.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
        DigitalLedPlayTime.TabIndex = 26;
        DigitalLedPlayTime.Text = "0:00:00";
        // 
        // UCSmallPlayer
        // 
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(DigitalLedPlayTimeMs);
        Controls.Add(DigitalLedPlayTime);
        DoubleBuffered = true;
        MaximumSize = new Size(124, 36);
        MinimumSize = new Size(124, 36);
        Name = "UCSmallPlayer";
        Size = new Size(124, 36);
        ResumeLayout(false);
    }

    #endregion
}
