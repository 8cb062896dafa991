/*
 * Serves a voicetracking client from the playlist database. Login returns the account id, and the
 * other calls take that id. GetAvailablePlaylistHours lists upcoming playlist hours.
 * GetCompletePlaylist turns one playlist into client rows and can lock it for the caller.
 * GetDataAudioFile returns whole audio files, or an MP3 excerpt rendered into the shared TempMap
 * folder. SavePlaylistItem writes the edited mix data and the recorded voicetrack files back.
 * Every public method opens and disposes its own AlnofenEntities context, so no database state is
 * kept between calls.
 */
using JalleRio.Alnofen.CarmenSystem.API.VTRec.Data;
using JalleRio.Alnofen.CarmenSystem.BusinessEntities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using Alnofen.DataModel.Interfaces;
using AudioSoundEditorApi;
using Alnofen.DataModel;
using System.Data.Entity.Infrastructure;
using System.Data.Entity;

namespace JalleRio.Alnofen.CarmenSystem.API.VTRec
{
    /// <summary>
    /// Entry point for voicetracking requests; only the static TempMap path and the logger outlive
    /// a single call.
    /// </summary>
    public class VTRecMessage : IDisposable
    {
        /// <summary>
        /// Builds the per-user temp folder "Carmen\VTRec" under the application-data folder and
        /// creates each level when it is missing. TempMap is static, so every new instance assigns
        /// the same path again for all instances.
        /// </summary>
        public VTRecMessage()
        {
            TempMap = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Carmen");
            if (!Directory.Exists(TempMap))
                Directory.CreateDirectory(TempMap);
            TempMap = Path.Combine(TempMap, "VTRec");
            if (!Directory.Exists(TempMap))
                Directory.CreateDirectory(TempMap);
        }

        /// <summary>
        /// Returns the account id when VerifyAccount accepts the credentials, otherwise Guid.Empty.
        /// Callers must treat Guid.Empty as a failed login.
        /// </summary>
        public Guid Login(string pUsername, string pPassword)
        {
            Guid guidUserId = Guid.Empty;
            // The context is only needed for the check and is disposed before the id is returned.
            using (AlnofenEntities dc = new AlnofenEntities())
            {
                users_account user;
                bool login = UsersAccountBE.VerifyAccount(pUsername, pPassword, dc, out user, true);
                if (login)
                    guidUserId = user.id;
            }
            return guidUserId;
        }

        /// <summary>
        /// Fallback size of the look-ahead window, in days, for GetAvailablePlaylistHours.
        /// </summary>
        private const int DEFAULT_DAYS_PLAYLIST = 7;

