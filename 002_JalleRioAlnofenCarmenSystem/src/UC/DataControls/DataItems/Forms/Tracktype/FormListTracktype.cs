/*
 * Shows track-type list entries in a grid and keeps a shared entity context in step with add, edit
 * and remove actions. The constructor wraps the caller's binding list in a binding source, and
 * OnLoad binds the grid to it with a single read-only description column. Add and edit open a
 * modal detail form on a list entry. On OK, the digitaltracktypes entity with the same id is
 * created or updated in the context. Remove checks every selected row first, then asks for
 * confirmation, then deletes from both the list and the context.
 */
using JalleRio.Alnofen.CarmenSystem.UC.DataControls.DataItems.Forms.TrackType;
using JalleRio.Alnofen.CarmenSystem.UC.Models;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Alnofen.DataModel;
using System.Linq;

namespace JalleRio.Alnofen.CarmenSystem.UC.DataControls.DataItems.Forms.Tracktype
{
    public partial class FormListTracktype : DevComponents.DotNetBar.Office2007Form
    {
        private BindingSource _bs;
        private BindingList<ListEntity> _bindingList1;
        private AlnofenEntities _dc;

        public FormListTracktype(BindingList<ListEntity> BindingList, AlnofenEntities dc)
        {
            _dc = dc;
            _bindingList1 = BindingList;
            _bs = new BindingSource();
            // The binding source wraps the list object passed in, so adding or removing through
            // _bs also changes the caller's list.
            _bs.DataSource = _bindingList1;
            InitializeComponent();            
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // New rows come only from the add button, which also creates the matching entity; a
            // user-added grid row would have no entity.
            DatagridviewList.AllowUserToAddRows = false;
            // Without this, the grid would add a column for each public property of ListEntity on
            // top of the column below.
            DatagridviewList.AutoGenerateColumns = false;
            DatagridviewList.RowHeadersVisible = false;
            DatagridviewList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            DatagridviewList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            DatagridviewList.CellDoubleClick += new DataGridViewCellEventHandler(DatagridviewList_CellDoubleClick);

            DataGridViewColumn dataGridViewColumn1 = new DataGridViewColumn();
            dataGridViewColumn1.CellTemplate = new DataGridViewTextBoxCell();
            dataGridViewColumn1.Visible = true;
            dataGridViewColumn1.Name = "Omschrijving";
            // This must match the ListEntity property name exactly, lower case included, or the
            // column stays empty.
            dataGridViewColumn1.DataPropertyName = "description";
            dataGridViewColumn1.ReadOnly = true;
            DatagridviewList.Columns.Add(dataGridViewColumn1);

            DatagridviewList.DataSource = _bs;           
        }

        private void ButtonitemAdd_Click(object sender, EventArgs e)
        {
            ListEntity pl = new ListEntity();

            // The id is set before the dialog opens so that the new entity gets the same id; the
            // edit and remove handlers find entities only by this id.
            pl.id = Guid.NewGuid();

            using (FormTracktype form = new FormTracktype(pl,_bindingList1))
            {
                form.StartPosition = FormStartPosition.CenterParent;
                if(form.ShowDialog(this) == DialogResult.OK)
                {
                    // The entry reaches the list and the context only on OK; on cancel the new
                    // ListEntity is simply dropped.
                    _bs.Add(pl);

                    digitaltracktypes dt = new digitaltracktypes();
                    dt.id = pl.id;
                    dt.description = pl.description;

                    _dc.digitaltracktypes.Add(dt);
                }                
            }
        }

        private void DatagridviewList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // An index of -1 means a header cell was double-clicked, which is ignored; the edited
            // entry is the first selected row.
            if (e.ColumnIndex == -1 || e.RowIndex == -1 || DatagridviewList.SelectedRows.Count == 0)
            {
                return;
            }

            ListEntity pl = (ListEntity)DatagridviewList.SelectedRows[0].DataBoundItem;

            using (FormTracktype form = new FormTracktype(pl, _bindingList1))
            {
                form.StartPosition = FormStartPosition.CenterParent;
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // Find also sees track types added to the context but not yet saved. The list entry
                    // and the entity are tied only by their shared id.
                    digitaltracktypes pn =  this._dc.digitaltracktypes.Find(pl.id);
                    pn.description = pl.description;
                }
            }
        }

        private void ButtonitemRemove_Click(object sender, EventArgs e)
        {
            if (DatagridviewList.SelectedRows.Count == 0)
            {
                return;
            }

            // This loop only validates. One system or related item stops the whole removal before
            // anything is removed, so deletion is all or nothing.
            foreach (DataGridViewRow row in DatagridviewList.SelectedRows)
            {
                ListEntity pl = (ListEntity)row.DataBoundItem;

                // Same rule as in the edit handler: every listed row is found by its id, saved or
                // just added.
                digitaltracktypes dt = this._dc.digitaltracktypes.Find(pl.id);

                if (dt.IsSystemTrackType)
                {
                    MessageBox.Show(this, string.Format("Fade '{0}' kan niet worden verwijderd. Dit is een systeem item.", pl.ToString()), "Niet mogelijk", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }

                if (dt.CheckOnRelation())
                {
                    MessageBox.Show(this, string.Format("Kan '{0}' niet verwijderen. Is in relatie.", pl.ToString()), "Niet mogelijk", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }                
            }

            // Button2 makes No the default answer, so pressing Enter does not delete.
            if (MessageBox.Show(this, String.Format("Aantal geselecteerd: {0}", DatagridviewList.SelectedRows.Count.ToString()) + System.Environment.NewLine + System.Environment.NewLine + "Verwijder de geselecteerde rijen?", "Bevestiging", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                foreach (DataGridViewRow row in DatagridviewList.SelectedRows)
                {
                    ListEntity pl = (ListEntity)row.DataBoundItem;
                    // Each entry is removed from the bound list and its entity is removed from the
                    // context, matched by the shared id.
                    _bs.Remove(pl);

                    digitaltracktypes pt= _dc.digitaltracktypes.Find(pl.id);
                    _dc.digitaltracktypes.Remove(pt);
                }
            }
        }
    }
}
