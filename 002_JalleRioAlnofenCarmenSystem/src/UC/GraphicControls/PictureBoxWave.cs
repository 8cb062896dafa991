using System.Drawing;
using System.Windows.Forms;

namespace JalleRio.Alnofen.CarmenSystem.UC.GraphicControls;

/// <summary>Picturebox that's used to render the audio wave.</summary>
public class PictureBoxWave : PictureBox
{
    /// <summary>Audio wave PictureBox</summary>
    public PictureBoxWave()
    {
        // A black background keeps the area behind a drawn waveform dark before and between
        // redraws.
        BackColor = Color.Black;
    }
}
