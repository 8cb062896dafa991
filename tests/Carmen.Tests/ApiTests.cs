/*
 * Covers end-to-end scenarios against a freshly installed station created by TestStation. Each
 * test seeds rows through the entity context, then drives the public API objects and checks the
 * results, both as they come back from the API and by reading the database again in a new context.
 * Because both tests belong to the "Station" xUnit collection, xUnit runs them one after another
 * rather than in parallel.
 */
using System;
using System.IO;
using System.Linq;
using Alnofen.DataModel;
using JalleRio.Alnofen.CarmenSystem.API.VTRec;
using JalleRio.Alnofen.CarmenSystem.API.VTRec.Data;
using JalleRio.Alnofen.CarmenSystem.BusinessEntities;
using Xunit;

namespace Carmen.Tests;

/// <summary>
/// The public calls of the system: voice-track recording (login, the hours to
/// record, the complete playlist with its lock, an item's audio, saving an item's mix, unlocking)
/// and the server's play-hour data.
/// </summary>
[Collection("Station")]
public class ApiTests
{
    /// <summary>
    /// Seeds one playlist holding a 2000 ms song followed by an unrecorded voice track. It then
    /// walks the whole recording flow in order: login, listing the hours, fetching the playlist
    /// (which locks it), reading audio, saving mix data, saving a recording and unlocking.
    /// </summary>
    [Fact]
    [Trait("Category", "Database")]
    public void A_user_records_voice_tracks_in_a_locked_playlist()
    {
        using (var station = new TestStation())
        {
            station.Install();
            string song = TestAudio.MakeMp3(Path.Combine(station.Folder, "song.mp3"), 2000, "Queen", "Bicycle");
            // The date plus the current hour plus 2 gives the start of an hour that has not begun
            // yet; for example, at 14:37 UTC this is 16:00 of the same day.
            DateTime hourUtc = DateTime.UtcNow.Date.AddHours(DateTime.UtcNow.Hour + 2);
            Guid playlistId, songItemId, voiceItemId;
            using (var dc = new AlnofenEntities())
            {
                var audio = audiofilesBE.CreateAudiofileObject(dc, new FileInfo(song));
                dc.audiofiles.Add(audio);
                playlists playlist = playlistBE.GetPlaylist(hourUtc, dc, true);
                var songItem = new playlistitems { id = Guid.NewGuid(), playlists = playlist, position = 1, type_item = (byte)PlaylistItemTypeEnum.AudioFile, audiofiles = audio };
                var voiceItem = new playlistitems { id = Guid.NewGuid(), playlists = playlist, position = 2, type_item = (byte)PlaylistItemTypeEnum.Voicetrack, voicetracks = new voicetracks { id = Guid.NewGuid(), isrecorded = false } };
                dc.playlistitems.Add(songItem);
                dc.playlistitems.Add(voiceItem);
                dc.SaveChanges();
                playlistId = playlist.id;
                songItemId = songItem.id;
                voiceItemId = voiceItem.id;
            }

            using (var vt = new VTRecMessage())
            {
                // Both a wrong password and the anonymous account must be refused with Guid.Empty,
                // while the administrator of a fresh install logs in with an empty password.
                Assert.Equal(Guid.Empty, vt.Login(UsersAccountBE.AdministratorsUsername, "fout"));
                Assert.Equal(Guid.Empty, vt.Login(UsersAccountBE.AnonymouseUserName, ""));
                Guid user = vt.Login(UsersAccountBE.AdministratorsUsername, "");
                Assert.NotEqual(Guid.Empty, user);

                // The only item not yet recorded is the voice track, which is why the expected
                // count is 1.
                var hour = vt.GetAvailablePlaylistHours(false, user).Single();
                Assert.Equal(playlistId, hour.IDPlaylist);
                Assert.Equal(1, hour.TotalItemsNotVTRecorded);
                Assert.Empty(vt.GetAvailablePlaylistHours(true, user));

                // The last argument is true here, and the check of LockedByHimself a few lines
                // later expects this call to have locked the playlist for this user.
                var items = vt.GetCompletePlaylist(playlistId, false, user, true);
                Assert.Equal(new[] { songItemId, voiceItemId }, items.Select(i => i.IDPlaylistItem).ToArray());
                // The MP3 was made 2000 ms long, and the measured duration is allowed up to 200 ms
                // of slack above that.
                Assert.InRange(items[0].Duration.TotalMilliseconds, 2000, 2200);
                Assert.Equal(VTRecPlaylistItemDataResponse.ChangeStatusType.NoChange, items[1].ChangeStatus);
                Assert.True(vt.GetAvailablePlaylistHours(false, user).Single().LockedByHimself);

                vt.GetDataAudioFile(items[0], null, null, out byte[] whole, out _);
                Assert.Equal(File.ReadAllBytes(song), whole);
                // Asking for 0 to 1000 ms of a 2000 ms file should give roughly half of the file's
                // bytes, within 500 bytes either way.
                vt.GetDataAudioFile(items[0], TimeSpan.Zero, TimeSpan.FromMilliseconds(1000), out byte[] part, out _);
                Assert.NotNull(part);
                Assert.InRange(part.Length, whole.Length / 2 - 500, whole.Length / 2 + 500);

                // The single-item overload must store these values in the item's
                // playlistitems_mixdata row, which is checked by reading mix back as 1500.
                items[0].playlist_mixdata_mix = 1500;
                items[0].playlist_mixdata_fadeoutstart = 1400;
                items[0].playlist_mixdata_fadeoutlength = 600;
                vt.SavePlaylistItem(items[0]);
                using (var dc = new AlnofenEntities())
                    Assert.Equal(1500, dc.playlistitems.Include("playlistitems_mixdata").Single(i => i.id == songItemId).playlistitems_mixdata.mix);

                // A recorded voice track is stored as a file of the voice-track folder.
                byte[] recording = File.ReadAllBytes(song);
                // NewAudioFile with an Extern connection tells the save to take the recording from
                // AudioFileExternExport, using the given extension and duration.
                items[1].ChangeStatus = VTRecPlaylistItemDataResponse.ChangeStatusType.NewAudioFile;
                items[1].ConnectionType = VTRecPlaylistItemDataResponse.DataConnectionType.Extern;
                items[1].AudioFileExtension = ".mp3";
                items[1].AudioFileExternExport = recording;
                items[1].Duration = TimeSpan.FromMilliseconds(2000);
                vt.SavePlaylistItem(new System.Collections.Generic.List<VTRecPlaylistItemDataResponse> { items[1] });
                using (var dc = new AlnofenEntities())
                {
                    var voice = dc.playlistitems.Include("voicetracks").Single(i => i.id == voiceItemId).voicetracks;
                    Assert.True(voice.isrecorded);
                    Assert.Equal(2000, voice.duration);
                    Assert.Equal(recording, File.ReadAllBytes(voicetrackBE.GetFullAudioFile(voice)));
                }
                // Once the only voice track is recorded, the hour no longer appears in the false
                // listing.
                Assert.Empty(vt.GetAvailablePlaylistHours(false, user));

                // After unlocking, the hour in the true listing must no longer be reported as
                // locked by another user.
                vt.UnlockPlaylist(playlistId);
                Assert.False(vt.GetAvailablePlaylistHours(true, user).Single().LockedByAnotherUser);
            }
        }
    }

