/*
 * Lets the user filter tracks or jingles by play duration, entered as a minutes:seconds range, and
 * turns it into an inclusive MongoDB filter on PlaydurationInMs. A saved range given to SetValue
 * is applied in OnLoad; otherwise the range starts as 0:00 through 60:59. FixInput moves one bound
 * when the end lies before the start, and each input change runs it and then raises
 * DataChangedEvent.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Forms;
using MongoDB.Driver;
using JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels;
using FilterData = JalleRio.Alnofen.CarmenSystem.UC.DataControls.FilterData;

namespace JalleRio.Alnofen.CarmenSystem.UC.DataControls.Filter
{
    public partial class UCFilterType3 : UserControl, IFilterInputControl
    {
        /// <summary>
        /// Saved range "startMs|endMs", e.g. "90000|210000"; set only by a non-empty SetValue and
        /// read in OnLoad.
        /// </summary>
        private string value;

        public UCFilterType3()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            integerInputStartMin.Value = 0;
            integerInputStartSec.Value = 0;

            // Default upper bound 60:59, that is 3,659,000 ms; these assignments also replace the
            // designer's starting value of 88 minutes.
            integerInputEndMin.Value = 60;
            integerInputEndSec.Value = 59;

            if (!string.IsNullOrEmpty(value))
            {
                var values = value.Split(new[] {'|'});

                var start = TimeSpan.FromMilliseconds(Convert.ToDouble(values[0]));
                var end = TimeSpan.FromMilliseconds(Convert.ToDouble(values[1]));

                // Truncating TotalMinutes gives whole minutes and Seconds the remainder: 90000 ms
                // becomes 1:30 and 210000 ms becomes 3:30; parts below a second are dropped.
                integerInputStartMin.Value = (int) start.TotalMinutes;
                integerInputStartSec.Value = start.Seconds;
                integerInputEndMin.Value = (int) end.TotalMinutes;
                integerInputEndSec.Value = end.Seconds;

                // If the saved end lies before the start, the end is raised to the start.
                FixInput(true);
            }
        }

        public FilterData.FilterOption FilterOption { get; set; }

        public FilterDefinition<Track> GetValueForTrack()
        {
            // Run first so an end lying before the start is pulled up to the start before the
            // filter is built.
            FixInput(true);
            var start = new TimeSpan(0, 0, integerInputStartMin.Value, integerInputStartSec.Value);
            var end = new TimeSpan(0, 0, integerInputEndMin.Value, integerInputEndSec.Value);

            // Both bounds are inclusive: 1:30 to 3:30 matches 90000 <= PlaydurationInMs <= 210000.
            return Builders<Track>.Filter.Gte(a => a.PlaydurationInMs, (int) start.TotalMilliseconds) &
                   Builders<Track>.Filter.Lte(a => a.PlaydurationInMs, (int) end.TotalMilliseconds);
        }

        public FilterDefinition<Jingle> GetValueForJingle()
        {
            // Same range logic as the track filter, applied to jingles.
            FixInput(true);
            var start = new TimeSpan(0, 0, integerInputStartMin.Value, integerInputStartSec.Value);
            var end = new TimeSpan(0, 0, integerInputEndMin.Value, integerInputEndSec.Value);

            return Builders<Jingle>.Filter.Gte(a => a.PlaydurationInMs, (int) start.TotalMilliseconds) &
                   Builders<Jingle>.Filter.Lte(a => a.PlaydurationInMs, (int) end.TotalMilliseconds);
        }

        public bool FilterSelected()
        {
            // A duration range always has values, so this filter always counts as selected.
            return true;
        }

        public void SetValue(string Value)
        {
            if (string.IsNullOrEmpty(Value))
                return;

            value = Value;
        }

        /// <summary>
        /// When end is before start, SetByStart true copies the start into the end, false copies
        /// the end into the start. Example: start 4:00, end 3:10 with false moves the start to
        /// 3:10.
        /// </summary>
        private void FixInput(bool SetByStart)
        {
            var start = new TimeSpan(0, 0, integerInputStartMin.Value, integerInputStartSec.Value);
            var end = new TimeSpan(0, 0, integerInputEndMin.Value, integerInputEndSec.Value);

            if (end < start)
            {
                if (SetByStart)
                {
                    integerInputEndMin.Value = (int) start.TotalMinutes;
                    integerInputEndSec.Value = start.Seconds;
                }
                else
                {
                    integerInputStartMin.Value = (int) end.TotalMinutes;
                    integerInputStartSec.Value = end.Seconds;
                }
            }
        }

        private void integerInputStartMin_ValueChanged(object sender, EventArgs e)
        {
            // Start edits pass true, so the start the user entered is kept and the end follows it.
            FixInput(true);
            DataChangedEvent(this, null);
        }

        private void integerInputStartSec_ValueChanged(object sender, EventArgs e)
        {
            FixInput(true);
            DataChangedEvent(this, null);
        }

        private void integerInputEndMin_ValueChanged(object sender, EventArgs e)
        {
            // End edits pass false, so the start is pulled down to the end instead.
            FixInput(false);
            DataChangedEvent(this, null);
        }

        private void integerInputEndSec_ValueChanged(object sender, EventArgs e)
        {
            FixInput(false);
            DataChangedEvent(this, null);
        }

        public event EventHandler DataChangedEvent;
    }
}
