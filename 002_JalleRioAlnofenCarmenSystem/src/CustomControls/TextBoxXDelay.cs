using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace JalleRio.Alnofen.CarmenSystem.CustomControls
{
    /// <summary>
    /// A text box that raises TextChanged only once the typing has paused for Delay milliseconds,
    /// so a search does not run on every key.
    /// </summary>
    public class TextBoxXDelay : TextBoxX
    {
        private readonly Timer _timer = new Timer { Interval = 500 };

        public TextBoxXDelay()
        {
            _timer.Tick += (s, e) => { _timer.Stop(); base.OnTextChanged(EventArgs.Empty); };
        }

        public int Delay
        {
            get { return _timer.Interval; }
            set { _timer.Interval = value; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            _timer.Stop();
            _timer.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
