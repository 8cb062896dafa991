/*
 * Lets the user filter tracks by release year. A condition combo (equal, earlier, later) and a
 * year spinner become a MongoDB filter on Track.Year. A saved value given to SetValue before
 * loading is applied in OnLoad, which also sets the year range from the relational database. Input
 * changes raise DataChangedEvent; year changes count only once loading has finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MongoDB.Driver;
using Alnofen.DataModel;
using static JalleRio.Alnofen.CarmenSystem.BusinessEntities.conditionBE;
using JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels;
using FilterData = JalleRio.Alnofen.CarmenSystem.UC.DataControls.FilterData;

namespace JalleRio.Alnofen.CarmenSystem.UC.DataControls.Filter
{
    public partial class UCFilterType2 : UserControl, IFilterInputControl
    {
        /// <summary>
        /// Saved filter in the form "operator|year", e.g. "$gt|1995"; stays null until SetValue
        /// gets a non-empty string, and is read only in OnLoad.
        /// </summary>
        private string value;
        private static Dictionary<string, CompareValuesEnum> _conditionsFrom;
        /// <summary>
        /// False until the end of OnLoad, so the year assignments made while loading do not raise
        /// DataChangedEvent.
        /// </summary>
        private bool handleInputChange;

        public UCFilterType2()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            //Get the minimum year and maximum year
            using (var dataModel = new AlnofenEntities())
            {
                // Earliest year among the digitaltracks rows, read without change tracking; First
                // needs at least one row and throws on an empty table.
                var minYear = dataModel.digitaltracks.AsNoTracking().OrderBy(a => a.year).Select(a => a.year).First();

                integerInputFromYear.MinValue = minYear;
                // The spinner runs from that earliest year to the current year and starts at the
                // current year.
                integerInputFromYear.MaxValue = DateTime.Now.Date.Year;
                integerInputFromYear.Value = integerInputFromYear.MaxValue;
            }

            _conditionsFrom = new Dictionary<string, CompareValuesEnum>();
            _conditionsFrom.Add("Gelijk", CompareValuesEnum.Equal);
            _conditionsFrom.Add("Eerder dan", CompareValuesEnum.LowerThan);
            _conditionsFrom.Add("Later dan", CompareValuesEnum.HigherThan);

            foreach (var condition in _conditionsFrom)
            {
                comboBoxExFromCondition.Items.Add(condition.Key);
            }
            comboBoxExFromCondition.SelectedIndex = 0;

            if (value != null)
            {
                //Set date input vlaues
                string[] values = value.Split(new[] {'|'});

                // Maps the stored MongoDB operator to its combo text; an unknown operator keeps
                // the first item selected. Example: "$lt|1995" selects "Eerder dan" and sets the
                // year to 1995.
                switch (values[0])
                {
                    case "$eq":
                        comboBoxExFromCondition.SelectedItem = "Gelijk";
                        break;
                    case "$lt":
                        comboBoxExFromCondition.SelectedItem = "Eerder dan";
                        break;
                    case "$gt":
                        comboBoxExFromCondition.SelectedItem = "Later dan";
                        break;
                }
                // Needs a second part after the '|', otherwise the index is out of range.
                integerInputFromYear.Value = Convert.ToInt32(values[1]);
            }

            handleInputChange = true;
        }

        public FilterData.FilterOption FilterOption { get; set; }

        public FilterDefinition<Track> GetValueForTrack()
        {
            // Chooses the comparison by the displayed text, so these labels must match the keys
            // added in OnLoad; e.g. "Later dan" with 2000 matches tracks whose Year is greater
            // than 2000.
            switch (comboBoxExFromCondition.SelectedItem.ToString())
            {
                case "Gelijk":
                    return Builders<Track>.Filter.Eq(a => a.Year, integerInputFromYear.Value);
                case "Eerder dan":
                    return Builders<Track>.Filter.Lt(a => a.Year, integerInputFromYear.Value);
                case "Later dan":
                    return Builders<Track>.Filter.Gt(a => a.Year, integerInputFromYear.Value);
                default:
                    throw new InvalidOperationException();
            }
        }

        public FilterDefinition<Jingle> GetValueForJingle()
        {
            // This control builds no jingle filter and always throws here.
            throw new InvalidOperationException();
        }

        public bool FilterSelected()
        {
            return comboBoxExFromCondition.SelectedItem != null;
        }

        public void SetValue(string Value)
        {
            if (string.IsNullOrEmpty(Value))
                return;

            value = Value;
        }

        public event EventHandler DataChangedEvent;

        private void comboBoxExFromCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataChangedEvent(this, null);
        }

        private void integerInputFromYear_ValueChanged(object sender, EventArgs e)
        {
            if (handleInputChange)
                DataChangedEvent(this, null);
        }
    }
}
