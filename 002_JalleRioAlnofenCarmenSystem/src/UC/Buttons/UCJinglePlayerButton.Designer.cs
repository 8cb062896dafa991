namespace JalleRio.Alnofen.CarmenSystem.UC.Buttons
{
    partial class UCJinglePlayerButton
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCJinglePlayerButton));
            this.panelPause = new System.Windows.Forms.Panel();
            this.panelEject = new System.Windows.Forms.Panel();
            this.panelStop = new System.Windows.Forms.Panel();
            this.panelPlay = new System.Windows.Forms.Panel();
            this.panelCue = new System.Windows.Forms.Panel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelForward = new System.Windows.Forms.Panel();
            this.panelArrowRight = new System.Windows.Forms.Panel();
            this.picboxArrowRight = new System.Windows.Forms.PictureBox();
            this.picboxForward = new System.Windows.Forms.PictureBox();
            this.picboxBackward = new System.Windows.Forms.PictureBox();
            this.picboxCue = new System.Windows.Forms.PictureBox();
            this.picboxEject = new System.Windows.Forms.PictureBox();
            this.picboxPlay = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.panelPause.SuspendLayout();
            this.panelEject.SuspendLayout();
            this.panelStop.SuspendLayout();
            this.panelPlay.SuspendLayout();
            this.panelCue.SuspendLayout();
            this.panelBack.SuspendLayout();
            this.panelForward.SuspendLayout();
            this.panelArrowRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picboxArrowRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxForward)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxBackward)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxCue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxEject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxPlay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // panelPause
            // 
            this.panelPause.Controls.Add(this.pictureBox4);
            this.panelPause.Location = new System.Drawing.Point(57, 114);
            this.panelPause.Name = "panelPause";
            this.panelPause.Size = new System.Drawing.Size(158, 68);
            this.panelPause.TabIndex = 18;
            this.panelPause.Visible = false;
            // 
            // panelEject
            // 
            this.panelEject.Controls.Add(this.picboxEject);
            this.panelEject.Location = new System.Drawing.Point(194, 80);
            this.panelEject.Name = "panelEject";
            this.panelEject.Size = new System.Drawing.Size(108, 76);
            this.panelEject.TabIndex = 3;
            this.panelEject.Visible = false;
            // 
            // panelStop
            // 
            this.panelStop.Controls.Add(this.pictureBox3);
            this.panelStop.Location = new System.Drawing.Point(94, 206);
            this.panelStop.Name = "panelStop";
            this.panelStop.Size = new System.Drawing.Size(121, 48);
            this.panelStop.TabIndex = 17;
            this.panelStop.Visible = false;
            // 
            // panelPlay
            // 
            this.panelPlay.Controls.Add(this.picboxPlay);
            this.panelPlay.Location = new System.Drawing.Point(334, 16);
            this.panelPlay.Name = "panelPlay";
            this.panelPlay.Size = new System.Drawing.Size(158, 68);
            this.panelPlay.TabIndex = 1;
            this.panelPlay.Visible = false;
            // 
            // panelCue
            // 
            this.panelCue.Controls.Add(this.picboxCue);
            this.panelCue.Location = new System.Drawing.Point(18, 16);
            this.panelCue.Name = "panelCue";
            this.panelCue.Size = new System.Drawing.Size(158, 68);
            this.panelCue.TabIndex = 2;
            this.panelCue.Visible = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "CueMouseOver");
            this.imageList1.Images.SetKeyName(1, "CueNormal");
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.picboxBackward);
            this.panelBack.Location = new System.Drawing.Point(346, 114);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(158, 68);
            this.panelBack.TabIndex = 20;
            this.panelBack.Visible = false;
            // 
            // panelForward
            // 
            this.panelForward.Controls.Add(this.picboxForward);
            this.panelForward.Location = new System.Drawing.Point(232, 162);
            this.panelForward.Name = "panelForward";
            this.panelForward.Size = new System.Drawing.Size(158, 68);
            this.panelForward.TabIndex = 21;
            this.panelForward.Visible = false;
            // 
            // panelArrowRight
            // 
            this.panelArrowRight.Controls.Add(this.picboxArrowRight);
            this.panelArrowRight.Location = new System.Drawing.Point(396, 206);
            this.panelArrowRight.Name = "panelArrowRight";
            this.panelArrowRight.Size = new System.Drawing.Size(158, 68);
            this.panelArrowRight.TabIndex = 22;
            this.panelArrowRight.Visible = false;
            // 
            // picboxArrowRight
            // 
            this.picboxArrowRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picboxArrowRight.Image = global::JalleRio.Alnofen.CarmenSystem.Properties.Resources.PlayModeStandardNormal;
            this.picboxArrowRight.Location = new System.Drawing.Point(0, 0);
            this.picboxArrowRight.Name = "picboxArrowRight";
            this.picboxArrowRight.Size = new System.Drawing.Size(158, 68);
            this.picboxArrowRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picboxArrowRight.TabIndex = 19;
            this.picboxArrowRight.TabStop = false;
            this.picboxArrowRight.MouseLeave += new System.EventHandler(this.picboxArrowRight_MouseLeave);
            this.picboxArrowRight.Click += new System.EventHandler(this.picboxArrowRight_Click);
            this.picboxArrowRight.MouseEnter += new System.EventHandler(this.picboxArrowRight_MouseEnter);
            // 
            // picboxForward
            // 
            this.picboxForward.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picboxForward.Image = global::JalleRio.Alnofen.CarmenSystem.Properties.Resources.SkanForwardNormal;
            this.picboxForward.Location = new System.Drawing.Point(0, 0);
            this.picboxForward.Name = "picboxForward";
            this.picboxForward.Size = new System.Drawing.Size(158, 68);
            this.picboxForward.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picboxForward.TabIndex = 19;
            this.picboxForward.TabStop = false;
            this.picboxForward.MouseLeave += new System.EventHandler(this.picboxForward_MouseLeave);
            this.picboxForward.Click += new System.EventHandler(this.picboxForward_Click);
            this.picboxForward.MouseEnter += new System.EventHandler(this.picboxForward_MouseEnter);
            // 
            // picboxBackward
            // 
            this.picboxBackward.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picboxBackward.Image = global::JalleRio.Alnofen.CarmenSystem.Properties.Resources.SkanBackNormal;
            this.picboxBackward.Location = new System.Drawing.Point(0, 0);
            this.picboxBackward.Name = "picboxBackward";
            this.picboxBackward.Size = new System.Drawing.Size(158, 68);
            this.picboxBackward.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picboxBackward.TabIndex = 19;
            this.picboxBackward.TabStop = false;
            this.picboxBackward.MouseLeave += new System.EventHandler(this.picboxBackward_MouseLeave);
            this.picboxBackward.Click += new System.EventHandler(this.panelBackward_Click);
            this.picboxBackward.MouseEnter += new System.EventHandler(this.panelBackward_MouseEnter);
            // 
            // picboxCue
            // 
            this.picboxCue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picboxCue.Image = ((System.Drawing.Image)(resources.GetObject("picboxCue.Image")));
            this.picboxCue.Location = new System.Drawing.Point(0, 0);
            this.picboxCue.Name = "picboxCue";
            this.picboxCue.Size = new System.Drawing.Size(158, 68);
            this.picboxCue.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picboxCue.TabIndex = 20;
            this.picboxCue.TabStop = false;
            this.picboxCue.MouseLeave += new System.EventHandler(this.picboxCue_MouseLeave);
            this.picboxCue.Click += new System.EventHandler(this.picboxCue_Click);
            this.picboxCue.MouseEnter += new System.EventHandler(this.picboxCue_MouseEnter);
            // 
            // picboxEject
            // 
            this.picboxEject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picboxEject.Image = ((System.Drawing.Image)(resources.GetObject("picboxEject.Image")));
            this.picboxEject.Location = new System.Drawing.Point(0, 0);
            this.picboxEject.Name = "picboxEject";
            this.picboxEject.Size = new System.Drawing.Size(108, 76);
            this.picboxEject.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picboxEject.TabIndex = 0;
            this.picboxEject.TabStop = false;
            this.picboxEject.MouseLeave += new System.EventHandler(this.picboxEject_MouseLeave);
            this.picboxEject.Click += new System.EventHandler(this.picboxEject_Click);
            this.picboxEject.MouseEnter += new System.EventHandler(this.picboxEject_MouseEnter);
            // 
            // picboxPlay
            // 
            this.picboxPlay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picboxPlay.Image = ((System.Drawing.Image)(resources.GetObject("picboxPlay.Image")));
            this.picboxPlay.Location = new System.Drawing.Point(0, 0);
            this.picboxPlay.Name = "picboxPlay";
            this.picboxPlay.Size = new System.Drawing.Size(158, 68);
            this.picboxPlay.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picboxPlay.TabIndex = 19;
            this.picboxPlay.TabStop = false;
            this.picboxPlay.MouseLeave += new System.EventHandler(this.picboxPlay_MouseLeave);
            this.picboxPlay.Click += new System.EventHandler(this.picboxPlay_Click);
            this.picboxPlay.MouseEnter += new System.EventHandler(this.picboxPlay_MouseEnter);
            // 
            // pictureBox4
            // 
            this.pictureBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(0, 0);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(158, 68);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox4.TabIndex = 20;
            this.pictureBox4.TabStop = false;
            this.pictureBox4.MouseLeave += new System.EventHandler(this.pictureBox4_MouseLeave);
            this.pictureBox4.Click += new System.EventHandler(this.pictureBox4_Click);
            this.pictureBox4.MouseEnter += new System.EventHandler(this.pictureBox4_MouseEnter);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(0, 0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(121, 48);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 20;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.MouseLeave += new System.EventHandler(this.pictureBox3_MouseLeave);
            this.pictureBox3.Click += new System.EventHandler(this.pictureBox3_Click);
            this.pictureBox3.MouseEnter += new System.EventHandler(this.pictureBox3_MouseEnter);
            // 
            // UCJinglePlayerButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelArrowRight);
            this.Controls.Add(this.panelForward);
            this.Controls.Add(this.panelBack);
            this.Controls.Add(this.panelCue);
            this.Controls.Add(this.panelEject);
            this.Controls.Add(this.panelPlay);
            this.Controls.Add(this.panelPause);
            this.Controls.Add(this.panelStop);
            this.Name = "UCJinglePlayerButton";
            this.Size = new System.Drawing.Size(560, 286);
            this.panelPause.ResumeLayout(false);
            this.panelEject.ResumeLayout(false);
            this.panelStop.ResumeLayout(false);
            this.panelPlay.ResumeLayout(false);
            this.panelCue.ResumeLayout(false);
            this.panelBack.ResumeLayout(false);
            this.panelForward.ResumeLayout(false);
            this.panelArrowRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picboxArrowRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxForward)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxBackward)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxCue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxEject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxPlay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelPlay;
        private System.Windows.Forms.Panel panelCue;
        private System.Windows.Forms.Panel panelEject;
        private System.Windows.Forms.Panel panelStop;
        private System.Windows.Forms.Panel panelPause;
        private System.Windows.Forms.PictureBox picboxPlay;
        private System.Windows.Forms.PictureBox picboxEject;
        private System.Windows.Forms.PictureBox picboxCue;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel panelBack;
        private System.Windows.Forms.PictureBox picboxBackward;
        private System.Windows.Forms.Panel panelForward;
        private System.Windows.Forms.PictureBox picboxForward;
        private System.Windows.Forms.Panel panelArrowRight;
        private System.Windows.Forms.PictureBox picboxArrowRight;
    }
}
