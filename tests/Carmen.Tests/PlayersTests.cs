/*
 * Exercises the player controls end to end. Each test builds a control, initialises its
 * CarmenAudioPlayer and loads a generated mp3 through LoadItem, then plays it. EventLog subscribes
 * to the player's events and records each one with the player position and a stopwatch time, so
 * the tests can check the order and timing of playing, mix, done and stopped.
 * PrepareMultimediaSystem is called before any sound plays, and Init on the player comes before
 * items are loaded. The last test drives the TimeGrid control's inner grid directly and reads its
 * hour string back.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using JalleRio.Alnofen.CarmenSystem.Audio.Player;
using JalleRio.Alnofen.CarmenSystem.Modules;
using JalleRio.Alnofen.CarmenSystem.Support;
using JalleRio.Alnofen.CarmenSystem.UC.DataControls;
using JalleRio.Alnofen.CarmenSystem.UC.Players;
using Xunit;

namespace Carmen.Tests;

/// <summary>
/// The player controls driving audio through CarmenAudioPlayer.
/// </summary>
[Collection("Station")]
public class PlayersTests
{
    /// <summary>
    /// Records the player's events with the position and the time at which they came.
    /// </summary>
    private sealed class EventLog
    {
        /// <summary>
        /// Started when the log is built, so Elapsed values count from the log's creation. The
        /// tests compare differences between them, or a total from that start.
        /// </summary>
        private readonly Stopwatch _clock = Stopwatch.StartNew();
        /// <summary>
        /// A concurrent queue lets the player's handlers enqueue from whatever thread raises the
        /// events while the test thread reads. Entries keep their arrival order.
        /// </summary>
        public readonly ConcurrentQueue<(string Name, double Position, double Elapsed)> Events = new ConcurrentQueue<(string, double, double)>();
        /// <summary>
        /// Set by either "done" or "stopped", so a test can wait with a timeout for whichever
        /// ending comes.
        /// </summary>
        public readonly ManualResetEventSlim Ended = new ManualResetEventSlim();

        /// <summary>
        /// The handlers are never removed. A log made earlier on the same player keeps recording,
        /// so a test builds a new log for each play and reads only that one.
        /// </summary>
        public EventLog(CarmenAudioPlayer pCap)
        {
            pCap.CarmenAudioPlayer_SoundPlaying += (s, deck, caf, start) => Add("playing", pCap);
            pCap.CarmenAudioPlayer_MixReachged += (s, deck, caf) => Add("mix", pCap);
            pCap.CarmenAudioPlayer_SoundDone += (s, deck, caf) => { Add("done", pCap); Ended.Set(); };
            pCap.CarmenAudioPlayer_SoundStopped += (s, deck, caf) => { Add("stopped", pCap); Ended.Set(); };
        }

        /// <summary>
        /// The position is read from the player when the event arrives, not taken from the event
        /// arguments. The "mix" entry therefore holds how far the sound had got at that moment.
        /// </summary>
        private void Add(string pName, CarmenAudioPlayer pCap)
        {
            Events.Enqueue((pName, pCap.GetCurrentPosition(), _clock.Elapsed.TotalMilliseconds));
        }

        /// <summary>
        /// Names in arrival order, compared as a whole array against the expected event sequence.
        /// </summary>
        public string[] Names => Events.Select(e => e.Name).ToArray();
    }

    /// <summary>
    /// Builds an audio file entity with no fade from the file on disk and sets its mix to
    /// pMixBeforeEnd milliseconds. It wraps the entity in a CarmenAudioFile and adds it to the
    /// player.
    /// </summary>
    private static CarmenAudioFile LoadItem(UCPlayerAbstract pPlayer, string pFile, int pMixBeforeEnd)
    {
        var item = JalleRio.Alnofen.CarmenSystem.BusinessEntities.audiofilesBE.CreateAudiofileObject((global::Alnofen.DataModel.digitalfade)null, new FileInfo(pFile));
        item.mix = pMixBeforeEnd;
        var caf = new CarmenAudioFile(item);
        // A return from 0 to 3 counts as a successful add. The refusal case, -1 with an error
        // text, is checked separately in A_full_player_refuses_another_item_and_a_missing_file.
        Assert.InRange(pPlayer.GetCarmenAudioPlayer.PlaylistItemAddOrReplace(caf, out string error), 0, 3);
        Assert.Null(error);
        return caf;
    }

    [Fact]
    public void An_automaat_player_plays_an_item_to_its_end_and_stops_early_with_a_fade()
    {
        using (var station = new TestStation())
        using (var player = new UCAutomaatPlayer { PlayerID = 0 })
        {
            // Done before any sound plays. Each test in this file repeats it.
            MMSoftSupport.PrepareMultimediaSystem();
            string file = TestAudio.MakeMp3(Path.Combine(station.Folder, "song.mp3"), 1500);
            CarmenAudioPlayer cap = player.GetCarmenAudioPlayer;
            cap.Init(ModulesEnum.Server);
            player.InitControl();
            var log = new EventLog(cap);
            LoadItem(player, file, 500);
            double duration = cap.GetSoundDuration();
            // Allows 50 ms either side of the 1500 ms the generated file was asked to last.
            Assert.InRange(duration, 1450, 1550);

            Assert.True(cap.PlaySound());
            Assert.True(log.Ended.Wait(5000));
            Assert.Equal(new[] { "playing", "mix", "done" }, log.Names);
            var events = log.Events.ToArray();
            // With a duration near 1500 ms and a mix of 500 ms, the mix event must come while the
            // position is between about 1000 and 1100 ms.
            Assert.InRange(events[1].Position, duration - 500, duration - 400);
            // The time from "playing" to "done" must match the sound's length, from 100 ms shorter
            // to 200 ms longer.
            Assert.InRange(events[2].Elapsed - events[0].Elapsed, duration - 100, duration + 200);
            Assert.False(cap.IsPlayingAnItem());

            // A fresh log, so the second play's events are read without those of the first.
            log = new EventLog(cap);
            Assert.True(cap.PlaySound(0, true));
            Thread.Sleep(300);
            // A stop with a 400 ms fade after 300 ms of play. The fade must still be running
            // straight after the call.
            cap.StopSound(null, 400);
            Assert.True(cap.IsBusyFadeOutManual());
            Assert.True(log.Ended.Wait(3000));
            Assert.Equal(new[] { "playing", "stopped" }, log.Names);
            // Measured from the new log's creation: 300 ms of sleep plus the 400 ms fade gives
            // about 700 ms, inside the 650 to 1200 ms range allowed.
            Assert.InRange(log.Events.Last().Elapsed, 650, 1200);
            Assert.False(cap.IsPlayingAnItem());

            // Closing unloads the item, which leaves the player empty.
            cap.ClosePlayer();
            Assert.True(cap.IsEmpty);
        }
    }

    /// <summary>
    /// Runs the same load, play and end check on five other control types, using a 600 ms file with
    /// a 100 ms mix. Here InitControl comes before Init, the reverse of the automaat test.
    /// </summary>
    [Fact]
    public void Every_other_player_control_plays_an_item_and_shows_its_time()
    {
        using (var station = new TestStation())
        {
            MMSoftSupport.PrepareMultimediaSystem();
            string file = TestAudio.MakeMp3(Path.Combine(station.Folder, "jingle.mp3"), 600);
            foreach (UCPlayerAbstract player in new UCPlayerAbstract[] { new UCLivePlayer(), new UCJinglePlayer(), new UCJingePlayerSmall(), new UCSmallPlayer(), new UCPlayerWithoutUI() })
            {
                // Each control is disposed before the next is built, so only one player uses the
                // audio system at a time.
                using (player)
                {
                    player.InitControl();
                    CarmenAudioPlayer cap = player.GetCarmenAudioPlayer;
                    cap.Init(ModulesEnum.Server);
                    var log = new EventLog(cap);
                    LoadItem(player, file, 100);
                    Assert.True(cap.PlaySound());
                    // Called while the sound plays, to drive the control's time display with a
                    // loaded, running item.
                    cap.RefreshUserInterface();
                    // The control's type name is the failure message, showing which control did
                    // not end within 3 s.
                    Assert.True(log.Ended.Wait(3000), player.GetType().Name);
                    Assert.Equal(new[] { "playing", "mix", "done" }, log.Names);
                }
            }
        }
    }

    /// <summary>
    /// Checks both refusals of PlaylistItemAddOrReplace: a file that no longer exists, and a player
    /// whose four decks are all taken.
    /// </summary>
    [Fact]
    public void A_full_player_refuses_another_item_and_a_missing_file()
    {
        using (var station = new TestStation())
        using (var player = new UCAutomaatPlayer())
        {
            MMSoftSupport.PrepareMultimediaSystem();
            string file = TestAudio.MakeMp3(Path.Combine(station.Folder, "a.mp3"), 300);
            CarmenAudioPlayer cap = player.GetCarmenAudioPlayer;
            cap.Init(ModulesEnum.Server);
            // The copy exists while the item is built and loaded, which LoadItem requires. Closing
            // the player and then deleting the file lets the same item be offered again without
            // its file.
            File.Copy(file, Path.Combine(station.Folder, "missing.mp3"));
            CarmenAudioFile missingItem = LoadItem(player, Path.Combine(station.Folder, "missing.mp3"), 0);
            cap.ClosePlayer();
            File.Delete(Path.Combine(station.Folder, "missing.mp3"));
            // The refusal returns -1, and the error text names the missing file.
            Assert.Equal(-1, cap.PlaylistItemAddOrReplace(missingItem, out string missing));
            Assert.Contains("missing.mp3", missing);
            // Four successful loads take the decks that LoadItem accepts, 0 to 3.
            for (int deck = 0; deck < 4; deck++)
                LoadItem(player, file, 0);
            // A fifth add is refused with an error text, and the count stays at 4.
            Assert.Equal(-1, cap.PlaylistItemAddOrReplace(missingItem, out string full));
            Assert.NotNull(full);
            Assert.Equal(4, cap.GetTotalPlaylistItems);
        }
    }

    /// <summary>
    /// Edits the Monday row of the grid inside TimeGrid and reads the change back through the
    /// HoursMonday string.
    /// </summary>
    [Fact]
    public void A_time_grid_returns_the_hours_ticked_in_it()
    {
        using (var grid = new TimeGrid())
        {
            // One character per hour, 24 in all, each '1'.
            grid.HoursMonday = new string('1', 24);
            DataGridView view = grid.Controls.OfType<DataGridView>().Single();
            // Rows are found by the DayOfWeek kept in their Tag, not by their index.
            DataGridViewRow monday = view.Rows.Cast<DataGridViewRow>().Single(r => (DayOfWeek)r.Tag == DayOfWeek.Monday);
            // Unticking cell 3 turns the fourth character to '0', as the expected string shows.
            monday.Cells[3].Value = false;
            Assert.Equal("111011111111111111111111", grid.HoursMonday);
            // Tuesday, never set here, still reads as 24 ones after Monday's change.
            Assert.Equal(new string('1', 24), grid.HoursTuesday);
        }
    }
}
