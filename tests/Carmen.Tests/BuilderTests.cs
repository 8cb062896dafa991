/*
 * Covers two builder paths. The Powergold import turns export files named after a day into concept
 * playlists, one per hour, and resolves each line to an audio file by its source number or to a
 * commercial block. A file name that is not a date makes the program exit with 1. The build guard
 * refuses to start while the BusyBuildingPlaylist flag reads "1", and a build that runs and fails
 * resets the flag to "0".
 */
using System;
using System.IO;
using System.Linq;
using Alnofen.DataModel;
using JalleRio.Alnofen.CarmenSystem.BusinessEntities;
using JalleRio.Alnofen.CarmenSystem.Modules.Builder.PlaylistGenerator;
using Xunit;

namespace Carmen.Tests;

/// <summary>
/// Building playlists: the Powergold import and the builder's guard against a
/// second builder.
/// </summary>
[Collection("Station")]
public class BuilderTests
{
    [Fact]
    [Trait("Category", "Database")]
    public void Powergold_export_files_become_the_playlists_of_their_hours()
    {
        using (var station = new TestStation())
        {
            station.Install();
            using (var dc = new AlnofenEntities())
            {
                foreach (int source in new[] { 1, 2 })
                {
                    // Spot 1 lasts 1000 ms and spot 2 lasts 2000 ms; sourceid is the number the
                    // Powergold lines refer to.
                    var audio = audiofilesBE.CreateAudiofileObject(dc, new FileInfo(TestAudio.MakeMp3(Path.Combine(station.Folder, $"spot{source}.mp3"), 1000 * source)));
                    audio.sourceid = source;
                    dc.audiofiles.Add(audio);
                }
                dc.SaveChanges();
            }
            string folder = Directory.CreateDirectory(Path.Combine(station.Folder, "powergold")).FullName;
            DateTime day = DateTime.Today.AddDays(1);
            // Each file is named after its day in ddMMyyyy format. The hour may be quoted, A1
            // resolves to the audio file with source 1, and C1 becomes a commercial block; the
            // malformed and empty lines are skipped.
            File.WriteAllLines(Path.Combine(folder, day.ToString("ddMMyyyy") + ".pwg"), new[] { "\"10\",A1", "\"10\",C1", "\"10\",A2", "not,a line", "" });
            // X9 matches no audio file, so hour 11 of the next day gets only the A2 item.
            File.WriteAllLines(Path.Combine(folder, day.AddDays(1).ToString("ddMMyyyy") + ".pwg"), new[] { "11,A2", "11,X9" });

            Assert.Equal(0, TestProgram.Run(Program.ImportPowergold, out string output, folder));

            using (var dc = new AlnofenEntities())
            {
                // Playlists are keyed by hour in UTC, so the local hours are converted before the
                // lookup.
                DateTime first = day.AddHours(10).ToUniversalTime(), second = day.AddDays(1).AddHours(11).ToUniversalTime();
                var items = dc.playlistitems.Where(i => i.playlists.datehour == first).OrderBy(i => i.position).ToList();
                Assert.Equal(new[] { PlaylistItemTypeEnum.AudioFile, PlaylistItemTypeEnum.CommercialBlock, PlaylistItemTypeEnum.AudioFile }, items.Select(i => (PlaylistItemTypeEnum)i.type_item).ToArray());
                Assert.Equal(new[] { 1, 2 }, items.Where(i => i.audiofiles != null).Select(i => i.audiofiles.sourceid).ToArray());
                Assert.Equal((byte)PlaylistStatus.CONCEPT, dc.playlists.Single(p => p.datehour == first).status);
                Assert.Equal(2, dc.playlistitems.Single(i => i.playlists.datehour == second).audiofiles.sourceid);
            }

            // 32132026 is not a valid ddMMyyyy date, so the import exits with 1 and names the file
            // in its output.
            File.WriteAllText(Path.Combine(folder, "32132026.pwg"), "10,A1");
            Assert.Equal(1, TestProgram.Run(Program.ImportPowergold, out output, folder));
            Assert.Contains("32132026.pwg", output);
        }
    }

    [Fact]
    [Trait("Category", "Database")]
    public void A_builder_does_not_start_while_another_one_builds()
    {
        using (var station = new TestStation())
        {
            station.Install();
            // The flag is set as though another builder were already running.
            systemstatusBE.SetValue(systemstatusBE.NamesEnum.BusyBuildingPlaylist, "1");

            Assert.Equal(1, TestProgram.Run(Program.BuildPlaylists, out string output, DateTime.Today.AddDays(1).ToString("yyyy-MM-dd") + " 10:00", "2"));
            Assert.Contains("Een andere applicatie of proces is momenteel bezig met bouwen van playlisten.", output);

            var powergold = new PlayerlistGeneratorPowergold { PwgFiles = new System.Collections.Generic.List<PlayerlistGeneratorPowergold.PwgHourItem>() };
            // The refused generator reports an error and leaves the flag at "1", which it did not
            // set.
            Assert.False(powergold.StartGenerator(out StatusBuilding status, out string error));
            Assert.Equal(StatusBuilding.Error, status);
            Assert.Equal("1", systemstatusBE.GetValue(systemstatusBE.NamesEnum.BusyBuildingPlaylist));

            // A build that fails part way frees the builder again.
            systemstatusBE.SetValue(systemstatusBE.NamesEnum.BusyBuildingPlaylist, "0");
            // This build ends with 1, yet the flag reads "0" again afterwards.
            Assert.Equal(1, TestProgram.Run(Program.BuildPlaylists, out output, DateTime.Today.AddDays(1).ToString("yyyy-MM-dd") + " 10:00", "2"));
            Assert.Equal("0", systemstatusBE.GetValue(systemstatusBE.NamesEnum.BusyBuildingPlaylist));
        }
    }
}
