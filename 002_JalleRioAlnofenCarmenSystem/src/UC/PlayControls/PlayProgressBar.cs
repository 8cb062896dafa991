/*
 * Shows playback progress on a slider and lets the user seek with it. The owner pushes the
 * position through CurrentPosition and sets the range through Duration. While the left mouse
 * button is held on the slider, incoming positions are ignored so they don't fight the drag. On
 * release the slider's value is sent through ValueChangedPlayPositionEvent, and positions are
 * accepted again after that.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;


namespace JalleRio.Alnofen.CarmenSystem.UC.PlayControls
{
    public class PlayProgressBar : UserControl
    {
        /// <summary>
        /// True between a left-button press and the matching release on the slider.
        /// </summary>
        private bool _userBusyChangePosition = false;
        /// <summary>
        /// Only stored for the owner to read back; it stays -1 until set.
        /// </summary>
        private short _playerid = -1;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private PerpetuumSoft.Widgets.AdvancedSlider ProgressSlider;

        public PlayProgressBar()
        {
            InitializeComponent();
            // Positions run from 0 up to Duration.
            this.ProgressSlider.Minimum = 0;
        }

        public int CurrentPosition
        {
            set
            {
                // Player updates are dropped during a drag, so the thumb stays where the user
                // holds it.
                if (_userBusyChangePosition)
                    return;

                this.ProgressSlider.Value = value;
            }
        }
        /// <summary>
        /// Maps straight to the slider's Maximum, in the same units as CurrentPosition.
        /// </summary>
        public int Duration
        {
            get
            {
                return this.ProgressSlider.Maximum;
            }
            set
            {
                this.ProgressSlider.Maximum = value;
            }
        }

        /// <summary>
        /// Disabling the slider turns off seeking by the user.
        /// </summary>
        [Browsable(true), Description("User can change play position by this.")]
        public bool UserCanChangePosition
        {
            get
            {
                return this.ProgressSlider.Enabled;
            }
            set
            {
                this.ProgressSlider.Enabled = value;
            }
        }
        public short PlayerId
        {
            get
            {
                return this._playerid;
            }
            set
            {
                this._playerid = value;
            }
        }

        private void ProgressSlider_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                _userBusyChangePosition = true;
            }
        }

        private void ProgressSlider_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Only a release that follows a left press on the slider raises the event.
                if (!_userBusyChangePosition)
                    return;

                // The event is raised before the flag is cleared, so position updates that arrive
                // while handlers run are still ignored.
                if (ValueChangedPlayPositionEvent != null)
                    ValueChangedPlayPositionEvent(this, this.ProgressSlider.Value);

                _userBusyChangePosition = false;
            }
        }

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
        private void InitializeComponent() {
            this.ProgressSlider = new PerpetuumSoft.Widgets.AdvancedSlider();
            this.SuspendLayout();
            // 
            // ProgressSlider
            // 
            this.ProgressSlider.ActiveBarColor = System.Drawing.Color.SteelBlue;
            this.ProgressSlider.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Flat;
            this.ProgressSlider.DangerColor = System.Drawing.Color.Black;
            this.ProgressSlider.DangerValue = 100;
            this.ProgressSlider.Dock = System.Windows.Forms.DockStyle.Top;
            this.ProgressSlider.InactiveLedColor = System.Drawing.Color.Gray;
            this.ProgressSlider.Labels = new string[0];
            this.ProgressSlider.LabelsPosition = PerpetuumSoft.Widgets.SliderElementsPosition.Left;
            this.ProgressSlider.Location = new System.Drawing.Point(0, 0);
            this.ProgressSlider.Maximum = 0;
            this.ProgressSlider.Name = "ProgressSlider";
            this.ProgressSlider.Size = new System.Drawing.Size(354, 25);
            this.ProgressSlider.SliderSize = new System.Drawing.Size(5, 15);
            this.ProgressSlider.StringRegKey = "{YOUR_REGISTRATION_KEY}";
            this.ProgressSlider.TabIndex = 0;
            this.ProgressSlider.TicksCount = 1;
            this.ProgressSlider.TicksLenght = 1;
            this.ProgressSlider.WarningValue = 100;
            this.ProgressSlider.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ProgressSlider_MouseDown);
            this.ProgressSlider.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ProgressSlider_MouseUp);
            // 
            // PlayProgressBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.ProgressSlider);
            this.Name = "PlayProgressBar";
            this.Size = new System.Drawing.Size(354, 26);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Handlers receive this control and the slider value the user chose.
        /// </summary>
        public event ValueChangedPlayPositionDelegate ValueChangedPlayPositionEvent;

    }
}
