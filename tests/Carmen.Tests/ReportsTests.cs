/*
 * Checks the commercial report command. PdfText reads a PDF's page content streams back and
 * collects the strings shown by Tj operators. AssertShows compares expected text with its spaces
 * removed. Report runs Program.WriteCommercialReport through TestProgram with a report name and a
 * date range, then checks that the named file starts as a PDF. The database test seeds one planned
 * commercial spot in a campaign. It then asks for each report kind, a range with nothing planned,
 * and a call missing its end date.
 */
using System;
using System.IO;
using System.Linq;
using Alnofen.DataModel;
using Xunit;

namespace Carmen.Tests;

/// <summary>
/// The commercial planning reports, written as PDF files from the database.
/// </summary>
[Collection("Station")]
public class ReportsTests
{
    /// <summary>
    /// The text that the pages of a PDF show, read back with PdfSharpCore.
    /// </summary>
    internal static string PdfText(string pFile)
    {
        // Collects the text of every page in page order, with no separator between runs.
        var text = new System.Text.StringBuilder();
        using (var document = PdfSharpCore.Pdf.IO.PdfReader.Open(pFile, PdfSharpCore.Pdf.IO.PdfDocumentOpenMode.ReadOnly))
        {
            foreach (PdfSharpCore.Pdf.PdfPage page in document.Pages)
            {
                for (int i = 0; i < page.Contents.Elements.Count; i++)
                {
                    // Each content stream's unfiltered bytes are read as code page 1252, so
                    // single-byte PDF strings come back as characters.
                    string content = System.Text.Encoding.GetEncoding(1252).GetString(page.Contents.Elements.GetDictionary(i).Stream.UnfilteredValue);
                    // Captures the operand of each Tj operator up to the first closing parenthesis
                    // not preceded by a backslash; for example "(Bakkerij) Tj" yields "Bakkerij".
                    // Text shown by the TJ array operator is not matched.
                    foreach (System.Text.RegularExpressions.Match match in System.Text.RegularExpressions.Regex.Matches(content, @"\((.*?)(?<!\\)\)\s*Tj"))
                        text.Append(match.Groups[1].Value);
                }
            }
        }
        // Each word is its own text run, so the spaces between words are not in the text.
        return text.ToString();
    }

    private static void AssertShows(string pExpected, string pPdfText)
    {
        // The spaces are removed from the expected text to match PdfText, so "Bakkerij voorjaar"
        // is looked for as "Bakkerijvoorjaar".
        Assert.Contains(pExpected.Replace(" ", ""), pPdfText);
    }

    private static string Report(string pReport, DateTime pFrom, DateTime pTo)
    {
        // Dates are passed as yyyy-MM-dd. Exit code 0 is required, and the captured output,
        // trimmed, is taken as the report file's path.
        Assert.Equal(0, TestProgram.Run(Program.WriteCommercialReport, out string output, pReport, pFrom.ToString("yyyy-MM-dd"), pTo.ToString("yyyy-MM-dd")));
        string file = output.Trim();
        // The first four characters of a PDF file are its "%PDF" header.
        Assert.StartsWith("%PDF", File.ReadAllText(file).Substring(0, 4));
        return PdfText(file);
    }

    [Fact]
    [Trait("Category", "Database")]
    public void The_reports_are_written_as_pdf_files_from_the_planning()
    {
        using (var station = new TestStation())
        {
            // Install prepares the station and its database before any rows are added.
            station.Install();
            // The hour is 10:00 local time today; the playlist and server playlist times are
            // stored as UTC.
            DateTime hourLocal = DateTime.Today.AddHours(10);
            using (var dc = new AlnofenEntities())
            {
                var spot = new cplanaudiofiles { id = Guid.NewGuid(), name = "Bakkerij spot", record_status = 1, soundfile = "bakker.mp3" };
                var campaign = new cplancampagnes { id = Guid.NewGuid(), name = "Bakkerij voorjaar", record_status = 1, type = (byte)cplancampagnes.TYPE.COMMERCIAL, startdate = DateTime.Today.AddDays(-7), enddate = DateTime.Today.AddDays(2) };
                var playlist = new playlists { id = Guid.NewGuid(), datehour = hourLocal.ToUniversalTime(), systemeditions = dc.systemeditions.Single(a => a.isdefault == 1) };
                // Uses the lowest-numbered commercial block that the installed data provides.
                var block = new playlistcommercialblock { id = Guid.NewGuid(), playlists = playlist, cplancommercialblock = dc.cplancommercialblock.OrderBy(a => a.number).First() };
                var item = new playlistcommercialblockitems { id = Guid.NewGuid(), playlistcommercialblock = block, cplanaudiofiles = spot, cplancampagnes = campaign, position = 1 };
                // Adding the item also adds the block, playlist, spot and campaign it refers to
                // when the changes are saved.
                dc.playlistcommercialblockitems.Add(item);
                // The server playlist row places the spot at 10:12 local time, inside the
                // campaign's dates of a week ago to two days ahead.
                dc.serverplaylist.Add(new serverplaylist { id = Guid.NewGuid(), playlistcommercialblockitems = item, playlistcommercialblock = block, playtime = hourLocal.AddMinutes(12).ToUniversalTime(), type = (int)ServerPlaylistTypeEnum.CommercialBlock });
                dc.SaveChanges();
            }

            // Yesterday to three days ahead covers today's spot and the campaign's end date.
            DateTime from = DateTime.Today.AddDays(-1), to = DateTime.Today.AddDays(3);
            string planned = Report("Planned", from, to);
            AssertShows("Bakkerij voorjaar, spot: Bakkerij spot", planned);
            AssertShows("Bakkerij voorjaar", Report("Broadcasted", from, to));
            AssertShows("Bakkerij voorjaar", Report("CampagnesEnding", from, to));
            // A range a year back holds no spots, so the report shows its text for an empty plan.
            AssertShows("geen reclamespots gepland", Report("Planned", from.AddYears(-1), from.AddYears(-1)));
            // With only a start date the command returns 2 rather than 0.
            Assert.Equal(2, Program.WriteCommercialReport(new[] { "Planned", from.ToString("yyyy-MM-dd") }));
        }
    }
}
