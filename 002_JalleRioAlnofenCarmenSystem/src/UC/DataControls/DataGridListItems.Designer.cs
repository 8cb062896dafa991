namespace JalleRio.Alnofen.CarmenSystem.UC.DataControls
{
    partial class DataGridListItems
    {
        /// <summary>
        /// The grid of items with the search box, the filter and column buttons, the status line and
        /// the busy indicator above it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.DatagridviewItems = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.textBoxXFilter = new JalleRio.Alnofen.CarmenSystem.CustomControls.TextBoxXDelay();
            this.labelXStatus = new DevComponents.DotNetBar.LabelX();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.checkBoxItem1 = new DevComponents.DotNetBar.CheckBoxItem();
            this.circularProgress1 = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.buttonRefresh = new DevComponents.DotNetBar.ButtonX();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.DatagridviewItems)).BeginInit();
            this.SuspendLayout();
            // 
            // textBoxXFilter
            // 
            this.textBoxXFilter.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxXFilter.Location = new System.Drawing.Point(3, 3);
            this.textBoxXFilter.Name = "textBoxXFilter";
            this.textBoxXFilter.Size = new System.Drawing.Size(250, 20);
            this.textBoxXFilter.TabIndex = 0;
            this.textBoxXFilter.WatermarkText = "Zoeken (minimaal {0} tekens)";
            this.textBoxXFilter.TextChanged += new System.EventHandler(this.textBoxXFilter_TextChanged);
            // 
            // buttonX1
            // 
            this.buttonX1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonX1.Location = new System.Drawing.Point(259, 2);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(60, 22);
            this.buttonX1.TabIndex = 1;
            this.buttonX1.Text = "Filter";
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // checkBoxItem1
            // 
            this.checkBoxItem1.Name = "checkBoxItem1";
            this.checkBoxItem1.Text = "checkBoxItem1";
            // 
            // buttonX2
            // 
            this.buttonX2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonX2.Location = new System.Drawing.Point(322, 2);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new System.Drawing.Size(70, 22);
            this.buttonX2.SubItems.Add(this.checkBoxItem1);
            this.buttonX2.TabIndex = 2;
            this.buttonX2.Text = "Kolommen";
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonRefresh.Location = new System.Drawing.Point(395, 2);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(24, 22);
            this.buttonRefresh.Image = global::JalleRio.Alnofen.CarmenSystem.Properties.Resources.Restart;
            this.buttonRefresh.TabIndex = 3;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonXRefresh_Click);
            // 
            // DatagridviewItems
            // 
            // Docked in the padding between the buttons and the status line: Mono does not keep the
            // anchors of a control that is hidden while its parent is resized.
            this.DatagridviewItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DatagridviewItems.Name = "DatagridviewItems";
            this.DatagridviewItems.TabIndex = 4;
            this.DatagridviewItems.Visible = false;
            // 
            // circularProgress1
            // 
            this.circularProgress1.Location = new System.Drawing.Point(180, 120);
            this.circularProgress1.Name = "circularProgress1";
            this.circularProgress1.Size = new System.Drawing.Size(40, 40);
            this.circularProgress1.TabIndex = 5;
            // 
            // labelXStatus
            // 
            this.labelXStatus.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelXStatus.Location = new System.Drawing.Point(3, 281);
            this.labelXStatus.Name = "labelXStatus";
            this.labelXStatus.Size = new System.Drawing.Size(416, 18);
            this.labelXStatus.TabIndex = 6;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // DataGridListItems
            // 
            this.Controls.Add(this.circularProgress1);
            this.Controls.Add(this.DatagridviewItems);
            this.Controls.Add(this.textBoxXFilter);
            this.Controls.Add(this.buttonX1);
            this.Controls.Add(this.buttonX2);
            this.Controls.Add(this.buttonRefresh);
            this.Controls.Add(this.labelXStatus);
            this.Name = "DataGridListItems";
            this.Padding = new System.Windows.Forms.Padding(3, 28, 3, 22);
            this.Size = new System.Drawing.Size(422, 300);
            ((System.ComponentModel.ISupportInitialize)(this.DatagridviewItems)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
