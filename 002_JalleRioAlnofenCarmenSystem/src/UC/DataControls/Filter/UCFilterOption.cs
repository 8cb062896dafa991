/*
 * Builds one filter row entirely in code and keeps the chosen FilterData option in _option, whose
 * input control is docked into the panel. The row forwards every input change and every user
 * choice of a kind as DataChangedEvent with itself as sender, and a click on the remove button as
 * RemoveUserControlEvent; the owner numbers the rows through FilterNumber. The chosen option's
 * input then yields a filter definition for tracks or jingles.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Alnofen.DataModel;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels;
using MongoDB.Driver;

namespace JalleRio.Alnofen.CarmenSystem.UC.DataControls.Filter
{
    /// <summary>
    /// One row of the filter dialog: the kind of filter, chosen from FilterData's options for the
    /// item type, the input control of that kind, and a button that removes the row.
    /// </summary>
    public class UCFilterOption : UserControl
    {
        private readonly LabelX _labelNumber = new LabelX { Location = new Point(0, 4), Size = new Size(24, 20) };
        private readonly ComboBoxEx _comboOption = new ComboBoxEx { Location = new Point(26, 2), Size = new Size(150, 21), DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly Panel _panelInput = new Panel { Location = new Point(180, 0), Size = new Size(300, 50), Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right };
        private readonly ButtonX _buttonRemove = new ButtonX { Text = "X", Size = new Size(24, 21), Anchor = AnchorStyles.Top | AnchorStyles.Right };

        public event EventHandler RemoveUserControlEvent;
        public event EventHandler DataChangedEvent;

        public UCFilterOption(TypeAudioItemsEnum pType, FilterData.FilterNamesEnum pName, string pValue, bool pIncludeBewaarTracks)
        {
            Size = new Size(520, 52);
            // With the row 520 wide and the button 24 wide, the button sits at x 494 and the panel
            // gets 494 - 180 - 4 = 310, leaving a 4-pixel gap.
            _buttonRemove.Location = new Point(Width - _buttonRemove.Width - 2, 2);
            _panelInput.Width = _buttonRemove.Left - _panelInput.Left - 4;
            Controls.AddRange(new Control[] { _labelNumber, _comboOption, _panelInput, _buttonRemove });
            _comboOption.Items.Add(FilterData.FilterOption.CreateEmpty());
            foreach (FilterData.FilterOption option in FilterData.GetFilterOptions(pType, pIncludeBewaarTracks))
            {
                // Every offered option is subscribed once here, so a change in any option's input
                // raises this row's event, even when that option is not the chosen one.
                option.InputControl.DataChangedEvent += (s, e) => DataChangedEvent?.Invoke(this, EventArgs.Empty);
                _comboOption.Items.Add(option);
            }
            // An unknown or unavailable name falls back to the empty first item.
            _option = _comboOption.Items.Cast<FilterData.FilterOption>().FirstOrDefault(a => a.Name == pName) ?? (FilterData.FilterOption)_comboOption.Items[0];
            _comboOption.SelectedItem = _option;
            ShowInput();
            // The stored value goes into the input only after ShowInput has placed it.
            if (pValue != null && _option.InputControl != null) _option.InputControl.SetValue(pValue);
            // SelectionChangeCommitted fires only for user choices, so the programmatic selections
            // above and in OnLoad raise no DataChangedEvent.
            _comboOption.SelectionChangeCommitted += (s, e) =>
            {
                _option = (FilterData.FilterOption)_comboOption.SelectedItem;
                ShowInput();
                DataChangedEvent?.Invoke(this, EventArgs.Empty);
            };
            _buttonRemove.Click += (s, e) => RemoveUserControlEvent?.Invoke(this, EventArgs.Empty);
        }

        private FilterData.FilterOption _option;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _comboOption.SelectedItem = _option;
        }

        private void ShowInput()
        {
            _panelInput.Controls.Clear();
            if (_option?.InputControl is Control input)
            {
                input.Dock = DockStyle.Fill;
                _panelInput.Controls.Add(input);
            }
        }

        public int FilterNumber
        {
            set { _labelNumber.Text = value + "."; }
        }

        /// <summary>
        /// True when a kind of filter is chosen and its input holds a value.
        /// </summary>
        public bool FilterSelected()
        {
            return _option?.InputControl != null && _option.InputControl.FilterSelected();
        }

        /// <summary>
        /// Reads the chosen option's input without a null check, so it holds only when
        /// FilterSelected is true.
        /// </summary>
        public FilterDefinition<Track> GetValueTrack()
        {
            return _option.InputControl.GetValueForTrack();
        }

        public FilterDefinition<Jingle> GetValueJingle()
        {
            return _option.InputControl.GetValueForJingle();
        }
    }
}
