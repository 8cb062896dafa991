/*
 * Builds in code a small fixed dialog that edits one text of a list entry, with the entry's field
 * chosen by a getter and setter that each subclass passes in. The textbox starts with the current
 * text. OK and Enter run Accept, which checks the text against the whole list and writes it
 * through the setter, while Cancel and Escape close without touching the entry. The subclasses
 * only pick the caption and whether artist or description is edited.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using JalleRio.Alnofen.CarmenSystem.UC.Models;

namespace JalleRio.Alnofen.CarmenSystem.UC.DataControls.DataItems.Forms
{
    /// <summary>
    /// Edits the text of one entry of a track list in place. OK takes the trimmed text only when it
    /// is not empty and no other entry of the list already has it (ignoring case).
    /// </summary>
    public class FormListEntityEdit : Office2007Form
    {
        /// <summary>
        /// The entry being edited; it is skipped when the list is searched for duplicates, so
        /// saving an unchanged name succeeds.
        /// </summary>
        private readonly ListEntity _item;
        private readonly BindingList<ListEntity> _list;
        /// <summary>
        /// Getter and setter for the edited field; the getter is also applied to every other entry
        /// of the list.
        /// </summary>
        private readonly Func<ListEntity, string> _getText;
        private readonly Action<ListEntity, string> _setText;

        protected FormListEntityEdit(ListEntity pItem, BindingList<ListEntity> pList, string pCaption, Func<ListEntity, string> pGetText, Action<ListEntity, string> pSetText)
        {
            _item = pItem;
            _list = pList;
            _getText = pGetText;
            _setText = pSetText;

            Text = pCaption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 90);
            var label = new LabelX { Text = pCaption, Location = new Point(10, 12), Size = new Size(90, 20) };
            TextBoxText = new TextBoxX { Text = pGetText(pItem), Location = new Point(100, 10), Size = new Size(210, 20) };
            var buttonOk = new ButtonX { Text = "OK", Location = new Point(150, 55), Size = new Size(75, 23) };
            var buttonCancel = new ButtonX { Text = "Annuleren", Location = new Point(235, 55), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };
            // OK has no DialogResult of its own, so a failed check leaves the dialog open.
            buttonOk.Click += (s, e) => Accept();
            Controls.AddRange(new Control[] { label, TextBoxText, buttonOk, buttonCancel });
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
        }

        public TextBoxX TextBoxText { get; }

        /// <summary>
        /// Takes the text into the entry and closes with OK, or says why it cannot.
        /// </summary>
        public bool Accept()
        {
            string text = TextBoxText.Text.Trim();
            string error = null;
            // Example: with 'Rock' in another entry, typing ' rock ' trims to 'rock', matches
            // case-insensitively and gives the message "'rock' bestaat al."; a text of only spaces
            // fails as empty.
            if (text.Length == 0)
                error = "Vul een omschrijving in.";
            else if (_list.Any(a => a != _item && string.Equals(_getText(a), text, StringComparison.CurrentCultureIgnoreCase)))
                error = string.Format("'{0}' bestaat al.", text);
            if (error != null)
            {
                // The message box appears only on a visible form; a hidden form just returns false
                // and leaves the entry unchanged.
                if (Visible) MessageBox.Show(this, error, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            _setText(_item, text);
            // Setting DialogResult on a modal form closes it with OK.
            DialogResult = DialogResult.OK;
            return true;
        }
    }
}

namespace JalleRio.Alnofen.CarmenSystem.UC.DataControls.DataItems.Forms.Artist
{
    /// <summary>
    /// Edits the artist field; the mood, tempo and track type dialogs below edit description
    /// instead.
    /// </summary>
    public class FormArtist : FormListEntityEdit
    {
        public FormArtist(ListEntity pItem, BindingList<ListEntity> pList)
            : base(pItem, pList, "Uitvoerende", a => a.artist, (a, text) => a.artist = text)
        {
        }
    }
}

namespace JalleRio.Alnofen.CarmenSystem.UC.DataControls.DataItems.Forms.Mood
{
    public class FormMood : FormListEntityEdit
    {
        public FormMood(ListEntity pItem, BindingList<ListEntity> pList)
            : base(pItem, pList, "Stemming", a => a.description, (a, text) => a.description = text)
        {
        }
    }
}

namespace JalleRio.Alnofen.CarmenSystem.UC.DataControls.DataItems.Forms.Tempo
{
    public class FormTempo : FormListEntityEdit
    {
        public FormTempo(ListEntity pItem, BindingList<ListEntity> pList)
            : base(pItem, pList, "Tempo", a => a.description, (a, text) => a.description = text)
        {
        }
    }
}

namespace JalleRio.Alnofen.CarmenSystem.UC.DataControls.DataItems.Forms.TrackType
{
    public class FormTracktype : FormListEntityEdit
    {
        public FormTracktype(ListEntity pItem, BindingList<ListEntity> pList)
            : base(pItem, pList, "Tracktype", a => a.description, (a, text) => a.description = text)
        {
        }
    }
}
