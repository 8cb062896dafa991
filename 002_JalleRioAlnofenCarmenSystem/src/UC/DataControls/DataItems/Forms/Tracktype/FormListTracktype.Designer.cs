using DevComponents.DotNetBar;

namespace JalleRio.Alnofen.CarmenSystem.UC.DataControls.DataItems.Forms.Tracktype
{
    partial class FormListTracktype
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevComponents.DotNetBar.Bar BarMenu;
        private DevComponents.DotNetBar.ButtonItem ButtonitemAdd;
        private DevComponents.DotNetBar.ButtonItem ButtonitemRemove;
        private DevComponents.DotNetBar.Controls.DataGridViewX DatagridviewList;
        private System.Windows.Forms.BindingSource bindingSource1;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.BarMenu = new DevComponents.DotNetBar.Bar();
            this.ButtonitemAdd = new DevComponents.DotNetBar.ButtonItem();
            this.ButtonitemRemove = new DevComponents.DotNetBar.ButtonItem();
            this.DatagridviewList = new DevComponents.DotNetBar.Controls.DataGridViewX(); 
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.BarMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DatagridviewList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // BarMenu
            // 
            this.BarMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.BarMenu.Items.AddRange(new DevComponents.DotNetBar.BaseItem[]{this.ButtonitemAdd, this.ButtonitemRemove});
            this.BarMenu.Location = new System.Drawing.Point(0, 0);
            this.BarMenu.Name = "BarMenu";
            this.BarMenu.Size = new System.Drawing.Size(906, 25);
            this.BarMenu.Stretch = true;
            this.BarMenu.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.BarMenu.TabIndex = 2;
            this.BarMenu.TabStop = false;
            this.BarMenu.Text = "bar1";
            // 
            // ButtonitemAdd
            // 
            this.ButtonitemAdd.Image = global::JalleRio.Alnofen.CarmenSystem.Properties.Resources.Plus;
            this.ButtonitemAdd.ImagePaddingHorizontal = 8;
            this.ButtonitemAdd.Name = "ButtonitemAdd";
            this.ButtonitemAdd.Text = "buttonItem1";
            this.ButtonitemAdd.Click += new System.EventHandler(this.ButtonitemAdd_Click);
            // 
            // ButtonitemRemove
            //             
            this.ButtonitemRemove.Image = global::JalleRio.Alnofen.CarmenSystem.Properties.Resources.Minus;
            this.ButtonitemRemove.ImagePaddingHorizontal = 8;
            this.ButtonitemRemove.Name = "ButtonitemRemove";
            this.ButtonitemRemove.Text = "buttonItem1";
            this.ButtonitemRemove.Click += new System.EventHandler(this.ButtonitemRemove_Click);
            // 
            // DatagridviewList
            // 
            this.DatagridviewList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DatagridviewList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DatagridviewList.DefaultCellStyle = dataGridViewCellStyle1;
            this.DatagridviewList.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.DatagridviewList.Location = new System.Drawing.Point(0, 27);
            this.DatagridviewList.Name = "DatagridviewList";
            this.DatagridviewList.Size = new System.Drawing.Size(906, 564);			
            this.DatagridviewList.TabIndex = 3;
            // 
            // FormListTrackType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(906, 590);
            this.Controls.Add(this.DatagridviewList);
            this.Controls.Add(this.BarMenu);
            this.Name = "FormListTrackType";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Track types";
            ((System.ComponentModel.ISupportInitialize)(this.BarMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DatagridviewList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
