using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JalleRio.Alnofen.CarmenSystem.UC.Players
{
    partial class UCJingleSequencerButton
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds non-visual components. A false
            // disposing means a finalizer call, so managed objects are left alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call disposes the child controls, including the strip and the button.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            pictureBox3 = new System.Windows.Forms.PictureBox();
            ucJinglePlayerButton1 = new JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton();
            ((System.ComponentModel.ISupportInitialize)pictureBox3).BeginInit();
            SuspendLayout();
            // 
            // pictureBox3
            // 
            pictureBox3.BackColor = System.Drawing.Color.Black;
            pictureBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pictureBox3.Dock = System.Windows.Forms.DockStyle.Top;
            pictureBox3.Location = new System.Drawing.Point(0, 0);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new System.Drawing.Size(70, 13);
            pictureBox3.TabIndex = 124;
            pictureBox3.TabStop = false;
            // 
            // ucJinglePlayerButton1
            // 
            ucJinglePlayerButton1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ucJinglePlayerButton1.Location = new System.Drawing.Point(0, 14);
            ucJinglePlayerButton1.Name = "ucJinglePlayerButton1";
            ucJinglePlayerButton1.Size = new System.Drawing.Size(70, 36);
            ucJinglePlayerButton1.TabIndex = 125;
            ucJinglePlayerButton1.Type = JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton.TypeEnum.ArrowRight;
            ucJinglePlayerButton1.Click += buttonX2_Click;
            // 
            // UCJingleSequencerButton
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(ucJinglePlayerButton1);
            Controls.Add(pictureBox3);
            Name = "UCJingleSequencerButton";
            Size = new System.Drawing.Size(70, 50);
            ((System.ComponentModel.ISupportInitialize)pictureBox3).EndInit();
            ResumeLayout(false);

        }

        #endregion

        private PictureBox pictureBox3;
        private JalleRio.Alnofen.CarmenSystem.UC.Buttons.UCJinglePlayerButton ucJinglePlayerButton1;
    }
}
