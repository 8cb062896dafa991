using System;
using System.Drawing;
using System.Windows.Forms;

namespace JalleRio.Alnofen.CarmenSystem.UC.Players
{
    public partial class UCJingleSequencerButton : UserControl
    {
        public UCJingleSequencerButton()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
            Paint += UCJingleSequencerButton_Paint;
        }

        /// <summary>
        /// Indicates that the next jingle included in the playlist will start playing continuosly.
        /// </summary>
        public bool ContinuePlayEnabled
        {
            get;
            // Setting this from outside leaves the strip's colour unchanged until the control next
            // repaints.
            set;
        }        

        private void buttonX2_Click(object sender, EventArgs e)
        {
            ContinuePlayEnabled = !ContinuePlayEnabled;
            // Recolours the strip at once. Passing null for e means the Paint handler must never
            // read it.
            UCJingleSequencerButton_Paint(this, null);
        }

        private void UCJingleSequencerButton_Paint(object sender, PaintEventArgs e)
        {
            pictureBox3.BackColor = ContinuePlayEnabled ? Color.Yellow : Color.Black;
        }
    }
}
