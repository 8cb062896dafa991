/*
 * Refreshes the grid's data from the MongoDB "Tracks" or "Jingles" collection on a background
 * task, then updates the grid and status controls on the UI thread. Each refresh reads the search
 * box text and the shared field filters (_filterstracks or _filtersjingle), may rebuild the
 * collection's index, runs the find and records the field-filter part in _currentfilterjson. The
 * continuation puts the result into _bs, reapplies the sort glyph (and, for tracks, the scroll
 * position), re-enables the filter box and raises LoadingDoneEvent. Both methods must be started
 * from the UI thread, because the continuation's scheduler comes from the caller's synchronization
 * context.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using MongoDB.Bson;
using MongoDB.Driver;
using JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels;
using JalleRio.Alnofen.CarmenSystem.Support.UI;
using Track = JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Track;

namespace JalleRio.Alnofen.CarmenSystem.UC.DataControls
{
    #region properties

    public partial class DataGridListItems : UserControl
    {
        /// <summary>
        /// Raised on the UI thread when a refresh has finished and the grid holds the new list,
        /// with this control as the argument.
        /// </summary>
        public event Action<object> LoadingDoneEvent;
    }

    #endregion

    #region gridevents

    public partial class DataGridListItems
    {
        /// <summary>
        /// Text shorter than three characters with no field filters loads the whole collection
        /// sorted by sorttrack; otherwise the field filters and the text search are ANDed together.
        /// Example: "ab" with no filters gives the full list, but "ab" with a genre filter still
        /// narrows the result by "ab".
        /// </summary>
        private void UpdateDataView(bool fromTextSearch)
        {
            // Appending an empty string turns a null Text into "" before Trim, so the length
            // checks below never see null.
            string textSearch = (_txtSearchData.Text + "").Trim();
            List<Track> datasettracks = null;

            Task.Run(() =>
            {
                try
                {
                    if (textSearch.Length < 3 && _filterstracks == null)
                    {
                        IMongoCollection<Track> pCollection = _database.GetCollection<Track>("Tracks");

                        // When an index key is set, every refresh drops all indexes on the
                        // collection and creates that single index before querying.
                        if (setindexkeytrack != null)
                        {
                            pCollection.Indexes.DropAllAsync().Wait();

                            pCollection.Indexes.CreateOneAsync(setindexkeytrack);
                        }

                        datasettracks = pCollection.Find(new BsonDocument()).Sort(sorttrack).ToList();
                        _currentfilterjson = null;
                    }
                    else
                    {
                        IMongoCollection<Track> collection = _database.GetCollection<Track>("Tracks");
                        var builder = Builders<Track>.Filter;
                        FilterDefinition<Track> filter = null;
                        if (setindexkeytrack != null)
                        {
                            collection.Indexes.DropAllAsync().Wait();

                            collection.Indexes.CreateOneAsync(setindexkeytrack);
                        }

                        if (_filterstracks != null)
                        {
                            filter = builder.And(_filterstracks);

                            IFindFluent<Track, Track> res1 = collection.Find(filter);

                            // Taken before the text search is added, so _currentfilterjson
                            // reflects only the field filters, not the search text.
                            _currentfilterjson = res1.ToString().Substring(5, res1.ToString().Length - 5 - 1);
                        }
                        else
                        {
                            _currentfilterjson = null;
                        }

                        // Escaping makes the text match literally, so "a.b" matches a dot and not
                        // any character; matching ignores case.
                        string s = System.Text.RegularExpressions.Regex.Escape(textSearch);
                        if (s.Length > 0)
                        {
                            // The text matches if Artist, Title or Year contains it; with field
                            // filters present, this OR group is ANDed onto them.
                            if (filter == null)
                            {
                                filter = builder.And(builder.Regex("Artist", new BsonRegularExpression(new Regex(s, RegexOptions.IgnoreCase)))
                                | builder.Regex("Title", new BsonRegularExpression(new Regex(s, RegexOptions.IgnoreCase)))
                                | builder.Regex("Year", new BsonRegularExpression(new Regex(s, RegexOptions.IgnoreCase))));
                            }
                            else
                            {
                                filter &= builder.Regex("Artist", new BsonRegularExpression(new Regex(s, RegexOptions.IgnoreCase)))
                                | builder.Regex("Title", new BsonRegularExpression(new Regex(s, RegexOptions.IgnoreCase)))
                                | builder.Regex("Year", new BsonRegularExpression(new Regex(s, RegexOptions.IgnoreCase)));
                            }
                        }

                        // filter is never null here, because this branch runs only with field
                        // filters or with text of at least three characters, which stays non-empty
                        // after escaping.
                        var filteredTextFind = collection.Find(filter).Sort(sorttrack);

                        datasettracks = filteredTextFind.ToList();
                    }
                }
                catch (Exception e)
                {
                    // After an error, datasettracks stays null and the continuation still runs.
                    MessageBox.Show(e.Message);
                }
            }).ContinueWith(ret =>
            {
                // Read before the data source is replaced, so the view can be scrolled back to the
                // same row afterwards.
                int last = DatagridviewItems.FirstDisplayedScrollingRowIndex;
                var datasetactive = new SortableBindingList<Track>(datasettracks);

                _bs.DataSource = datasetactive;

                // Reapplies the stored sort direction to sortcolumn's header after the new list is
                // bound.
                sortcolumn.HeaderCell.SortGlyphDirection = sortorder;
                // lastindex mag niet meer dan rowcount-1 zijn
                if (last >= 0 && last < DatagridviewItems.RowCount)
                    DatagridviewItems.FirstDisplayedScrollingRowIndex = last;
                // Ends the loading state by hiding the progress ring, clearing the status text and
                // re-enabling the filter box.
                circularProgress1.Visible = false;
                circularProgress1.IsRunning = false;
                labelXStatus.Text = "";
                textBoxXFilter.Enabled = true;
                    // Focus goes back to the filter box only when a text search started the
                    // refresh.
                    if (fromTextSearch)
                    {
                        textBoxXFilter.Focus();
                    }

                if (LoadingDoneEvent != null)
                {
                    LoadingDoneEvent(this);
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Jingles use the same rules as tracks, but the text is matched against Title or Category,
        /// and the filtered result is read without sorttrack. Exceptions are not caught inside the
        /// task. They fault it and are reported by the continuation.
        /// </summary>
        private void UpdateJingleDataView(bool fromTextSearch)
        {
            string textSearch = (_txtSearchData.Text + "").Trim();
            List<Jingle> datasetjingles = null;

            Task.Run(() =>
            {
                if (textSearch.Length < 3 && _filtersjingle == null)
                {
                    var collection = _database.GetCollection<Jingle>("Jingles");

                    if (setindexkeyjingle != null)
                    {
                        collection.Indexes.DropAllAsync().Wait();

                        collection.Indexes.CreateOneAsync(setindexkeyjingle);
                    }

                    datasetjingles = collection.Find(new BsonDocument()).Sort(sortjingle).ToList();
                    _currentfilterjson = null;
                    // Returning ends the task normally, so the continuation still binds this full
                    // list.
                    return;
                }

                IMongoCollection<Jingle> pcollection = _database.GetCollection<Jingle>("Jingles");
                var builder = Builders<Jingle>.Filter;
                FilterDefinition<Jingle> filter = null;
                if (setindexkeyjingle != null)
                {
                    pcollection.Indexes.DropAllAsync().Wait();

                    pcollection.Indexes.CreateOneAsync(setindexkeyjingle);
                }

                if (_filtersjingle != null)
                {
                    filter = builder.And(_filtersjingle);

                    IFindFluent<Jingle, Jingle> res1 = pcollection.Find(filter);

                    _currentfilterjson = res1.ToString().Substring(5, res1.ToString().Length - 5 - 1);
                }
                else
                {
                    _currentfilterjson = null;
                }

                string s = System.Text.RegularExpressions.Regex.Escape(textSearch);
                if (s.Length > 0)
                {
                    if (filter == null)
                    {
                        filter = builder.And(builder.Regex("Title", new BsonRegularExpression(new Regex(s, RegexOptions.IgnoreCase)))
                        | builder.Regex("Category", new BsonRegularExpression(new Regex(s, RegexOptions.IgnoreCase))));
                    }
                    else
                    {
                        filter &= builder.And(builder.Regex("Title", new BsonRegularExpression(new Regex(s, RegexOptions.IgnoreCase)))
                        | builder.Regex("Category", new BsonRegularExpression(new Regex(s, RegexOptions.IgnoreCase))));
                    }
                }

                var filteredTextFind =  pcollection.Find(filter);

                datasetjingles = filteredTextFind.ToList();
            }).ContinueWith(ret =>
            {
                // A faulted task leaves datasetjingles null, so the message is shown and the grid
                // gets an empty list instead.
                if (ret.IsFaulted)
                {
                    MessageBox.Show(ret.Exception.GetBaseException().Message);
                }
                var datasetactive = new SortableBindingList<Jingle>(datasetjingles ?? new List<Jingle>());
                _bs.DataSource = datasetactive;

                sortcolumn.HeaderCell.SortGlyphDirection = sortorder;
                circularProgress1.Visible = false;
                circularProgress1.IsRunning = false;
                labelXStatus.Text = "";
                textBoxXFilter.Enabled = true;
                    if (fromTextSearch)
                    {
                        textBoxXFilter.Focus();
                    }

                if (LoadingDoneEvent != null)
                {
                    LoadingDoneEvent(this);
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }
    }

    #endregion
}
