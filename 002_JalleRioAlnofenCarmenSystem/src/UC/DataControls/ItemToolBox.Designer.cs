namespace JalleRio.Alnofen.CarmenSystem.UC.DataControls
{
    partial class ItemToolBox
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
        private void InitializeComponent()
        {
            this.splitContainerFileBrowser = new System.Windows.Forms.SplitContainer();
            this.shellTreeView1 = new GongSolutions.Shell.ShellTreeView();
            this.shellView1 = new GongSolutions.Shell.ShellView();
            this.superTabControl1 = new DevComponents.DotNetBar.SuperTabControl();
            this.superTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.DatagridlistTracks = new JalleRio.Alnofen.CarmenSystem.UC.DataControls.DataGridListItems();
            this.superTabItemTracks = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel3 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.superTabItemExplorer = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.DatagridlistJingles = new JalleRio.Alnofen.CarmenSystem.UC.DataControls.DataGridListItems();
            this.superTabItemJingles = new DevComponents.DotNetBar.SuperTabItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerFileBrowser)).BeginInit();
            this.splitContainerFileBrowser.Panel1.SuspendLayout();
            this.splitContainerFileBrowser.Panel2.SuspendLayout();
            this.splitContainerFileBrowser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).BeginInit();
            this.superTabControl1.SuspendLayout();
            this.superTabControlPanel1.SuspendLayout();
            this.superTabControlPanel3.SuspendLayout();
            this.superTabControlPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerFileBrowser
            // 
            this.splitContainerFileBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerFileBrowser.Location = new System.Drawing.Point(0, 0);
            this.splitContainerFileBrowser.Name = "splitContainerFileBrowser";
            // 
            // splitContainerFileBrowser.Panel1
            // 
            this.splitContainerFileBrowser.Panel1.Controls.Add(this.shellTreeView1);
            // 
            // splitContainerFileBrowser.Panel2
            // 
            this.splitContainerFileBrowser.Panel2.Controls.Add(this.shellView1);
            this.splitContainerFileBrowser.Size = new System.Drawing.Size(586, 352);
            this.splitContainerFileBrowser.SplitterDistance = 284;
            this.splitContainerFileBrowser.TabIndex = 3;
            // 
            // shellTreeView1
            // 
            this.shellTreeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shellTreeView1.Location = new System.Drawing.Point(0, 0);
            this.shellTreeView1.Name = "shellTreeView1";
            this.shellTreeView1.ShellView = this.shellView1;
            this.shellTreeView1.Size = new System.Drawing.Size(284, 352);
            this.shellTreeView1.TabIndex = 0;
            // 
            // shellView1
            // 
            this.shellView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shellView1.Location = new System.Drawing.Point(0, 0);
            this.shellView1.Name = "shellView1";
            this.shellView1.Size = new System.Drawing.Size(298, 352);
            this.shellView1.StatusBar = null;
            this.shellView1.TabIndex = 0;
            this.shellView1.Text = "shellView1";
            // 
            // superTabControl1
            // 
            // 
            // superTabControl1.ControlBox
            // 
            this.superTabControl1.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.superTabControl1.ControlBox.MenuBox.Name = "";
            this.superTabControl1.ControlBox.Name = "";
            this.superTabControl1.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabControl1.ControlBox.MenuBox,
            this.superTabControl1.ControlBox.CloseBox});
            this.superTabControl1.Controls.Add(this.superTabControlPanel1);
            this.superTabControl1.Controls.Add(this.superTabControlPanel3);
            this.superTabControl1.Controls.Add(this.superTabControlPanel2);
            this.superTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControl1.Location = new System.Drawing.Point(0, 0);
            this.superTabControl1.Name = "superTabControl1";
            this.superTabControl1.ReorderTabsEnabled = true;
            this.superTabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.superTabControl1.SelectedTabIndex = 0;
            this.superTabControl1.Size = new System.Drawing.Size(586, 390);
            this.superTabControl1.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Bottom;
            this.superTabControl1.TabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.superTabControl1.TabIndex = 4;
            this.superTabControl1.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabItemTracks,
            this.superTabItemJingles,
            this.superTabItemExplorer});
            this.superTabControl1.Text = "Bestanden";
            // 
            // superTabControlPanel1
            // 
            this.superTabControlPanel1.Controls.Add(this.DatagridlistTracks);
            this.superTabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel1.Location = new System.Drawing.Point(0, 0);
            this.superTabControlPanel1.Name = "superTabControlPanel1";
            this.superTabControlPanel1.Size = new System.Drawing.Size(586, 352);
            this.superTabControlPanel1.TabIndex = 1;
            this.superTabControlPanel1.TabItem = this.superTabItemTracks;
            // 
            // DatagridlistTracks
            // 
            this.DatagridlistTracks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DatagridlistTracks.IncludeTrackBewaarTracks = false;
            this.DatagridlistTracks.Location = new System.Drawing.Point(0, 0);
            this.DatagridlistTracks.Name = "DatagridlistTracks";
            this.DatagridlistTracks.Size = new System.Drawing.Size(586, 352);
            this.DatagridlistTracks.TabIndex = 1;
            this.DatagridlistTracks.Type = global::Alnofen.DataModel.TypeAudioItemsEnum.Track;
            // 
            // superTabItemTracks
            // 
            this.superTabItemTracks.AttachedControl = this.superTabControlPanel1;
            this.superTabItemTracks.GlobalItem = false;
            this.superTabItemTracks.Image = global::JalleRio.Alnofen.CarmenSystem.Properties.Resources.Music12;
            this.superTabItemTracks.Name = "superTabItemTracks";
            this.superTabItemTracks.Text = "Tracks";
            // 
            // superTabControlPanel3
            // 
            this.superTabControlPanel3.Controls.Add(this.splitContainerFileBrowser);
            this.superTabControlPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel3.Location = new System.Drawing.Point(0, 0);
            this.superTabControlPanel3.Name = "superTabControlPanel3";
            this.superTabControlPanel3.Size = new System.Drawing.Size(586, 352);
            this.superTabControlPanel3.TabIndex = 0;
            this.superTabControlPanel3.TabItem = this.superTabItemExplorer;
            // 
            // superTabItemExplorer
            // 
            this.superTabItemExplorer.AttachedControl = this.superTabControlPanel3;
            this.superTabItemExplorer.GlobalItem = false;
            this.superTabItemExplorer.Image = global::JalleRio.Alnofen.CarmenSystem.Properties.Resources.FolderOpen;
            this.superTabItemExplorer.Name = "superTabItemExplorer";
            this.superTabItemExplorer.Text = "Bestanden";
            // 
            // superTabControlPanel2
            // 
            this.superTabControlPanel2.Controls.Add(this.DatagridlistJingles);
            this.superTabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel2.Location = new System.Drawing.Point(0, 0);
            this.superTabControlPanel2.Name = "superTabControlPanel2";
            this.superTabControlPanel2.Size = new System.Drawing.Size(586, 352);
            this.superTabControlPanel2.TabIndex = 0;
            this.superTabControlPanel2.TabItem = this.superTabItemJingles;
            // 
            // DatagridlistJingles
            // 
            this.DatagridlistJingles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DatagridlistJingles.IncludeTrackBewaarTracks = false;
            this.DatagridlistJingles.Location = new System.Drawing.Point(0, 0);
            this.DatagridlistJingles.Name = "DatagridlistJingles";
            this.DatagridlistJingles.Size = new System.Drawing.Size(586, 352);
            this.DatagridlistJingles.TabIndex = 2;
            this.DatagridlistJingles.Type = global::Alnofen.DataModel.TypeAudioItemsEnum.Jingle;
            // 
            // superTabItemJingles
            // 
            this.superTabItemJingles.AttachedControl = this.superTabControlPanel2;
            this.superTabItemJingles.GlobalItem = false;
            this.superTabItemJingles.Image = global::JalleRio.Alnofen.CarmenSystem.Properties.Resources.FileMusic11;
            this.superTabItemJingles.Name = "superTabItemJingles";
            this.superTabItemJingles.Text = "Jingles";
            // 
            // ItemToolBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.superTabControl1);
            this.Name = "ItemToolBox";
            this.Size = new System.Drawing.Size(586, 390);
            this.splitContainerFileBrowser.Panel1.ResumeLayout(false);
            this.splitContainerFileBrowser.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerFileBrowser)).EndInit();
            this.splitContainerFileBrowser.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).EndInit();
            this.superTabControl1.ResumeLayout(false);
            this.superTabControlPanel1.ResumeLayout(false);
            this.superTabControlPanel3.ResumeLayout(false);
            this.superTabControlPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DataGridListItems DatagridlistTracks;
        private DataGridListItems DatagridlistJingles;
        private System.Windows.Forms.SplitContainer splitContainerFileBrowser;
        private GongSolutions.Shell.ShellTreeView shellTreeView1;
        private GongSolutions.Shell.ShellView shellView1;
        private DevComponents.DotNetBar.SuperTabControl superTabControl1;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel2;
        private DevComponents.DotNetBar.SuperTabItem superTabItemJingles;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
        private DevComponents.DotNetBar.SuperTabItem superTabItemTracks;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel3;
        private DevComponents.DotNetBar.SuperTabItem superTabItemExplorer;
    }
}
