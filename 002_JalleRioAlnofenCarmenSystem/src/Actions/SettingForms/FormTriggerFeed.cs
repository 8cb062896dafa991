/*
 * Dialog that lets the user choose one active feed for a feed trigger and hands the choice back
 * through Values as a zero-based feed number. The constructor fills the combo box from the
 * database. OnLoad preselects the feed that matches the incoming Values. The OK button writes the
 * chosen number back, or returns Cancel when nothing is selected.
 */
using Alnofen.DataModel;
using DevComponents.DotNetBar;
using JalleRio.Alnofen.CarmenSystem.Actions;
using System;
using System.Linq;
using System.Windows.Forms;

namespace JalleRio.Alnofen.CarmenSystem.Actions.SettingForms
{
    public partial class FormTriggerFeed : Office2007Form, IActionsUserControl
    {
        public FormTriggerFeed()
        {
            InitializeComponent();
            using (var ctx = new AlnofenEntities())
            {
                // Only feeds whose active field is 1 are listed, and ToList runs the query before
                // the context is disposed.
                var qResult = ctx.feeds.Where(a => a.active == 1).Select(a => new ComboboxFeed()
                {
                    Feednumber = (int)a.feednumber
                }).ToList();
                comboBoxExFeed.DataSource = qResult;
            }
        }

        private class ComboboxFeed
        {
            public int Feednumber { get; set; }
            public override string ToString()
            {
                // The number is shown one-based while the stored number stays zero-based, so
                // feednumber 0 appears as "Feed 1".
                return string.Format("Feed {0}", Feednumber + 1);
            }

        }

        public string Values { get; set; }
        public string DescriptionOnForm { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Values must be set before the form loads, and an empty string means there is no
            // earlier choice.
            if (Values.Length == 0)
            {
                comboBoxExFeed.SelectedItem = 0;
            }
            else
            {
                int val = int.Parse(Values);
                // If no listed feed has the stored number, for example an inactive feed, this loop
                // sets no index.
                for (int i = 0; i < comboBoxExFeed.Items.Count; i++)
                {
                    if (((ComboboxFeed)comboBoxExFeed.Items[i]).Feednumber == val)
                    {
                        comboBoxExFeed.SelectedIndex = i;
                        break;
                    }
                }
            }
            // Replaces the designer's placeholder text with the description the caller supplied.
            labelX1.Text = this.DescriptionOnForm;
        }

        private void buttonXOK_Click(object sender, EventArgs e)
        {
            var selected = comboBoxExFeed.SelectedItem as ComboboxFeed;
            if (selected == null)
            {
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            // The stored zero-based number is what ActionsDataTrigger.ValuesDescription later
            // shows as "Feed n+1".
            Values = selected.Feednumber.ToString();
            this.DialogResult = DialogResult.OK;
        }
    }
}
