using Alnofen.DataModel.Interfaces;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using JalleRio.Alnofen.CarmenSystem.Audio.Player;
using JalleRio.Alnofen.CarmenSystem.Modules;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JalleRio.Alnofen.CarmenSystem.UC.Players
{
    /// <summary>
    /// Player of the automaat: the server loads and plays the server playlist's items in it; it
    /// shows the playing item, its remaining time and its progress.
    /// </summary>
    public class UCAutomaatPlayer : UCPlayerAbstract
    {
        private readonly LabelX lblTitle = new LabelX { Dock = DockStyle.Top, Height = 20 };
        private readonly LabelX lblTime = new LabelX { Dock = DockStyle.Top, Height = 20 };
        private readonly ProgressBarX ProgressBarPlaying = new ProgressBarX { Dock = DockStyle.Top, Height = 8 };

        public UCAutomaatPlayer()
        {
            Controls.AddRange(new Control[] { ProgressBarPlaying, lblTime, lblTitle });
            Height = 50;
        }

        public override List<IAudioItem> AudioItemToLoad { get; set; }

        public override bool IsFeedOnly { get; set; }

        public override void InitControl()
        {
            GetCarmenAudioPlayer.SetTimeLabel(lblTime, PlayerData.DigitalLEDShowTypeEnum.MMSS, PlayerData.ShowEmptyLabelEnum.Lines);
            GetCarmenAudioPlayer.SetProgressBar(ProgressBarPlaying);
            GetCarmenAudioPlayer.CarmenAudioPlayer_SoundPlaying += (sender, deck, caf, start) => BeginInvokeIfCreated(() => lblTitle.Text = caf.AudioItem?.ToString() ?? caf.ToString());
        }

        public override void InitCarmenAudioPlayer()
        {
            GetCarmenAudioPlayer.Init(ModulesEnum.Server);
        }

        /// <summary>
        /// Runs the action on the control's thread once the control has a window.
        /// </summary>
        protected void BeginInvokeIfCreated(MethodInvoker pAction)
        {
            if (IsHandleCreated) BeginInvoke(pAction);
        }
    }
}