        /// <summary>
        /// Returns playlist hours from now up to now plus the configured number of days, ordered by
        /// hour. When pIncludeVTDone is false, it returns only hours that still have at least one
        /// unrecorded voicetrack item. When it is true, it returns only hours with no unrecorded
        /// voicetrack item, which includes hours without any voicetrack. Both lists are then
        /// filtered by ISVTAllowed for the user.
        /// </summary>
        public List<VTRecPlaylistDataResponse> GetAvailablePlaylistHours(bool pIncludeVTDone, Guid pUserId)
        {
            using (AlnofenEntities dc = new AlnofenEntities())
            {
                // Can be null for an unknown id; it is handed to ISVTAllowed unchanged.
                var user = dc.users_account.FirstOrDefault(x => x.id.Equals(pUserId));
                DateTime datenow = DateTime.Now.ToUniversalTime();
                int iDays = DEFAULT_DAYS_PLAYLIST;
                // A missing setting keeps the value 7 set just above. A setting that does not
                // parse as an integer, such as "abc", also falls back to 7.
                if (System.Configuration.ConfigurationManager.AppSettings["VTRec.Playlist.LimitedDaysBeforeAfter"] != null && !int.TryParse(System.Configuration.ConfigurationManager.AppSettings["VTRec.Playlist.LimitedDaysBeforeAfter"], out iDays))
                    iDays = DEFAULT_DAYS_PLAYLIST;
                // Negative values fall back to the default, but 0 is kept and gives an empty
                // window.
                if (iDays < 0)
                    iDays = DEFAULT_DAYS_PLAYLIST;
                DateTime dateend = datenow.AddDays(iDays);
                // The database query is materialized with ToList before the Select because
                // GetFullName and ISVTAllowed run in memory, not in SQL.
                if (!pIncludeVTDone)
                    return dc.playlists.Where(
x => x.datehour >= datenow && x.datehour < dateend &&
x.playlistitems.Any(y => y.type_item == (short)PlaylistItemTypeEnum.VoiceTrack && !y.voicetracks.isrecorded)
                    ).OrderBy(x => x.datehour).ToList()
                        .Select(x => new VTRecPlaylistDataResponse()
                        {
                            IDPlaylist = x.id,
                            DateHour = x.datehour,
                            LockedByAnotherUser = x.locked,
                            LockedByUser = x.locked ? UsersAccountBE.GetFullName(x.users_account) : null,
                            LockedByHimself = x.locked && x.lockedby.Value.Equals(pUserId),
                            TotalItemsNotVTRecorded = x.playlistitems.Count(y => y.type_item == (short)PlaylistItemTypeEnum.VoiceTrack && !y.voicetracks.isrecorded),
                        })
                        .Where(x => UsersAccountBE.ISVTAllowed(user, x.DateHour)).ToList();

                // Same projection as above; only the item filter is inverted, to "no unrecorded
                // voicetrack".
                return dc.playlists.Where(
                    x => x.datehour >= datenow && x.datehour < dateend &&
x.playlistitems.Where(y => y.type_item == (short)PlaylistItemTypeEnum.VoiceTrack && !y.voicetracks.isrecorded).Count() == 0
                    ).OrderBy(x => x.datehour).ToList()
                    .Select(x => new VTRecPlaylistDataResponse()
                    {
                        IDPlaylist = x.id,
                        DateHour = x.datehour,
                        LockedByAnotherUser = x.locked,
                        LockedByUser = x.locked ? UsersAccountBE.GetFullName(x.users_account) : null,
                        LockedByHimself = x.locked && x.lockedby.Value.Equals(pUserId),
                        TotalItemsNotVTRecorded = x.playlistitems.Count(y => y.type_item == (short)PlaylistItemTypeEnum.VoiceTrack && !y.voicetracks.isrecorded),
                    })
                    .Where(x => UsersAccountBE.ISVTAllowed(user, x.DateHour)).ToList();
            }
        }

