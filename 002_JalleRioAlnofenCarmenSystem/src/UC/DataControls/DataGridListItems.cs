/*
 * A WinForms user control that lists either tracks or jingles in a read-only grid, depending on
 * Type. OnLoad builds the columns for that type and adds one checkbox per column to the buttonX2
 * dropdown so the user can show or hide columns. It then calls LoadData, which asks the API proxy
 * on a background task whether MongoDB is running and, back on the UI thread, either enables the
 * controls and calls GetData(false) or shows a status message. Cell formatting renders millisecond
 * durations as minutes and seconds. A left mouse press starts a copy drag of the row's bound item,
 * a double click raises ToolboxItemDoubleClickEvent, and timer ticks reload the data while no load
 * is showing progress.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using global::Alnofen.DataModel;
using global::Alnofen.DataModel.Interfaces;
using MongoDB.Driver;
using System.Threading;
using Alnofen.DataModel.Networking.WebApi.Proxy;
using Newtonsoft.Json.Linq;
using log4net;

namespace JalleRio.Alnofen.CarmenSystem.UC.DataControls
{
    public partial class DataGridListItems : UserControl
    {
        #region Variables

        /// <summary>
        /// Inserted into the filter box watermark by the constructor's string.Format call.
        /// </summary>
        private const int MIN_LENGTH = 3;

        /// <summary>
        /// Static, so every instance of the control shares one client and database; each LoadData
        /// call replaces both.
        /// </summary>
        protected static MongoDB.Driver.IMongoClient _client;
        protected static MongoDB.Driver.IMongoDatabase _database;

        /// <summary>
        /// Created in OnLoad and stays null until then, which is why the mouse-down handler checks
        /// it first.
        /// </summary>
        private BindingSource _bs;

        private string _currentfilterjson;

        private MongoDB.Driver.FilterDefinition<RavenDB.DataModels.Jingle> _filtersjingle;
        private MongoDB.Driver.FilterDefinition<RavenDB.DataModels.Track> _filterstracks;

        /// <summary>
        /// A composite format whose {0} placeholder is wrapped in a font tag that sets its colour.
        /// </summary>
        private readonly string FilterButtonText = "Filter <font color='#BA1419'>{0}</font>";

        private Filter.FormFilterOptions _formfilters;

        /// <summary>
        /// Written by the background availability check in LoadData and read in its UI-thread
        /// continuation. If the check throws, the field keeps its previous value, which is false on
        /// the first load.
        /// </summary>
        private bool _mongoDbAvailable;

        private MongoDB.Driver.IndexKeysDefinition<RavenDB.DataModels.Jingle> CurrentIndexKeyJingle;
        private MongoDB.Driver.IndexKeysDefinition<RavenDB.DataModels.Track> CurrentIndexKeyTrack;

        private DataGridViewColumn CurrentSortColumn;
        private SortOrder CurrentSortOrder;

        #endregion Variables

        #region Controls

        private IContainer components;
        private DataGridViewX DatagridviewItems;
        private CustomControls.TextBoxXDelay textBoxXFilter;
        private DevComponents.DotNetBar.LabelX labelXStatus;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.DotNetBar.ButtonX buttonX2;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItem1;
        private CircularProgress circularProgress1;
        private DevComponents.DotNetBar.ButtonX buttonRefresh;
        private System.Windows.Forms.Timer timer1;

        #endregion Controls

        #region Constructor

        /// <summary>
        /// The grid is configured as a read-only, single-row, full-row-select list. Columns are not
        /// created here because they depend on Type, which OnLoad reads.
        /// </summary>
        public DataGridListItems()
        {
            InitializeComponent();

            DatagridviewItems.AllowUserToAddRows = false;
            DatagridviewItems.RowHeadersWidth = 5;
            DatagridviewItems.ReadOnly = true;
            // Turned off so that only the columns built in OnLoad appear; those columns bind to
            // item properties through DataPropertyName.
            DatagridviewItems.AutoGenerateColumns = false;
            DatagridviewItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            DatagridviewItems.MultiSelect = false;
            DatagridviewItems.AllowUserToOrderColumns = true;
            DatagridviewItems.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            DatagridviewItems.AllowUserToResizeRows = false;
            DatagridviewItems.MouseDown += DatagridviewTracks_MouseDown;
            DatagridviewItems.CellDoubleClick += DatagridviewItems_CellDoubleClick;
            DatagridviewItems.CellFormatting +=
                DatagridviewItems_CellFormatting;
            // The designer-set watermark must contain a {0} placeholder. For example, "min {0}
            // chars" becomes "min 3 chars".
            textBoxXFilter.WatermarkText = string.Format(textBoxXFilter.WatermarkText, MIN_LENGTH);
        }

        #endregion Constructor

        #region Events

        public event LoadingDoneDelegate LoadingDoneEvent;
        /// <summary>
        /// Raised on a cell double click, with the row's bound item as the argument.
        /// </summary>
        public event DatagridToolboxItemDoubleClickDelegate ToolboxItemDoubleClickEvent;

        #endregion Events

        #region Eigenschappen

        /// <summary>
        /// Returns the bound items of the selected rows in SelectedRows order, or an empty list
        /// when nothing is selected. Because MultiSelect is false, it normally holds at most one
        /// item.
        /// </summary>
        public List<object> Selected
        {
            get
            {
                var list = new List<object>();
                for (var i = 0; i < DatagridviewItems.SelectedRows.Count; i++) list.Add(DatagridviewItems.SelectedRows[i].DataBoundItem);
                return list;
            }
        }

        /// <summary>
        /// Read only in OnLoad, so it must be set before the control loads; changing it later does
        /// not rebuild the columns.
        /// </summary>
        [Browsable(true)]
        public TypeAudioItemsEnum Type { get; set; }

        [Browsable(true)]
        public bool IncludeTrackBewaarTracks { get; set; }

        /// <summary>
        /// Checked on every mouse press, so it can be switched at run time.
        /// </summary>
        [Browsable(true)]
        public bool DragDropEnabled { get; set; }

        #endregion Eigenschappen

        #region Event Handlers

        /// <summary>
        /// Fires on control load
        /// <param name="e">The event</param>
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // In design mode or when hidden, nothing is built and _bs stays null, so the drag
            // handler does nothing.
            if (Support.DevelopmentHelper.IsDesignMode || !Visible) return;
            textBoxXFilter.Text = string.Empty;
            textBoxXFilter.Enabled = false;
            SetButtonText(0);
            _bs = new BindingSource();
            DatagridviewItems.DataSource = _bs;
            // Any other Type value adds no columns, and the loop below then adds no checkboxes.
            switch (Type)
            {
                case TypeAudioItemsEnum.Track:
                    CreateColumnsOfTrack();
                    break;

                case TypeAudioItemsEnum.Jingle:
                    CreateColumnsOfJingles();
                    break;
            }
            // The cast holds because both column builders create only DataGridViewTextBoxColumn
            // instances.
            foreach (DataGridViewTextBoxColumn column in DatagridviewItems.Columns)
            {
                // Tag holds the column so the CheckedChanged handler can find it. Checked mirrors
                // the column's initial visibility. AutoCollapseOnClick false keeps the dropdown
                // open while the user toggles several columns.
                var chk = new DevComponents.DotNetBar.CheckBoxItem
                {
                    Name = "chkboxColumn" + column.DataPropertyName,
                    Tag = column,
                    Text = column.Name,
                    Checked = column.Visible,
                    GlobalItem = false,
                    AutoCollapseOnClick = false
                };
                chk.CheckedChanged += Checkbox_CheckStateChanged;
                buttonX2.SubItems.Add(chk);
            }
            // Removes the sub item at index 0, which is whatever buttonX2 held before the loop; if
            // it held nothing, the first column's checkbox is removed instead.
            buttonX2.SubItems.RemoveAt(0);
            LoadData();
        }

        /// <summary>
        /// Handles check state change event for column checkboxes
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event</param>
        /// </summary>
        private void Checkbox_CheckStateChanged(object sender, EventArgs e)
        {
            // The sender is always one of the checkboxes built in OnLoad, whose Tag is the column
            // it controls.
            var chk = (DevComponents.DotNetBar.CheckBoxItem)sender;
            var clmn = (DataGridViewTextBoxColumn)chk.Tag;
            DatagridviewItems.Columns[DatagridviewItems.Columns.IndexOf(clmn)].Visible = chk.Checked;
        }

        private void buttonXRefresh_Click(object sender, EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// Can be called again through the refresh button. The continuation is scheduled on the
        /// synchronization context current at the call, so it must be called from the UI thread for
        /// its control updates to be valid.
        /// </summary>
        public void LoadData()
        {
            circularProgress1.IsRunning = true;
            buttonRefresh.Enabled = false;
            // The parameterless MongoClient uses the driver's default connection to a local
            // server.
            _client = new MongoClient();
            _database = _client.GetDatabase("carmen");
            // Unwrap makes the continuation wait for the inner task of the async lambda, not the
            // outer task that finishes at its first await. ContinueWith has no options, so the
            // continuation runs even if the check faults.
            Task.Factory.StartNew(async () =>
            {
                    await CheckMongoDbAvailable();
            }).Unwrap().ContinueWith(
                delegate (Task ret)
                {
                    if (_mongoDbAvailable)
                    {
                        DatagridviewItems.Visible = true;
                        textBoxXFilter.Enabled = true;
                        buttonX1.Enabled = true;
                        buttonX2.Enabled = true;
                        buttonRefresh.Enabled = true;
                        GetData(false);
                    }
                    else
                    {
                        // On this path the progress indicator is stopped and hidden, so timer
                        // ticks are no longer skipped.
                        labelXStatus.Text = "MongoDB niet gevonden.";
                        buttonRefresh.Enabled = true;
                        circularProgress1.IsRunning = false;
                        circularProgress1.Visible = false;
                    }
                }, TaskScheduler.FromCurrentSynchronizationContext());
            async System.Threading.Tasks.Task CheckMongoDbAvailable()
            {
                _mongoDbAvailable = await APIProxy.Instance.tracksProxy.IsMongoRunning();
            }
        }

        /// <summary>
        /// Fresh start, create columns of Track for datagridview
        /// </summary>
        private void CreateColumnsOfTrack()
        {
            // Name supplies both the header text and the text of the column's checkbox.
            // DataPropertyName must match a property of the bound items.
            var testColumnArtist = new DataGridViewTextBoxColumn { Visible = true, Name = "Artiest", DataPropertyName = "Artist" };
            DatagridviewItems.Columns.Add(testColumnArtist);

            var testColumnTitle = new DataGridViewTextBoxColumn { Visible = true, Name = "Titel", DataPropertyName = "Title" };
            DatagridviewItems.Columns.Add(testColumnTitle);

            var testColumnYear = new DataGridViewTextBoxColumn { Visible = true, Name = "Jaar", DataPropertyName = "Year" };
            DatagridviewItems.Columns.Add(testColumnYear);

            // Bound to raw milliseconds; DatagridviewItems_CellFormatting turns the value into
            // display text.
            var testColumnDuration = new DataGridViewTextBoxColumn { Visible = true, Name = "Afspeelduur (min:sec)", DataPropertyName = "PlaydurationInMs" };
            DatagridviewItems.Columns.Add(testColumnDuration);

            // Columns from here down start hidden; the user can show them through the buttonX2
            // checkboxes.
            var testColumnTrackType = new DataGridViewTextBoxColumn { Visible = false, Name = "Track type", DataPropertyName = "TrackType" };
            DatagridviewItems.Columns.Add(testColumnTrackType);

            var testColumn1 = new DataGridViewTextBoxColumn { Visible = false, Name = "Genre 1", DataPropertyName = "Genre1" };
            DatagridviewItems.Columns.Add(testColumn1);

            var testColumn2 = new DataGridViewTextBoxColumn { Visible = false, Name = "Genre 2", DataPropertyName = "Genre2" };
            DatagridviewItems.Columns.Add(testColumn2);

            var testColumn3 = new DataGridViewTextBoxColumn { Visible = false, Name = "Genre 3", DataPropertyName = "Genre3" };
            DatagridviewItems.Columns.Add(testColumn3);

            var testColumnS1 = new DataGridViewTextBoxColumn { Visible = false, Name = "Subgenre 1", DataPropertyName = "Subgenre1" };
            DatagridviewItems.Columns.Add(testColumnS1);

            var testColumnS2 = new DataGridViewTextBoxColumn { Visible = false, Name = "Subgenre 2", DataPropertyName = "Subgenre2" };
            DatagridviewItems.Columns.Add(testColumnS2);

            var testColumnS3 = new DataGridViewTextBoxColumn { Visible = false, Name = "Subgenre 3", DataPropertyName = "Subgenre3" };
            DatagridviewItems.Columns.Add(testColumnS3);

            var testColumnMood = new DataGridViewTextBoxColumn { Visible = false, Name = "Stemming", DataPropertyName = "Mood" };
            DatagridviewItems.Columns.Add(testColumnMood);

            var testColumnNation = new DataGridViewTextBoxColumn { Visible = false, Name = "Nationaliteit", DataPropertyName = "Nationality" };
            DatagridviewItems.Columns.Add(testColumnNation);

            var testColumnStem = new DataGridViewTextBoxColumn { Visible = false, Name = "Stem", DataPropertyName = "Voice" };
            DatagridviewItems.Columns.Add(testColumnStem);

            var testColumn4 = new DataGridViewTextBoxColumn { Visible = false, Name = "Invoer datum", DataPropertyName = "CreateDateTime" };
            DatagridviewItems.Columns.Add(testColumn4);

            var testColumn5 = new DataGridViewTextBoxColumn { Visible = false, Name = "Laatste afspeelmoment", DataPropertyName = "LastestPlayDateTime" };
            DatagridviewItems.Columns.Add(testColumn5);
        }

        /// <summary>
        /// Fresh start, create columns of Jingles for datagridview
        /// </summary>
        private void CreateColumnsOfJingles()
        {
            var testColumn1 = new DataGridViewTextBoxColumn { Visible = true, Name = "Omschrijving", DataPropertyName = "Title" };
            DatagridviewItems.Columns.Add(testColumn1);

            var testColumn2 = new DataGridViewTextBoxColumn { Visible = true, Name = "Categorie", DataPropertyName = "Category" };
            DatagridviewItems.Columns.Add(testColumn2);

            var testColumn3 = new DataGridViewTextBoxColumn { Visible = true, Name = "Tempo", DataPropertyName = "Tempo" };
            DatagridviewItems.Columns.Add(testColumn3);

            var testColumn4 = new DataGridViewTextBoxColumn { Visible = true, Name = "Afspeelduur (min:sec)", DataPropertyName = "PlaydurationInMs" };
            DatagridviewItems.Columns.Add(testColumn4);
        }

        /// <summary>
        /// Create a seperate view for Duration
        /// </summary>
        private void DatagridviewItems_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Matching on DataPropertyName rather than column name lets one handler serve both the
            // track and jingle column sets.
            if (DatagridviewItems.Columns[e.ColumnIndex].DataPropertyName == "PlaydurationInMs")
            {
                if (e.Value != null)
                {
                    // The cell value must be a boxed int; any other type makes the cast throw. For
                    // example, 225000 ms gives 03:45, and 3725000 ms (1 h 2 min 5 s) gives
                    // 1.02:05.
                    var t = TimeSpan.FromMilliseconds((int)(e.Value));
                    // Negative durations are shown as 00:00.
                    if (t < TimeSpan.Zero) t = TimeSpan.Zero;
                    e.Value = t.Hours > 0 ? $"{t.Hours:0}.{t.Minutes:00}:{t.Seconds:00}" :
                        $"{t.Minutes:00}:{t.Seconds:00}";
                }
                else
                    e.Value = "";
                // Tells the grid to use the string as it is, without applying its own formatting.
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// Start dragging
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event</param>
        /// </summary>
        private void DatagridviewTracks_MouseDown(object sender, MouseEventArgs e)
        {
            if (_bs == null) return;

            if (e.Button == MouseButtons.Left && DragDropEnabled)
            {
                var hittest = DatagridviewItems.HitTest(e.X, e.Y);
                // A press on a header or on empty grid space gives -1 and starts no drag.
                if (hittest.RowIndex == -1 || hittest.ColumnIndex == -1) return;

                // The bound item is passed as the drag data with a Copy effect. The cast throws if
                // the bound item does not implement IDataEntitie.
                var track = (IDataEntitie)DatagridviewItems.Rows[hittest.RowIndex].DataBoundItem;
                if (track != null) DatagridviewItems.DoDragDrop(track, DragDropEffects.Copy);
            }
        }

        /// <summary>
        /// Removes the selected rows
        /// </summary>
        public void RemoveSelected()
        {
            for (var i = 0; i < DatagridviewItems.SelectedRows.Count; i++) DatagridviewItems.Rows.Remove(DatagridviewItems.SelectedRows[i]);
        }

        /// <summary>
        /// Event handler for double click on a record row on the list
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event</param>
        /// </summary>
        private void DatagridviewItems_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double clicks give -1 and are ignored. The null-conditional call means
            // nothing happens when there are no subscribers.
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
                ToolboxItemDoubleClickEvent?.Invoke(this, DatagridviewItems.Rows[e.RowIndex].DataBoundItem);
        }

        /// <summary>
        /// Event handler for reloading the datagridviewitems entries when no loading is in progress
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event</param>
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The visibility of the progress indicator serves as the busy flag, so ticks that
            // arrive during a load are skipped rather than queued.
            if (circularProgress1.Visible)
                return;
            // The same reload call used after a successful check, but MongoDB availability is not
            // checked again here.
            GetData(false);
        }
        #endregion Event Handlers
    }
}
