namespace JalleRio.Alnofen.CarmenSystem.Actions.SettingForms
{
    partial class FormActionVelleman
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.buttonXOK = new DevComponents.DotNetBar.ButtonX();
            this.checkBoxXDigital1On = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxXDigital2On = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxXDigital3On = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxXDigital4On = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxXDigital5On = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxXDigital6On = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxXDigital7On = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxXDigital8On = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxXDigital8Off = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxXDigital7Off = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxXDigital6Off = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxXDigital5Off = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxXDigital4Off = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxXDigital3Off = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxXDigital2Off = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxXDigital1Off = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.labelX14 = new DevComponents.DotNetBar.LabelX();
            this.labelX15 = new DevComponents.DotNetBar.LabelX();
            this.labelX16 = new DevComponents.DotNetBar.LabelX();
            this.labelX17 = new DevComponents.DotNetBar.LabelX();
            this.checkBoxXAnalog8On = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxXAnalog7On = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxXAnalog6On = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxXAnalog5On = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxXAnalog4On = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxXAnalog3On = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxXAnalog2On = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxXAnalog1On = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.integerInputAnalog1 = new DevComponents.Editors.IntegerInput();
            this.integerInputAnalog2 = new DevComponents.Editors.IntegerInput();
            this.integerInputAnalog3 = new DevComponents.Editors.IntegerInput();
            this.integerInputAnalog4 = new DevComponents.Editors.IntegerInput();
            this.integerInputAnalog5 = new DevComponents.Editors.IntegerInput();
            this.integerInputAnalog6 = new DevComponents.Editors.IntegerInput();
            this.integerInputAnalog7 = new DevComponents.Editors.IntegerInput();
            this.integerInputAnalog8 = new DevComponents.Editors.IntegerInput();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputAnalog1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputAnalog2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputAnalog3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputAnalog4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputAnalog5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputAnalog6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputAnalog7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputAnalog8)).BeginInit();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.AutoSize = true;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(2, 12);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(98, 15);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "DescriptionOnForm";
            // 
            // buttonXOK
            // 
            this.buttonXOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonXOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXOK.Location = new System.Drawing.Point(12, 299);
            this.buttonXOK.Name = "buttonXOK";
            this.buttonXOK.Size = new System.Drawing.Size(46, 23);
            this.buttonXOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXOK.TabIndex = 3;
            this.buttonXOK.Text = "OK";
            this.buttonXOK.Click += new System.EventHandler(this.buttonXOK_Click);
            // 
            // checkBoxXDigital1On
            // 
            this.checkBoxXDigital1On.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXDigital1On.Location = new System.Drawing.Point(58, 43);
            this.checkBoxXDigital1On.Name = "checkBoxXDigital1On";
            this.checkBoxXDigital1On.Size = new System.Drawing.Size(42, 23);
            this.checkBoxXDigital1On.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXDigital1On.TabIndex = 4;
            this.checkBoxXDigital1On.Text = "aan";
            this.checkBoxXDigital1On.CheckedChanged += new System.EventHandler(this.checkBoxXDigital1On_CheckedChanged);
            // 
            // checkBoxXDigital2On
            // 
            this.checkBoxXDigital2On.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXDigital2On.Location = new System.Drawing.Point(58, 72);
            this.checkBoxXDigital2On.Name = "checkBoxXDigital2On";
            this.checkBoxXDigital2On.Size = new System.Drawing.Size(42, 23);
            this.checkBoxXDigital2On.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXDigital2On.TabIndex = 5;
            this.checkBoxXDigital2On.Text = "aan";
            this.checkBoxXDigital2On.CheckedChanged += new System.EventHandler(this.checkBoxXDigital2On_CheckedChanged);
            // 
            // checkBoxXDigital3On
            // 
            this.checkBoxXDigital3On.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXDigital3On.Location = new System.Drawing.Point(58, 101);
            this.checkBoxXDigital3On.Name = "checkBoxXDigital3On";
            this.checkBoxXDigital3On.Size = new System.Drawing.Size(42, 23);
            this.checkBoxXDigital3On.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXDigital3On.TabIndex = 6;
            this.checkBoxXDigital3On.Text = "aan";
            this.checkBoxXDigital3On.CheckedChanged += new System.EventHandler(this.checkBoxXDigital3On_CheckedChanged);
            // 
            // checkBoxXDigital4On
            // 
            this.checkBoxXDigital4On.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXDigital4On.Location = new System.Drawing.Point(58, 130);
            this.checkBoxXDigital4On.Name = "checkBoxXDigital4On";
            this.checkBoxXDigital4On.Size = new System.Drawing.Size(42, 23);
            this.checkBoxXDigital4On.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXDigital4On.TabIndex = 7;
            this.checkBoxXDigital4On.Text = "aan";
            this.checkBoxXDigital4On.CheckedChanged += new System.EventHandler(this.checkBoxXDigital4On_CheckedChanged);
            // 
            // checkBoxXDigital5On
            // 
            this.checkBoxXDigital5On.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXDigital5On.Location = new System.Drawing.Point(58, 159);
            this.checkBoxXDigital5On.Name = "checkBoxXDigital5On";
            this.checkBoxXDigital5On.Size = new System.Drawing.Size(42, 23);
            this.checkBoxXDigital5On.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXDigital5On.TabIndex = 8;
            this.checkBoxXDigital5On.Text = "aan";
            this.checkBoxXDigital5On.CheckedChanged += new System.EventHandler(this.checkBoxXDigital5On_CheckedChanged);
            // 
            // checkBoxXDigital6On
            // 
            this.checkBoxXDigital6On.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXDigital6On.Location = new System.Drawing.Point(58, 188);
            this.checkBoxXDigital6On.Name = "checkBoxXDigital6On";
            this.checkBoxXDigital6On.Size = new System.Drawing.Size(42, 23);
            this.checkBoxXDigital6On.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXDigital6On.TabIndex = 9;
            this.checkBoxXDigital6On.Text = "aan";
            this.checkBoxXDigital6On.CheckedChanged += new System.EventHandler(this.checkBoxXDigital6On_CheckedChanged);
            // 
            // checkBoxXDigital7On
            // 
            this.checkBoxXDigital7On.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXDigital7On.Location = new System.Drawing.Point(58, 217);
            this.checkBoxXDigital7On.Name = "checkBoxXDigital7On";
            this.checkBoxXDigital7On.Size = new System.Drawing.Size(42, 23);
            this.checkBoxXDigital7On.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXDigital7On.TabIndex = 10;
            this.checkBoxXDigital7On.Text = "aan";
            this.checkBoxXDigital7On.CheckedChanged += new System.EventHandler(this.checkBoxXDigital7On_CheckedChanged);
            // 
            // checkBoxXDigital8On
            // 
            this.checkBoxXDigital8On.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXDigital8On.Location = new System.Drawing.Point(58, 246);
            this.checkBoxXDigital8On.Name = "checkBoxXDigital8On";
            this.checkBoxXDigital8On.Size = new System.Drawing.Size(42, 23);
            this.checkBoxXDigital8On.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXDigital8On.TabIndex = 11;
            this.checkBoxXDigital8On.Text = "aan";
            this.checkBoxXDigital8On.CheckedChanged += new System.EventHandler(this.checkBoxXDigital8On_CheckedChanged);
            // 
            // checkBoxXDigital8Off
            // 
            this.checkBoxXDigital8Off.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXDigital8Off.Location = new System.Drawing.Point(106, 246);
            this.checkBoxXDigital8Off.Name = "checkBoxXDigital8Off";
            this.checkBoxXDigital8Off.Size = new System.Drawing.Size(34, 23);
            this.checkBoxXDigital8Off.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXDigital8Off.TabIndex = 19;
            this.checkBoxXDigital8Off.Text = "uit";
            this.checkBoxXDigital8Off.CheckedChanged += new System.EventHandler(this.checkBoxXDigital8Off_CheckedChanged);
            // 
            // checkBoxXDigital7Off
            // 
            this.checkBoxXDigital7Off.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXDigital7Off.Location = new System.Drawing.Point(106, 217);
            this.checkBoxXDigital7Off.Name = "checkBoxXDigital7Off";
            this.checkBoxXDigital7Off.Size = new System.Drawing.Size(34, 23);
            this.checkBoxXDigital7Off.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXDigital7Off.TabIndex = 18;
            this.checkBoxXDigital7Off.Text = "uit";
            this.checkBoxXDigital7Off.CheckedChanged += new System.EventHandler(this.checkBoxXDigital7Off_CheckedChanged);
            // 
            // checkBoxXDigital6Off
            // 
            this.checkBoxXDigital6Off.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXDigital6Off.Location = new System.Drawing.Point(106, 188);
            this.checkBoxXDigital6Off.Name = "checkBoxXDigital6Off";
            this.checkBoxXDigital6Off.Size = new System.Drawing.Size(34, 23);
            this.checkBoxXDigital6Off.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXDigital6Off.TabIndex = 17;
            this.checkBoxXDigital6Off.Text = "uit";
            this.checkBoxXDigital6Off.CheckedChanged += new System.EventHandler(this.checkBoxXDigital6Off_CheckedChanged);
            // 
            // checkBoxXDigital5Off
            // 
            this.checkBoxXDigital5Off.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXDigital5Off.Location = new System.Drawing.Point(106, 159);
            this.checkBoxXDigital5Off.Name = "checkBoxXDigital5Off";
            this.checkBoxXDigital5Off.Size = new System.Drawing.Size(34, 23);
            this.checkBoxXDigital5Off.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXDigital5Off.TabIndex = 16;
            this.checkBoxXDigital5Off.Text = "uit";
            this.checkBoxXDigital5Off.CheckedChanged += new System.EventHandler(this.checkBoxXDigital5Off_CheckedChanged);
            // 
            // checkBoxXDigital4Off
            // 
            this.checkBoxXDigital4Off.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXDigital4Off.Location = new System.Drawing.Point(106, 130);
            this.checkBoxXDigital4Off.Name = "checkBoxXDigital4Off";
            this.checkBoxXDigital4Off.Size = new System.Drawing.Size(34, 23);
            this.checkBoxXDigital4Off.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXDigital4Off.TabIndex = 15;
            this.checkBoxXDigital4Off.Text = "uit";
            this.checkBoxXDigital4Off.CheckedChanged += new System.EventHandler(this.checkBoxXDigital4Off_CheckedChanged);
            // 
            // checkBoxXDigital3Off
            // 
            this.checkBoxXDigital3Off.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXDigital3Off.Location = new System.Drawing.Point(106, 101);
            this.checkBoxXDigital3Off.Name = "checkBoxXDigital3Off";
            this.checkBoxXDigital3Off.Size = new System.Drawing.Size(34, 23);
            this.checkBoxXDigital3Off.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXDigital3Off.TabIndex = 14;
            this.checkBoxXDigital3Off.Text = "uit";
            this.checkBoxXDigital3Off.CheckedChanged += new System.EventHandler(this.checkBoxXDigital3Off_CheckedChanged);
            // 
            // checkBoxXDigital2Off
            // 
            this.checkBoxXDigital2Off.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXDigital2Off.Location = new System.Drawing.Point(106, 72);
            this.checkBoxXDigital2Off.Name = "checkBoxXDigital2Off";
            this.checkBoxXDigital2Off.Size = new System.Drawing.Size(34, 23);
            this.checkBoxXDigital2Off.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXDigital2Off.TabIndex = 13;
            this.checkBoxXDigital2Off.Text = "uit";
            this.checkBoxXDigital2Off.CheckedChanged += new System.EventHandler(this.checkBoxXDigital2Off_CheckedChanged);
            // 
            // checkBoxXDigital1Off
            // 
            this.checkBoxXDigital1Off.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXDigital1Off.Location = new System.Drawing.Point(106, 43);
            this.checkBoxXDigital1Off.Name = "checkBoxXDigital1Off";
            this.checkBoxXDigital1Off.Size = new System.Drawing.Size(34, 23);
            this.checkBoxXDigital1Off.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXDigital1Off.TabIndex = 12;
            this.checkBoxXDigital1Off.Text = "uit";
            this.checkBoxXDigital1Off.CheckedChanged += new System.EventHandler(this.checkBoxXDigital1Off_CheckedChanged);
            // 
            // labelX2
            // 
            this.labelX2.AutoSize = true;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(2, 48);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(51, 15);
            this.labelX2.TabIndex = 20;
            this.labelX2.Text = "Digitaal 1:";
            // 
            // labelX3
            // 
            this.labelX3.AutoSize = true;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(2, 77);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(51, 15);
            this.labelX3.TabIndex = 21;
            this.labelX3.Text = "Digitaal 2:";
            // 
            // labelX4
            // 
            this.labelX4.AutoSize = true;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(2, 106);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(51, 15);
            this.labelX4.TabIndex = 22;
            this.labelX4.Text = "Digitaal 3:";
            // 
            // labelX5
            // 
            this.labelX5.AutoSize = true;
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(2, 135);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(51, 15);
            this.labelX5.TabIndex = 23;
            this.labelX5.Text = "Digitaal 4:";
            // 
            // labelX6
            // 
            this.labelX6.AutoSize = true;
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new System.Drawing.Point(3, 164);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(51, 15);
            this.labelX6.TabIndex = 24;
            this.labelX6.Text = "Digitaal 5:";
            // 
            // labelX7
            // 
            this.labelX7.AutoSize = true;
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(2, 193);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(51, 15);
            this.labelX7.TabIndex = 25;
            this.labelX7.Text = "Digitaal 6:";
            // 
            // labelX8
            // 
            this.labelX8.AutoSize = true;
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Location = new System.Drawing.Point(2, 222);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(51, 15);
            this.labelX8.TabIndex = 26;
            this.labelX8.Text = "Digitaal 7:";
            // 
            // labelX9
            // 
            this.labelX9.AutoSize = true;
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Location = new System.Drawing.Point(2, 251);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(51, 15);
            this.labelX9.TabIndex = 27;
            this.labelX9.Text = "Digitaal 8:";
            // 
            // labelX10
            // 
            this.labelX10.AutoSize = true;
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Location = new System.Drawing.Point(198, 251);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(55, 15);
            this.labelX10.TabIndex = 51;
            this.labelX10.Text = "Analoog 8:";
            // 
            // labelX11
            // 
            this.labelX11.AutoSize = true;
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX11.Location = new System.Drawing.Point(198, 222);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(55, 15);
            this.labelX11.TabIndex = 50;
            this.labelX11.Text = "Analoog 7:";
            // 
            // labelX12
            // 
            this.labelX12.AutoSize = true;
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX12.Location = new System.Drawing.Point(198, 193);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(55, 15);
            this.labelX12.TabIndex = 49;
            this.labelX12.Text = "Analoog 6:";
            // 
            // labelX13
            // 
            this.labelX13.AutoSize = true;
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX13.Location = new System.Drawing.Point(199, 164);
            this.labelX13.Name = "labelX13";
            this.labelX13.Size = new System.Drawing.Size(55, 15);
            this.labelX13.TabIndex = 48;
            this.labelX13.Text = "Analoog 5:";
            // 
            // labelX14
            // 
            this.labelX14.AutoSize = true;
            this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX14.Location = new System.Drawing.Point(198, 135);
            this.labelX14.Name = "labelX14";
            this.labelX14.Size = new System.Drawing.Size(55, 15);
            this.labelX14.TabIndex = 47;
            this.labelX14.Text = "Analoog 4:";
            // 
            // labelX15
            // 
            this.labelX15.AutoSize = true;
            this.labelX15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX15.Location = new System.Drawing.Point(198, 106);
            this.labelX15.Name = "labelX15";
            this.labelX15.Size = new System.Drawing.Size(55, 15);
            this.labelX15.TabIndex = 46;
            this.labelX15.Text = "Analoog 3:";
            // 
            // labelX16
            // 
            this.labelX16.AutoSize = true;
            this.labelX16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX16.Location = new System.Drawing.Point(198, 77);
            this.labelX16.Name = "labelX16";
            this.labelX16.Size = new System.Drawing.Size(55, 15);
            this.labelX16.TabIndex = 45;
            this.labelX16.Text = "Analoog 2:";
            // 
            // labelX17
            // 
            this.labelX17.AutoSize = true;
            this.labelX17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX17.Location = new System.Drawing.Point(198, 48);
            this.labelX17.Name = "labelX17";
            this.labelX17.Size = new System.Drawing.Size(55, 15);
            this.labelX17.TabIndex = 44;
            this.labelX17.Text = "Analoog 1:";
            // 
            // checkBoxXAnalog8On
            // 
            this.checkBoxXAnalog8On.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXAnalog8On.Location = new System.Drawing.Point(254, 246);
            this.checkBoxXAnalog8On.Name = "checkBoxXAnalog8On";
            this.checkBoxXAnalog8On.Size = new System.Drawing.Size(104, 23);
            this.checkBoxXAnalog8On.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXAnalog8On.TabIndex = 35;
            this.checkBoxXAnalog8On.Text = "uitvoer waarde:";
            this.checkBoxXAnalog8On.CheckedChanged += new System.EventHandler(this.checkBoxXAnalog8On_CheckedChanged);
            // 
            // checkBoxXAnalog7On
            // 
            this.checkBoxXAnalog7On.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXAnalog7On.Location = new System.Drawing.Point(254, 217);
            this.checkBoxXAnalog7On.Name = "checkBoxXAnalog7On";
            this.checkBoxXAnalog7On.Size = new System.Drawing.Size(104, 23);
            this.checkBoxXAnalog7On.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXAnalog7On.TabIndex = 34;
            this.checkBoxXAnalog7On.Text = "uitvoer waarde:";
            this.checkBoxXAnalog7On.CheckedChanged += new System.EventHandler(this.checkBoxXAnalog7On_CheckedChanged);
            // 
            // checkBoxXAnalog6On
            // 
            this.checkBoxXAnalog6On.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXAnalog6On.Location = new System.Drawing.Point(254, 188);
            this.checkBoxXAnalog6On.Name = "checkBoxXAnalog6On";
            this.checkBoxXAnalog6On.Size = new System.Drawing.Size(104, 23);
            this.checkBoxXAnalog6On.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXAnalog6On.TabIndex = 33;
            this.checkBoxXAnalog6On.Text = "uitvoer waarde:";
            this.checkBoxXAnalog6On.CheckedChanged += new System.EventHandler(this.checkBoxXAnalog6On_CheckedChanged);
            // 
            // checkBoxXAnalog5On
            // 
            this.checkBoxXAnalog5On.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXAnalog5On.Location = new System.Drawing.Point(254, 159);
            this.checkBoxXAnalog5On.Name = "checkBoxXAnalog5On";
            this.checkBoxXAnalog5On.Size = new System.Drawing.Size(104, 23);
            this.checkBoxXAnalog5On.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXAnalog5On.TabIndex = 32;
            this.checkBoxXAnalog5On.Text = "uitvoer waarde:";
            this.checkBoxXAnalog5On.CheckedChanged += new System.EventHandler(this.checkBoxXAnalog5On_CheckedChanged);
            // 
            // checkBoxXAnalog4On
            // 
            this.checkBoxXAnalog4On.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXAnalog4On.Location = new System.Drawing.Point(254, 130);
            this.checkBoxXAnalog4On.Name = "checkBoxXAnalog4On";
            this.checkBoxXAnalog4On.Size = new System.Drawing.Size(104, 23);
            this.checkBoxXAnalog4On.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXAnalog4On.TabIndex = 31;
            this.checkBoxXAnalog4On.Text = "uitvoer waarde:";
            this.checkBoxXAnalog4On.CheckedChanged += new System.EventHandler(this.checkBoxXAnalog4On_CheckedChanged);
            // 
            // checkBoxXAnalog3On
            // 
            this.checkBoxXAnalog3On.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXAnalog3On.Location = new System.Drawing.Point(254, 101);
            this.checkBoxXAnalog3On.Name = "checkBoxXAnalog3On";
            this.checkBoxXAnalog3On.Size = new System.Drawing.Size(104, 23);
            this.checkBoxXAnalog3On.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXAnalog3On.TabIndex = 30;
            this.checkBoxXAnalog3On.Text = "uitvoer waarde:";
            this.checkBoxXAnalog3On.CheckedChanged += new System.EventHandler(this.checkBoxXAnalog3On_CheckedChanged);
            // 
            // checkBoxXAnalog2On
            // 
            this.checkBoxXAnalog2On.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXAnalog2On.Location = new System.Drawing.Point(254, 72);
            this.checkBoxXAnalog2On.Name = "checkBoxXAnalog2On";
            this.checkBoxXAnalog2On.Size = new System.Drawing.Size(104, 23);
            this.checkBoxXAnalog2On.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXAnalog2On.TabIndex = 29;
            this.checkBoxXAnalog2On.Text = "uitvoer waarde:";
            this.checkBoxXAnalog2On.CheckedChanged += new System.EventHandler(this.checkBoxXAnalog2On_CheckedChanged);
            // 
            // checkBoxXAnalog1On
            // 
            this.checkBoxXAnalog1On.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXAnalog1On.Location = new System.Drawing.Point(254, 43);
            this.checkBoxXAnalog1On.Name = "checkBoxXAnalog1On";
            this.checkBoxXAnalog1On.Size = new System.Drawing.Size(104, 23);
            this.checkBoxXAnalog1On.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXAnalog1On.TabIndex = 28;
            this.checkBoxXAnalog1On.Text = "uitvoer waarde:";
            this.checkBoxXAnalog1On.CheckedChanged += new System.EventHandler(this.checkBoxXAnalog1On_CheckedChanged);
            // 
            // integerInputAnalog1
            // 
            this.integerInputAnalog1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputAnalog1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputAnalog1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputAnalog1.Enabled = false;
            this.integerInputAnalog1.Location = new System.Drawing.Point(350, 46);
            this.integerInputAnalog1.MaxValue = 255;
            this.integerInputAnalog1.MinValue = 0;
            this.integerInputAnalog1.Name = "integerInputAnalog1";
            this.integerInputAnalog1.ShowUpDown = true;
            this.integerInputAnalog1.Size = new System.Drawing.Size(63, 20);
            this.integerInputAnalog1.TabIndex = 52;
            this.integerInputAnalog1.Value = 255;
            // 
            // integerInputAnalog2
            // 
            this.integerInputAnalog2.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputAnalog2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputAnalog2.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputAnalog2.Enabled = false;
            this.integerInputAnalog2.Location = new System.Drawing.Point(350, 75);
            this.integerInputAnalog2.MaxValue = 255;
            this.integerInputAnalog2.MinValue = 0;
            this.integerInputAnalog2.Name = "integerInputAnalog2";
            this.integerInputAnalog2.ShowUpDown = true;
            this.integerInputAnalog2.Size = new System.Drawing.Size(63, 20);
            this.integerInputAnalog2.TabIndex = 53;
            this.integerInputAnalog2.Value = 255;
            // 
            // integerInputAnalog3
            // 
            this.integerInputAnalog3.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputAnalog3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputAnalog3.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputAnalog3.Enabled = false;
            this.integerInputAnalog3.Location = new System.Drawing.Point(350, 104);
            this.integerInputAnalog3.MaxValue = 255;
            this.integerInputAnalog3.MinValue = 0;
            this.integerInputAnalog3.Name = "integerInputAnalog3";
            this.integerInputAnalog3.ShowUpDown = true;
            this.integerInputAnalog3.Size = new System.Drawing.Size(63, 20);
            this.integerInputAnalog3.TabIndex = 54;
            this.integerInputAnalog3.Value = 255;
            // 
            // integerInputAnalog4
            // 
            this.integerInputAnalog4.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputAnalog4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputAnalog4.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputAnalog4.Enabled = false;
            this.integerInputAnalog4.Location = new System.Drawing.Point(350, 133);
            this.integerInputAnalog4.MaxValue = 255;
            this.integerInputAnalog4.MinValue = 0;
            this.integerInputAnalog4.Name = "integerInputAnalog4";
            this.integerInputAnalog4.ShowUpDown = true;
            this.integerInputAnalog4.Size = new System.Drawing.Size(63, 20);
            this.integerInputAnalog4.TabIndex = 55;
            this.integerInputAnalog4.Value = 255;
            // 
            // integerInputAnalog5
            // 
            this.integerInputAnalog5.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputAnalog5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputAnalog5.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputAnalog5.Enabled = false;
            this.integerInputAnalog5.Location = new System.Drawing.Point(350, 162);
            this.integerInputAnalog5.MaxValue = 255;
            this.integerInputAnalog5.MinValue = 0;
            this.integerInputAnalog5.Name = "integerInputAnalog5";
            this.integerInputAnalog5.ShowUpDown = true;
            this.integerInputAnalog5.Size = new System.Drawing.Size(63, 20);
            this.integerInputAnalog5.TabIndex = 56;
            this.integerInputAnalog5.Value = 255;
            // 
            // integerInputAnalog6
            // 
            this.integerInputAnalog6.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputAnalog6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputAnalog6.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputAnalog6.Enabled = false;
            this.integerInputAnalog6.Location = new System.Drawing.Point(350, 191);
            this.integerInputAnalog6.MaxValue = 255;
            this.integerInputAnalog6.MinValue = 0;
            this.integerInputAnalog6.Name = "integerInputAnalog6";
            this.integerInputAnalog6.ShowUpDown = true;
            this.integerInputAnalog6.Size = new System.Drawing.Size(63, 20);
            this.integerInputAnalog6.TabIndex = 57;
            this.integerInputAnalog6.Value = 255;
            // 
            // integerInputAnalog7
            // 
            this.integerInputAnalog7.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputAnalog7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputAnalog7.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputAnalog7.Enabled = false;
            this.integerInputAnalog7.Location = new System.Drawing.Point(350, 220);
            this.integerInputAnalog7.MaxValue = 255;
            this.integerInputAnalog7.MinValue = 0;
            this.integerInputAnalog7.Name = "integerInputAnalog7";
            this.integerInputAnalog7.ShowUpDown = true;
            this.integerInputAnalog7.Size = new System.Drawing.Size(63, 20);
            this.integerInputAnalog7.TabIndex = 58;
            this.integerInputAnalog7.Value = 255;
            // 
            // integerInputAnalog8
            // 
            this.integerInputAnalog8.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputAnalog8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputAnalog8.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputAnalog8.Enabled = false;
            this.integerInputAnalog8.Location = new System.Drawing.Point(350, 249);
            this.integerInputAnalog8.MaxValue = 255;
            this.integerInputAnalog8.MinValue = 0;
            this.integerInputAnalog8.Name = "integerInputAnalog8";
            this.integerInputAnalog8.ShowUpDown = true;
            this.integerInputAnalog8.Size = new System.Drawing.Size(63, 20);
            this.integerInputAnalog8.TabIndex = 59;
            this.integerInputAnalog8.Value = 255;
            // 
            // FormActionVelleman
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(549, 324);
            this.Controls.Add(this.integerInputAnalog8);
            this.Controls.Add(this.integerInputAnalog7);
            this.Controls.Add(this.integerInputAnalog6);
            this.Controls.Add(this.integerInputAnalog5);
            this.Controls.Add(this.integerInputAnalog4);
            this.Controls.Add(this.integerInputAnalog3);
            this.Controls.Add(this.integerInputAnalog2);
            this.Controls.Add(this.integerInputAnalog1);
            this.Controls.Add(this.labelX10);
            this.Controls.Add(this.labelX11);
            this.Controls.Add(this.labelX12);
            this.Controls.Add(this.labelX13);
            this.Controls.Add(this.labelX14);
            this.Controls.Add(this.labelX15);
            this.Controls.Add(this.labelX16);
            this.Controls.Add(this.labelX17);
            this.Controls.Add(this.checkBoxXAnalog8On);
            this.Controls.Add(this.checkBoxXAnalog7On);
            this.Controls.Add(this.checkBoxXAnalog6On);
            this.Controls.Add(this.checkBoxXAnalog5On);
            this.Controls.Add(this.checkBoxXAnalog4On);
            this.Controls.Add(this.checkBoxXAnalog3On);
            this.Controls.Add(this.checkBoxXAnalog2On);
            this.Controls.Add(this.checkBoxXAnalog1On);
            this.Controls.Add(this.labelX9);
            this.Controls.Add(this.labelX8);
            this.Controls.Add(this.labelX7);
            this.Controls.Add(this.labelX6);
            this.Controls.Add(this.labelX5);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.checkBoxXDigital8Off);
            this.Controls.Add(this.checkBoxXDigital7Off);
            this.Controls.Add(this.checkBoxXDigital6Off);
            this.Controls.Add(this.checkBoxXDigital5Off);
            this.Controls.Add(this.checkBoxXDigital4Off);
            this.Controls.Add(this.checkBoxXDigital3Off);
            this.Controls.Add(this.checkBoxXDigital2Off);
            this.Controls.Add(this.checkBoxXDigital1Off);
            this.Controls.Add(this.checkBoxXDigital8On);
            this.Controls.Add(this.checkBoxXDigital7On);
            this.Controls.Add(this.checkBoxXDigital6On);
            this.Controls.Add(this.checkBoxXDigital5On);
            this.Controls.Add(this.checkBoxXDigital4On);
            this.Controls.Add(this.checkBoxXDigital3On);
            this.Controls.Add(this.checkBoxXDigital2On);
            this.Controls.Add(this.checkBoxXDigital1On);
            this.Controls.Add(this.buttonXOK);
            this.Controls.Add(this.labelX1);
            this.DoubleBuffered = true;
            this.EnableGlass = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormActionVelleman";
            this.ShowIcon = false;
            this.Text = "Actie";
            ((System.ComponentModel.ISupportInitialize)(this.integerInputAnalog1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputAnalog2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputAnalog3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputAnalog4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputAnalog5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputAnalog6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputAnalog7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputAnalog8)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.ButtonX buttonXOK;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXDigital1On;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXDigital2On;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXDigital3On;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXDigital4On;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXDigital5On;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXDigital6On;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXDigital7On;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXDigital8On;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXDigital8Off;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXDigital7Off;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXDigital6Off;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXDigital5Off;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXDigital4Off;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXDigital3Off;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXDigital2Off;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXDigital1Off;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DevComponents.DotNetBar.LabelX labelX12;
        private DevComponents.DotNetBar.LabelX labelX13;
        private DevComponents.DotNetBar.LabelX labelX14;
        private DevComponents.DotNetBar.LabelX labelX15;
        private DevComponents.DotNetBar.LabelX labelX16;
        private DevComponents.DotNetBar.LabelX labelX17;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXAnalog8On;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXAnalog7On;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXAnalog6On;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXAnalog5On;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXAnalog4On;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXAnalog3On;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXAnalog2On;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXAnalog1On;
        private DevComponents.Editors.IntegerInput integerInputAnalog1;
        private DevComponents.Editors.IntegerInput integerInputAnalog2;
        private DevComponents.Editors.IntegerInput integerInputAnalog3;
        private DevComponents.Editors.IntegerInput integerInputAnalog4;
        private DevComponents.Editors.IntegerInput integerInputAnalog5;
        private DevComponents.Editors.IntegerInput integerInputAnalog6;
        private DevComponents.Editors.IntegerInput integerInputAnalog7;
        private DevComponents.Editors.IntegerInput integerInputAnalog8;
    }
}
