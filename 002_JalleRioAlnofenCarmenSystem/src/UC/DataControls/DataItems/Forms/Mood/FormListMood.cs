/*
 * Shows the mood list as a one-column grid and lets the user add, edit and remove entries, keeping
 * each change in step with the digitalmood set of the supplied AlnofenEntities context. The grid
 * is bound through _bs to the caller's BindingList, so rows added or removed here also change that
 * list. Adding and editing open a FormMood dialog, and the context is updated only when that
 * dialog returns OK. Removal first checks every selected row for relations. Changes are only
 * staged in the context, because nothing here calls SaveChanges.
 */
using JalleRio.Alnofen.CarmenSystem.UC.Models;
using Alnofen.DataModel;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using JalleRio.Alnofen.CarmenSystem.UC.DataControls.DataItems.Forms.Mood;

namespace JalleRio.Alnofen.CarmenSystem.UC.DataControls.DataItems.Forms.Mood
{
    public class FormListMood : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Wraps _bindingList1, so adding to or removing from _bs changes the caller's list as
        /// well.
        /// </summary>
        BindingSource _bs;
        private BindingList<ListEntity> _bindingList1;
        /// <summary>
        /// Context that holds the pending digitalmood changes; entries are matched to list rows by
        /// their shared id.
        /// </summary>
        private AlnofenEntities _dc;
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Bar BarMenu;
        private DevComponents.DotNetBar.ButtonItem ButtonitemAdd;
        private DevComponents.DotNetBar.ButtonItem ButtonitemRemove;
        private DevComponents.DotNetBar.Controls.DataGridViewX DatagridviewList;
        private System.Windows.Forms.BindingSource bindingSource1;

        /// <summary>
        /// The binding source is prepared before InitializeComponent, but the grid is only bound to
        /// it in OnLoad.
        /// </summary>
        public FormListMood(BindingList<ListEntity> BindingList, AlnofenEntities dc)
        {
            this._dc = dc;
            this._bindingList1 = BindingList;
            this._bs = new BindingSource();
            this._bs.DataSource = _bindingList1;
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            DatagridviewList.AllowUserToAddRows = false;
            // With auto-generation off, only the description column added below appears in the
            // grid.
            DatagridviewList.AutoGenerateColumns = false;
            DatagridviewList.RowHeadersVisible = false;
            DatagridviewList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            DatagridviewList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            DatagridviewList.CellDoubleClick += new DataGridViewCellEventHandler(DatagridviewList_CellDoubleClick);

            DataGridViewColumn column = new DataGridViewColumn();
            column.CellTemplate = new DataGridViewTextBoxCell();
            column.Visible = true;
            column.Name = "Omschrijving";
            column.DataPropertyName = "description";
            column.ReadOnly = true;
            DatagridviewList.Columns.Add(column);
          
            // Binding comes after the column setup, so the grid does not generate columns of its
            // own.
            DatagridviewList.DataSource = _bs;
        }

        private void ButtonitemAdd_Click(object sender, EventArgs e)
        {
            // The Guid is assigned before the dialog opens, so the list row and the new
            // digitalmood share one id that later calls to Find rely on.
            ListEntity listCategory = new ListEntity { id = Guid.NewGuid() };
            using (FormMood f = new FormMood(listCategory, _bindingList1))
            {
                f.StartPosition = FormStartPosition.CenterParent;
                if (f.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    this._bs.Add(listCategory);
                    // Only the id and description are copied into the context entity.
                    _dc.digitalmood.Add(new digitalmood() {id= listCategory.id,description= listCategory.description });
                }
            }
        }
        private void DatagridviewList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // An index of -1 means a header was double-clicked, so no data row is involved.
            if (e.ColumnIndex == -1 || e.RowIndex == -1 || DatagridviewList.SelectedRows.Count == 0)
                return;

            ListEntity listCategory = (ListEntity)DatagridviewList.SelectedRows[0].DataBoundItem;
            using (FormMood f = new FormMood(listCategory, _bindingList1))
            {
                f.StartPosition = FormStartPosition.CenterParent;
                if (f.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    // Find also sees moods added to the context but not yet saved.
                    var lc = _dc.digitalmood.Find(listCategory.id);
                    // The description edited in the dialog is copied onto the entity tracked by
                    // the context.
                    lc.description = listCategory.description;
                }
            }
        }
        private void ButtonitemRemove_Click(object sender, EventArgs e)
        {
            if (DatagridviewList.SelectedRows.Count == 0)
                return;

            // Every selected row is checked before anything is removed, so a single related mood
            // cancels the whole removal and no confirmation is shown.
            foreach (DataGridViewRow row in DatagridviewList.SelectedRows)
            {
                ListEntity item = (ListEntity)row.DataBoundItem;
                var mood = _dc.digitalmood.Find(item.id);
                if (mood.CheckOnRelation())
                {
                    MessageBox.Show(this, $"Kan '{item}' niet verwijderen. Is in relatie.", "Niet mogelijk", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // No is the default button, so pressing Enter does not delete.
            if (MessageBox.Show(this, $"Aantal geselecteerd: {DatagridviewList.SelectedRows.Count.ToString()}{Environment.NewLine}{Environment.NewLine}Verwijder de geselecteerde rijen?", "Bevestiging", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
            {
                foreach (DataGridViewRow row in DatagridviewList.SelectedRows)
                {
                    ListEntity item = (ListEntity)row.DataBoundItem;
                    // The row is removed from the grid's list first, and then its matching entity
                    // is marked for deletion in the context.
                    this._bs.Remove(item);
                    var mood = _dc.digitalmood.Find(item.id);
                    _dc.digitalmood.Remove(mood);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a toolbar with the add and remove buttons docked at the top, above a grid
        /// anchored to all four edges.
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
            this.BarMenu.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ButtonitemAdd,
            this.ButtonitemRemove});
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
            this.ButtonitemAdd.Image = JalleRio.Alnofen.CarmenSystem.Properties.Resources.Plus;
            this.ButtonitemAdd.ImagePaddingHorizontal = 8;
            this.ButtonitemAdd.Name = "ButtonitemAdd";
            this.ButtonitemAdd.Text = "buttonItem1";
            this.ButtonitemAdd.Click += new System.EventHandler(this.ButtonitemAdd_Click);
            // 
            // ButtonitemRemove
            // 
            this.ButtonitemRemove.Image = JalleRio.Alnofen.CarmenSystem.Properties.Resources.Minus;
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
            // FormListMood
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(906, 590);
            this.Controls.Add(this.DatagridviewList);
            this.Controls.Add(this.BarMenu);
            this.Name = "FormListLanguage";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Stemmingen";
            ((System.ComponentModel.ISupportInitialize)(this.BarMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DatagridviewList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
