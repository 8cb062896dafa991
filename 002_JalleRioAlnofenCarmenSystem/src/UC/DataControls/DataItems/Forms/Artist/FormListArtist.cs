/*
 * Keeps a grid list of artists and a set of tracked artist entities in the passed-in context in
 * step with each other. Each change goes to both sides, matched by the shared id. Adding opens an
 * edit dialog for a new item and, on OK, puts it in the list and the context. Double-clicking a
 * row edits that item and copies its artist onto the entity. Removing checks every selected row
 * for relations first, then asks for confirmation. Nothing here saves the context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Alnofen.DataModel;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using JalleRio.Alnofen.CarmenSystem.UC.Models;

namespace JalleRio.Alnofen.CarmenSystem.UC.DataControls.DataItems.Forms.Artist
{
  public class FormListArtist : Office2007Form
  {
    private BindingSource _bs;
    private AlnofenEntities _dc;
    /// <summary>
    /// Shared with FormArtist and wrapped by _bs, so edits made through _bs show up in the caller's
    /// list.
    /// </summary>
    private BindingList<ListEntity> _bindingList;
    private IContainer components;
    private Bar BarMenu;
    private ButtonItem ButtonitemAdd;
    private ButtonItem ButtonitemRemove;
    private DataGridViewX DatagridviewList;
    private BindingSource bindingSource1;
    public FormListArtist(BindingList<ListEntity> BindingList, AlnofenEntities dc)
    {
      _dc = dc;
      _bindingList = BindingList;
      _bs = new BindingSource();
      _bs.DataSource = _bindingList;
      InitializeComponent();
    }
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      DatagridviewList.AllowUserToAddRows = false;
      // With auto-generation off, only the single artist column added below is shown.
      DatagridviewList.AutoGenerateColumns = false;
      DatagridviewList.RowHeadersVisible = false;
      DatagridviewList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      DatagridviewList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
      DatagridviewList.CellDoubleClick += DatagridviewList_CellDoubleClick;
      var column1 = new DataGridViewTextBoxColumn
      {
        CellTemplate = new DataGridViewTextBoxCell(),
        Visible = true,
        Name = "Uitvoerende.",
        DataPropertyName = "artist",
        ReadOnly = true
      };
      DatagridviewList.Columns.Add(column1);
      DatagridviewList.DataSource = _bs;
    }

    private void ButtonitemAdd_Click(object sender, EventArgs e)
    {
      // The new Guid is the key that later lets Find locate the matching digitalartist row.
      var item = new ListEntity() { id = Guid.NewGuid() };
      using(var frm = new FormArtist(item, _bindingList))
      {
        frm.StartPosition = FormStartPosition.CenterParent;
        if(frm.ShowDialog(this) == DialogResult.OK)
        {
          // Runs only on OK, so a cancelled dialog leaves both the list and the context unchanged.
          _bs.Add(item);
          // Toevoegen naar de DataContext
          var row = new digitalartist() { id = item.id, artist = item.artist };
          _dc.digitalartist.Add(row);
        }
      }
    }

    private void DatagridviewList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      // Negative indexes mean a header cell was double-clicked, which has no bound item to edit.
      if (e.ColumnIndex < 0 || e.RowIndex < 0 || DatagridviewList.SelectedRows.Count == 0) return;

      var item = (ListEntity)DatagridviewList.SelectedRows[0].DataBoundItem;

      using (var frm = new FormArtist(item, _bindingList))
      {
        frm.StartPosition = FormStartPosition.CenterParent;
        if (frm.ShowDialog(this) == DialogResult.OK)
        {
          // !! Update de actuele regel in de Context aanroepen; 
          var row = _dc.digitalartist.Find(item.id);
          row.artist = item.artist;
        }
      }
    }

    private void ButtonitemRemove_Click(object sender, EventArgs e)
    {
      // Wanneer voorkomen in uitvoerende afhankelijkheden; dan niet mogelijk....

      if (DatagridviewList.SelectedRows.Count == 0) return;

      foreach (DataGridViewRow row in DatagridviewList.SelectedRows)
      {
        var item = (ListEntity)row.DataBoundItem;
        var a = _dc.digitalartist.Find(item.id);
        // One related artist anywhere in the selection stops the whole removal before the
        // confirmation prompt, so a partial delete never happens.
        if (a.CheckOnRelation())
        {
          MessageBox.Show(this, string.Format("Kan '{0}' niet verwijderen. Is in relatie.", item.ToString()), "Niet mogelijk", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
          return;
        }
      }

      var resultaat = MessageBox.Show(this, $"Aantal geselecteerd: {DatagridviewList.SelectedRows.Count.ToString()}" + Environment.NewLine + Environment.NewLine + "Verwijder de geselecteerde rijen?", "Bevestiging", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
      if (resultaat == DialogResult.Yes)
      {
        foreach (DataGridViewRow row in DatagridviewList.SelectedRows)
        {
          // Remove via bindingsource.
          var item = (ListEntity)row.DataBoundItem;
          _bs.Remove(item);
          // Remove via Entyity
          var r = _dc.digitalartist.Find(item.id);
          _dc.digitalartist.Remove(r);
        }
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      components = new Container();
      var cellStyle = new DataGridViewCellStyle();
      BarMenu = new Bar();
      ButtonitemAdd = new ButtonItem();
      ButtonitemRemove = new ButtonItem();
      DatagridviewList = new DataGridViewX();
      bindingSource1 = new BindingSource(components);
      ((ISupportInitialize)BarMenu).BeginInit();
      ((ISupportInitialize)DatagridviewList).BeginInit();
      ((ISupportInitialize)bindingSource1).BeginInit();
      SuspendLayout();
      // BarMenu
      BarMenu.Dock = DockStyle.Top;
      BarMenu.Items.AddRange(new BaseItem[] { ButtonitemAdd, ButtonitemRemove });
      BarMenu.Location = new Point(0, 0);
      BarMenu.Name = "BarMenu";
      BarMenu.Size = new Size(906, 25);
      BarMenu.Stretch = true;
      BarMenu.Style = eDotNetBarStyle.Office2003;
      BarMenu.TabIndex = 2;
      BarMenu.TabStop = false;
      BarMenu.Text = "bar1";
      // ButtonitemAdd
      ButtonitemAdd.Image = Properties.Resources.Plus;
      ButtonitemAdd.ImagePaddingHorizontal = 8;
      ButtonitemAdd.Name = "ButtonitemAdd";
      ButtonitemAdd.Text = "buttonItem1";
      ButtonitemAdd.Click += ButtonitemAdd_Click;
      // ButtonitemRemove
      ButtonitemRemove.Image = Properties.Resources.Minus;
      ButtonitemRemove.ImagePaddingHorizontal = 8;
      ButtonitemRemove.Name = "ButtonitemRemove";
      ButtonitemRemove.Text = "buttonItem1";
      ButtonitemRemove.Click += ButtonitemRemove_Click;
      // DatagridviewList
      DatagridviewList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      DatagridviewList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
      cellStyle.BackColor = SystemColors.Window;
      cellStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
      cellStyle.ForeColor = SystemColors.ControlText;
      cellStyle.SelectionBackColor = SystemColors.Highlight;
      cellStyle.SelectionForeColor = SystemColors.ControlText;
      cellStyle.WrapMode = DataGridViewTriState.False;
      DatagridviewList.DefaultCellStyle = cellStyle;
      DatagridviewList.GridColor = Color.FromArgb(208, 215, 229);
      DatagridviewList.Location = new Point(0, 30);
      DatagridviewList.Name = "DatagridviewList";
      DatagridviewList.Size = new Size(906, 560);
      DatagridviewList.TabIndex = 3;
      // FormListArtist
      AutoScaleDimensions = new SizeF(6f, 13f);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new Size(906, 590);
      Controls.Add(DatagridviewList);
      Controls.Add(BarMenu);
      Name = "FormListArtist";
      ShowIcon = false;
      ShowInTaskbar = false;
      Text = "Artiesten";
      ((ISupportInitialize)BarMenu).EndInit();
      ((ISupportInitialize)DatagridviewList).EndInit();
      ((ISupportInitialize)bindingSource1).EndInit();
      ResumeLayout(false);
    }
  }
}
