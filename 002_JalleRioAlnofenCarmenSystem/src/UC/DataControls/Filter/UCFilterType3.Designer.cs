using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels;

namespace JalleRio.Alnofen.CarmenSystem.UC.DataControls.Filter
{
    public partial class UCFilterType3
    {
        /// <summary> 
        /// Vereiste designervariabele.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Alle gebruikte resources opschonen.
        /// </summary>
        /// <param name="disposing">True als beheerde resources moeten worden verwijderd; anders false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code gegenereerd door de Windows Form Designer

        /// <summary> 
        /// Vereiste methode voor Designer-ondersteuning - wijzig de inhoud van deze methode niet met de code-editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelX1 = new LabelX();
            this.integerInputStartMin = new IntegerInput();
            this.labelX2 = new LabelX();
            this.integerInputStartSec = new IntegerInput();
            this.labelX3 = new LabelX();
            this.integerInputEndSec = new IntegerInput();
            this.labelX4 = new LabelX();
            this.integerInputEndMin = new IntegerInput();
            ((System.ComponentModel.ISupportInitialize) (this.integerInputStartMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.integerInputStartSec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.integerInputEndSec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.integerInputEndMin)).BeginInit();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(6, 2);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(49, 17);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "is tussen";
            // 
            // integerInputStartMin
            // 
            // 
            // 
            // 
            this.integerInputStartMin.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputStartMin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.integerInputStartMin.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputStartMin.Location = new System.Drawing.Point(63, 0);
            this.integerInputStartMin.MaxValue = 99;
            this.integerInputStartMin.MinValue = 0;
            this.integerInputStartMin.Name = "integerInputStartMin";
            this.integerInputStartMin.ShowUpDown = true;
            this.integerInputStartMin.Size = new System.Drawing.Size(42, 20);
            this.integerInputStartMin.TabIndex = 1;
            this.integerInputStartMin.Value = 88;
            this.integerInputStartMin.ValueChanged += new System.EventHandler(this.integerInputStartMin_ValueChanged);
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(108, 2);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(4, 17);
            this.labelX2.TabIndex = 2;
            this.labelX2.Text = ":";
            // 
            // integerInputStartSec
            // 
            // 
            // 
            // 
            this.integerInputStartSec.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputStartSec.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.integerInputStartSec.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputStartSec.Location = new System.Drawing.Point(116, 0);
            this.integerInputStartSec.MaxValue = 59;
            this.integerInputStartSec.MinValue = 0;
            this.integerInputStartSec.Name = "integerInputStartSec";
            this.integerInputStartSec.ShowUpDown = true;
            this.integerInputStartSec.Size = new System.Drawing.Size(42, 20);
            this.integerInputStartSec.TabIndex = 3;
            this.integerInputStartSec.ValueChanged += new System.EventHandler(this.integerInputStartSec_ValueChanged);
            // 
            // labelX3
            // 
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(192, 1);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(20, 17);
            this.labelX3.TabIndex = 4;
            this.labelX3.Text = "en";
            // 
            // integerInputEndSec
            // 
            // 
            // 
            // 
            this.integerInputEndSec.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputEndSec.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.integerInputEndSec.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputEndSec.Location = new System.Drawing.Point(288, 0);
            this.integerInputEndSec.MaxValue = 59;
            this.integerInputEndSec.MinValue = 0;
            this.integerInputEndSec.Name = "integerInputEndSec";
            this.integerInputEndSec.ShowUpDown = true;
            this.integerInputEndSec.Size = new System.Drawing.Size(42, 20);
            this.integerInputEndSec.TabIndex = 7;
            this.integerInputEndSec.ValueChanged += new System.EventHandler(this.integerInputEndSec_ValueChanged);
            // 
            // labelX4
            // 
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(280, 2);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(4, 17);
            this.labelX4.TabIndex = 6;
            this.labelX4.Text = ":";
            // 
            // integerInputEndMin
            // 
            // 
            // 
            // 
            this.integerInputEndMin.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputEndMin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.integerInputEndMin.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputEndMin.Location = new System.Drawing.Point(238, 0);
            this.integerInputEndMin.MaxValue = 99;
            this.integerInputEndMin.MinValue = 0;
            this.integerInputEndMin.Name = "integerInputEndMin";
            this.integerInputEndMin.ShowUpDown = true;
            this.integerInputEndMin.Size = new System.Drawing.Size(39, 20);
            this.integerInputEndMin.TabIndex = 5;
            this.integerInputEndMin.ValueChanged += new System.EventHandler(this.integerInputEndMin_ValueChanged);
            // 
            // UCFilterType3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.integerInputEndSec);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.integerInputEndMin);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.integerInputStartSec);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.integerInputStartMin);
            this.Controls.Add(this.labelX1);
            this.Name = "UCFilterType3";
            this.Size = new System.Drawing.Size(394, 21);
            ((System.ComponentModel.ISupportInitialize) (this.integerInputStartMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.integerInputStartSec)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.integerInputEndSec)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.integerInputEndMin)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private LabelX labelX1;
        private IntegerInput integerInputStartMin;
        private LabelX labelX2;
        private IntegerInput integerInputStartSec;
        private LabelX labelX3;
        private IntegerInput integerInputEndSec;
        private LabelX labelX4;
        private IntegerInput integerInputEndMin;
    }
}
