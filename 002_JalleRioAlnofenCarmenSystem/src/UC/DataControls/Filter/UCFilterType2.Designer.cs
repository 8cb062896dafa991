using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using Alnofen.DataModel;

namespace JalleRio.Alnofen.CarmenSystem.UC.DataControls.Filter
{
    public partial class UCFilterType2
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
            this.comboBoxExFromCondition = new ComboBoxEx();
            this.integerInputFromYear = new IntegerInput();
            ((System.ComponentModel.ISupportInitialize) (this.integerInputFromYear)).BeginInit();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(3, 2);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(39, 17);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "van:";
            // 
            // comboBoxExFromCondition
            // 
            this.comboBoxExFromCondition.DisplayMember = "Text";
            this.comboBoxExFromCondition.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxExFromCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExFromCondition.FormattingEnabled = true;
            this.comboBoxExFromCondition.ItemHeight = 15;
            this.comboBoxExFromCondition.Location = new System.Drawing.Point(33, 0);
            this.comboBoxExFromCondition.Name = "comboBoxExFromCondition";
            this.comboBoxExFromCondition.Size = new System.Drawing.Size(81, 21);
            this.comboBoxExFromCondition.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxExFromCondition.TabIndex = 1;
            this.comboBoxExFromCondition.SelectedIndexChanged += new System.EventHandler(this.comboBoxExFromCondition_SelectedIndexChanged);
            // 
            // integerInputFromYear
            // 
            // 
            // 
            // 
            this.integerInputFromYear.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputFromYear.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.integerInputFromYear.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputFromYear.Location = new System.Drawing.Point(120, 0);
            this.integerInputFromYear.MaxValue = 2100;
            this.integerInputFromYear.MinValue = 1900;
            this.integerInputFromYear.Name = "integerInputFromYear";
            this.integerInputFromYear.ShowUpDown = true;
            this.integerInputFromYear.Size = new System.Drawing.Size(79, 20);
            this.integerInputFromYear.TabIndex = 4;
            this.integerInputFromYear.Value = 1900;
            this.integerInputFromYear.ValueChanged += new System.EventHandler(this.integerInputFromYear_ValueChanged);
            // 
            // UCFilterType2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.integerInputFromYear);
            this.Controls.Add(this.comboBoxExFromCondition);
            this.Controls.Add(this.labelX1);
            this.Name = "UCFilterType2";
            this.Size = new System.Drawing.Size(216, 21);
            ((System.ComponentModel.ISupportInitialize) (this.integerInputFromYear)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private LabelX labelX1;
        private ComboBoxEx comboBoxExFromCondition;
        private IntegerInput integerInputFromYear;
    }
}