        /// <summary>
        /// Builds the ordered client rows for one playlist. It first clears the voicetracking locks
        /// this user holds on any playlist. It then walks CalculatePlayTimes, skipping events, and
        /// with pLock set it locks this playlist for the user. Block items become summary rows, and
        /// other items get audio metadata, mix data and default timings. The lock releases are
        /// written only by the SaveChanges in the pLock branch.
        /// </summary>
        public List<VTRecPlaylistItemDataResponse> GetCompletePlaylist(Guid pPlaylistId, bool pExternCommunication, Guid pUserId, bool pLock)
        {
            using (AlnofenEntities dc = new AlnofenEntities())
            {
                List<VTRecPlaylistItemDataResponse> list = new List<VTRecPlaylistItemDataResponse>();
                // Reeds de lock opheffen.
                foreach (var itemLockPl in dc.playlists.Where(x => x.locked && x.lockedby.Value.Equals(pUserId) && x.lockedtype == (short)PlaylistLockTypeEnum.LockToVoicetracking))
                {
                    itemLockPl.locked = false;
                    itemLockPl.lockedby = null;
                    itemLockPl.lockedtype = (short)PlaylistLockTypeEnum.NotLocked;
                }

                // Eager-loads items and their mix data; First throws when the id does not exist.
                var pl = dc.playlists.Include("playlistitems.playlistitems_mixdata").First(x => x.id.Equals(pPlaylistId));
                log.Debug($"(GetCompletePlaylist). ID: {pPlaylistId}, datehour: {pl.datehour}");
                // CalculatePlayTimes yields each item with its start time, which becomes the row's
                // Time.
                foreach (var dataPl in playlistBE.CalculatePlayTimes(pl))
                {
                    if (!dataPl.Key.IsEvent)
                    {
                        // A block stands for a group of items, so it gets only its text in Artist
                        // and is marked as not a voicetrack.
                        if (dataPl.Key.IsBlockOfPlaylistItems)
                        {
                            VTRecPlaylistItemDataResponse pItem = new VTRecPlaylistItemDataResponse();
                            pItem.IDPlaylistItem = dataPl.Key.id;
                            pItem.PlaylistItemType = (PlaylistItemTypeEnum)dataPl.Key.type_item;
                            pItem.Time = dataPl.Value;
                            pItem.Position = dataPl.Key.position;
                            pItem.ChangeStatus = VTRecPlaylistItemDataResponse.ChangeStatusType.IsNotVoicetrack;
                            pItem.Artist = dataPl.Key.ToString();
                            pItem.Title = string.Empty;
                            list.Add(pItem);
                        }
                        else
                        {
                            var ai = PlaylistItemBE.GetAudioItemOfPlaylistItem(dataPl.Key);
                            // For recordings ("opname") the duration is read again from the audio
                            // file before it is copied into the row.
                            if (ai != null && ai.TypeAudioItem == TypeAudioItemsEnum.opname)
                            {
                                AudioItemBE.ReadDurationFromAudiofile(ai, false);
                            }

                            VTRecPlaylistItemDataResponse pItem = new VTRecPlaylistItemDataResponse();
                            pItem.IDPlaylistItem = dataPl.Key.id;
                            pItem.Time = dataPl.Value;
                            pItem.Position = dataPl.Key.position;
                            pItem.Artist = PlaylistItemBE.GetArtist(dataPl.Key);
                            pItem.Title = PlaylistItemBE.GetTitle(dataPl.Key);
                            pItem.Year = PlaylistItemBE.GetYear(dataPl.Key);
                            // System mix-data
                            pItem.PlaylistItemType = (PlaylistItemTypeEnum)dataPl.Key.type_item;
                            // Without stored mix data, Guid.Empty tells SavePlaylistItem to treat
                            // the values as new.
                            if(dataPl.Key.playlistitems_mixdata != null)
                            {
                                pItem.playlist_mixdata_id = dataPl.Key.playlistitems_mixdata.id;
                                pItem.playlist_mixdata_mix = dataPl.Key.playlistitems_mixdata.mix;
                                pItem.playlist_mixdata_fadeinstart = dataPl.Key.playlistitems_mixdata.fadeinstart;
                                pItem.playlist_mixdata_fadeinlength = dataPl.Key.playlistitems_mixdata.fadeinlength;
                                pItem.playlist_mixdata_fadeoutstart = dataPl.Key.playlistitems_mixdata.fadeoutstart;
                                pItem.playlist_mixdata_fadeoutlength = dataPl.Key.playlistitems_mixdata.fadeoutlength;
                            }
                            else
                            {
                                pItem.playlist_mixdata_id = Guid.Empty;
                            }
                            pItem.VoiceTrack_IsRecorded = dataPl.Key.voicetracks == null ? false : dataPl.Key.voicetracks.isrecorded;
                            // 100 ms is added, so an audio item of 180000 ms is reported as 180100
                            // ms. FadeOutLengthDefault below gets the same 100 ms.
                            pItem.Duration = ai == null ? TimeSpan.Zero : TimeSpan.FromMilliseconds(ai.duration+100);
                            pItem.MixDefault = ai == null ? TimeSpan.Zero : TimeSpan.FromMilliseconds(ai.mix);
                            pItem.Description = ai == null ? dataPl.Key.ToString() : ai.ToString();
                            pItem.FadeInStartDefault = TimeSpan.Zero;
                            pItem.FadeInLengthDefault = TimeSpan.Zero;
                            pItem.FadeOutStartDefault = ai == null ? TimeSpan.Zero : TimeSpan.FromMilliseconds(ai.FadeOutData.fadestart);
                            pItem.FadeOutLengthDefault = ai == null ? TimeSpan.Zero : TimeSpan.FromMilliseconds(ai.FadeOutData.fadelength+100);
                            pItem.PeakFilenameData = ai == null ? null : ai.peakfilename;

                            pItem.Outro = ai == null ? TimeSpan.Zero : TimeSpan.FromMilliseconds(ai.outtro);

                            // The voicetrack intro is taken from the digital track only for
                            // scriptmusic audio items; every other row gets zero.
                            pItem.VoicetrackIntro = (ai != null && ai.TypeAudioItem == TypeAudioItemsEnum.scriptmusic) ? TimeSpan.FromMilliseconds(dataPl.Key.digitaltracks.voicetrackintro) : TimeSpan.Zero;

                            pItem.PlaylistDateHour = dataPl.Key.playlists.datehour;

                            // The connection type is stored in the row so that SavePlaylistItem
                            // later knows whether to copy a local file or to write the sent bytes.
                            pItem.ConnectionType = pExternCommunication ? VTRecPlaylistItemDataResponse.DataConnectionType.Extern : VTRecPlaylistItemDataResponse.DataConnectionType.Intern;

                            pItem.AutoStart = ai == null ? TimeSpan.Zero : TimeSpan.FromMilliseconds(ai.autostart);

                            // Only voicetrack rows start as NoChange, which lets the client mark
                            // them as changed; every other row is read-only.
                            if (dataPl.Key.type_item == (short)PlaylistItemTypeEnum.VoiceTrack)
                            {
                                // De voicetrack-items zijn onveranderd
                                pItem.ChangeStatus = VTRecPlaylistItemDataResponse.ChangeStatusType.NoChange;
                            }
                            else
                            {
                                pItem.ChangeStatus = VTRecPlaylistItemDataResponse.ChangeStatusType.IsNotVoicetrack;
                            }

                            list.Add(pItem);
                        }
                    }
                }

                foreach (var item in list)
                {
                    log.Debug($"- {item}");
                }

                // The lock is set on the entity loaded above, and SaveChanges also writes the lock
                // releases made at the start.
                if (pLock)
                {
                    pl.locked = true;
                    pl.lockedby = pUserId;
                    pl.lockedtype = (short)PlaylistLockTypeEnum.LockToVoicetracking;
                    dc.SaveChanges();
                }

                return list;
            }
        }

