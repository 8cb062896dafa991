/*
 * End-to-end tests of the server window, each run against a fresh station database. MakeHour
 * generates tracks, imports them through the program and writes this hour's playlist in title
 * order, with the shared clock moved ten minutes into the hour. RunServer opens a module on the
 * test thread, which blocks until the program ends. Meanwhile a watcher thread waits for the shown
 * server window, runs the test body, then keeps asking the window to exit until the server is
 * down. Ordered and Loaded read the server's playlist list while the server thread changes it.
 * Most tests then check the rows the server wrote to the database.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Alnofen.DataModel;
using JalleRio.Alnofen.CarmenSystem.Modules;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;
using JalleRio.Alnofen.CarmenSystem.UC.Players;
using Xunit;

namespace Carmen.Tests;

/// <summary>
/// The server window playing the current hour's playlist.
/// </summary>
[Collection("Station")]
public class ServerTests
{
    /// <summary>
    /// The shown window of type T, looked up from another thread (the list may change meanwhile).
    /// </summary>
    private static T ShownForm<T>() where T : Form
    {
        // Enumerating the open windows from a non-UI thread can throw when a window opens or
        // closes meanwhile; null is returned then, so a caller's spin wait just tries again.
        try { return Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible); }
        catch (InvalidOperationException) { return null; }
    }

    /// <summary>
    /// Runs the server window as the program opens it; pWhileOpen runs beside it and the window
    /// closes when it returns.
    /// </summary>
    private static void RunServer(ModulesEnum pModule, Action pWhileOpen)
    {
        // Both singletons are reset before every opening, so a second run in the same test starts
        // from new server data and control, not from the previous run's state.
        TestStation.ResetSingleton(typeof(ServerData));
        TestStation.ResetSingleton(typeof(ServerControl), "_srvcontrol");
        // failure carries an exception from the watcher back to the test thread, which rethrows it
        // after Join. closed is written by the test thread and read by the watcher through
        // Volatile.
        Exception failure = null;
        bool closed = false;
        // The body needs its own thread because OpenModule runs the window's message loop on the
        // calling thread and returns only when the program ends.
        var watcher = new Thread(() =>
        {
            try
            {
                // The result is ignored: if the window or server init never comes within 20 s,
                // pWhileOpen still runs and its own asserts report the failure.
                SpinWait.SpinUntil(() => ShownForm<FormServer>() != null && ServerData.Default.ServerInit, 20000);
                // Any exception, assert failures included, is caught here so it reaches the test
                // thread instead of going unhandled on the watcher.
                pWhileOpen();
            }
            catch (Exception e)
            {
                failure = e;
            }
            // Asked again until the server goes down: a lookup can miss the window while the windows
            // change. Once it goes down the window closes by itself; a second exit during its wait for
            // the server loop would close the window inside that wait, and the program would not end.
            while (!Volatile.Read(ref closed))
            {
                // BeginInvoke posts the exit to the window's UI thread without waiting for it; a
                // missed lookup returns null and is retried after the 500 ms sleep.
                if (!ServerData.Default.ServerDown) ShownForm<FormServer>()?.BeginInvoke((MethodInvoker)Application.Exit);
                Thread.Sleep(500);
            }
        });
        watcher.Start();
        // Setting closed in finally ends the watcher's loop even when OpenModule throws or returns
        // non-zero; without it, Join would wait forever.
        try { Assert.Equal(0, Program.OpenModule(pModule, new string[0])); }
        finally { Volatile.Write(ref closed, true); }
        watcher.Join();
        // The exit requested by the watcher must have brought the server down before the module
        // returned.
        Assert.True(ServerData.Default.ServerDown, "server down");
        // Sets the clock's difference back to zero, undoing SetTime from MakeHour or the test, so
        // later code sees the real time again.
        TimeControl.Different = TimeSpan.Zero;
        // failure.ToString() keeps the watcher's stack trace in the reported message.
        if (failure != null) throw new Xunit.Sdk.XunitException(failure.ToString());
    }

    /// <summary>
    /// Imports pCount tracks "Song 1".. of 1.5 s, mixing 0.5 s before their end, and puts them in
    /// this hour's playlist.
    /// </summary>
    private static void MakeHour(TestStation pStation, int pCount, int pMilliseconds = 1500)
    {
        // The server's clock stands ten minutes into this hour, away from the time signal before the next.
        TimeControl.SetTime(DateTime.UtcNow.Date.AddHours(DateTime.UtcNow.Hour).AddMinutes(10));
        pStation.Install();
        JalleRio.Alnofen.CarmenSystem.Support.MMSoftSupport.PrepareMultimediaSystem();
        // CreateDirectory also succeeds when the folder exists and returns its full path.
        string folder = Directory.CreateDirectory(Path.Combine(pStation.Folder, "inbox")).FullName;
        // Files 1.mp3, 2.mp3, … get the titles Song 1, Song 2, …; the order by title below relies
        // on these titles.
        for (int i = 1; i <= pCount; i++)
            TestAudio.MakeMp3(Path.Combine(folder, $"{i}.mp3"), pMilliseconds, "Artist", "Song " + i);
        // The tracks go in through the program's own import entry point, which must exit with 0.
        Assert.Equal(0, TestProgram.Run(Program.ImportAudioFiles, "Tracks", folder));
        // The hour is taken from the shifted clock, so the playlist lands in the hour the server
        // treats as current.
        DateTime hour = JalleRio.Alnofen.CarmenSystem.DateTimeType.DateTimeFunctions.ConvertToHour(TimeControl.CurrentTimeUtc);
        using (var dc = new AlnofenEntities())
        {
            // Single throws unless exactly one system edition is marked as default.
            var playlist = new playlists { id = Guid.NewGuid(), datehour = hour, systemeditions = dc.systemeditions.Single(a => a.isdefault == 1) };
            // position is a byte; it counts up from 0 in title order, so four tracks give Song 1
            // at 0 through Song 4 at 3.
            byte position = 0;
            foreach (digitaltracks track in dc.digitaltracks.OrderBy(t => t.title).ToList())
            {
                // A mix of 500 ms on each track: a 1500 ms track hands over to the next 1000 ms
                // after it starts.
                track.mix = 500;
                dc.playlistitems.Add(new playlistitems { id = Guid.NewGuid(), playlists = playlist, position = position++, type_item = (byte)PlaylistItemTypeEnum.Track, digitaltracks = track, panic_status = 0 });
            }
            // The playlist, its items and the tracks' new mix values are all written by this one
            // SaveChanges.
            dc.SaveChanges();
        }
        // Set after the import, so the server starts this playlist from its first item.
        JalleRio.Alnofen.CarmenSystem.Configuration.ServerConfiguration.Default.AutomaatSection.AutomaatStartOptionPlaylist = (int)JalleRio.Alnofen.CarmenSystem.Configuration.ServerConfig.AutomaatSection.AutomaatStartOptionPlaylistEnum.StartPlaylistFromBegin;
    }

    /// <summary>
    /// Imports one jingle of pMilliseconds and reads it as the drop on a player does: a plain
    /// entity with the relations it needs.
    /// </summary>
    private static jingles ImportJingle(TestStation pStation, int pMilliseconds)
    {
        string folder = Directory.CreateDirectory(Path.Combine(pStation.Folder, "jingles")).FullName;
        TestAudio.MakeMp3(Path.Combine(folder, "jingle.mp3"), pMilliseconds, "Station", "Jingle");
        // Only one jingle is imported into the station, so the Single query below finds it.
        Assert.Equal(0, TestProgram.Run(Program.ImportAudioFiles, "Jingles", folder));
        using (var dc = new AlnofenEntities())
        {
            // With proxies off and the relations loaded by Include, the returned entity is plain
            // and still usable after the context is disposed.
            dc.Configuration.ProxyCreationEnabled = false;
            return dc.jingles.Include("digitalfade").Include("jinglescategorie").Single();
        }
    }

    /// <summary>
    /// The server playlist in its order, read while the server's thread may change it.
    /// </summary>
    private static serverplaylistData[] Ordered
    {
        get
        {
            // Retries until one snapshot succeeds. A change during enumeration throws
            // InvalidOperationException. A null list throws ArgumentNullException, which is an
            // ArgumentException, so a list that stays null keeps this loop spinning forever;
            // Loaded checks for null first.
            while (true)
            {
                try { return serverplaylistAdmin.ServerPlaylistBindingList.OrderBy(a => a.PositionServerPlaylist).ToArray(); }
                catch (InvalidOperationException) { }
                catch (ArgumentException) { }
                catch (NullReferenceException) { }
            }
        }
    }

    /// <summary>
    /// Waits until the server playlist holds at least pCount entries, each in a place of its own.
    /// </summary>
    private static bool Loaded(int pCount)
    {
        return SpinWait.SpinUntil(() =>
        {
            // The guard keeps Ordered from being entered before the server has created its list.
            if (serverplaylistAdmin.ServerPlaylistBindingList == null) return false;
            serverplaylistData[] entries = Ordered;
            // Positions 0,1,1,2 give three distinct values for four entries, so the wait goes on
            // until every entry has a place of its own. The wait gives up after 10 s and returns
            // false.
            return entries.Length >= pCount && entries.Select(a => a.PositionServerPlaylist).Distinct().Count() == entries.Length;
        }, 10000);
    }

    /// <summary>
    /// Four 1.5 s tracks; the first gets an edited mix of 1 s before playback, then all four play
    /// in turn.
    /// </summary>
    [Fact]
    [Trait("Category", "Database")]
    public void The_server_plays_the_hours_items_one_after_another_and_records_them()
    {
        using (var station = new TestStation())
        {
            MakeHour(station, 4);
            RunServer(ModulesEnum.Server, () =>
            {
                Assert.True(Loaded(4), "loaded");
                Form window = ShownForm<FormServer>();
                // The grid is read through Invoke on the window's UI thread. Single requires
                // exactly one grid directly in the window's controls.
                Assert.True(SpinWait.SpinUntil(() => (int)window.Invoke((Func<int>)(() => window.Controls.OfType<DataGridView>().Single().Rows.Count)) == 4, 5000), "grid");
                // A mix edited for the first item (1 s before its end) is stored and used when it loads.
                Guid first = Ordered.First().ID;
                // The mix change is queued as a data action for the server to process, as an edit
                // from elsewhere in the program would arrive.
                ServerData.Default.DataActionEvents.Enqueue(new JalleRio.Alnofen.CarmenSystem.Modules.Server2.Events.DataActionEventMixFadeDataChanged
                {
                    ServerPlaylistDataIdsThatIsChanged = new System.Collections.Generic.Dictionary<Guid, JalleRio.Alnofen.CarmenSystem.Modules.Server2.Events.DataActionEventMixFadeDataChanged.MixData> { [first] = new JalleRio.Alnofen.CarmenSystem.Modules.Server2.Events.DataActionEventMixFadeDataChanged.MixData { Mix = 1000 } }
                });
                // The new mix shows on the entry only once the server has handled the queued
                // action.
                Assert.True(SpinWait.SpinUntil(() => Ordered.First(a => a.ID == first).Mix == TimeSpan.FromMilliseconds(1000), 5000));
                // Starts automatic playback of the loaded playlist.
                ServerControl.Default.Automaat();
                Assert.True(SpinWait.SpinUntil(() => Ordered.All(a => a.IsPlayed), 20000), "not all played");
                Thread.Sleep(500);
            });

            using (var dc = new AlnofenEntities())
            {
                // ToList fetches the rows with their items and tracks first; they are then ordered
                // by playtime in memory.
                var rows = dc.serverplaylist.Include("playlistitems.digitaltracks").ToList().OrderBy(a => a.playtime).ToList();
                Assert.Equal(4, rows.Count);
                Assert.All(rows, r => Assert.Equal((byte)ServerPlaylistStatusEnum.Played, r.status));
                Assert.Equal(new[] { "Song 1", "Song 2", "Song 3", "Song 4" }, rows.Select(r => r.playlistitems.digitaltracks.title).ToArray());
                // Each item starts at the mix point of the one before it: 1.5 s long, mixing 0.5 s
                // before its end, the first 1 s before its end.
                Assert.InRange((rows[1].playtime - rows[0].playtime).TotalMilliseconds, 300, 900);
                // The later tracks keep the 500 ms mix: 1500 − 500 = 1000 ms between starts,
                // checked within 800–1400.
                for (int i = 2; i < 4; i++)
                    Assert.InRange((rows[i].playtime - rows[i - 1].playtime).TotalMilliseconds, 800, 1400);
                // The edited mix of 1000 ms is also stored in the first item's mix data.
                Assert.Equal(1000, dc.playlistitems.Include("playlistitems_mixdata").Single(p => p.digitaltracks.title == "Song 1").playlistitems_mixdata.mix);
            }
        }
    }

    /// <summary>
    /// A voice track placed between Song 2 and Song 3: only the track just before it gets volume
    /// entries.
    /// </summary>
    [Fact]
    [Trait("Category", "Database")]
    public void The_items_beside_a_voice_track_duck_under_it()
    {
        using (var station = new TestStation())
        {
            // Song 1, Song 2, the voice track, Song 3: Song 2, right before the voice track, ducks under it.
            MakeHour(station, 3, 3000);
            using (var dc = new AlnofenEntities())
            {
                var playlist = dc.playlists.Single();
                // Song 3 moves from 2 to 3, freeing position 2 for the voice track.
                foreach (var item in dc.playlistitems.Where(p => p.position >= 2)) item.position++;
                var voice = new voicetracks { id = Guid.NewGuid(), isrecorded = true, duration = 3000, soundfile = "voice.mp3" };
                // The voice track's audio file is written at the path the business entity derives
                // for it, so the server can load it.
                TestAudio.MakeMp3(JalleRio.Alnofen.CarmenSystem.BusinessEntities.voicetrackBE.GetFullAudioFile(voice), 3000);
                dc.playlistitems.Add(new playlistitems { id = Guid.NewGuid(), playlists = playlist, position = 2, type_item = (byte)PlaylistItemTypeEnum.Voicetrack, voicetracks = voice, panic_status = 0 });
                // Final order: Song 1 at 0, Song 2 at 1, the voice track at 2, Song 3 at 3.
                dc.SaveChanges();
            }
            RunServer(ModulesEnum.Server, () =>
            {
                Assert.True(Loaded(4), "loaded");
                ServerControl.Default.Automaat();
                // The volume entries are checked only once all four items are loaded into the
                // automaat.
                Assert.True(SpinWait.SpinUntil(() => Ordered.All(a => a.IsLoaded), 5000), "loaded in the automaat");
                // Returns the ids of the volume entries of the audio file at index pIndex.
                int[] Volumes(int pIndex) => Ordered[pIndex].GetCarmenAudioFile.Volumes.Select(v => v.id).ToArray();
                Assert.True(Ordered[2].IsVoicetrack);
                // Song 1, two places from the voice track, has no volume entries; Song 2, right
                // before it, has entries 2 and 3.
                Assert.Empty(Volumes(0));
                Assert.Equal(new[] { 2, 3 }, Volumes(1));
            });
        }
    }

    /// <summary>
    /// Two openings within the same hour: the played entry and its recorded play time survive the
    /// second opening.
    /// </summary>
    [Fact]
    [Trait("Category", "Database")]
    public void A_second_start_within_the_hour_keeps_the_played_entries_and_goes_on_with_the_next()
    {
        using (var station = new TestStation())
        {
            // 3 s tracks, so only Song 1 has played before the first window closes.
            MakeHour(station, 4, 3000);
            // The clock set by MakeHour is kept, so the second opening can move it a minute on
            // within the same hour.
            DateTime clock = TimeControl.CurrentTimeUtc;
            RunServer(ModulesEnum.Server, () =>
            {
                Assert.True(Loaded(4), "loaded");
                ServerControl.Default.Automaat();
                // The first opening ends as soon as Song 1 is marked played.
                Assert.True(SpinWait.SpinUntil(() => Ordered[0].IsPlayed, 10000), "song 1 played");
                Thread.Sleep(500);
            });
            // Reads Song 1's recorded play time from the database after a run has ended.
            DateTime Song1PlayTime()
            {
                using (var dc = new AlnofenEntities())
                    return dc.serverplaylist.Include("playlistitems.digitaltracks").ToList().Single(r => r.playlistitems.digitaltracks.title == "Song 1").playtime;
            }
            DateTime firstPlayed = Song1PlayTime();

            // One minute later is still the same hour, so the second opening loads the same
            // playlist.
            TimeControl.SetTime(clock.AddMinutes(1));
            RunServer(ModulesEnum.Server, () =>
            {
                Assert.True(Loaded(4), "loaded again");
                Assert.True(Ordered[0].IsPlayed, "song 1 stays played");
                Assert.False(Ordered[3].IsPlayed);
                ServerControl.Default.Automaat();
                // After the second Automaat call, the fourth entry must reach playing within 15 s.
                Assert.True(SpinWait.SpinUntil(() => Ordered[3].IsPlaying, 15000), "goes on to song 4");
                // The window is still shown while playback goes on.
                Assert.NotNull(ShownForm<FormServer>());
            });
            // An unchanged play time means the second opening did not record Song 1 again.
            Assert.Equal(firstPlayed, Song1PlayTime());
        }
    }

    /// <summary>
    /// Live module: insert, move and remove on the server playlist, then a jingle pad and a live
    /// player taking over from the automaat.
    /// </summary>
    [Fact]
    [Trait("Category", "Database")]
    public void Operator_actions_change_the_server_playlist_and_drive_the_pads_and_live_players()
    {
        using (var station = new TestStation())
        {
            MakeHour(station, 4);
            jingles jingle = ImportJingle(station, 500);
            digitaltracks song4;
            using (var dc = new AlnofenEntities())
            {
                dc.Configuration.ProxyCreationEnabled = false;
                // Fade and artist are loaded with the track, since the plain entity cannot load
                // them later for the live player.
                song4 = dc.digitaltracks.Include("digitalfade").Include("digitalartist").Single(t => t.title == "Song 4");
            }

            RunServer(ModulesEnum.Live, () =>
            {
                Assert.True(Loaded(4), "loaded");
                // The default user (anonymous) lacks the right to close the server.
                Form window = ShownForm<FormServer>();
                Assert.Equal(1, ServerData.Default.CurrentUser.CurrentUserAccount.isanonymouse);
                window.Invoke((MethodInvoker)window.Close);
                Assert.True(window.Visible);
                Assert.False(ServerData.Default.ServerDown);
                // Ids are taken before the changes, because the items' indexes in Ordered shift
                // with each change.
                Guid song2 = Ordered[1].ID, song3 = Ordered[2].ID;

                ServerControl.Default.InsertPlaylistItem(jingle, false, false, song2);
                // The jingle is inserted ahead of song2, taking index 1 and pushing song2 to 2. On
                // failure, the message lists each entry's position, item and whether it is song2.
                Assert.True(SpinWait.SpinUntil(() => Ordered.Length == 5 && Ordered[1].AudioItem.id == jingle.id && Ordered[2].ID == song2, 10000), "insert: " + string.Join("; ", Ordered.Select(a => $"{a.PositionServerPlaylist} {a.AudioItem} {a.ID == song2}")));
                ServerControl.Default.MovePlaylistItemToEnd(song2);
                Assert.True(SpinWait.SpinUntil(() => Ordered.Last().ID == song2, 10000), "move");
                ServerControl.Default.RemovePlaylistItem(song3);
                Assert.True(SpinWait.SpinUntil(() => Ordered.All(a => a.ID != song3), 10000), "remove");

                ServerControl.Default.Automaat();
                // automaat is a deferred query, so each check below reads the current players
                // again.
                var automaat = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.AutomaatPlayer);
                Assert.True(SpinWait.SpinUntil(() => automaat.Any(a => a.IsPlayingAnItem()), 5000), "automaat");
                // Pad 0 is the first jingle pad; Single requires exactly one player with that type
                // and id.
                var pad = ServerData.Default.CarmenAudioPlayerDataCollection.Single(a => a.PlayerType == PlayerTypeEnum.JinglePad && a.PlayerId == 0);
                ServerControl.Default.Jinglepad_Load(0, jingle);
                Assert.True(SpinWait.SpinUntil(() => !pad.IsEmpty, 5000), "pad load");
                ServerControl.Default.Jinglepad_Play(0, false);
                Assert.True(SpinWait.SpinUntil(() => pad.IsPlayingAnItem(), 5000), "pad play");

                ServerControl.Default.Live();
                var live = ServerData.Default.CarmenAudioPlayerDataCollection.Single(a => a.PlayerType == PlayerTypeEnum.LivePlayer && a.PlayerId == 0);
                ServerControl.Default.Liveplayer_Load(0, song4);
                Assert.True(SpinWait.SpinUntil(() => !live.IsEmpty, 5000), "live load");
                ServerControl.Default.Liveplayer_Play(0);
                // Live takes over: the live player plays and no automaat player does.
                Assert.True(SpinWait.SpinUntil(() => live.IsPlayingAnItem() && !automaat.Any(a => a.IsPlayingAnItem()), 5000), "live takes over");
                // The mask checks the Live flag alone, whatever other status flags are set beside
                // it.
                Assert.Equal(ServerData.ServerStatusEnum.Live, ServerData.Default.ServerStatus & ServerData.ServerStatusEnum.Live);
                Thread.Sleep(300);
            });

            using (var dc = new AlnofenEntities())
            {
                // The inserted jingle is recorded among the server playlist rows through its
                // playlist item.
                Assert.Contains(dc.serverplaylist.Include("playlistitems").ToList(), r => r.playlistitems != null && r.playlistitems.jingle_id == jingle.id);
            }
        }
    }

    /// <summary>
    /// Two pads holding the same 1 s jingle are placed first and second in the sequencer; pad 2
    /// must start only once pad 1 has reached its mix.
    /// </summary>
    [Fact]
    [Trait("Category", "Database")]
    public void The_jingle_sequencer_beside_the_pads_starts_the_next_pad_at_the_mix_end()
    {
        using (var station = new TestStation())
        {
            MakeHour(station, 1);
            // A 1 s jingle loads into both pads below.
            jingles jingle = ImportJingle(station, 1000);

            RunServer(ModulesEnum.Live, () =>
            {
                Assert.True(Loaded(1), "loaded");
                Form window = ShownForm<FormServer>();
                // Walks all descendant controls recursively, each parent before its children.
                System.Collections.Generic.IEnumerable<Control> All(Control pParent) => pParent.Controls.Cast<Control>().SelectMany(c => All(c).Prepend(c));
                // Single requires exactly one control of that name under the parent.
                Control Named(Control pParent, string pName) => All(pParent).Single(c => c.Name == pName);
                var sequencer = All(window).OfType<UCJingleSequencer>().Single();
                var pads = All(window).OfType<UCJingePlayerSmall>().OrderBy(p => p.PlayerID).ToArray();
                // The Live window must show exactly twelve small pads, ordered by player id.
                Assert.Equal(12, pads.Length);
                var started = new System.Collections.Concurrent.ConcurrentQueue<string>();
                // Each start notes whether pad 1 had reached its mix then, whatever thread its events come on.
                for (short id = 0; id < 2; id++)
                {
                    string name = "pad " + (id + 1);
                    // The handler runs on whatever thread raises the event; the concurrent queue
                    // keeps the notes from both pads in start order.
                    pads[id].GetCarmenAudioPlayer.CarmenAudioPlayer_SoundPlaying += (s, deck, caf, start) =>
                        started.Enqueue(name + " plays" + (pads[0].GetCarmenAudioPlayer.MixReachedAllPlaylistItems() ? " after pad 1's mix" : ""));
                    ServerControl.Default.Jinglepad_Load(id, jingle);
                }
                // Both pads must hold the jingle before any place is given or any button is
                // pressed.
                Assert.True(SpinWait.SpinUntil(() => pads.Take(2).All(p => !p.GetCarmenAudioPlayer.IsEmpty), 5000), "pads load");

                // A click on a child of one of the control's buttons, as the user's.
                void Press(Control pButton) => window.Invoke((MethodInvoker)(() => typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(pButton.Controls.Cast<Control>().Single(c => c.Visible).Controls[0], new object[] { EventArgs.Empty })));
                // Menu clicks and reads of the sequencer's displays have to run on the window's UI
                // thread.
                window.Invoke((MethodInvoker)(() =>
                {
                    Assert.True(sequencer.Visible && sequencer.Width > 0);
                    // Each pad's menu "Zet in volgorde" gives it its place in the sequence.
                    for (int place = 1; place <= 2; place++)
                        ((ToolStripMenuItem)Named(pads[place - 1], "panelEx1").ContextMenuStrip.Items["btnSetSequence"]).DropDownItems["btnitemSeq" + place].PerformClick();
                    // The first two displays show the places just given to pads 1 and 2.
                    Assert.Equal(new[] { " 1", " 2", " 0" }, new[] { "digitalLED1", "digitalLED2", "digitalLED3" }.Select(n => Named(sequencer, n).Text).ToArray());
                }));
                // Press needs exactly one visible child under the given button and clicks that
                // child's first control through the protected OnClick.
                Press(Named(Named(sequencer, "ucJingleSequencerButton1to2"), "ucJinglePlayerButton1"));
                Press(Named(sequencer, "ucJinglePlayerButton2"));
                // On timeout, the message lists the starts seen so far.
                Assert.True(SpinWait.SpinUntil(() => started.Count >= 2, 5000), string.Join(", ", started));
                // The order holds only if pad 2 waits for pad 1's mix instead of starting on its
                // own press.
                Assert.Equal(new[] { "pad 1 plays", "pad 2 plays after pad 1's mix" }, started.Take(2).ToArray());
            });
        }
    }

    /// <summary>
    /// Answers the next dialog of type T once it is shown: pFill sets it, then its OK button is clicked.
    /// </summary>
    private static Thread AnswerDialog<T>(Action<T> pFill) where T : Form
    {
        // The thread waits up to 10 s for the dialog. If none shows, it does nothing, and the
        // caller's later checks fail instead.
        var thread = new Thread(() =>
        {
            T dialog = null;
            SpinWait.SpinUntil(() => (dialog = ShownForm<T>()) != null, 10000);
            // Filling and clicking run on the dialog's UI thread; Find searches nested children
            // and Single needs exactly one OK button.
            dialog?.Invoke((MethodInvoker)(() =>
            {
                pFill(dialog);
                ((Button)dialog.Controls.Find("buttonXOK", true).Single()).PerformClick();
            }));
        });
        // The thread is started before the code that opens the dialog, since that code blocks
        // until the dialog closes.
        thread.Start();
        return thread;
    }

    /// <summary>
    /// An F5 mapping starts the automaat, and a feed trigger saved through the configuration
    /// dialogs switches an output when the feed plays.
    /// </summary>
    [Fact]
    [Trait("Category", "Database")]
    public void A_mapped_key_and_a_saved_feed_trigger_reach_the_server()
    {
        using (var station = new TestStation())
        {
            MakeHour(station, 1);
            using (var dc = new AlnofenEntities())
            {
                // Feed number 1 is added if missing, and every feed is switched active, so the
                // feed chosen below is available.
                if (!dc.feeds.Any(f => f.feednumber == 1))
                    dc.feeds.Add(new feeds { id = Guid.NewGuid(), feednumber = 1, active = 1, volume = 100 });
                foreach (var feed in dc.feeds) feed.active = 1;
                dc.SaveChanges();
            }
            var keyboard = JalleRio.Alnofen.CarmenSystem.Configuration.ServerConfiguration.Default.KeyboardSection;
            keyboard.Enabled = true;
            // Single requires exactly one start-automaat action; its ToString form is what the
            // mapping stores.
            string startAutomaat = JalleRio.Alnofen.CarmenSystem.Hardware.HardwareActionData.GetAllActions().Single(a => a.Type == JalleRio.Alnofen.CarmenSystem.Hardware.HardwareActionData.TypeChannel.StartAutomaat).ToString();
            keyboard.KeyboardMapping.Add(new JalleRio.Alnofen.CarmenSystem.Configuration.ServerConfig.KeyboardMap { Action = startAutomaat, KeyCode = (int)Keys.F5 });

            // "Feed 2 playing" (feed number 1) turns Velleman output 2 on.
            Thread trigger = AnswerDialog<JalleRio.Alnofen.CarmenSystem.Actions.SettingForms.FormTriggerFeed>(form =>
            {
                var feeds = (ComboBox)form.Controls.Find("comboBoxExFeed", true).Single();
                // FindIndex gives −1 when no item reads "Feed 2", which leaves the combo box with
                // no selection.
                feeds.SelectedIndex = feeds.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "Feed 2");
            });
            Thread output = AnswerDialog<JalleRio.Alnofen.CarmenSystem.Actions.SettingForms.FormActionVelleman>(form => ((CheckBox)form.Controls.Find("checkBoxXDigital2On", true).Single()).Checked = true);
            // The configuration run opens the trigger dialog, then the output dialog; both
            // answering threads are already waiting for them.
            Assert.Equal(0, TestProgram.Run(Program.RunConfiguration, "Actions", "FeedPlaying"));
            // Joining both threads makes sure each dialog was answered before the saved trigger is
            // read.
            trigger.Join();
            output.Join();
            var saved = JalleRio.Alnofen.CarmenSystem.Actions.ActionsData.GetSavedTriggers().Single();
            Assert.Equal(JalleRio.Alnofen.CarmenSystem.Actions.ActionsDataTrigger.TriggerFeedPlayingId, saved.Id);
            // The trigger's value is "1", the feed number the dialog lists as "Feed 2".
            Assert.Equal("1", saved.Values);
            Assert.StartsWith("0,1,0,", saved.Actions.Single().Values);

            RunServer(ModulesEnum.Server, () =>
            {
                // A window message for the F5 key, with no window handle, passed straight to the
                // server's keyboard filter.
                Message key = Message.Create(IntPtr.Zero, 0x100, (IntPtr)Keys.F5, IntPtr.Zero);
                // PreFilterMessage returns true when it takes the message as handled.
                Assert.True(((JalleRio.Alnofen.CarmenSystem.Hardware.Keyboard.KeyboardHardware)ServerData.Default.KeyboardHardwareObject).PreFilterMessage(ref key));
                Assert.True(SpinWait.SpinUntil(() => (ServerData.Default.ServerStatus & ServerData.ServerStatusEnum.Automaat) != 0, 5000), "key");

                // Feed 1 starts playing, which should fire the saved trigger.
                ServerControl.Default.Feed(1, true);
                var velleman = (JalleRio.Alnofen.CarmenSystem.Hardware.Velleman.VellemanHardware)ServerData.Default.VellemanHardwareRunningObject;
                // 0x02 has only the second bit set: output 2 on and every other output off.
                Assert.True(SpinWait.SpinUntil(() => velleman.DigitalOutputs == 0x02, 5000), "feed trigger");
            });
        }
    }

    /// <summary>
    /// The time signal configured for the next hour cuts into a 20 s song at the hour and plays.
    /// </summary>
    [Fact]
    [Trait("Category", "Database")]
    public void The_time_signal_interrupts_the_automaat_at_its_time_and_plays()
    {
        using (var station = new TestStation())
        {
            // 20 s tracks, so Song 1 still plays when the hour turns.
            MakeHour(station, 4, 20000);
            string pip = TestAudio.MakeMp3(Path.Combine(station.Folder, "pip.mp3"), 3000);
            DateTime hour = JalleRio.Alnofen.CarmenSystem.DateTimeType.DateTimeFunctions.ConvertToHour(TimeControl.CurrentTimeUtc);
            // The signal schema and the fixed signal settings are looked up by local weekday and
            // hour, so the next hour is converted to local time.
            DateTime nextLocal = hour.AddHours(1).ToLocalTime();
            using (var dc = new AlnofenEntities())
            {
                // Splits the pip's file into disk, folder and file name for the audio item entity.
                Assert.True(JalleRio.Alnofen.CarmenSystem.BusinessEntities.AudioItemBE.GetEntitiesOfAudioFile(pip, out string disk, out string path, out string file));
                var signal = new tijdsein_audioitem { id = Guid.NewGuid(), title = "Pip", sounddisk = disk, soundpath = path, soundfile = file, duration = 3000 };
                // Single requires a schema row for that weekday and hour.
                dc.tijdsein_audioschema.Single(t => t.weekday == (byte)nextLocal.DayOfWeek && t.hour == (byte)nextLocal.Hour).tijdsein_audioitem = signal;
                // An existing setting for that hour is set to Full; if none exists, one is added
                // below.
                foreach (var fixedSignal in dc.server_tijdsein.Where(t => t.weekday == (int)nextLocal.DayOfWeek && t.hour == nextLocal.Hour).ToList())
                    fixedSignal.value = (int)ServerTijdseinValuesEnum.Full;
                if (!dc.server_tijdsein.Any(t => t.weekday == (int)nextLocal.DayOfWeek && t.hour == nextLocal.Hour))
                    dc.server_tijdsein.Add(new server_tijdsein { id = Guid.NewGuid(), weekday = (int)nextLocal.DayOfWeek, hour = nextLocal.Hour, value = (int)ServerTijdseinValuesEnum.Full });
                dc.SaveChanges();
            }
            // Fifteen seconds before the next hour: the pip starts on the hour, while song 1 (20 s) plays.
            TimeControl.SetTime(hour.AddHours(1).AddSeconds(-15));

            RunServer(ModulesEnum.Server, () =>
            {
                Assert.True(Loaded(4), "loaded");
                serverplaylistData song1 = Ordered[0];
                ServerControl.Default.Automaat();
                var automaat = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.AutomaatPlayer);
                Assert.True(SpinWait.SpinUntil(() => automaat.Any(a => a.IsPlayingAnItem()), 5000), "automaat");
                // 25 s covers the 15 s until the hour plus slack.
                Assert.True(SpinWait.SpinUntil(() => Ordered.Any(a => a.IsTijdseinItem && a.IsPlaying), 25000), "time signal");
                // The signal must have started between the hour and two seconds after it.
                Assert.InRange(TimeControl.CurrentTimeUtc, hour.AddHours(1), hour.AddHours(1).AddSeconds(2));
                Assert.True(SpinWait.SpinUntil(() => !song1.IsPlaying, 5000), "song 1 faded out");
            });
        }
    }

    /// <summary>
    /// Makes an hour of four songs with a commercial block second, holding one spot of pMilliseconds.
    /// </summary>
    private static void MakeHourWithSpot(TestStation pStation, int pMilliseconds)
    {
        // Four 1.5 s songs as in MakeHour, before the commercial block is added.
        MakeHour(pStation, 4);
        string file = TestAudio.MakeMp3(Path.Combine(pStation.Folder, "bakker.mp3"), pMilliseconds);
        using (var dc = new AlnofenEntities())
        {
            Assert.True(JalleRio.Alnofen.CarmenSystem.BusinessEntities.AudioItemBE.GetEntitiesOfAudioFile(file, out string disk, out string path, out string name));
            var spot = new cplanaudiofiles { id = Guid.NewGuid(), name = "Bakkerij spot", record_status = 1, sounddisk = disk, soundpath = path, soundfile = name, duration = pMilliseconds, mix = 500 };
            // The campaign runs from a week ago to two days ahead, so today falls inside it.
            var campaign = new cplancampagnes { id = Guid.NewGuid(), name = "Bakkerij voorjaar", record_status = 1, type = (byte)cplancampagnes.TYPE.COMMERCIAL, startdate = DateTime.Today.AddDays(-7), enddate = DateTime.Today.AddDays(2) };
            var playlist = dc.playlists.Single();
            // The first block by number is used for the playlist item.
            var commercialBlock = dc.cplancommercialblock.OrderBy(a => a.number).First();
            var block = new playlistcommercialblock { id = Guid.NewGuid(), playlists = playlist, cplancommercialblock = commercialBlock };
            dc.playlistcommercialblockitems.Add(new playlistcommercialblockitems { id = Guid.NewGuid(), playlistcommercialblock = block, cplanaudiofiles = spot, cplancampagnes = campaign, position = 1 });
            // Items from position 1 move up one, freeing position 1 for the block: Song 1, the
            // block, then Songs 2 to 4.
            foreach (var item in dc.playlistitems.Where(p => p.position >= 1)) item.position++;
            dc.playlistitems.Add(new playlistitems { id = Guid.NewGuid(), playlists = playlist, position = 1, type_item = (byte)PlaylistItemTypeEnum.CommercialBlock, cplancommercialblock = commercialBlock, panic_status = 0 });
            dc.SaveChanges();
        }
    }

    /// <summary>
    /// The spot in the block plays, its row is marked played, and the broadcast report shows the
    /// campaign.
    /// </summary>
    [Fact]
    [Trait("Category", "Database")]
    public void A_commercial_block_plays_its_spot_and_the_broadcast_is_reported()
    {
        using (var station = new TestStation())
        {
            MakeHourWithSpot(station, 1500);

            RunServer(ModulesEnum.Server, () =>
            {
                // Five entries: the four songs plus the block's single spot, which sits at index
                // 1.
                Assert.True(Loaded(5), "loaded");
                serverplaylistData spot = Ordered.Single(a => a.IsCommercialBlockAudioItem);
                Assert.Equal(1, Ordered.ToList().IndexOf(spot));
                ServerControl.Default.Automaat();
                Assert.True(SpinWait.SpinUntil(() => spot.IsPlayed, 15000), "spot played");
                Thread.Sleep(500);
            });

            using (var dc = new AlnofenEntities())
                Assert.Equal((byte)ServerPlaylistStatusEnum.Played, dc.serverplaylist.Single(r => r.playlistcommercialblockitem_id != null).status);
            // The report runs from yesterday to tomorrow, covering today's broadcast.
            Assert.Equal(0, TestProgram.Run(Program.WriteCommercialReport, out string output, "Broadcasted", DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"), DateTime.Today.AddDays(1).ToString("yyyy-MM-dd")));
            // The PDF's text must contain the campaign's name, written without its space.
            Assert.Contains("Bakkerijvoorjaar", ReportsTests.PdfText(output.Trim()));
        }
    }

    /// <summary>
    /// Going live while a spot plays keeps the automaat running beside the live state.
    /// </summary>
    [Fact]
    [Trait("Category", "Database")]
    public void Going_live_during_a_commercial_block_keeps_the_automaat_loaded()
    {
        using (var station = new TestStation())
        {
            // An 8 s spot, so it is still playing when the server goes live.
            MakeHourWithSpot(station, 8000);
            RunServer(ModulesEnum.Live, () =>
            {
                Assert.True(Loaded(5), "loaded");
                serverplaylistData spot = Ordered.Single(a => a.IsCommercialBlockAudioItem);
                ServerControl.Default.Automaat();
                // The entry after the spot must already be loaded, so there are queued items when
                // Live is called.
                Assert.True(SpinWait.SpinUntil(() => spot.IsPlaying && Ordered[2].IsLoaded, 10000), "spot playing");
                // Live with the automaat's items queued keeps the automaat on beside it; the queued
                // items are closed and loaded again while the spot plays.
                ServerControl.Default.Live();
                // The status must be exactly Automaat and Live together, with no other flag set.
                Assert.True(SpinWait.SpinUntil(() => ServerData.Default.ServerStatus == (ServerData.ServerStatusEnum.Automaat | ServerData.ServerStatusEnum.Live), 5000), "semi-live");
                // Every entry after the spot must be loaded again within 3 s while the spot keeps
                // playing.
                Assert.True(SpinWait.SpinUntil(() => Ordered.Skip(2).All(a => a.IsLoaded), 3000), "loaded again");
                Assert.True(spot.IsPlaying);
            });
        }
    }
}
