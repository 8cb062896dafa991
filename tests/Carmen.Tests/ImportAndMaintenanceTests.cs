/*
 * Runs the program's import, configuration and maintenance entry points through TestProgram on a
 * freshly installed test station. It then reads the database through AlnofenEntities to check what
 * they stored. Each test makes its own audio in an inbox folder with TestAudio. The tests carry a
 * Database trait, so they can be picked or left out as a group.
 */
using System;
using System.IO;
using System.Linq;
using Alnofen.DataModel;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using Xunit;

namespace Carmen.Tests;

/// <summary>
/// Audio import, playlist maintenance and reset, started as the program starts them.
/// </summary>
[Collection("Station")]
public class ImportAndMaintenanceTests
{
    [Fact]
    [Trait("Category", "Database")]
    public void Tracks_and_jingles_are_imported_with_their_tags_durations_and_copies()
    {
        using (var station = new TestStation())
        {
            station.Install();
            string folder = Directory.CreateDirectory(Path.Combine(station.Folder, "inbox")).FullName;
            // The third file has no tags, so the expected artist Doe Maar and title De Bom come
            // from its name; notes.txt is not audio and must be skipped, which leaves three
            // tracks.
            TestAudio.MakeMp3(Path.Combine(folder, "a.mp3"), 2000, "Queen", "Radio Ga Ga", 1984);
            TestAudio.MakeMp3(Path.Combine(folder, "b.mp3"), 3000, "Abba", "Waterloo", 1974);
            TestAudio.MakeMp3(Path.Combine(folder, "Doe Maar - De Bom.mp3"), 1000);
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "no audio");

            Assert.Equal(0, TestProgram.Run(Program.ImportAudioFiles, "Tracks", folder));
            using (var dc = new AlnofenEntities())
            {
                var tracks = dc.digitaltracks.Include("digitalartist").OrderBy(t => t.title).ToList();
                // Ordered by title, De Bom, Radio Ga Ga and Waterloo pair with Doe Maar, Queen and
                // Abba.
                Assert.Equal(new[] { "De Bom", "Radio Ga Ga", "Waterloo" }, tracks.Select(t => t.title).ToArray());
                Assert.Equal(new[] { "Doe Maar", "Queen", "Abba" }, tracks.Select(t => t.digitalartist.artist).ToArray());
                // Waterloo was made 3000 ms long, and the stored duration must lie within 50 ms of
                // that.
                Assert.InRange(tracks.Single(t => t.title == "Waterloo").duration, 2950, 3050);
                Assert.All(tracks, t => Assert.True(File.Exists(JalleRio.Alnofen.CarmenSystem.BusinessEntities.AudioItemBE.GetFullAudioFile(t))));
                // Each imported file is a copy under the configured tracks folder, which lies
                // inside the station's own folder.
                Assert.All(tracks, t => Assert.StartsWith(GeneralConfiguration.Default.GeneralSection.AudioTracksFolder, JalleRio.Alnofen.CarmenSystem.BusinessEntities.AudioItemBE.GetFullAudioFile(t)));
            }
            // Importing the same folder again must not add tracks, so the count stays at three.
            Assert.Equal(0, TestProgram.Run(Program.ImportAudioFiles, "Tracks", folder));
            using (var dc = new AlnofenEntities())
                Assert.Equal(3, dc.digitaltracks.Count());

            // The same three files imported as jingles give three jingles, and Radio Ga Ga keeps
            // its 2000 ms duration.
            Assert.Equal(0, TestProgram.Run(Program.ImportAudioFiles, "Jingles", folder));
            using (var dc = new AlnofenEntities())
            {
                var jingle = dc.jingles.Single(j => j.title == "Radio Ga Ga");
                Assert.InRange(jingle.duration, 1950, 2050);
                Assert.True(File.Exists(JalleRio.Alnofen.CarmenSystem.BusinessEntities.AudioItemBE.GetFullAudioFile(jingle)));
                Assert.Equal(3, dc.jingles.Count());

                // The values 9 and 0 differ from 1, so the test can see Reset set every track's
                // hourseperation and every jingle's active back to 1.
                foreach (var track in dc.digitaltracks) track.hourseperation = 9;
                foreach (var j in dc.jingles) j.active = 0;
                dc.SaveChanges();
            }

            Assert.Equal(0, TestProgram.Run(Program.RunConfiguration, "Reset"));
            using (var dc = new AlnofenEntities())
            {
                Assert.All(dc.digitaltracks.ToList(), t => Assert.Equal(1, t.hourseperation));
                Assert.All(dc.jingles.ToList(), j => Assert.Equal(1, j.active));
            }
        }
    }

    [Fact]
    [Trait("Category", "Database")]
    public void Playlist_maintenance_removes_exactly_the_playlists_of_the_range()
    {
        using (var station = new TestStation())
        {
            station.Install();
            DateTime day = DateTime.Today.AddDays(3);
            using (var dc = new AlnofenEntities())
            {
                var edition = dc.systemeditions.Single(a => a.isdefault == 1);
                // Playlists go at an hour before the day, at 00:00, 05:00 and 23:00, and a day
                // later; datehour is stored in UTC and read back as local time.
                foreach (int hour in new[] { -1, 0, 5, 23, 24 })
                    dc.playlists.Add(new playlists { id = Guid.NewGuid(), datehour = day.AddHours(hour).ToUniversalTime(), systemeditions = edition });
                dc.SaveChanges();
            }

            // With the range given as 00:00 to 10:00 of the day, the test expects the 00:00, 05:00
            // and 23:00 playlists removed and only those at -1 and +24 hours left.
            Assert.Equal(0, TestProgram.Run(Program.RunMaintenance, "Playlists", day.ToString("yyyy-MM-dd HH:mm"), day.AddHours(10).ToString("yyyy-MM-dd HH:mm")));

            using (var dc = new AlnofenEntities())
                Assert.Equal(new[] { day.AddHours(-1), day.AddHours(24) }, dc.playlists.OrderBy(p => p.datehour).ToList().Select(p => p.datehour.ToLocalTime()).ToArray());
        }
    }

    [Fact]
    [Trait("Category", "Database")]
    public void Track_maintenance_flags_a_missing_file_and_stores_checksum_duration_and_peaks()
    {
        using (var station = new TestStation())
        {
            station.Install();
            // The multimedia system is prepared before a player is made for the maintenance below.
            JalleRio.Alnofen.CarmenSystem.Support.MMSoftSupport.PrepareMultimediaSystem();
            string folder = Directory.CreateDirectory(Path.Combine(station.Folder, "inbox")).FullName;
            TestAudio.MakeMp3(Path.Combine(folder, "a.mp3"), 1000, "Queen", "Present");
            TestAudio.MakeMp3(Path.Combine(folder, "b.mp3"), 1000, "Abba", "Gone");
            Assert.Equal(0, TestProgram.Run(Program.ImportAudioFiles, "Tracks", folder));
            string present;
            using (var dc = new AlnofenEntities())
            {
                var tracks = dc.digitaltracks.ToList();
                // A wrong duration of 5 lets CheckDuration show that it stores the real length of
                // about 1000 ms.
                foreach (var t in tracks) t.duration = 5;
                dc.SaveChanges();
                present = JalleRio.Alnofen.CarmenSystem.BusinessEntities.AudioItemBE.GetFullAudioFile(tracks.Single(t => t.title == "Present"));
                // Deleting Gone's file, b.mp3, gives the check a missing file to report, while
                // Present's a.mp3 stays.
                File.Delete(JalleRio.Alnofen.CarmenSystem.BusinessEntities.AudioItemBE.GetFullAudioFile(tracks.Single(t => t.title == "Gone")));
            }

            // A cancelled check still writes and releases its log.
            var cancelled = new JalleRio.Alnofen.CarmenSystem.Maintenance.DigitalTracksMaintenance(new JalleRio.Alnofen.CarmenSystem.UC.Players.UCPlayerWithoutUI().GetCarmenAudioPlayer)
            {
                ActionsToDo = JalleRio.Alnofen.CarmenSystem.Maintenance.DigitalTracksMaintenance.ActionsToDoEnum.CheckFileExists,
                TypeAudioToDo = new System.Collections.Generic.List<TypeAudioItemsEnum> { TypeAudioItemsEnum.DigitalTrack }
            };
            // Cancelling on the first status report must still let Start return true and write the
            // log's opening line.
            cancelled.StatusExportEvent += (s, track, total) => cancelled.Cancel = true;
            Assert.True(cancelled.Start());
            Assert.Contains("Start onderhoud", File.ReadAllText(cancelled.Logfile));

            // The default check, CheckFileExists, finds the missing file by itself.
            Assert.Equal(0, TestProgram.Run(Program.RunMaintenance, out string output, "Tracks"));
            // The output names the log file after "Log: ", and the next run writes to the same
            // file.
            string logFile = output.Split(new[] { "Log: " }, StringSplitOptions.None)[1].Trim();
            string checkedLog = File.ReadAllText(logFile);
            Assert.Contains("b.mp3) Audiobestand niet gevonden.", checkedLog);

            Assert.Equal(0, TestProgram.Run(Program.RunMaintenance, out output, "Tracks", "CheckFileExists,CheckDuration,RebuildWaveData"));

            Assert.Contains("Wave 1/2: 100%", output);
            // Only the part that the second run added is checked, so the first run's report cannot
            // satisfy these assertions.
            string log = File.ReadAllText(logFile).Substring(checkedLog.Length);
            Assert.Contains("b.mp3) Audiobestand niet gevonden.", log);
            Assert.DoesNotContain("a.mp3) Audiobestand niet gevonden.", log);
            using (var dc = new AlnofenEntities())
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                var track = dc.digitaltracks.Single(t => t.title == "Present");
                // The checksum is the MD5 of the file's bytes, written as lowercase hex with no
                // separators.
                Assert.Equal(BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(present))).Replace("-", "").ToLowerInvariant(), track.checksum);
                Assert.InRange(track.duration, 950, 1050);
                // RebuildWaveData must leave a peak file for the track whose audio is still there.
                Assert.True(File.Exists(JalleRio.Alnofen.CarmenSystem.BusinessEntities.AudioItemBE.GetFullPathOfPeakFile(track)));
            }
        }
    }
}