        /// <summary>
        /// Clears the lock of the playlist whatever its type and holder; an unknown id is ignored.
        /// </summary>
        public void UnlockPlaylist(Guid  pPlaylistId)
        {
            using (AlnofenEntities dc = new AlnofenEntities())
            {
                var pl = dc.playlists.Where(x => x.id.Equals(pPlaylistId)).FirstOrDefault();
                if (pl != null)
                {
                    pl.locked = false;
                    pl.lockedby = null;
                    pl.lockedtype = (short)PlaylistLockTypeEnum.NotLocked;
                    dc.SaveChanges();
                }

            }

        }

        /// <summary>
        /// Returns the audio of one playlist item. With no start and no end, or with an end of
        /// zero, the stored file and its peak file are returned as they are. Otherwise the range
        /// from start to end is rendered to a 96 kbps MP3 in TempMap and returned without peak
        /// data. Both outputs stay null when no file is found or the render fails.
        /// </summary>
        public void GetDataAudioFile(VTRecPlaylistItemDataResponse pVTPlaylistItem, TimeSpan? pStartTime, TimeSpan? pEndTime, out byte[] pAudioData, out byte[] pPeakData)
        {
            pAudioData = null;
            pPeakData = null;

            using (AlnofenEntities dc = new AlnofenEntities())
            {
                var pi = dc.playlistitems.Where(x => x.id.Equals(pVTPlaylistItem.IDPlaylistItem)).First();
                IAudioItem ai = null;
                FileInfo fi = null;
                // An InfoGeneral block has no single audio file, so an audio block is built into
                // TempMap first. Other block types leave fi null, and the method returns.
                if (pi.IsBlockOfPlaylistItems)
                {
                    if (pi.type_item == (int)PlaylistItemTypeEnum.InfoGeneral)
                    {
                        // Audioblock maken
                        var filename = infoplangeneralBE.CreateAudioblock(pi.infoplanblocks.id, pi.playlists, TempMap);
                        if(!string.IsNullOrEmpty(filename))
                            fi = new FileInfo(filename);
                    }
                }
                else
                {
                    ai = PlaylistItemBE.GetAudioItemOfPlaylistItem(pi);
                    if (ai == null)
                        return;

                    fi = AudioItemBE.GetFullAudioFileAsFileinfo(ai);
                }
                if (fi == null)
                    return;

                AudioSoundEditorApi.AudioSoundEditorApi editor = new AudioSoundEditorApi.AudioSoundEditorApi();
                editor.InitEditorNoPlayback();
                // The duration is refreshed from the file on the in-memory audio item only; this
                // method never calls SaveChanges.
                if (fi.Exists && ai != null)
                {
                    ai.duration = editor.GetSoundFileDuration(fi.FullName);
                }
                // Whole-file path: the bytes are sent in their original format, and
                // AudioFileExtension is left unchanged.
                if ((!pStartTime.HasValue && !pEndTime.HasValue) || (pEndTime.HasValue && pEndTime.Value == TimeSpan.Zero))
                {
                    if (fi.Exists)
                    {
                        pAudioData = File.ReadAllBytes(fi.FullName);
                        if(ai!=null)
                        {
                            // Peak-data
                            var pFilePeakData = AudioItemBE.GetFullPathOfPeakFile(ai);
                            if (File.Exists(pFilePeakData))
                            {
                                pPeakData = File.ReadAllBytes(pFilePeakData);
                            }
                        }
                    }
                }
                else
                {
                    log.Debug($"Audiofile=" + fi.FullName + ". Found=" + fi.Exists.ToString());
                    if (fi.Exists)
                    {
                        try
                        {
                            // Indien er opnames gebruikt worden dan is de duratie > de duur volgens de playlist (zie AudioItemBE.ReadDurationFromAudiofile)
                            if (ai != null && pEndTime.Value.TotalMilliseconds > ai.duration)
                            {
                                pEndTime = TimeSpan.FromMilliseconds(ai.duration);
                            }
                            log.DebugFormat("Duration={0}, Start={1}, End={2}", ai?.duration, pStartTime.Value.ToString(), pEndTime.Value.ToString());
                            // Only the range from start to end in milliseconds is loaded. For
                            // example, a start of 10 s and an end of 20 s gives the range 10000 to
                            // 20000.
                            editor.SetLoadingRange((int)pStartTime.Value.TotalMilliseconds, (int)pEndTime.Value.TotalMilliseconds);
                            enumErrorCodes loadResp = editor.LoadSound(fi.FullName);
                            log.DebugFormat("AudioSoundEditor response load: {0}", loadResp.ToString());

                            editor.EncodeFormats.FormatToUse = enumEncodingFormats.mp3;
                            editor.EncodeFormats.MP3.CBR = 96;
                            editor.EncodeFormats.MP3.EncodeMode = enumMp3EncodeModes.emmCBR;
                            // The output name reuses the source base name, so rendering the same
                            // source again overwrites the earlier MP3.
                            string file = Path.Combine(TempMap, Path.GetFileNameWithoutExtension(fi.FullName)+".mp3");
                            log.DebugFormat("Tempfile: {0}", file);
                            // Omzetten naar mp3-96kpbs
                            // In de loop omdat de AudioSoundEditorApi bezet kan zijn
                            do
                            {
                                // A euUnableCreateMemory result means the editor is busy, so the
                                // export is tried again every 500 ms until it returns a different
                                // code.
                                loadResp = editor.ExportToFile(44100, 2, 0, 0, -1, file);
                                if (loadResp == enumErrorCodes.euUnableCreateMemory /* AudioSoundEditorApi is busy */)
                                {
                                    System.Threading.Thread.Sleep(500);
                                }
                            }
                            while (loadResp == enumErrorCodes.euUnableCreateMemory);

                            if (loadResp != 0)
                            {
                                throw new System.ApplicationException("ExportToFile response: " + editor.LastError.ToString());
                            }

                            pAudioData = File.ReadAllBytes(file);
                            // The client is told the data is now MP3, and SavePlaylistItem uses
                            // this extension when it writes the file.
                            pVTPlaylistItem.AudioFileExtension = ".mp3";
                        }
                        catch (Exception exe)
                        {
                            // Failures are only logged; the caller sees pAudioData as null.
                            log.Error("Error get audio data.", exe);
                        }
                        finally
                        {
                            editor.CloseSound();
                        }
                    }

                    // A peak file would not match the cut excerpt, so no peak data is returned for
                    // a range.
                    pPeakData = null;
                }
                editor.Dispose();
            }
        }

