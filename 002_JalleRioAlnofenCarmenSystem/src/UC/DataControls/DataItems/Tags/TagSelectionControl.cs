/*
 * Moves keyword entries between an available list and a selected list, and lets the user type new
 * keywords, which are added to the available list and saved through the data context. Both list
 * boxes are bound to binding sources whose lists come from the Keywords and SelectedKeywords
 * properties. SelectedKeywords must be set before adding, and Keywords and Datacontext before a
 * new keyword is entered, because those handlers cast the bound lists and use the context.
 */
using JalleRio.Alnofen.CarmenSystem.UC.Models;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows.Forms;

namespace JalleRio.Alnofen.CarmenSystem.UC.DataControls.DataItems.Tags {
    public partial class TagSelectionControl : UserControl {
        private global::Alnofen.DataModel.AlnofenEntities _dc;
        private BindingSource _bsAvailable = new BindingSource();
        private BindingSource _bsSelected = new BindingSource();

        public TagSelectionControl() {
            this.InitializeComponent();
            this.ListboxSelection.DataSource = _bsSelected;
            this.ListboxAvailable.DataSource = _bsAvailable;
        }

        public List<ListEntity> Keywords {
            //== Alle keywords
            set { this._bsAvailable.DataSource = value; }
        }

        public List<ListEntity> SelectedKeywords {
            //== 'Veen' van geselecteerde keywords
            
            get { return (List<ListEntity>)_bsSelected.DataSource; }
            set { _bsSelected.DataSource = value; }
        }

        public global::Alnofen.DataModel.AlnofenEntities Datacontext {
            set { this._dc = value; }
        }

        private void ButtonAdd_Click(object sender, EventArgs e) {
            List<ListEntity> keywordsSelected = (List<ListEntity>)this._bsSelected.DataSource;

            // Each candidate is checked by id against the selected list as it grows, so an entry
            // already selected, or picked twice in one click, is added only once.
            foreach (ListEntity entity in this.ListboxAvailable.SelectedItems) {
                if (keywordsSelected.Where(a => { return a.id == entity.id; }).FirstOrDefault() == null) {
                    this._bsSelected.Add(entity);
                }
            }
        }

        private void ButtonRemove_Click(object sender, EventArgs e) {
            // The selection is copied to an array first, because removing items from the binding
            // source changes SelectedItems while it would be enumerated.
            foreach (ListEntity entity in this.ListboxSelection.SelectedItems.Cast<ListEntity>().ToArray()) {
                this._bsSelected.Remove(entity);
            }
        }

        private void TextboxNewItem_KeyUp(object sender, KeyEventArgs e){
            if (e.KeyCode == Keys.Return && !string.IsNullOrEmpty(this.TextboxNewItem.Text)) {
                this.AddToAvailable(this.TextboxNewItem.Text);
                this.TextboxNewItem.Text = string.Empty;
            }
            if(e.KeyCode == Keys.Escape){
                this.TextboxNewItem.Text = string.Empty;
            }
        }

        public void AddToAvailable(string pKeywordText) {
            //== 'Nieuwe' keyword
            string word = pKeywordText.Trim();

            // Text is trimmed and compared exactly, so " Rock " matches an existing "Rock" but
            // "rock" does not.
            if (((List<ListEntity>)_bsAvailable.DataSource).Where(x => x.keyword == word).FirstOrDefault() == null) {
                // The same new Guid is used for the list entry and the stored keywords row, and
                // each new keyword is saved at once.
                ListEntity keyword = new ListEntity() { id = Guid.NewGuid(), keyword = word };

                this._bsAvailable.Add(keyword);
                this._dc.keywords.Add(new global::Alnofen.DataModel.keywords() { id = keyword.id, keyword = keyword.keyword });
                this._dc.SaveChanges();
            }
        }
    }
}
