using System.Drawing;

namespace JalleRio.Alnofen.CarmenSystem.MixEditor3.Theme
{
    /// <summary>
    /// Colours of one wave track (spoor) of the mix editor: its wave line, its fade line and its text.
    /// </summary>
    public class ThemeWaveSpoor
    {
        public Color ColorLine { get; set; }
        public Color FadeLine { get; set; }
        public Brush TextColor { get; set; }
    }
}