        /// <summary>
        /// All items share one context and are written by a single SaveChanges at the end.
        /// </summary>
        public void SavePlaylistItem(List<VTRecPlaylistItemDataResponse> pVTRecPlaylistItem)
        {
            using (AlnofenEntities dc = new AlnofenEntities())
            {
                foreach (var pl in pVTRecPlaylistItem)
                {
                    SavePlaylistItem(dc, pl);
                }
                dc.SaveChanges();
            }
        }

        /// <summary>
        /// Single-item form; it opens its own context and saves right away.
        /// </summary>
        public void SavePlaylistItem(VTRecPlaylistItemDataResponse pVTRecPlaylistItem)
        {
            using (AlnofenEntities dc = new AlnofenEntities())
            {
                SavePlaylistItem(dc, pVTRecPlaylistItem);
                dc.SaveChanges();
            }
        }

        /// <summary>
        /// Applies one edited row to the database and the file store. The caller must call
        /// SaveChanges afterwards. Info block rows are ignored.
        /// </summary>
        private void SavePlaylistItem(AlnofenEntities pDc, VTRecPlaylistItemDataResponse pVTRecPlaylistItem)
        {
            log.Debug($"(SavePlaylistItem) - Save: {pVTRecPlaylistItem}");
            if (pVTRecPlaylistItem.PlaylistItemType == PlaylistItemTypeEnum.InfoTweeKoppen || pVTRecPlaylistItem.PlaylistItemType == PlaylistItemTypeEnum.InfoGeneral)
                return;

            // The playlist is found by the row's PlaylistDateHour, not by an id; an unknown hour
            // skips the row.
            var pl = pDc.playlists.FirstOrDefault(a => a.datehour == pVTRecPlaylistItem.PlaylistDateHour);
            if (pl == null)
            {
                return;
            }

            // Makes sure the playlist's items have mix data before the item's own mix data is
            // written below.
            playlistitem_mixdataBE.CreateMixDataForPlaylist(pl, pDc);

            // The peak file path is worked out before any change, so that later code deletes or
            // overwrites the file at this path.
            var pDBpl = pDc.playlistitems.First(x => x.id.Equals(pVTRecPlaylistItem.IDPlaylistItem));
            string pPeakFilePl = AudioItemBE.GetFullPathOfPeakFile(PlaylistItemBE.GetAudioItemOfPlaylistItem(pDBpl));

            // RemoveAudioFile deletes the recording and its peak file. It then resets the mix data
            // to the audio item's own mix, autostart and fade-out defaults and skips every step
            // below.
            if (pVTRecPlaylistItem.ChangeStatus == VTRecPlaylistItemDataResponse.ChangeStatusType.RemoveAudioFile)
            {
                // Audiofile verwijderen
                FileInfo fi = AudioItemBE.GetFullAudioFileAsFileinfo(PlaylistItemBE.GetAudioItemOfPlaylistItem(pDBpl));
                if (fi.Exists)
                {
                    fi.Delete();
                }
                if (pDBpl.voicetracks != null)
                {
                    voicetrackBE.RemoveVoicetrackFile(pDBpl.voicetracks, null);
                    AudioItemBE.DeletePeakfile(PlaylistItemBE.GetAudioItemOfPlaylistItem(pDBpl));
                }
                // Tijden terug de intiële waarde geven
                var ai = PlaylistItemBE.GetAudioItemOfPlaylistItem(pDBpl);
                playlistitem_mixdataBE.ModifyPlaylistItemMixData(pDBpl, TimeSpan.FromMilliseconds(ai.mix), TimeSpan.FromMilliseconds(ai.autostart),
                    TimeSpan.Zero, TimeSpan.FromMilliseconds(ai.mix), TimeSpan.FromMilliseconds(ai.FadeOutData.fadelength));
                return;
            }

            // MIX-Data
            playlistitem_mixdataBE.CreateOrModifyPlaylistItemMixData(pVTRecPlaylistItem.playlist_mixdata_id,
                TimeSpan.FromMilliseconds(pVTRecPlaylistItem.playlist_mixdata_mix), TimeSpan.FromMilliseconds(pVTRecPlaylistItem.playlist_mixdata_fadeinstart),
                TimeSpan.FromMilliseconds(pVTRecPlaylistItem.playlist_mixdata_fadeinlength),
                TimeSpan.FromMilliseconds(pVTRecPlaylistItem.playlist_mixdata_fadeoutstart), TimeSpan.FromMilliseconds(pVTRecPlaylistItem.playlist_mixdata_fadeoutlength), pDBpl);

            if(pVTRecPlaylistItem.PeakFileRemoveFile)
            {
                // Peakfile verwijderen
                if (File.Exists(pPeakFilePl))
                {
                    File.Delete(pPeakFilePl);
                }
            }

            // Voicetrack

            if (pVTRecPlaylistItem.ChangeStatus == VTRecPlaylistItemDataResponse.ChangeStatusType.NewAudioFile || pVTRecPlaylistItem.ChangeStatus == VTRecPlaylistItemDataResponse.ChangeStatusType.ChangedAudioFile || pVTRecPlaylistItem.AudioFileChanged)
            {
                // Controleren of er soundfile reeds bestaat.
                if (pDBpl.voicetracks.soundfile == null)
                    pDBpl.voicetracks.soundfile = voicetrackBE.CreateSoundfile(pDBpl.voicetracks, Path.GetExtension(pVTRecPlaylistItem.AudioFileExtension));

                // Controleren of de extensie wel correct is
                string filePl = AudioItemBE.GetFullAudioFile(PlaylistItemBE.GetAudioItemOfPlaylistItem(pDBpl));
                // The old file is deleted first. When its extension differs from the sent one,
                // such as ".wav" against ".mp3", a new soundfile is made so the stored name
                // matches the data.
                if (File.Exists(filePl))
                    File.Delete(filePl);
                if (System.IO.Path.GetExtension(filePl) != pVTRecPlaylistItem.AudioFileExtension)
                {
                    pDBpl.voicetracks.soundfile = voicetrackBE.CreateSoundfile(pDBpl.voicetracks, Path.GetExtension(pVTRecPlaylistItem.AudioFileExtension));
                    filePl = AudioItemBE.GetFullAudioFile(PlaylistItemBE.GetAudioItemOfPlaylistItem(pDBpl));
                }

                // Audiodata overplaatsen.
                if (pVTRecPlaylistItem.ConnectionType == VTRecPlaylistItemDataResponse.DataConnectionType.Intern)
                {
                    if (!string.IsNullOrEmpty(pVTRecPlaylistItem.AudioFileInternExport))
                    {
                        File.Copy(pVTRecPlaylistItem.AudioFileInternExport, filePl, true);
                        if (!string.IsNullOrEmpty(pVTRecPlaylistItem.PeakFileRecorded) && File.Exists(pVTRecPlaylistItem.PeakFileRecorded))
                        {
                            File.Copy(pVTRecPlaylistItem.PeakFileRecorded, pPeakFilePl, true);
                        }
                    }
                }
                else
                {
                    File.WriteAllBytes(filePl, pVTRecPlaylistItem.AudioFileExternExport);
                    if (pVTRecPlaylistItem.PeakFileDataExtern != null && (pVTRecPlaylistItem.PeakFileDataExtern.Length > 0))
                    {
                        File.WriteAllBytes(pPeakFilePl, pVTRecPlaylistItem.PeakFileDataExtern);
                    }
                }

                // Duration in de database wijzigen
                voicetrackBE.NewVoicetrackFile(pDBpl.voicetracks, pVTRecPlaylistItem.Duration);
            }
        }

        /// <summary>
        /// Shared by all instances and set by every constructor; null until the first instance is
        /// built.
        /// </summary>
        public static string TempMap = null;

        /// <summary>
        /// Has nothing to release, since every method disposes its own context and editor.
        /// </summary>
        public void Dispose()
        {

        }


        /// <summary>
        /// One logger for the class, named after the declaring type.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
