using Alnofen.DataModel.Interfaces;
using DevComponents.DotNetBar;
using JalleRio.Alnofen.CarmenSystem.Audio.Player;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JalleRio.Alnofen.CarmenSystem.UC.Players
{
    /// <summary>
    /// Player of a feed (an outside source on an input): the server loads the feed whose number is
    /// the PlayerID and opens and closes it; it shows the feed and whether it is open.
    /// </summary>
    public class UCFeed : UCAutomaatPlayer
    {
        private readonly LabelX lblFeed = new LabelX { Dock = DockStyle.Top, Height = 20 };

        public UCFeed()
        {
            Controls.Add(lblFeed);
        }

        public override void InitControl()
        {
            base.InitControl();
            GetCarmenAudioPlayer.CarmenAudioPlayer_SoundPlaying += (sender, deck, caf, start) => ShowStatus(caf);
            GetCarmenAudioPlayer.CarmenAudioPlayer_SoundStopped += (sender, deck, caf) => ShowStatus(caf);
        }

        private void ShowStatus(CarmenAudioFile pCarmenAudioFile)
        {
            BeginInvokeIfCreated(() => lblFeed.Text = string.Format("{0}: {1}", pCarmenAudioFile.FeedPlay?.ToString() ?? "Feed " + PlayerID, GetCarmenAudioPlayer.GetSetFeedStatus));
        }
    }
}
