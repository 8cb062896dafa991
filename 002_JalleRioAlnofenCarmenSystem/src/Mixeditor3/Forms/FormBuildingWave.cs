/*
 * A small fixed-size dialog with no icon and no minimize or maximize box shows an image, a
 * progress bar, an overall percentage and a status line. A worker reports progress by passing
 * BuildingWaveBusyData snapshots to SetStatus, which moves each update onto the form's own thread.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using JalleRio.Alnofen.CarmenSystem.Core;
using JalleRio.Alnofen.CarmenSystem.Mixeditor3.UC;
using System.ComponentModel;
using System.Windows.Forms;

namespace JalleRio.Alnofen.CarmenSystem.Mixeditor3.Forms
{
    public class FormBuildingWave : Office2007Form
    {
        private IContainer components;

        private ProgressBarX ProgressBarStatus;

        private LabelX lblStatus;

        private LabelX lblPercentage;

        private PictureBox pictureBox1;

        public FormBuildingWave()
        {
            InitializeComponent();
        }

        public void SetStatus(BuildingWaveBusyData nBusyData)
        {
            // Invoke runs the update on the thread that created the form and blocks the caller
            // until it finishes, so the form's window handle must already exist when SetStatus is
            // called.
            Invoke(new MethodInvoker(() =>
            {
                ProgressBarStatus.Value = (int)nBusyData.TotalPercentage;
                lblPercentage.Text = $"{nBusyData.TotalPercentage}%";

                // The item's own percentage is appended only when it is strictly between 0 and
                // 100. For example, item "Peaks" at 40 shows "Peaks...40%", while at 0 or 100 only
                // "Peaks" is shown.
                if (nBusyData.PercentageCountPeak > 0 && nBusyData.PercentageCountPeak < 100)
                {
                    lblStatus.Text = $"{nBusyData.Item}...{nBusyData.PercentageCountPeak}%";
                }
                else
                {
                    lblStatus.Text = nBusyData.Item;
                }
            }));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ProgressBarStatus = new DevComponents.DotNetBar.Controls.ProgressBarX();
            lblStatus = new DevComponents.DotNetBar.LabelX();
            lblPercentage = new DevComponents.DotNetBar.LabelX();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            SuspendLayout();
            // ProgressBarStatus
            ProgressBarStatus.BackgroundStyle.Class = "";
            ProgressBarStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ProgressBarStatus.Location = new System.Drawing.Point(92, 12);
            ProgressBarStatus.Name = "ProgressBarStatus";
            ProgressBarStatus.Size = new System.Drawing.Size(225, 23);
            ProgressBarStatus.TabIndex = 0;
            ProgressBarStatus.Text = "progressBarX1";
            // lblStatus
            lblStatus.BackgroundStyle.Class = "";
            lblStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblStatus.Location = new System.Drawing.Point(92, 41);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new System.Drawing.Size(225, 23);
            lblStatus.TabIndex = 1;
            lblStatus.Text = "Inlezen gegevens...";
            // lblPercentage
            lblPercentage.BackgroundStyle.Class = "";
            lblPercentage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblPercentage.Location = new System.Drawing.Point(323, 12);
            lblPercentage.Name = "lblPercentage";
            lblPercentage.Size = new System.Drawing.Size(54, 23);
            lblPercentage.TabIndex = 2;
            lblPercentage.Text = "0%";
            // pictureBox1
            pictureBox1.Image = global::JalleRio.Alnofen.CarmenSystem.Properties.Resources.mixeditor;
            pictureBox1.Location = new System.Drawing.Point(12, 12);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(52, 52);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 3;
            pictureBox1.TabStop = false;
            // FormBuildingWave
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(383, 81);
            Controls.Add(pictureBox1);
            Controls.Add(lblPercentage);
            Controls.Add(lblStatus);
            Controls.Add(ProgressBarStatus);
            DoubleBuffered = true;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormBuildingWave";
            ShowIcon = false;
            Text = "Even geduld...";
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            ResumeLayout(false);
        }
    }
}
