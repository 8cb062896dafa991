/*
 * Shows one of eight image buttons inside a single user control, picked through the Type property.
 * Each choice has its own panel holding a picture box, and setting Type hides every panel and then
 * shows the matching one. Each picture box swaps to a hot image on mouse enter and back to a
 * normal image on leave. Every click is reported through the one Click event, whatever the current
 * type.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JalleRio.Alnofen.CarmenSystem.UC.Buttons
{
    public partial class UCJinglePlayerButton : UserControl
    {

        /// <summary>
        /// Each picture box click handler below raises this with the control as sender and null
        /// args, so subscribers must not read the args. The picture boxes fill their panels, so
        /// this event is how hosts hear about clicks on them.
        /// </summary>
        public event EventHandler Click;

        public UCJinglePlayerButton()
        {
            InitializeComponent();

            // Outside design mode, each direct child whose exact type is Panel is stretched over
            // the whole control, so the one visible panel fills it. In the designer the panels
            // keep their scattered positions. The exact-type test matches all eight designer
            // panels but would skip a Panel subclass.
            if (!DesignMode)
                foreach (Control c in Controls)
                {
                    if (c.GetType() == typeof(Panel))
                    {
                        c.Dock = System.Windows.Forms.DockStyle.Fill;
                    }

                }


        }

        public enum TypeEnum : int
        {
            Cue,
            Play,
            Stop,
            Pause,
            Eject,
            Back,
            Forward,
            ArrowRight
        }

        /// <summary>
        /// The initializer bypasses the Type setter, and the designer creates every panel hidden,
        /// so nothing shows until Type is assigned.
        /// </summary>
        private TypeEnum _type = TypeEnum.Play;

        [Browsable(true)]
        public TypeEnum Type
        {
            get { return _type; }
            set
            {
                _type = value;

                // Hiding everything first leaves at most one panel visible after the switch.
                foreach (Control c in Controls)
                {
                    if (c.GetType() == typeof(Panel))
                    {
                        c.Visible = false;
                    }

                }

                // Example: setting Type to Stop hides all eight panels, then shows panelStop,
                // which holds pictureBox3. A value outside the enum, such as (TypeEnum)9, falls to
                // default and leaves every panel hidden.
                switch (_type)
                {
                    case TypeEnum.Play:
                        panelPlay.Visible = true;
                        break;
                    case TypeEnum.Stop:
                        panelStop.Visible = true;
                        break;
                    case TypeEnum.Eject:
                        panelEject.Visible = true;
                        break;
                    case TypeEnum.Cue:
                        panelCue.Visible = true;
                        break;
                    case TypeEnum.Pause:
                        panelPause.Visible = true;
                        break;
                    case TypeEnum.Back:
                        panelBack.Visible = true;
                        break;
                    case TypeEnum.Forward:
                        panelForward.Visible = true;
                        break;
                    case TypeEnum.ArrowRight:
                        panelArrowRight.Visible = true;
                        break;
                    default:
                        break;
                }
            }
        }

        #region CUE


        /// <summary>
        /// The hover images here come from the SeekBack resources, while the starting image is
        /// loaded from the control's resource file.
        /// </summary>
        private void picboxCue_MouseEnter(object sender, EventArgs e)
        {
            picboxCue.Image = Properties.Resources.SeekBackHot;
        }

        private void picboxCue_MouseLeave(object sender, EventArgs e)
        {
            picboxCue.Image = Properties.Resources.SeekBackNormal;
        }

        /// <summary>
        /// Every click handler below works the same way: it raises Click only if there is a
        /// subscriber. A host can tell which button was pressed only by reading Type.
        /// </summary>
        private void picboxCue_Click(object sender, EventArgs e)
        {
            if (Click != null)
                Click(this, null);
        }
        #endregion

        #region PLAY

        private void picboxPlay_Click(object sender, EventArgs e)
        {
            if (Click != null)
                Click(this, null);
        }

        private void picboxPlay_MouseEnter(object sender, EventArgs e)
        {
            picboxPlay.Image = Properties.Resources.Play1Hot;
        }

        private void picboxPlay_MouseLeave(object sender, EventArgs e)
        {
            picboxPlay.Image = Properties.Resources.Play1Normal;
        }

        #endregion

        #region EJECT

        private void picboxEject_Click(object sender, EventArgs e)
        {
            if (Click != null)
                Click(this, null);
        }

        private void picboxEject_MouseEnter(object sender, EventArgs e)
        {
            picboxEject.Image = Properties.Resources.EjectHot;
        }

        private void picboxEject_MouseLeave(object sender, EventArgs e)
        {
            picboxEject.Image = Properties.Resources.EjectNormal;
        }

        #endregion

        #region PAUSE

        /// <summary>
        /// pictureBox4 is the picture box inside panelPause, so this region serves the Pause type.
        /// </summary>
        private void pictureBox4_Click(object sender, EventArgs e)
        {
            if (Click != null)
                Click(this, null);
        }

        private void pictureBox4_MouseEnter(object sender, EventArgs e)
        {
            pictureBox4.Image = Properties.Resources.PauseHot;
        }

        private void pictureBox4_MouseLeave(object sender, EventArgs e)
        {
            pictureBox4.Image = Properties.Resources.PauseNormal;
        }

        #endregion

        #region STOP

        /// <summary>
        /// pictureBox3 sits inside panelStop, so this region serves the Stop type.
        /// </summary>
        private void pictureBox3_Click(object sender, EventArgs e)
        {
            if (Click != null)
                Click(this, null);
        }

        private void pictureBox3_MouseEnter(object sender, EventArgs e)
        {
            pictureBox3.Image = Properties.Resources.Stop1Hot;
        }

        private void pictureBox3_MouseLeave(object sender, EventArgs e)
        {
            pictureBox3.Image = Properties.Resources.Stop1Normal;
        }
        #endregion

        #region BACKWARD

        /// <summary>
        /// This is wired to picboxBackward's Click despite its panel-style name; panelBack itself
        /// has no handler.
        /// </summary>
        private void panelBackward_Click(object sender, EventArgs e)
        {
            if (Click != null)
                Click(this, null);
        }

        /// <summary>
        /// This is also attached to picboxBackward, not to the panel.
        /// </summary>
        private void panelBackward_MouseEnter(object sender, EventArgs e)
        {
            picboxBackward.Image = Properties.Resources.SkanBackHot;
        }

        private void picboxBackward_MouseLeave(object sender, EventArgs e)
        {
            picboxBackward.Image = Properties.Resources.SkanBackNormal;
        }
        #endregion

        #region FORWARD
        private void picboxForward_Click(object sender, EventArgs e)
        {
            if (Click != null)
                Click(this, null);
        }

        private void picboxForward_MouseEnter(object sender, EventArgs e)
        {
            picboxForward.Image = Properties.Resources.SkanForwardHot;
        }

        private void picboxForward_MouseLeave(object sender, EventArgs e)
        {
            picboxForward.Image = Properties.Resources.SkanForwardNormal;
        }
        #endregion
        #region ARROW RIGHT
        /// <summary>
        /// ArrowRight uses the PlayModeStandard images for both its normal and hot states.
        /// </summary>
        private void picboxArrowRight_Click(object sender, EventArgs e)
        {
            if (Click != null)
                Click(this, null);
        }

        private void picboxArrowRight_MouseEnter(object sender, EventArgs e)
        {
            picboxArrowRight.Image = Properties.Resources.PlayModeStandardHot;
        }

        private void picboxArrowRight_MouseLeave(object sender, EventArgs e)
        {
            picboxArrowRight.Image = Properties.Resources.PlayModeStandardNormal;
        }
        #endregion
    }
}
