/*
 * Status indicator that shows one of three states in a small area: a running circular progress, an
 * OK image or an error image. Each Show method sets all three indicators, so whatever an earlier
 * call showed is replaced.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace JalleRio.Alnofen.CarmenSystem.CarmenStartupAndInit
{
    public class PicturesOfActionUC : UserControl
    {
        private IContainer components;
        private DevComponents.DotNetBar.Controls.CircularProgress circularProgress1;
        private PictureBox pictureBoxOk;
        private PictureBox pictureBoxError;

        public PicturesOfActionUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hides both pictures and starts the spinner.
        /// </summary>
        public void ShowCircularProgress()
        {
            pictureBoxError.Visible = false;
            pictureBoxOk.Visible = false;
            circularProgress1.IsRunning = true;
        }

        public void ShowOK()
        {
            pictureBoxError.Visible = false;
            pictureBoxOk.Visible = true;
            circularProgress1.IsRunning = false;
        }

        /// <summary>
        /// Both pictures sit at (8,0), so only one is shown at a time; this method stops the
        /// spinner but does not change its visibility.
        /// </summary>
        public void ShowError()
        {
            pictureBoxError.Visible = true;
            pictureBoxOk.Visible = false;
            circularProgress1.IsRunning = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both pictures start hidden, so no image shows until a Show method is called.
        /// </summary>
        private void InitializeComponent()
        {
            this.circularProgress1 = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.pictureBoxError = new PictureBox();
            this.pictureBoxOk = new PictureBox();
            ((ISupportInitialize)(this.pictureBoxError)).BeginInit();
            ((ISupportInitialize)(this.pictureBoxOk)).BeginInit();
            this.SuspendLayout();
            // 
            // circularProgress1
            // 
            this.circularProgress1.BackgroundStyle.Class = "";
            this.circularProgress1.BackgroundStyle.CornerType = eCornerType.Square;
            this.circularProgress1.Location = new Point(0, 0);
            this.circularProgress1.Name = "circularProgress1";
            this.circularProgress1.Size = new Size(42, 23);
            this.circularProgress1.Style = eDotNetBarStyle.OfficeXP;
            this.circularProgress1.TabIndex = 0;
            this.circularProgress1.TabStop = false;
            // 
            // pictureBoxError
            // 
            this.pictureBoxError.Image = global::JalleRio.Alnofen.CarmenSystem.Properties.Resources.Delete1;
            this.pictureBoxError.Location = new Point(8, 0);
            this.pictureBoxError.Name = "pictureBoxError";
            this.pictureBoxError.Size = new Size(24, 24);
            this.pictureBoxError.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBoxError.TabIndex = 2;
            this.pictureBoxError.TabStop = false;
            this.pictureBoxError.Visible = false;
            // 
            // pictureBoxOk
            // 
            this.pictureBoxOk.Image = global::JalleRio.Alnofen.CarmenSystem.Properties.Resources.OK;
            this.pictureBoxOk.Location = new Point(8, 0);
            this.pictureBoxOk.Name = "pictureBoxOk";
            this.pictureBoxOk.Size = new Size(24, 24);
            this.pictureBoxOk.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBoxOk.TabIndex = 1;
            this.pictureBoxOk.TabStop = false;
            this.pictureBoxOk.Visible = false;
            // 
            // PicturesOfActionUC
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pictureBoxError);
            this.Controls.Add(this.pictureBoxOk);
            this.Controls.Add(this.circularProgress1);
            this.Name = "PicturesOfActionUC";
            this.Size = new Size(41, 26);
            ((ISupportInitialize)(this.pictureBoxError)).EndInit();
            ((ISupportInitialize)(this.pictureBoxOk)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
