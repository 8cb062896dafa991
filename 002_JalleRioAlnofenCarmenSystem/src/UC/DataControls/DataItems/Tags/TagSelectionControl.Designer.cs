using DevComponents.DotNetBar;
using System.ComponentModel;
using System.Windows.Forms;

namespace JalleRio.Alnofen.CarmenSystem.UC.DataControls.DataItems.Tags {
    public partial class TagSelectionControl {

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private IContainer components;

        private ListBox ListboxSelection;
        private ListBox ListboxAvailable;
        private DevComponents.DotNetBar.ButtonX ButtonRemove;
        private DevComponents.DotNetBar.ButtonX ButtonAdd;
        private DevComponents.DotNetBar.Controls.TextBoxX TextboxNewItem;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private SuperTooltip superTooltip1;

        private void InitializeComponent() {
            ListboxSelection = new System.Windows.Forms.ListBox();
            ListboxAvailable = new System.Windows.Forms.ListBox();
            ButtonRemove = new DevComponents.DotNetBar.ButtonX();
            ButtonAdd = new DevComponents.DotNetBar.ButtonX();
            TextboxNewItem = new DevComponents.DotNetBar.Controls.TextBoxX();
            labelX1 = new DevComponents.DotNetBar.LabelX();
            labelX2 = new DevComponents.DotNetBar.LabelX();
            superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            SuspendLayout();
            // 
            // ListboxSelection
            // 
            ListboxSelection.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left));
            ListboxSelection.Font = new System.Drawing.Font("Segoe UI", 9F);
            ListboxSelection.FormattingEnabled = true;
            ListboxSelection.ItemHeight = 15;
            ListboxSelection.Location = new System.Drawing.Point(2, 13);
            ListboxSelection.Name = "ListboxSelection";
            ListboxSelection.ScrollAlwaysVisible = true;
            ListboxSelection.Size = new System.Drawing.Size(185, 184);
            ListboxSelection.Sorted = true;
            ListboxSelection.TabIndex = 0;
            // 
            // ListboxAvailable
            // 
            ListboxAvailable.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left));
            ListboxAvailable.Font = new System.Drawing.Font("Segoe UI", 9F);
            ListboxAvailable.FormattingEnabled = true;
            ListboxAvailable.ItemHeight = 15;
            ListboxAvailable.Location = new System.Drawing.Point(232, 13);
            ListboxAvailable.Name = "ListboxAvailable";
            ListboxAvailable.ScrollAlwaysVisible = true;
            ListboxAvailable.Size = new System.Drawing.Size(185, 184);
            ListboxAvailable.TabIndex = 1;
            // 
            // ButtonRemove
            // 
            ButtonRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            ButtonRemove.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            ButtonRemove.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            ButtonRemove.Location = new System.Drawing.Point(196, 169);
            ButtonRemove.Name = "ButtonRemove";
            ButtonRemove.Size = new System.Drawing.Size(29, 27);
            ButtonRemove.TabIndex = 2;
            ButtonRemove.Text = ">";
            ButtonRemove.Click += new System.EventHandler(ButtonRemove_Click);
            // 
            // ButtonAdd
            // 
            ButtonAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            ButtonAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            ButtonAdd.Location = new System.Drawing.Point(195, 14);
            ButtonAdd.Name = "ButtonAdd";
            ButtonAdd.Size = new System.Drawing.Size(29, 27);
            ButtonAdd.TabIndex = 3;
            ButtonAdd.Text = "<";
            ButtonAdd.Click += new System.EventHandler(ButtonAdd_Click);
            // 
            // TextboxNewItem
            // 
            TextboxNewItem.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            TextboxNewItem.Border.Class = "TextBoxBorder";
            TextboxNewItem.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            TextboxNewItem.Font = new System.Drawing.Font("Segoe UI", 9F);
            TextboxNewItem.Location = new System.Drawing.Point(233, 202);
            TextboxNewItem.Name = "TextboxNewItem";
            TextboxNewItem.Size = new System.Drawing.Size(184, 23);
            superTooltip1.SetSuperTooltip(TextboxNewItem, new DevComponents.DotNetBar.SuperTooltipInfo("Muziek tag", "Muziek tag", "\r\nVoer hier een nieuwe tag toe en druk op Enter.\r\n\r\n", null, null, DevComponents.DotNetBar.eTooltipColor.System, true, false, new System.Drawing.Size(0, 0)));
            TextboxNewItem.TabIndex = 4;
            TextboxNewItem.WatermarkText = "Nieuw tag invoer veld";
            TextboxNewItem.KeyUp += new System.Windows.Forms.KeyEventHandler(TextboxNewItem_KeyUp);
            // 
            // labelX1
            // 
            labelX1.BackgroundStyle.Class = "";
            labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX1.Location = new System.Drawing.Point(2, -3);
            labelX1.Name = "labelX1";
            labelX1.Size = new System.Drawing.Size(87, 17);
            labelX1.TabIndex = 5;
            labelX1.Text = "Geselecteerd:";
            // 
            // labelX2
            // 
            labelX2.BackgroundStyle.Class = "";
            labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX2.Location = new System.Drawing.Point(233, -2);
            labelX2.Name = "labelX2";
            labelX2.Size = new System.Drawing.Size(87, 14);
            labelX2.TabIndex = 6;
            labelX2.Text = "Beschikbaar:";
            // 
            // TagSelectionControl
            // 
            superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Control;
            Controls.Add(labelX2);
            Controls.Add(TextboxNewItem);
            Controls.Add(ButtonAdd);
            Controls.Add(ButtonRemove);
            Controls.Add(ListboxAvailable);
            Controls.Add(ListboxSelection);
            Controls.Add(labelX1);
            Font = new System.Drawing.Font("Segoe UI", 9F);
            Name = "TagSelectionControl";
            Size = new System.Drawing.Size(429, 246);
            ResumeLayout(false);
        }
    }
}