    /// <summary>
    /// Builds a server playlist in which the first item plays 5 s after the hour and an
    /// internet-format item plays at 400 s, with the next hour starting 3 s after its own hour. It
    /// then checks the times that GetPlayHourData derives from this.
    /// </summary>
    [Fact]
    [Trait("Category", "Database")]
    public void The_play_hour_data_is_measured_from_the_server_playlist()
    {
        using (var station = new TestStation())
        {
            station.Install();
            DateTime hourUtc = new DateTime(2026, 3, 2, 10, 0, 0, DateTimeKind.Utc);
            using (var dc = new AlnofenEntities())
            {
                playlists playlist = playlistBE.GetPlaylist(hourUtc, dc, true);
                playlists next = playlistBE.GetPlaylist(hourUtc.AddHours(1), dc, true);
                var internet = new formatslists { id = Guid.NewGuid(), item_type = (byte)formatslists.ItemTypeEnum.internet, formats = formatBE.GetDefaultFormat(dc) };
                void Add(playlists pl, byte position, int seconds, formatslists format = null)
                {
                    var item = new playlistitems { id = Guid.NewGuid(), playlists = pl, position = position, type_item = (byte)PlaylistItemTypeEnum.AudioFile, formatslists = format };
                    dc.serverplaylist.Add(new serverplaylist { id = Guid.NewGuid(), playlistitems = item, position = position, playtime = pl.datehour.AddSeconds(seconds) });
                }
                Add(playlist, 1, 5);
                Add(playlist, 2, 200);
                Add(playlist, 3, 400, internet);
                Add(playlist, 4, 400);
                Add(next, 1, 3);
                dc.SaveChanges();
            }

            var data = new JalleRio.Alnofen.CarmenSystem.API.Server.Data.PlayHourDataModel { PlayHourUtc = hourUtc };
            new JalleRio.Alnofen.CarmenSystem.API.Server.ServerMessage().GetPlayHourData(ref data);

            Assert.Equal(hourUtc.AddSeconds(5), data.StartHourUtc);
            Assert.Equal(TimeSpan.Zero, data.StartPlaylist);
            // The internet item starts at 400 s, so measured from the first item at 5 s it begins
            // at 400 − 5 = 395 s.
            Assert.Equal(TimeSpan.FromSeconds(395), data.StartInternet);
            // The play time runs from the first item (5 s) to the next hour's first item (3600 + 3
            // s): 3603 − 5 = 3598 s. The internet part is expected to end exactly there.
            Assert.Equal(TimeSpan.FromSeconds(3598), data.TotalPlayTime);
            Assert.Equal(data.TotalPlayTime, data.EndInternet);
        }
    }
}
