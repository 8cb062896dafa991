using System;
using System.IO;
using System.Linq;
using Alnofen.DataModel;
using Xunit;

namespace Carmen.Tests;

/// <summary>
/// The commercial planning reports (job J12), written as PDF files from the database.
/// </summary>
[Collection("Station")]
public class ReportsTests
{
    [Fact]
    [Trait("Category", "Database")]
    public void The_reports_are_written_as_pdf_files_from_the_planning()
    {
        using (var station = new TestStation())
        {
            station.Install();
            DateTime hourLocal = DateTime.Today.AddHours(10);
            using (var dc = new AlnofenEntities())
            {
                var spot = new cplanaudiofiles { id = Guid.NewGuid(), name = "Bakkerij spot", record_status = 1, soundfile = "bakker.mp3" };
                var campaign = new cplancampagnes { id = Guid.NewGuid(), name = "Bakkerij voorjaar", record_status = 1, type = (byte)cplancampagnes.TYPE.COMMERCIAL, startdate = DateTime.Today.AddDays(-7), enddate = DateTime.Today.AddDays(2) };
                var playlist = new playlists { id = Guid.NewGuid(), datehour = hourLocal.ToUniversalTime(), systemeditions = dc.systemeditions.Single(a => a.isdefault == 1) };
                var block = new playlistcommercialblock { id = Guid.NewGuid(), playlists = playlist, cplancommercialblock = dc.cplancommercialblock.OrderBy(a => a.number).First() };
                var item = new playlistcommercialblockitems { id = Guid.NewGuid(), playlistcommercialblock = block, cplanaudiofiles = spot, cplancampagnes = campaign, position = 1 };
                dc.playlistcommercialblockitems.Add(item);
                dc.serverplaylist.Add(new serverplaylist { id = Guid.NewGuid(), playlistcommercialblockitems = item, playlistcommercialblock = block, playtime = hourLocal.AddMinutes(12).ToUniversalTime(), type = (int)ServerPlaylistTypeEnum.CommercialBlock });
                dc.SaveChanges();
            }

            string from = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"), to = DateTime.Today.AddDays(3).ToString("yyyy-MM-dd");
            foreach (string report in new[] { "Planned", "Broadcasted", "CampagnesEnding" })
            {
                var output = new StringWriter();
                Console.SetOut(output);
                try
                {
                    Assert.Equal(0, Program.WriteCommercialReport(new[] { report, from, to }));
                }
                finally
                {
                    Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
                }
                string file = output.ToString().Trim();
                Assert.StartsWith(Path.Combine(station.Folder, "Rapporten"), file);
                Assert.StartsWith("%PDF", File.ReadAllText(file).Substring(0, 4));
            }
            Assert.Equal(2, Program.WriteCommercialReport(new[] { "Planned", from }));
        }
    }
}
