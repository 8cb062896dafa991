using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Alnofen.DataModel;
using JalleRio.Alnofen.CarmenSystem.Modules;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;
using Xunit;

namespace Carmen.Tests;

/// <summary>
/// The server window playing the current hour's playlist (job J3).
/// </summary>
[Collection("Station")]
public class ServerTests
{
    /// <summary>
    /// Runs the server window as the program opens it; pWhileOpen runs beside it and the window
    /// closes when it returns.
    /// </summary>
    private static void RunServer(ModulesEnum pModule, Action pWhileOpen)
    {
        Exception failure = null;
        var watcher = new Thread(() =>
        {
            try
            {
                SpinWait.SpinUntil(() => Application.OpenForms.OfType<Form>().Any(f => f.Visible) && ServerData.Default.ServerInit, 20000);
                pWhileOpen();
            }
            catch (Exception e)
            {
                failure = e;
            }
            Form form = Application.OpenForms.OfType<Form>().FirstOrDefault();
            form?.BeginInvoke((MethodInvoker)form.Close);
        });
        watcher.Start();
        Assert.Equal(0, Program.OpenModule(pModule, new string[0]));
        watcher.Join();
        if (failure != null) throw new Xunit.Sdk.XunitException(failure.ToString());
    }

    [Fact]
    [Trait("Category", "Database")]
    public void The_server_plays_the_hours_items_one_after_another_and_records_them()
    {
        using (var station = new TestStation())
        {
            station.Install();
            JalleRio.Alnofen.CarmenSystem.Support.MMSoftSupport.PrepareMultimediaSystem();
            string folder = Directory.CreateDirectory(Path.Combine(station.Folder, "inbox")).FullName;
            for (int i = 1; i <= 4; i++)
                TestAudio.MakeMp3(Path.Combine(folder, $"{i}.mp3"), 1500, "Artist", "Song " + i);
            Assert.Equal(0, TestProgram.Run(Program.ImportAudioFiles, "Tracks", folder));
            DateTime hour = JalleRio.Alnofen.CarmenSystem.DateTimeType.DateTimeFunctions.ConvertToHour(TimeControl.CurrentTimeUtc);
            using (var dc = new AlnofenEntities())
            {
                var playlist = new playlists { id = Guid.NewGuid(), datehour = hour, systemeditions = dc.systemeditions.Single(a => a.isdefault == 1) };
                byte position = 0;
                foreach (digitaltracks track in dc.digitaltracks.OrderBy(t => t.title).ToList())
                {
                    track.mix = 500;
                    dc.playlistitems.Add(new playlistitems { id = Guid.NewGuid(), playlists = playlist, position = position++, type_item = (byte)PlaylistItemTypeEnum.Track, digitaltracks = track });
                }
                dc.SaveChanges();
            }

            JalleRio.Alnofen.CarmenSystem.Configuration.ServerConfiguration.Default.AutomaatSection.AutomaatStartOptionPlaylist = (int)JalleRio.Alnofen.CarmenSystem.Configuration.ServerConfig.AutomaatSection.AutomaatStartOptionPlaylistEnum.StartPlaylistFromBegin;
            RunServer(ModulesEnum.Server, () =>
            {
                Assert.True(SpinWait.SpinUntil(() => serverplaylistAdmin.ServerPlaylistBindingList?.Count == 4, 10000));
                // A mix edited for the first item (1 s before its end) is stored and used when it loads.
                Guid first = serverplaylistAdmin.ServerPlaylistBindingList.OrderBy(a => a.PositionServerPlaylist).First().ID;
                ServerData.Default.DataActionEvents.Enqueue(new JalleRio.Alnofen.CarmenSystem.Modules.Server2.Events.DataActionEventMixFadeDataChanged
                {
                    ServerPlaylistDataIdsThatIsChanged = new System.Collections.Generic.Dictionary<Guid, JalleRio.Alnofen.CarmenSystem.Modules.Server2.Events.DataActionEventMixFadeDataChanged.MixData> { [first] = new JalleRio.Alnofen.CarmenSystem.Modules.Server2.Events.DataActionEventMixFadeDataChanged.MixData { Mix = 1000 } }
                });
                Assert.True(SpinWait.SpinUntil(() => serverplaylistAdmin.ServerPlaylistBindingList.First(a => a.ID == first).Mix == TimeSpan.FromMilliseconds(1000), 5000));
                ServerControl.Default.Automaat();
                Assert.True(SpinWait.SpinUntil(() => serverplaylistAdmin.ServerPlaylistBindingList.All(a => a.IsPlayed), 20000), "not all played");
                Thread.Sleep(500);
            });

            using (var dc = new AlnofenEntities())
            {
                var rows = dc.serverplaylist.Include("playlistitems.digitaltracks").ToList().OrderBy(a => a.playtime).ToList();
                Assert.Equal(4, rows.Count);
                Assert.All(rows, r => Assert.Equal((byte)ServerPlaylistStatusEnum.Played, r.status));
                Assert.Equal(new[] { "Song 1", "Song 2", "Song 3", "Song 4" }, rows.Select(r => r.playlistitems.digitaltracks.title).ToArray());
                // Each item starts at the mix point of the one before it: 1.5 s long, mixing 0.5 s
                // before its end, the first 1 s before its end.
                Assert.InRange((rows[1].playtime - rows[0].playtime).TotalMilliseconds, 300, 900);
                for (int i = 2; i < 4; i++)
                    Assert.InRange((rows[i].playtime - rows[i - 1].playtime).TotalMilliseconds, 800, 1400);
                Assert.Equal(1000, dc.playlistitems.Include("playlistitems_mixdata").Single(p => p.digitaltracks.title == "Song 1").playlistitems_mixdata.mix);
            }
        }
    }
}
