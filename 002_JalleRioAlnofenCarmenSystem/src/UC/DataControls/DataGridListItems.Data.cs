/*
 * Loads tracks or jingles into the grid's BindingSource on a background task, building the query
 * from the header's sort glyph, the trimmed filter text and the filter definition held in a field.
 * GetData reads the sort, rebuilds the cached index key when the sort column or order changes,
 * shows a spinner and disables the filter box, then queries off the UI thread and restores the UI
 * in a continuation on the UI context. Typing in the filter box and the callbacks from the filter
 * options form both lead into GetData. The filter form stores its FilterDefinition in fields that
 * the next GetData call reads.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Alnofen.DataModel;
using DevComponents.DotNetBar;
using MongoDB.Driver;
using JalleRio.Alnofen.CarmenSystem.Modules;
using JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels;
using JalleRio.Alnofen.CarmenSystem.RavenDB.DataRepositories;
using JalleRio.Alnofen.CarmenSystem.Support;
using JalleRio.Alnofen.CarmenSystem.UC.DataControls.Filter;

namespace JalleRio.Alnofen.CarmenSystem.UC.DataControls {
    public partial class DataGridListItems : UserControl {

        /// <summary>
        /// Each reload of the grid goes through here. In the designer it returns at once, so no
        /// database query runs while the form is being designed.
        /// </summary>
        private void GetData(bool fromTextSearch = false) {
            if (DevelopmentHelper.IsDesignMode)
                return;
            // The text is read here on the UI thread and captured by the task lambda, because the
            // background task must not touch controls.
            var textSearch = textBoxXFilter.Text.Trim();

            #region Kolom en Sortering

            // With no sort glyph on any header, the first column ascending is used. The grid must
            // therefore have at least one column, or this indexer throws.
            var sortcolumn = DatagridviewItems.Columns[0];
            var sortorder = SortOrder.Ascending;

            //1. Check voor een sorting
            for (int i = 0; i < DatagridviewItems.Columns.Count; i++) {
                // Columns are scanned by collection index, and the first one with any glyph wins.
                // Only one sorted column is ever taken into account.
                if (DatagridviewItems.Columns[i].HeaderCell.SortGlyphDirection == SortOrder.Ascending) {
                    sortcolumn = DatagridviewItems.Columns[i];
                    sortorder = SortOrder.Ascending;
                    break;
                }
                if (DatagridviewItems.Columns[i].HeaderCell.SortGlyphDirection == SortOrder.Descending) {
                    sortcolumn = DatagridviewItems.Columns[i];
                    sortorder = SortOrder.Descending;
                    break;
                }
            }
            // The sort is written as a JSON string and converted to a SortDefinition. For example,
            // DataPropertyName "Year" sorted descending gives "{ Year: -1 }". Both the track and
            // jingle sorts are built on every call, but only the one matching Type is used.
            var sorttrack = (MongoDB.Driver.SortDefinition<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Track>)("{ " + sortcolumn.DataPropertyName + ": " + (sortorder == SortOrder.Descending ? "-1" : "1") + " }");
            var sortjingle = (MongoDB.Driver.SortDefinition<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Jingle>)("{ " + sortcolumn.DataPropertyName + ": " + (sortorder == SortOrder.Descending ? "-1" : "1") + " }");
            // These stay null unless the branch below finds that the sort column or order changed.
            MongoDB.Driver.IndexKeysDefinition<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Track> setindexkeytrack = null;
            MongoDB.Driver.IndexKeysDefinition<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Jingle> setindexkeyjingle = null;

            //2. Check of de CurrentIndexKey null is of de sortkolom gewijzigd is
            //3. maak een nieuwe CurrentIndexKey aan
            #endregion


            circularProgress1.Visible = true;
            circularProgress1.IsRunning = true;
            labelXStatus.Text = @"Sorteer en filter toepassen...";
            // The box stays disabled until the continuation re-enables it, so no new text change
            // can start another load while this one runs.
            textBoxXFilter.Enabled = false;
            switch (Type) {
                case TypeAudioItemsEnum.Track: {
                    // The index key is rebuilt only when none is cached or the column or order
                    // differs from the last call. CurrentSortColumn and CurrentSortOrder are
                    // shared with the jingle branch, and the column is compared by reference.
                    if (CurrentIndexKeyTrack == null || CurrentSortColumn != sortcolumn || CurrentSortOrder != sortorder) {
                        CurrentSortColumn = sortcolumn;
                        CurrentSortOrder = sortorder;
                        // A column whose DataPropertyName is not listed leaves setindexkeytrack
                        // null. That null is stored, so the next call sees a null key and runs
                        // this switch again.
                        switch (CurrentSortColumn.DataPropertyName) {
                            case "Artist":
                                setindexkeytrack = CurrentSortOrder == SortOrder.Ascending ? Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Track>.IndexKeys.Ascending(a => a.Artist) : Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Track>.IndexKeys.Descending(a => a.Artist);
                                break;
                            case "Title":
                                setindexkeytrack = CurrentSortOrder == SortOrder.Ascending ? Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Track>.IndexKeys.Ascending(a => a.Title) : Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Track>.IndexKeys.Descending(a => a.Title);
                                break;
                            case "Year":
                                setindexkeytrack = CurrentSortOrder == SortOrder.Ascending ? Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Track>.IndexKeys.Ascending(a => a.Year) : Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Track>.IndexKeys.Descending(a => a.Year);
                                break;
                            case "Duration":
                                setindexkeytrack = CurrentSortOrder == SortOrder.Ascending ? Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Track>.IndexKeys.Ascending(a => a.Duration) : Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Track>.IndexKeys.Descending(a => a.Duration);
                                break;
                            case "TrackType":
                                setindexkeytrack = CurrentSortOrder == SortOrder.Ascending ? Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Track>.IndexKeys.Ascending(a => a.TrackType) : Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Track>.IndexKeys.Descending(a => a.TrackType);
                                break;
                            case "Genre1":
                                setindexkeytrack = CurrentSortOrder == SortOrder.Ascending ? Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Track>.IndexKeys.Ascending(a => a.Genre1) : Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Track>.IndexKeys.Descending(a => a.Genre1);
                                break;
                            case "Genre2":
                                setindexkeytrack = CurrentSortOrder == SortOrder.Ascending ? Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Track>.IndexKeys.Ascending(a => a.Genre2) : Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Track>.IndexKeys.Descending(a => a.Genre2);
                                break;
                            case "Genre3":
                                setindexkeytrack = CurrentSortOrder == SortOrder.Ascending ? Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Track>.IndexKeys.Ascending(a => a.Genre3) : Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Track>.IndexKeys.Descending(a => a.Genre3);
                                break;
                            case "Subgenre1":
                                setindexkeytrack = CurrentSortOrder == SortOrder.Ascending ? Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Track>.IndexKeys.Ascending(a => a.Subgenre1) : Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Track>.IndexKeys.Descending(a => a.Subgenre1);
                                break;
                            case "Subgenre2":
                                setindexkeytrack = CurrentSortOrder == SortOrder.Ascending ? Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Track>.IndexKeys.Ascending(a => a.Subgenre2) : Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Track>.IndexKeys.Descending(a => a.Subgenre2);
                                break;
                            case "Subgenre3":
                                setindexkeytrack = CurrentSortOrder == SortOrder.Ascending ? Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Track>.IndexKeys.Ascending(a => a.Subgenre3) : Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Track>.IndexKeys.Descending(a => a.Subgenre3);
                                break;
                            case "Mood":
                                setindexkeytrack = CurrentSortOrder == SortOrder.Ascending ? Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Track>.IndexKeys.Ascending(a => a.Mood) : Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Track>.IndexKeys.Descending(a => a.Mood);
                                break;
                            case "Nationality":
                                setindexkeytrack = CurrentSortOrder == SortOrder.Ascending ? Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Track>.IndexKeys.Ascending(a => a.Nationality) : Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Track>.IndexKeys.Descending(a => a.Nationality);
                                break;
                            case "Voice":
                                setindexkeytrack = CurrentSortOrder == SortOrder.Ascending ? Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Track>.IndexKeys.Ascending(a => a.Voice) : Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Track>.IndexKeys.Descending(a => a.Voice);
                                break;
                        }
                        // Stored even when null; it is passed as-is to GetTracks.
                        CurrentIndexKeyTrack = setindexkeytrack;
                    }
                    // Assigned inside the task and read in the continuation. ContinueWith only
                    // runs after the task ends, so the continuation sees the loaded value.
                    DataSetTracks datasettracks = null;
                    // GetData returns before the data arrives; the status text, spinner and filter
                    // box are reset only in the continuation.
                    Task.Factory.StartNew(() => {
                        datasettracks = Track.GetTracks(false, false, textSearch, sorttrack, _filterstracks, CurrentIndexKeyTrack, true, IncludeTrackBewaarTracks);
                    }).ContinueWith(t => {
                        // On a fault the previous DataSource is kept, so the grid still shows the
                        // last successful result.
                        if (!t.IsFaulted)
                            _bs.DataSource = datasettracks;
                        circularProgress1.Visible = false;
                        circularProgress1.IsRunning = false;
                        // On a fault, the innermost exception's message is shown in the status
                        // label; on success the label is cleared.
                        labelXStatus.Text = t.IsFaulted ? t.Exception.GetBaseException().Message : @"";
                        textBoxXFilter.Enabled = true;
                        // Focus goes back to the filter box so the user can keep typing after each
                        // reload.
                        textBoxXFilter.Focus();
                    }, TaskScheduler.FromCurrentSynchronizationContext());
                }
                    break;
                // Mirrors the track branch, but only Title, Category, Tempo and PlaydurationInMs
                // map to an index key.
                case TypeAudioItemsEnum.Jingle: {
                    if (CurrentIndexKeyJingle == null || CurrentSortColumn != sortcolumn || CurrentSortOrder != sortorder) {
                        CurrentSortColumn = sortcolumn;
                        CurrentSortOrder = sortorder;
                        switch (CurrentSortColumn.DataPropertyName) {
                            case "Title":
                                setindexkeyjingle = CurrentSortOrder == SortOrder.Ascending ? Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Jingle>.IndexKeys.Ascending(a => a.Title) : Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Jingle>.IndexKeys.Descending(a => a.Title);
                                break;
                            case "Category":
                                setindexkeyjingle = CurrentSortOrder == SortOrder.Ascending ? Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Jingle>.IndexKeys.Ascending(a => a.Category) : Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Jingle>.IndexKeys.Descending(a => a.Category);
                                break;
                            case "Tempo":
                                setindexkeyjingle = CurrentSortOrder == SortOrder.Ascending ? Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Jingle>.IndexKeys.Ascending(a => a.Tempo) : Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Jingle>.IndexKeys.Descending(a => a.Tempo);
                                break;
                            case "PlaydurationInMs":
                                setindexkeyjingle = CurrentSortOrder == SortOrder.Ascending ? Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Jingle>.IndexKeys.Ascending(a => a.PlaydurationInMs) : Builders<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Jingle>.IndexKeys.Descending(a => a.PlaydurationInMs);
                                break;
                        }
                        CurrentIndexKeyJingle = setindexkeyjingle;
                    }
                    DataSetJingles datasetjingles = null;
                    Task.Factory.StartNew(() => {
                        // Unlike GetTracks, this call takes no IncludeTrackBewaarTracks flag.
                        datasetjingles = Jingle.GetJingles(false, textSearch, sortjingle, _filtersjingle, CurrentIndexKeyJingle, true);
                    }).ContinueWith(t => {
                        if (!t.IsFaulted)
                            _bs.DataSource = datasetjingles;
                        circularProgress1.Visible = false;
                        circularProgress1.IsRunning = false;
                        labelXStatus.Text = t.IsFaulted ? t.Exception.GetBaseException().Message : @"";
                        textBoxXFilter.Enabled = true;
                        textBoxXFilter.Focus();
                    }, TaskScheduler.FromCurrentSynchronizationContext());
                }
                    break;
                default:
                    // Any other value of Type throws here.
                    throw new ArgumentOutOfRangeException();
            }
            // Runs right after the load is scheduled, not after it finishes. The timer is started
            // only in the Server module and only when it is not already running.
            if (CarmenKernel.Module == ModulesEnum.Server && !timer1.Enabled) {
                timer1.Start();
            }
        }
        #region Events

        /// <summary>
        /// Every text change starts a full reload with the current sort and stored filter.
        /// </summary>
        private void textBoxXFilter_TextChanged(object sender, EventArgs e) {
            GetData(fromTextSearch: true);
        }

        #region Filter Button events of aangepast
        /// <summary>
        /// Any previous filter form is disposed before a new one is built from the current Type,
        /// the last filter JSON and the keep-tracks flag.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e) {
            if (_formfilters != null)
                _formfilters.Dispose();
            _formfilters = new FormFilterOptions(Type,_currentfilterjson,IncludeTrackBewaarTracks);
            switch (Type) {
                case TypeAudioItemsEnum.Track:
                    // Only the event that matches Type is subscribed, so the form's result reaches
                    // just one of the two handlers.
                    _formfilters.ExecuteFilterTracksEvent += _formfilters_ExecuteTracksFilterEvent;
                    break;
                case TypeAudioItemsEnum.Jingle:
                    _formfilters.ExecuteFilterJinglesEvent += _formfilters_ExecuteJinglesFilterEvent;
                    break;
            }
            _formfilters.StartPosition = FormStartPosition.CenterParent;
            // Shown modeless with this control as owner, so the grid stays usable while the filter
            // form is open.
            _formfilters.Show(this);
        }

        /// <summary>
        /// The stored filter is read by GetData when it starts the background query. TotalFilters
        /// only changes the button text.
        /// </summary>
        private void _formfilters_ExecuteTracksFilterEvent(object sender, FilterDefinition<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Track> Filters, int TotalFilters) {
            _filterstracks = Filters;
            GetData();
            SetButtonText(TotalFilters);
        }

        private void _formfilters_ExecuteJinglesFilterEvent(object sender, FilterDefinition<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Jingle> Filters, int TotalFilters) {
            _filtersjingle = Filters;
            GetData();
            SetButtonText(TotalFilters);
        }

        /// <summary>
        /// FilterButtonText is used as a format string with one placeholder. Zero filters fill it
        /// with an empty string; 3 fills it with "3 actief".
        /// </summary>
        private void SetButtonText(int TotalFilters) {
            buttonX1.Text = string.Format(FilterButtonText, TotalFilters == 0 ? "" : $"{TotalFilters} actief");
        }

        #endregion




        #endregion

        /// <summary>
        /// Returns the same BindingSource instance whose DataSource GetData replaces, so anything
        /// bound to it follows each reload.
        /// </summary>
        public BindingSource GetBindingSource() {
            return _bs;
        }

        protected override void Dispose(bool disposing) {
            // The filter form is disposed here only on the disposing path, and only when
            // components is not null.
            if (disposing&& (components != null))  {
                components.Dispose();
                _formfilters?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
