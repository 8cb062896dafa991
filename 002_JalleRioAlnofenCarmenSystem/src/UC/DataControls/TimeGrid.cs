/*
 * A user control that keeps a weekly hour schedule and a month selection as strings of '1' and '0'
 * characters and shows them as a 7×24 grid of check boxes plus twelve month check boxes. The
 * strings are the source of truth: the public properties write into them and call RefreshTimes to
 * push them onto the controls. In the other direction, grid and check box events write user edits
 * back into the strings and then raise MonthChangedEvent, WeekdayHoursEvent and PropertyChanged.
 * The _runevents flag stays false until the constructor has built the strings and rows, so check
 * box events raised while the designer code runs are ignored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace JalleRio.Alnofen.CarmenSystem.UC.DataControls
{
    public partial class TimeGrid : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Raised after a month check box changes; iMonthNumber is the 0-based index taken from the
        /// box's Tag (0 = JAN, 11 = DEC), and pAllMonths is the full 12-character month string
        /// after the change.
        /// </summary>
        public delegate void MonthChangedDelegate(object sender, int iMonthNumber, string pAllMonths);
        public event MonthChangedDelegate MonthChangedEvent;

        /// <summary>
        /// Raised when one grid cell changes; iHour is the column index 0–23, and pWeekdayHours is
        /// that day's full 24-character string after the change.
        /// </summary>
        public delegate void WeekdayHoursDelegate(object sender, DayOfWeek pDayOfWeek, int iHour, string pWeekdayHours);
        public event WeekdayHoursDelegate WeekdayHoursEvent;


        /// <summary>
        /// Twelve characters, one per month in calendar order, with '1' meaning selected; the index
        /// matches the Tag of each month check box.
        /// </summary>
        private StringBuilder _monthData;
        /// <summary>
        /// One 24-character string per weekday, indexed by hour; grid rows find their entry through
        /// the DayOfWeek stored in their Tag.
        /// </summary>
        private Dictionary<DayOfWeek, StringBuilder> _dayweekData;
        private bool _showmonths = true;
        /// <summary>
        /// Guards the user-edit handlers; it is still false while InitializeComponent sets the
        /// month boxes' Checked values, which keeps UserChangeMonth from touching _monthData before
        /// it exists.
        /// </summary>
        private bool _runevents;

        /// <summary>
        /// Builds both strings with every position on, then adds one grid row per day whose cells
        /// all start checked, so the strings and the grid agree from the first moment.
        /// </summary>
        public TimeGrid()
        {
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);

            InitializeComponent();
            // Hooked up here rather than in the designer file so they run alongside the
            // designer-wired month handlers.
            DataGridViewUren.CurrentCellDirtyStateChanged += new EventHandler(DataGridViewUren_CurrentCellDirtyStateChanged);
            DataGridViewUren.CellClick += new DataGridViewCellEventHandler(DataGridViewUren_CellClick);
            DataGridViewUren.CellValueChanged += new DataGridViewCellEventHandler(DataGridViewUren_CellValueChanged);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            // Ruimte maken via stringbuilder
            _monthData = new StringBuilder("1".PadLeft((int)12, '1'));
            // Dictionary in let maken, net als bij de array. Gebruik dezelfde sleutels.
            _dayweekData = new Dictionary<DayOfWeek, StringBuilder>();

            // Rows are added in enum order (Sunday = 0 through Saturday = 6), so Sunday is the top
            // row.
            foreach (DayOfWeek itemDay in Enum.GetValues(typeof(DayOfWeek)))
            {
                _dayweekData.Add(itemDay, new StringBuilder("1".PadLeft(24, '1')));
                DataGridViewRow newDataRow = new DataGridViewRow();
                // The header shows the Dutch day name; DayNames is indexed from Sunday like
                // DayOfWeek, so the cast value picks the matching name.
                object displaydata = new System.Globalization.CultureInfo("nl-NL").DateTimeFormat.DayNames.GetValue((int)itemDay);
                newDataRow.HeaderCell.Value = displaydata;
                newDataRow.Tag = itemDay;

                // One cell per character, giving 24 cells, which lines up with the 24 hour columns
                // the designer file creates.
                for (int i = 0; i < _dayweekData[itemDay].Length; i++)
                {
                    DataGridViewCheckBoxCell newDataCell = new DataGridViewCheckBoxCell();
                    // Every cell gets a bool, so the (bool) casts in the click and change handlers
                    // never meet a null value.
                    newDataCell.Value = true;

                    newDataRow.Cells.Add(newDataCell);
                }
                this.DataGridViewUren.Rows.Add(newDataRow);
            }
            // Only now, with the data in place, may the handlers react to changes.
            this._runevents = true;
        }
        #region "provided functions"

        /// <summary>
        /// Copies both strings onto the controls: a cell or box is checked only when its character
        /// is '1', and any other character shows as unchecked.
        /// </summary>
        public void RefreshTimes()
        {
            // Loop door alle rijen
            foreach (DataGridViewRow itemDayData in this.DataGridViewUren.Rows)
            {
                // Assigning cell values can raise CellValueChanged, which writes the same
                // character back and raises WeekdayHoursEvent and PropertyChanged for that day.
                for (int i = 0; i <= 23; i++)
                {
                    (itemDayData.Cells[i] as DataGridViewCheckBoxCell).Value = _dayweekData[(DayOfWeek)itemDayData.Tag][i] == '1';
                }
            }
            // The loop counter is 1-based while the string index is itemCount - 1, so case 1 reads
            // _monthData[0] for JAN; changing a box's Checked raises its CheckedChanged and so
            // UserChangeMonth.
            for (int itemCount = 1; itemCount <= 12; itemCount++)
                switch (itemCount)
                {
                    case 1:
                        this.checkboxJan.Checked = _monthData[itemCount - 1] == '1';
                        break;
                    case 2:
                        this.checkboxFeb.Checked = _monthData[itemCount - 1] == '1';
                        break;
                    case 3:
                        this.checkboxMaa.Checked = _monthData[itemCount - 1] == '1';
                        break;
                    case 4:
                        this.checkboxApr.Checked = _monthData[itemCount - 1] == '1';
                        break;
                    case 5:
                        this.checkboxMei.Checked = _monthData[itemCount - 1] == '1';
                        break;
                    case 6:
                        this.checkboxJun.Checked = _monthData[itemCount - 1] == '1';
                        break;
                    case 7:
                        this.checkboxJul.Checked = _monthData[itemCount - 1] == '1';
                        break;
                    case 8:
                        this.checkboxAug.Checked = _monthData[itemCount - 1] == '1';
                        break;
                    case 9:
                        this.checkboxSep.Checked = _monthData[itemCount - 1] == '1';
                        break;
                    case 10:
                        this.checkboxOkt.Checked = _monthData[itemCount - 1] == '1';
                        break;
                    case 11:
                        this.checkboxNov.Checked = _monthData[itemCount - 1] == '1';
                        break;
                    case 12:
                        this.checkboxDec.Checked = _monthData[itemCount - 1] == '1';
                        break;
                }
            this._runevents = true;
        }
        #endregion

        #region "user interface"

        /// <summary>
        /// Commits a check box click straight away, so CellValueChanged fires on the click itself
        /// rather than only when the current cell loses focus.
        /// </summary>
        private void DataGridViewUren_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            this.DataGridViewUren.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
        private void DataGridViewUren_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The row Tag gives the day and the column index gives the hour; for example, a click
            // on Tuesday's column 9 writes _dayweekData[Tuesday][9].
            DayOfWeek thisday = (DayOfWeek)this.DataGridViewUren.Rows[e.RowIndex].Tag;
            
            _dayweekData[thisday][e.ColumnIndex] = ((bool)this.DataGridViewUren[e.ColumnIndex, e.RowIndex].Value) == true ? '1' : '0';
            // Event
            if ((WeekdayHoursEvent != null) && (this._runevents))
            {
                WeekdayHoursEvent(this, thisday, e.ColumnIndex, GetWeekdayHours(thisday));
            }
            this.DataGridViewUren.EndEdit();
            // The property name is built from the English enum name, for example "HoursMonday",
            // which matches the public HoursMonday property that bindings listen to.
            PropertyIsChanged(String.Format("Hours{0}", thisday.ToString()));
            return;
        }

        /// <summary>
        /// Clicking a header toggles a whole day or hour in one go; a click on an ordinary cell, or
        /// on the top-left corner, matches neither branch and does nothing here.
        /// </summary>
        private void DataGridViewUren_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!this._runevents)
                return;
            // Row header click: every cell in that day's row is set to one value.
            if ((e.ColumnIndex == -1) && (e.RowIndex > -1))
            {
                DayOfWeek thisday = (DayOfWeek)this.DataGridViewUren.Rows[e.RowIndex].Tag;
                // De besluitvorming of alle uren nu Aan of uit moeten...
                int checkCountfalse = 0;
                int checkCounttrue = 0;
                foreach (DataGridViewCheckBoxCell cell in this.DataGridViewUren.Rows[e.RowIndex].Cells)
                {
                    if (((bool)cell.Value) == false)
                        checkCountfalse++;
                    else
                        checkCounttrue++;
                }
                // Rule: if nothing is checked, check all; if everything is checked, clear all;
                // otherwise check all when fewer than 3 are unchecked, else clear all. With 24
                // cells, 22 on and 2 off gives check all, while 20 on and 4 off gives clear all.
                bool needToCheck = true;
                if (checkCounttrue == 0)       // Alles in een keer aanpakken
                    needToCheck = true;
                else if (checkCountfalse == 0)    // alles uit
                    needToCheck = false;
                else if (checkCountfalse < 3)  // minder dan 3 false dan aanzetten anders uitzetten
                    needToCheck = true;
                else
                    needToCheck = false;
                foreach (DataGridViewCheckBoxCell cell in this.DataGridViewUren.Rows[e.RowIndex].Cells)
                {
                    cell.Value = needToCheck;
                    // This branch also writes the day string directly for each cell.
                    _dayweekData[thisday][cell.ColumnIndex] = ((bool)cell.Value) == true ? '1' : '0';
                }
                this.DataGridViewUren.EndEdit();
                PropertyIsChanged(String.Format("Hours{0}", thisday.ToString()));
            }
            // Column header click: the same hour is set for all seven days.
            if ((e.ColumnIndex > -1) && (e.RowIndex == -1))
            {
                // De besluitvorming of alle uren nu Aan of uit moeten...
                int checkCountfalse = 0;
                int checkCounttrue = 0;
                foreach (DataGridViewRow row in this.DataGridViewUren.Rows)
                {
                    if (((bool)(row.Cells[e.ColumnIndex] as DataGridViewCheckBoxCell).Value) == false)
                        checkCountfalse++;
                    else
                        checkCounttrue++;
                }
                // Same rule over the seven rows: 5 checked and 2 unchecked gives check all, while
                // 4 checked and 3 unchecked gives clear all.
                bool needToCheck = true;
                if (checkCounttrue == 0)       // Alles in een keer aanpakken
                    needToCheck = true;
                else if (checkCountfalse == 0)    // alles uit
                    needToCheck = false;
                else if (checkCountfalse < 3)  // minder dan 3 false dan aanzetten anders uitzetten
                    needToCheck = true;
                else
                    needToCheck = false;

                // Only the cell values are set here; the day strings are updated by
                // DataGridViewUren_CellValueChanged, which these assignments raise.
                foreach (DataGridViewRow row in this.DataGridViewUren.Rows)
                {
                    DayOfWeek thisday = (DayOfWeek)row.Tag;
                    (row.Cells[e.ColumnIndex] as DataGridViewCheckBoxCell).Value = needToCheck;
                    
                    PropertyIsChanged(String.Format("Hours{0}", thisday.ToString()));
                }
            }
        }

        /// <summary>
        /// MonthNumber is 0-based, for example 3 for APR, and is used directly as the index into
        /// _monthData.
        /// </summary>
        private void UserChangeMonth(int MonthNumber, Boolean Value)
        {
            // Indien niet via de events dan niets doen.
            if (!this._runevents)
                return;

            _monthData[MonthNumber] = Value == true ? '1' : '0';
            if ((MonthChangedEvent != null) && (this._runevents))
            {
                // Passes the full month string through the Month getter, so listeners see the
                // state after this change.
                MonthChangedEvent(this, MonthNumber, this.Month);
            }

            // Geef door met een event
            PropertyIsChanged("Month");
        }

        /// <summary>
        /// All twelve handlers share this body: the box's Tag string ("0"–"11") is parsed as the
        /// month index, so which handler runs makes no difference.
        /// </summary>
        private void checkboxJan_CheckedChanged(object sender, EventArgs e)
        {
            UserChangeMonth(int.Parse(((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Tag.ToString()), ((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Checked);
        }
        private void checkboxFeb_CheckedChanged(object sender, EventArgs e)
        {
            UserChangeMonth(int.Parse(((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Tag.ToString()), ((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Checked);
        }
        private void checkboxMaa_CheckedChanged(object sender, EventArgs e)
        {
            UserChangeMonth(int.Parse(((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Tag.ToString()), ((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Checked);
        }
        private void checkboxApr_CheckedChanged(object sender, EventArgs e)
        {
            UserChangeMonth(int.Parse(((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Tag.ToString()), ((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Checked);
        }
        private void checkboxMei_CheckedChanged(object sender, EventArgs e)
        {
            UserChangeMonth(int.Parse(((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Tag.ToString()), ((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Checked);
        }
        private void checkboxJun_CheckedChanged(object sender, EventArgs e)
        {
            UserChangeMonth(int.Parse(((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Tag.ToString()), ((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Checked);
        }
        private void checkboxJul_CheckedChanged(object sender, EventArgs e)
        {
            UserChangeMonth(int.Parse(((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Tag.ToString()), ((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Checked);
        }
        private void checkboxAug_CheckedChanged(object sender, EventArgs e)
        {
            UserChangeMonth(int.Parse(((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Tag.ToString()), ((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Checked);
        }
        private void checkboxSep_CheckedChanged(object sender, EventArgs e)
        {
            UserChangeMonth(int.Parse(((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Tag.ToString()), ((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Checked);
        }
        private void checkboxOkt_CheckedChanged(object sender, EventArgs e)
        {
            UserChangeMonth(int.Parse(((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Tag.ToString()), ((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Checked);
        }
        private void checkboxNov_CheckedChanged(object sender, EventArgs e)
        {
            UserChangeMonth(int.Parse(((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Tag.ToString()), ((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Checked);
        }
        private void checkboxDec_CheckedChanged(object sender, EventArgs e)
        {
            UserChangeMonth(int.Parse(((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Tag.ToString()), ((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Checked);
        }


        /// <summary>
        /// Getter returns the 12-character month string. Setter treats null as all months on;
        /// otherwise it copies the first 12 characters, ignores any extra, and throws if fewer than
        /// 12 are given. It then redraws the whole control.
        /// </summary>
        public String Month
        {
            get
            {
                return this._monthData.ToString();
            }
            set
            {
                for (int i = 0; i <= 11; i++)
                    this._monthData[i] = value == null ? '1' : value[i];

                this.RefreshTimes();
                return;
            }
        }
        /// <summary>
        /// Returns a fresh string, so changing the result does not affect the control.
        /// </summary>
        public String GetWeekdayHours(DayOfWeek pDayOfWeek)
        {
            return this._dayweekData[pDayOfWeek].ToString();
        }

        /// <summary>
        /// Null turns on all 24 hours; otherwise the string needs at least 24 characters and only
        /// the first 24 are used. The refresh redraws every day and every month, not just this one.
        /// </summary>
        public void SetWeekdayHours(DayOfWeek pDayOfWeek, string AllHours)
        {
            for (int i = 0; i <= 23; i++)
                this._dayweekData[pDayOfWeek][i] = AllHours == null ? '1' : AllHours[i];
            
            this.RefreshTimes();
        }

        /// <summary>
        /// The seven Hours properties wrap the get/set pair for a fixed day; their names are the
        /// ones PropertyIsChanged reports, so data binding can follow grid edits.
        /// </summary>
        public String HoursMonday
        {
            get
            {
                return GetWeekdayHours(DayOfWeek.Monday);
            }
            set
            {
                SetWeekdayHours(DayOfWeek.Monday, value);
            }
        }

        public String HoursTuesday
        {
            get
            {
                return GetWeekdayHours(DayOfWeek.Tuesday);
            }
            set
            {
                SetWeekdayHours(DayOfWeek.Tuesday, value);
            }
        }
        public String HoursWednesday
        {
            get
            {
                return GetWeekdayHours(DayOfWeek.Wednesday);
            }
            set
            {
                SetWeekdayHours(DayOfWeek.Wednesday, value);
            }
        }
        public String HoursThursday
        {
            get
            {
                return GetWeekdayHours(DayOfWeek.Thursday);
            }
            set
            {
                SetWeekdayHours(DayOfWeek.Thursday, value);
            }
        }
        public String HoursFriday
        {
            get
            {
                return GetWeekdayHours(DayOfWeek.Friday);
            }
            set
            {
                SetWeekdayHours(DayOfWeek.Friday, value);
            }
        }
        public String HoursSaturday
        {
            get
            {
                return GetWeekdayHours(DayOfWeek.Saturday);
            }
            set
            {
                SetWeekdayHours(DayOfWeek.Saturday, value);
            }
        }
        public String HoursSunday
        {
            get
            {
                return GetWeekdayHours(DayOfWeek.Sunday);
            }
            set
            {
                SetWeekdayHours(DayOfWeek.Sunday, value);
            }
        }
        /// <summary>
        /// Showing or hiding acts only when the value really changes, and it only changes
        /// visibility, never _monthData.
        /// </summary>
        [Browsable(true)]
        public Boolean ShowMonth
        {
            get { return this._showmonths; }
            set
            {
                if (value != this._showmonths)
                {
                    this._showmonths = value;
                    foreach (Control ctrl in this.Controls)
                    {
                        // Exact type match: this catches the twelve month boxes and skips the
                        // grid; a control derived from CheckBoxX would not be caught.
                        if (ctrl.GetType() == typeof(DevComponents.DotNetBar.Controls.CheckBoxX))
                            ctrl.Visible = this._showmonths;
                    }
                }
            }
        }
        #endregion

        #region "INotifyPropertyChanged"
        /// <summary>
        /// Raises PropertyChanged with the given name; when nothing is subscribed, no event object
        /// is created.
        /// </summary>
        private void PropertyIsChanged(String pPropertyInfo)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(pPropertyInfo));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
