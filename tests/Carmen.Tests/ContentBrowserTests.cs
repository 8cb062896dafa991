/*
 * Drives the content browser grids against a MongoStandIn server on the default MongoDB port.
 * Tracks and jingles are seeded into the "carmen" database, the grids load and show them, and the
 * delayed search box narrows each grid. After the server is gone, a new grid shows its not-found
 * label. A second test builds one filter row of each kind through the filter options form,
 * captures the resulting filter definition and applies it to the tracks. Grids and forms fill
 * asynchronously, so every check waits by pumping the message loop.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Alnofen.DataModel;
using JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels;
using JalleRio.Alnofen.CarmenSystem.UC.DataControls;
using MongoDB.Driver;
using Xunit;

namespace Carmen.Tests;

/// <summary>
/// The content browser: the grids list tracks and jingles of the content database and
/// narrow them by the search text.
/// </summary>
[Collection("Station")]
public class ContentBrowserTests
{
    /// <summary>
    /// Polls every 20 ms while pumping the message loop, because the grids and the delayed search
    /// box update through queued UI work. It gives up after 20 seconds and then asserts once more,
    /// with the caller's line number in the message so a failed wait can be found.
    /// </summary>
    private static void WaitFor(Func<bool> pCondition, [System.Runtime.CompilerServices.CallerLineNumber] int pLine = 0)
    {
        DateTime end = DateTime.Now.AddSeconds(20);
        while (!pCondition() && DateTime.Now < end)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(20);
        }
        Assert.True(pCondition(), "line " + pLine);
    }

    /// <summary>
    /// Forgets the driver's connections to a stand-in server that a test stopped.
    /// </summary>
    private static void ForgetServer()
    {
        // MongoClient instances with the same settings share one registered cluster. Unregistering
        // it makes the next client open new connections instead of reusing ones to a server that
        // has stopped.
        ClusterRegistry.Instance.UnregisterAndDisposeCluster(new MongoClient().Cluster);
    }

    /// <summary>
    /// What the grid shows in the column of that property, sorted.
    /// </summary>
    private static string[] Column(DataGridListItems pGrid, string pProperty)
    {
        // The inner grid is found by control name through all nested children. The column is found
        // by its bound property, and formatted values are read so that durations compare as
        // displayed. Sorting removes any dependence on the grid's own row order.
        var grid = pGrid.Controls.Find("DatagridviewItems", true).OfType<DataGridView>().Single();
        int column = grid.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == pProperty).Index;
        return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].FormattedValue?.ToString()).OrderBy(a => a).ToArray();
    }

    [Fact]
    [Trait("Category", "Database")]
    public void The_grids_list_the_content_database_and_narrow_it_by_the_search_text()
    {
        // Port 27017 is the port that a parameterless MongoClient connects to, so the grids' own
        // client reaches this server.
        using (var station = new TestStation())
        using (var server = new MongoStandIn.MongoServer(IPAddress.Loopback, 27017))
        using (var form = new Form())
        {
            // The cached cluster is dropped before the server starts, so no connection left over
            // from an earlier test is used.
            ForgetServer();
            station.Install();
            server.Start();
            var database = new MongoClient().GetDatabase("carmen");
            database.GetCollection<Track>("Tracks").InsertMany(new[]
            {
                new Track { id = Guid.NewGuid(), Artist = "Queen", Title = "Radio Ga Ga", Year = 1984, PlaydurationInMs = 343000 },
                new Track { id = Guid.NewGuid(), Artist = "Abba", Title = "Waterloo", Year = 1974, PlaydurationInMs = 168000 },
                new Track { id = Guid.NewGuid(), Artist = "Doe Maar", Title = "De Bom", Year = 1983, PlaydurationInMs = 201000 },
            });
            database.GetCollection<Jingle>("Jingles").InsertMany(new[]
            {
                new Jingle { id = Guid.NewGuid(), Title = "Station ID", Category = "Ident" },
                new Jingle { id = Guid.NewGuid(), Title = "Nieuws intro", Category = "Nieuws" },
            });

            var tracks = new DataGridListItems { Type = TypeAudioItemsEnum.Track, Dock = DockStyle.Left };
            var jingles = new DataGridListItems { Type = TypeAudioItemsEnum.Jingle, Dock = DockStyle.Right };
            form.Controls.Add(tracks);
            form.Controls.Add(jingles);
            form.Show();
            tracks.LoadData();
            jingles.LoadData();
            // Both grids load in the background; the wait ends when their binding sources hold all
            // three tracks and both jingles.
            WaitFor(() => tracks.GetBindingSource().Count == 3 && jingles.GetBindingSource().Count == 2);
            Assert.Equal(new[] { "Abba", "Doe Maar", "Queen" }, Column(tracks, "Artist"));
            Assert.Equal(new[] { "1974", "1983", "1984" }, Column(tracks, "Year"));
            // Durations in milliseconds show as mm:ss: 168000 ms is 168 s, shown as 02:48, and
            // 343000 ms shows as 05:43.
            Assert.Equal(new[] { "02:48", "03:21", "05:43" }, Column(tracks, "PlaydurationInMs"));
            Assert.Equal(new[] { "Nieuws intro", "Station ID" }, Column(jingles, "Title"));

            var search = tracks.Controls.OfType<JalleRio.Alnofen.CarmenSystem.CustomControls.TextBoxXDelay>().Single();
            // The search matches more than the title: "19" matches every year, "198" keeps 1983
            // and 1984, and "waTER" matches Waterloo regardless of case.
            search.Text = "19";
            WaitFor(() => tracks.GetBindingSource().Count == 3);
            search.Text = "198";
            WaitFor(() => tracks.GetBindingSource().Count == 2);
            search.Text = "waTER";
            WaitFor(() => tracks.GetBindingSource().Count == 1);
            Assert.Equal(new[] { "Waterloo" }, Column(tracks, "Title"));

            jingles.Controls.OfType<JalleRio.Alnofen.CarmenSystem.CustomControls.TextBoxXDelay>().Single().Text = "nieuws";
            WaitFor(() => jingles.GetBindingSource().Count == 1);
            Assert.Equal(new[] { "Nieuws" }, Column(jingles, "Category"));

            // Disposing the server leaves no database, so a fresh grid must show the "MongoDB niet
            // gevonden." label instead of rows.
            server.Dispose();
            var offline = new DataGridListItems { Type = TypeAudioItemsEnum.Track };
            form.Controls.Add(offline);
            offline.LoadData();
            WaitFor(() => offline.Controls.OfType<DevComponents.DotNetBar.LabelX>().Any(l => l.Text == "MongoDB niet gevonden."));
        }
    }

    [Fact]
    [Trait("Category", "Database")]
    public void Each_kind_of_filter_row_narrows_the_tracks()
    {
        using (var station = new TestStation())
        using (var server = new MongoStandIn.MongoServer(IPAddress.Loopback, 27017))
        {
            ForgetServer();
            station.Install();
            server.Start();
            // The year filter's range starts at the station's earliest track.
            string inbox = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(station.Folder, "inbox")).FullName;
            TestAudio.MakeMp3(System.IO.Path.Combine(inbox, "old.mp3"), 1000, "Oud", "Nummer", 1950);
            Assert.Equal(0, TestProgram.Run(Program.ImportAudioFiles, "Tracks", inbox));
            string hits;
            // The alphabetically first track type is used; Abba and Queen carry it, while Doe Maar
            // has "Anders".
            using (var dc = new AlnofenEntities())
                hits = dc.digitaltracktypes.OrderBy(t => t.description).First().description;
            new MongoClient().GetDatabase("carmen").GetCollection<Track>("Tracks").InsertMany(new[]
            {
                new Track { id = Guid.NewGuid(), Artist = "Queen", Year = 1984, PlaydurationInMs = 343000, Settings = 0x05, TrackType = hits },
                new Track { id = Guid.NewGuid(), Artist = "Abba", Year = 1974, PlaydurationInMs = 168000, Settings = 0x01, TrackType = hits },
                new Track { id = Guid.NewGuid(), Artist = "Doe Maar", Year = 1983, PlaydurationInMs = 201000, Settings = 0x02, TrackType = "Anders" },
            });

            // Opens the options form, adds one filter row through the private AddFilterControl and
            // pumps messages for about 200 ms so the row is built. It then runs the private
            // ExecuteFilter, captures the definition raised by ExecuteFilterTracksEvent and
            // queries the tracks with it.
            string[] Filtered(FilterData.FilterNamesEnum pName, string pValue)
            {
                using (var form = new JalleRio.Alnofen.CarmenSystem.UC.DataControls.Filter.FormFilterOptions(TypeAudioItemsEnum.Track, null, true))
                {
                    // The JSON text converts to a sort by Artist ascending, which gives each
                    // expected array a fixed order.
                    SortDefinition<Track> sort = "{ Artist: 1 }";
                    FilterDefinition<Track> filter = null;
                    form.ExecuteFilterTracksEvent += (sender, filters, total) => filter = filters;
                    typeof(JalleRio.Alnofen.CarmenSystem.UC.DataControls.Filter.FormFilterOptions).GetMethod("AddFilterControl", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { pName, pValue });
                    form.Show();
                    for (int i = 0; i < 10; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
                    typeof(JalleRio.Alnofen.CarmenSystem.UC.DataControls.Filter.FormFilterOptions).GetMethod("ExecuteFilter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, null);
                    Assert.NotNull(filter);
                    return Track.GetTracks(false, false, "", sort, filter, null, true, true).Select(t => t.Artist).ToArray();
                }
            }

            // "$gt|1980" gives an operator and a value, so only 1983 and 1984 pass.
            Assert.Equal(new[] { "Doe Maar", "Queen" }, Filtered(FilterData.FilterNamesEnum.Jaartal, "$gt|1980"));
            // Bounds are in milliseconds; only the 201000 ms track lies between 180000 and 300000.
            Assert.Equal(new[] { "Doe Maar" }, Filtered(FilterData.FilterNamesEnum.AfspeelTijd, "180000|300000"));
            // Only Queen's settings value carries the opener flag, as the expected result shows.
            Assert.Equal(new[] { "Queen" }, Filtered(FilterData.FilterNamesEnum.TrackOpties, DigitaltrackSettingsEnum.Opener.ToString()));
            Assert.Equal(new[] { "Abba", "Queen" }, Filtered(FilterData.FilterNamesEnum.TrackType, hits));
        }
    }
}
