namespace JalleRio.Alnofen.CarmenSystem.UC.DataControls
{
    partial class TimeGrid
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.checkboxJan = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkboxFeb = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkboxMaa = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkboxApr = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkboxMei = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkboxJun = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkboxDec = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkboxNov = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkboxOkt = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkboxSep = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkboxAug = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkboxJul = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.DataGridViewUren = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.ColumnHour00 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnHour01 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnHour02 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnHour03 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnHour04 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnHour05 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnHour06 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnHour07 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnHour08 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnHour09 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnHour10 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnHour11 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnHour12 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnHour13 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnHour14 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnHour15 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnHour16 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnHour17 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnHour18 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnHour19 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnHour20 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnHour21 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnHour22 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnHour23 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewUren)).BeginInit();
            this.SuspendLayout();
            // 
            // checkboxJan
            // 
            this.checkboxJan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkboxJan.BackgroundStyle.Class = "";
            this.checkboxJan.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkboxJan.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkboxJan.CheckValue = "Y";
            this.checkboxJan.Checked = true;
            this.checkboxJan.Location = new System.Drawing.Point(7, 228);
            this.checkboxJan.Name = "checkboxJan";
            this.checkboxJan.Size = new System.Drawing.Size(54, 23);
            this.checkboxJan.TabIndex = 200;
            this.checkboxJan.Tag = "0";
            this.checkboxJan.Text = "JAN";
            this.checkboxJan.CheckedChanged += new System.EventHandler(this.checkboxJan_CheckedChanged);
            // 
            // checkboxFeb
            // 
            this.checkboxFeb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkboxFeb.BackgroundStyle.Class = "";
            this.checkboxFeb.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkboxFeb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkboxFeb.CheckValue = "Y";
            this.checkboxFeb.Checked = true;
            this.checkboxFeb.Location = new System.Drawing.Point(61, 228);
            this.checkboxFeb.Name = "checkboxFeb";
            this.checkboxFeb.Size = new System.Drawing.Size(54, 23);
            this.checkboxFeb.TabIndex = 201;
            this.checkboxFeb.Tag = "1";
            this.checkboxFeb.Text = "FEB";
            this.checkboxFeb.CheckedChanged += new System.EventHandler(this.checkboxFeb_CheckedChanged);
            // 
            // checkboxMaa
            // 
            this.checkboxMaa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkboxMaa.BackgroundStyle.Class = "";
            this.checkboxMaa.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkboxMaa.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkboxMaa.CheckValue = "Y";
            this.checkboxMaa.Checked = true;
            this.checkboxMaa.Location = new System.Drawing.Point(115, 228);
            this.checkboxMaa.Name = "checkboxMaa";
            this.checkboxMaa.Size = new System.Drawing.Size(54, 23);
            this.checkboxMaa.TabIndex = 202;
            this.checkboxMaa.Tag = "2";
            this.checkboxMaa.Text = "MAA";
            this.checkboxMaa.CheckedChanged += new System.EventHandler(this.checkboxMaa_CheckedChanged);
            // 
            // checkboxApr
            // 
            this.checkboxApr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkboxApr.BackgroundStyle.Class = "";
            this.checkboxApr.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkboxApr.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkboxApr.CheckValue = "Y";
            this.checkboxApr.Checked = true;
            this.checkboxApr.Location = new System.Drawing.Point(169, 228);
            this.checkboxApr.Name = "checkboxApr";
            this.checkboxApr.Size = new System.Drawing.Size(54, 23);
            this.checkboxApr.TabIndex = 203;
            this.checkboxApr.Tag = "3";
            this.checkboxApr.Text = "APR";
            this.checkboxApr.CheckedChanged += new System.EventHandler(this.checkboxApr_CheckedChanged);
            // 
            // checkboxMei
            // 
            this.checkboxMei.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkboxMei.BackgroundStyle.Class = "";
            this.checkboxMei.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkboxMei.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkboxMei.CheckValue = "Y";
            this.checkboxMei.Checked = true;
            this.checkboxMei.Location = new System.Drawing.Point(223, 228);
            this.checkboxMei.Name = "checkboxMei";
            this.checkboxMei.Size = new System.Drawing.Size(54, 23);
            this.checkboxMei.TabIndex = 204;
            this.checkboxMei.Tag = "4";
            this.checkboxMei.Text = "MEI";
            this.checkboxMei.CheckedChanged += new System.EventHandler(this.checkboxMei_CheckedChanged);
            // 
            // checkboxJun
            // 
            this.checkboxJun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkboxJun.BackgroundStyle.Class = "";
            this.checkboxJun.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkboxJun.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkboxJun.CheckValue = "Y";
            this.checkboxJun.Checked = true;
            this.checkboxJun.Location = new System.Drawing.Point(277, 228);
            this.checkboxJun.Name = "checkboxJun";
            this.checkboxJun.Size = new System.Drawing.Size(54, 23);
            this.checkboxJun.TabIndex = 205;
            this.checkboxJun.Tag = "5";
            this.checkboxJun.Text = "JUN";
            this.checkboxJun.CheckedChanged += new System.EventHandler(this.checkboxJun_CheckedChanged);
            // 
            // checkboxDec
            // 
            this.checkboxDec.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkboxDec.BackgroundStyle.Class = "";
            this.checkboxDec.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkboxDec.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkboxDec.CheckValue = "Y";
            this.checkboxDec.Checked = true;
            this.checkboxDec.Location = new System.Drawing.Point(601, 228);
            this.checkboxDec.Name = "checkboxDec";
            this.checkboxDec.Size = new System.Drawing.Size(54, 23);
            this.checkboxDec.TabIndex = 211;
            this.checkboxDec.Tag = "11";
            this.checkboxDec.Text = "DEC";
            this.checkboxDec.CheckedChanged += new System.EventHandler(this.checkboxDec_CheckedChanged);
            // 
            // checkboxNov
            // 
            this.checkboxNov.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkboxNov.BackgroundStyle.Class = "";
            this.checkboxNov.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkboxNov.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkboxNov.CheckValue = "Y";
            this.checkboxNov.Checked = true;
            this.checkboxNov.Location = new System.Drawing.Point(547, 228);
            this.checkboxNov.Name = "checkboxNov";
            this.checkboxNov.Size = new System.Drawing.Size(54, 23);
            this.checkboxNov.TabIndex = 210;
            this.checkboxNov.Tag = "10";
            this.checkboxNov.Text = "NOV";
            this.checkboxNov.CheckedChanged += new System.EventHandler(this.checkboxNov_CheckedChanged);
            // 
            // checkboxOkt
            // 
            this.checkboxOkt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkboxOkt.BackgroundStyle.Class = "";
            this.checkboxOkt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkboxOkt.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkboxOkt.CheckValue = "Y";
            this.checkboxOkt.Checked = true;
            this.checkboxOkt.Location = new System.Drawing.Point(493, 228);
            this.checkboxOkt.Name = "checkboxOkt";
            this.checkboxOkt.Size = new System.Drawing.Size(54, 23);
            this.checkboxOkt.TabIndex = 209;
            this.checkboxOkt.Tag = "9";
            this.checkboxOkt.Text = "OKT";
            this.checkboxOkt.CheckedChanged += new System.EventHandler(this.checkboxOkt_CheckedChanged);
            // 
            // checkboxSep
            // 
            this.checkboxSep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkboxSep.BackgroundStyle.Class = "";
            this.checkboxSep.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkboxSep.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkboxSep.CheckValue = "Y";
            this.checkboxSep.Checked = true;
            this.checkboxSep.Location = new System.Drawing.Point(439, 228);
            this.checkboxSep.Name = "checkboxSep";
            this.checkboxSep.Size = new System.Drawing.Size(54, 23);
            this.checkboxSep.TabIndex = 208;
            this.checkboxSep.Tag = "8";
            this.checkboxSep.Text = "SEP";
            this.checkboxSep.CheckedChanged += new System.EventHandler(this.checkboxSep_CheckedChanged);
            // 
            // checkboxAug
            // 
            this.checkboxAug.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkboxAug.BackgroundStyle.Class = "";
            this.checkboxAug.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkboxAug.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkboxAug.CheckValue = "Y";
            this.checkboxAug.Checked = true;
            this.checkboxAug.Location = new System.Drawing.Point(385, 228);
            this.checkboxAug.Name = "checkboxAug";
            this.checkboxAug.Size = new System.Drawing.Size(54, 23);
            this.checkboxAug.TabIndex = 207;
            this.checkboxAug.Tag = "7";
            this.checkboxAug.Text = "AUG";
            this.checkboxAug.CheckedChanged += new System.EventHandler(this.checkboxAug_CheckedChanged);
            // 
            // checkboxJul
            // 
            this.checkboxJul.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkboxJul.BackgroundStyle.Class = "";
            this.checkboxJul.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkboxJul.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkboxJul.CheckValue = "Y";
            this.checkboxJul.Checked = true;
            this.checkboxJul.Location = new System.Drawing.Point(331, 228);
            this.checkboxJul.Name = "checkboxJul";
            this.checkboxJul.Size = new System.Drawing.Size(54, 23);
            this.checkboxJul.TabIndex = 206;
            this.checkboxJul.Tag = "6";
            this.checkboxJul.Text = "JUL";
            this.checkboxJul.CheckedChanged += new System.EventHandler(this.checkboxJul_CheckedChanged);
            // 
            // DataGridViewUren
            // 
            this.DataGridViewUren.AllowUserToAddRows = false;
            this.DataGridViewUren.AllowUserToDeleteRows = false;
            this.DataGridViewUren.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DataGridViewUren.BackgroundColor = System.Drawing.SystemColors.ControlDark;
            this.DataGridViewUren.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridViewUren.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnHour00,
            this.ColumnHour01,
            this.ColumnHour02,
            this.ColumnHour03,
            this.ColumnHour04,
            this.ColumnHour05,
            this.ColumnHour06,
            this.ColumnHour07,
            this.ColumnHour08,
            this.ColumnHour09,
            this.ColumnHour10,
            this.ColumnHour11,
            this.ColumnHour12,
            this.ColumnHour13,
            this.ColumnHour14,
            this.ColumnHour15,
            this.ColumnHour16,
            this.ColumnHour17,
            this.ColumnHour18,
            this.ColumnHour19,
            this.ColumnHour20,
            this.ColumnHour21,
            this.ColumnHour22,
            this.ColumnHour23});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DataGridViewUren.DefaultCellStyle = dataGridViewCellStyle1;
            this.DataGridViewUren.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.DataGridViewUren.Location = new System.Drawing.Point(0, 0);
            this.DataGridViewUren.Name = "DataGridViewUren";
            this.DataGridViewUren.RowHeadersWidth = 90;
            this.DataGridViewUren.Size = new System.Drawing.Size(692, 222);
            this.DataGridViewUren.TabIndex = 212;
            // 
            // ColumnHour00
            // 
            this.ColumnHour00.HeaderText = "00";
            this.ColumnHour00.Name = "ColumnHour00";
            this.ColumnHour00.Width = 25;
            // 
            // ColumnHour01
            // 
            this.ColumnHour01.HeaderText = "01";
            this.ColumnHour01.Name = "ColumnHour01";
            this.ColumnHour01.Width = 25;
            // 
            // ColumnHour02
            // 
            this.ColumnHour02.HeaderText = "02";
            this.ColumnHour02.Name = "ColumnHour02";
            this.ColumnHour02.Width = 25;
            // 
            // ColumnHour03
            // 
            this.ColumnHour03.HeaderText = "03";
            this.ColumnHour03.Name = "ColumnHour03";
            this.ColumnHour03.Width = 25;
            // 
            // ColumnHour04
            // 
            this.ColumnHour04.HeaderText = "04";
            this.ColumnHour04.Name = "ColumnHour04";
            this.ColumnHour04.Width = 25;
            // 
            // ColumnHour05
            // 
            this.ColumnHour05.HeaderText = "05";
            this.ColumnHour05.Name = "ColumnHour05";
            this.ColumnHour05.Width = 25;
            // 
            // ColumnHour06
            // 
            this.ColumnHour06.HeaderText = "06";
            this.ColumnHour06.Name = "ColumnHour06";
            this.ColumnHour06.Width = 25;
            // 
            // ColumnHour07
            // 
            this.ColumnHour07.HeaderText = "07";
            this.ColumnHour07.Name = "ColumnHour07";
            this.ColumnHour07.Width = 25;
            // 
            // ColumnHour08
            // 
            this.ColumnHour08.HeaderText = "08";
            this.ColumnHour08.Name = "ColumnHour08";
            this.ColumnHour08.Width = 25;
            // 
            // ColumnHour09
            // 
            this.ColumnHour09.HeaderText = "09";
            this.ColumnHour09.Name = "ColumnHour09";
            this.ColumnHour09.Width = 25;
            // 
            // ColumnHour10
            // 
            this.ColumnHour10.HeaderText = "10";
            this.ColumnHour10.Name = "ColumnHour10";
            this.ColumnHour10.Width = 25;
            // 
            // ColumnHour11
            // 
            this.ColumnHour11.HeaderText = "11";
            this.ColumnHour11.Name = "ColumnHour11";
            this.ColumnHour11.Width = 25;
            // 
            // ColumnHour12
            // 
            this.ColumnHour12.HeaderText = "12";
            this.ColumnHour12.Name = "ColumnHour12";
            this.ColumnHour12.Width = 25;
            // 
            // ColumnHour13
            // 
            this.ColumnHour13.HeaderText = "13";
            this.ColumnHour13.Name = "ColumnHour13";
            this.ColumnHour13.Width = 25;
            // 
            // ColumnHour14
            // 
            this.ColumnHour14.HeaderText = "14";
            this.ColumnHour14.Name = "ColumnHour14";
            this.ColumnHour14.Width = 25;
            // 
            // ColumnHour15
            // 
            this.ColumnHour15.HeaderText = "15";
            this.ColumnHour15.Name = "ColumnHour15";
            this.ColumnHour15.Width = 25;
            // 
            // ColumnHour16
            // 
            this.ColumnHour16.HeaderText = "16";
            this.ColumnHour16.Name = "ColumnHour16";
            this.ColumnHour16.Width = 25;
            // 
            // ColumnHour17
            // 
            this.ColumnHour17.HeaderText = "17";
            this.ColumnHour17.Name = "ColumnHour17";
            this.ColumnHour17.Width = 25;
            // 
            // ColumnHour18
            // 
            this.ColumnHour18.HeaderText = "18";
            this.ColumnHour18.Name = "ColumnHour18";
            this.ColumnHour18.Width = 25;
            // 
            // ColumnHour19
            // 
            this.ColumnHour19.HeaderText = "19";
            this.ColumnHour19.Name = "ColumnHour19";
            this.ColumnHour19.Width = 25;
            // 
            // ColumnHour20
            // 
            this.ColumnHour20.HeaderText = "20";
            this.ColumnHour20.Name = "ColumnHour20";
            this.ColumnHour20.Width = 25;
            // 
            // ColumnHour21
            // 
            this.ColumnHour21.HeaderText = "21";
            this.ColumnHour21.Name = "ColumnHour21";
            this.ColumnHour21.Width = 25;
            // 
            // ColumnHour22
            // 
            this.ColumnHour22.HeaderText = "22";
            this.ColumnHour22.Name = "ColumnHour22";
            this.ColumnHour22.Width = 25;
            // 
            // ColumnHour23
            // 
            this.ColumnHour23.HeaderText = "23";
            this.ColumnHour23.Name = "ColumnHour23";
            this.ColumnHour23.Width = 25;
            // 
            // TimeGrid
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.DataGridViewUren);
            this.Controls.Add(this.checkboxDec);
            this.Controls.Add(this.checkboxNov);
            this.Controls.Add(this.checkboxOkt);
            this.Controls.Add(this.checkboxSep);
            this.Controls.Add(this.checkboxAug);
            this.Controls.Add(this.checkboxJul);
            this.Controls.Add(this.checkboxJun);
            this.Controls.Add(this.checkboxMei);
            this.Controls.Add(this.checkboxApr);
            this.Controls.Add(this.checkboxMaa);
            this.Controls.Add(this.checkboxFeb);
            this.Controls.Add(this.checkboxJan);
            this.Name = "TimeGrid";
            this.Size = new System.Drawing.Size(695, 257);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewUren)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevComponents.DotNetBar.Controls.CheckBoxX checkboxJan;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkboxFeb;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkboxMaa;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkboxApr;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkboxMei;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkboxJun;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkboxDec;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkboxNov;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkboxOkt;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkboxSep;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkboxAug;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkboxJul;
        private DevComponents.DotNetBar.Controls.DataGridViewX DataGridViewUren;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnHour00;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnHour01;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnHour02;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnHour03;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnHour04;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnHour05;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnHour06;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnHour07;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnHour08;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnHour09;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnHour10;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnHour11;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnHour12;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnHour13;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnHour14;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnHour15;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnHour16;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnHour17;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnHour18;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnHour19;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnHour20;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnHour21;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnHour22;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnHour23;
    }
}
