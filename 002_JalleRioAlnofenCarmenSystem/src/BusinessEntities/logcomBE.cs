/*
 * Builds and caches one playable audio item per play hour from the recorded files in the
 * configured logcom folder. Both GetAudioItem overloads first look in a static cache keyed only on
 * the play hour. On a miss they purge past hours, turn their input into a source hour and hand
 * that hour to CreateAudioItem. CreateAudioItem picks a single file for that hour, merging several
 * matches into one MP3 when no merged file exists yet. It then fills start, cue, duration and mix
 * from the server's play-hour data, and GetTimes turns those millisecond fields back into the
 * TimeSpans the playlist timing code uses.
 */
using Alnofen.DataModel;
using JalleRio.Alnofen.CarmenSystem.API.Server;
using JalleRio.Alnofen.CarmenSystem.API.Server.Data;
using JalleRio.Alnofen.CarmenSystem.Audio;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using JalleRio.Alnofen.CarmenSystem.DateTimeType;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2;
using JalleRio.Alnofen.CarmenSystem.Support;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    public class logcomBE
//--------------------------
    {
        /// <summary>
        /// Shared by both GetAudioItem overloads for the life of the process; entries are only
        /// dropped on a cache miss, when their PlayHourUtc lies before the current time.
        /// </summary>
        private static List<LogcomAudioFile> logcomFilesCache = new List<LogcomAudioFile>();

        public static LogcomAudioFile GetAudioItem(FormatDataRepeat FormatData, DateTime PlayHourUtc)
//------------------------------------------------------------------------------------------------------------------------
        {
            // A hit is matched on PlayHourUtc alone, so a second call for the same hour returns
            // the cached item whatever FormatData is passed.
            LogcomAudioFile EndItem = logcomFilesCache.Where(a => a.PlayHourUtc == PlayHourUtc).FirstOrDefault();
            if (EndItem != null) return EndItem;

            // alles opruimen
            logcomFilesCache.RemoveAll(a => a.PlayHourUtc < TimeControl.CurrentTimeUtc);

            LogcomAudioFile playedItem = null;

            // SelectHourByFormatData yields a local wall-clock time with unspecified kind, which
            // ToUniversalTime treats as local; the file lookup uses that UTC source hour, while
            // the item is cached under the requested PlayHourUtc.
            playedItem = CreateAudioItem(SelectHourByFormatData(FormatData, PlayHourUtc).ToUniversalTime());
            playedItem.PlayHourUtc = PlayHourUtc;
            playedItem.AsAudioItemReady = true;

            // opslaan in de cache
            logcomFilesCache.Add(playedItem);

            return playedItem;
        }

        public static LogcomAudioFile GetAudioItem(string PlaylistItemData, DateTime PlayHourUtc)
//--------------------------------------------------------------------------------------------------------------------
        {
            LogcomAudioFile EndItem = logcomFilesCache.Where(a => a.PlayHourUtc == PlayHourUtc).FirstOrDefault();
            if (EndItem != null) return EndItem;

            // alles opruimen
            logcomFilesCache.RemoveAll(a => a.PlayHourUtc < TimeControl.CurrentTimeUtc);

            LogcomAudioFile playedItem = null;

            // DateTime.Parse follows the current culture and throws FormatException on text it
            // cannot read; unlike the other overload, the parsed value goes to CreateAudioItem
            // without conversion to UTC.
            playedItem = CreateAudioItem(DateTime.Parse(PlaylistItemData));
            playedItem.PlayHourUtc = PlayHourUtc;
            playedItem.AsAudioItemReady = true;

            // opslaan in de cache
            logcomFilesCache.Add(playedItem);

            return playedItem;
        }

        /// <summary>
        /// Returns the local hour whose recording should be played. For a weekly pattern this is
        /// the latest occurrence of the configured weekday and hour before the play hour's local
        /// hour, looking back at most seven days. Otherwise it is the fixed selected date at
        /// Date_HourLocal. Minutes of the play hour are ignored, and the result has unspecified
        /// kind.
        /// </summary>
        public static DateTime SelectHourByFormatData(FormatDataRepeat FormatData, DateTime PlayHourUtc)
//===============================================================================================================
        {
            if (FormatData.Type == FormatDataRepeat.TypeRepeat.Weeklypattern)
            {
            
                DayOfWeek Weekday = (DayOfWeek)FormatData.Weekday_DayofWeek;
                int HourLocal = FormatData.Weekday_HourLocal;
                DateTime FromTimeLocal;
                DateTime PlayHourLocal = PlayHourUtc.ToLocalTime();

                // The weekday and hour are compared with the play hour converted to local time.
                if (Weekday == PlayHourLocal.DayOfWeek && HourLocal < PlayHourLocal.Hour)
                {
                    // Example: a Wednesday 14:00 local play hour with pattern Wednesday 9 gives
                    // 09:00 on that same Wednesday.
                    FromTimeLocal = new DateTime(PlayHourLocal.Year, PlayHourLocal.Month, PlayHourLocal.Day, HourLocal, 0, 0);
                }
                else if (Weekday == PlayHourLocal.DayOfWeek && HourLocal >= PlayHourLocal.Hour)
                {
                    // A Wednesday 14:00 play hour against a pattern of Wednesday 14 or later has
                    // not reached that hour today, so the previous Wednesday at that hour is used.
                    FromTimeLocal = new DateTime(PlayHourLocal.Year, PlayHourLocal.Month, PlayHourLocal.Day, HourLocal, 0, 0).AddDays(-7);
                }
                else
                {
                    FromTimeLocal = new DateTime(PlayHourLocal.Year, PlayHourLocal.Month, PlayHourLocal.Day, HourLocal, 0, 0);

                    // Steps back at most six days, without comparing hours; for a Wednesday play
                    // hour and a Monday 10 pattern, Wednesday 10:00 becomes Monday 10:00.
                    while (Weekday != FromTimeLocal.DayOfWeek)
                    {
                        FromTimeLocal = FromTimeLocal.AddDays(-1);
                    }
                }
                return FromTimeLocal;
            }
            else
            {
                // Date_SelectedDate supplies only the day; the hour comes from Date_HourLocal, and
                // minutes and seconds are zero.
                return new DateTime(FormatData.Date_SelectedDate.Year, FormatData.Date_SelectedDate.Month, FormatData.Date_SelectedDate.Day, FormatData.Date_HourLocal, 0, 0);
            }
        }

        /// <summary>
        /// Finds the audio files whose names contain the bracketed value from
        /// DateTimeFunctions.FromUnixTimeSeconds for pHourUtc, and wraps the chosen one in a new
        /// LogcomAudioFile with a fresh id. With no usable file it still returns an item, with a
        /// null sound location and zero duration.
        /// </summary>
        private static LogcomAudioFile CreateAudioItem(DateTime pHourUtc)
//========================================================================
        {
            LogcomAudioFile vAudioItem = null;
            string vFileName;
            string vPath;
            string vDisk;
            List<string> vSoundFileToPlay = new List<string>();

            string vSearchArgument = string.Format("*[{0}].*", DateTimeFunctions.FromUnixTimeSeconds(pHourUtc));

            // A missing or empty folder setting leaves the list empty, which leads to the item
            // without a file below.
            if (!string.IsNullOrEmpty(GeneralConfiguration.Default.GeneralSection.LogcomFolder) && System.IO.Directory.Exists(GeneralConfiguration.Default.GeneralSection.LogcomFolder))
            {
                vSoundFileToPlay = System.IO.Directory.GetFiles(GeneralConfiguration.Default.GeneralSection.LogcomFolder, vSearchArgument).ToList();
            }

            // Drops matches whose lower-cased extension is not in AudioFiles.AudioFileExtensions,
            // so the counts below only see audio files.
            vSoundFileToPlay.RemoveAll(x => AudioFiles.AudioFileExtensions.Contains(Path.GetExtension(x).ToLower()) == false);

            // Rechtstreekse item gevonden?
            if (vSoundFileToPlay.Count > 1)
            {
                // is er en complete-*-*-* item gemaakt? Dan dit gebruiken
                string vSearchArgumentComplete = string.Format("*complete [{0}].*", DateTimeFunctions.FromUnixTimeSeconds(pHourUtc));

                // An earlier merge writes its output to the same folder with "complete [" before
                // the bracketed value, so this search lets a later call reuse that output instead
                // of merging again.
                List<string> vCompleeteFiles = System.IO.Directory.GetFiles(GeneralConfiguration.Default.GeneralSection.LogcomFolder, vSearchArgumentComplete).ToList();
                if (vCompleeteFiles.Count > 0)
                {
                    vSoundFileToPlay = new List<string> { vCompleeteFiles.First() };
                }
                else
                {
                    // de losse logica bestanden samenvoegen tot 1 item
                    AudioSoundEditorApi.AudioSoundEditorApi vSndEditor = new AudioSoundEditorApi.AudioSoundEditorApi();

                    try
                    {
                        // The editor is set up without playback, and the session is opened at
                        // 44100 Hz with two channels, the same settings the export uses.
                        vSndEditor.InitEditorNoPlayback();
                        vSndEditor.SoundComposer.SessionInit(44100, 2);

                        int vItemCounter = 0;
                        int vCombinedOffset = 0;

                        DirectoryInfo dirInfo = new DirectoryInfo(GeneralConfiguration.Default.GeneralSection.LogcomFolder);
                        // Re-reads the folder as FileInfo objects so the files can be ordered by
                        // creation time, applying the same extension filter.
                        List<FileInfo> vFilesSorted = dirInfo.GetFiles(vSearchArgument).ToList();
                        vFilesSorted.RemoveAll(x => (AudioFiles.AudioFileExtensions.Contains(x.Extension.ToLower()) == false));

                        // Files are laid end to end in creation order. Each file after the first
                        // is offset by the summed lengths of the earlier ones, so lengths 1000 and
                        // 2500 put the third file at 3500. A file the editor refuses is skipped
                        // and advances neither the counter nor the offset.
                        foreach (var vAudioFile in vFilesSorted.OrderBy(a => a.CreationTimeUtc))
                        {
                            int vSndOut = 0;
                            if (vSndEditor.SoundComposer.ItemSoundFileAdd(vItemCounter.ToString(), 0, vAudioFile.FullName,
                                false, 1, 0, ref vSndOut) == AudioSoundEditorApi.enumErrorCodes.ERR_NOERROR)
                            {
                                if (vItemCounter > 0)
                                {
                                    vSndEditor.SoundComposer.ItemOffsetSet(vSndOut, vCombinedOffset);
                                }

                                int vSndDuration = 0;
                                if (vSndEditor.SoundComposer.ItemDurationGet(vSndOut, ref vSndDuration) == AudioSoundEditorApi.enumErrorCodes.ERR_NOERROR)
                                {
                                    vCombinedOffset += vSndDuration;
                                }

                                vItemCounter++;
                            }
                        }

                        AudioSoundEditorApi.enumErrorCodes vCompResult = vSndEditor.SoundComposer.SessionComposeItems();
                        if (vCompResult == AudioSoundEditorApi.enumErrorCodes.ERR_NOERROR)
                        {
                            vSndEditor.EncodeFormats.FormatToUse = AudioSoundEditorApi.enumEncodingFormats.ENCODING_FORMAT_MP3;
                            vSndEditor.EncodeFormats.MP3.CBR = 256;
                            vSndEditor.EncodeFormats.MP3.EncodeMode = AudioSoundEditorApi.enumMp3EncodeModes.MP3_ENCODE_MODE_JOINT_STEREO;

                            // The name starts with the local date and hour, then holds "complete
                            // [" and the same bracketed value, so the "complete" search above
                            // finds it next time.
                            string tmpFile = string.Format("{0}u - complete [{1}].mp3", pHourUtc.ToLocalTime().ToString("dd-MM-yyyy HH"), DateTimeFunctions.FromUnixTimeSeconds(pHourUtc));

                            tmpFile = Path.Combine(GeneralConfiguration.Default.GeneralSection.LogcomFolder, tmpFile);
                            // If the export fails, the list still holds the separate matches and
                            // the first of them is used below.
                            if (vSndEditor.ExportToFile(44100, 2, 0, 0, -1, tmpFile) == AudioSoundEditorApi.enumErrorCodes.ERR_NOERROR)
                            {
                                vSoundFileToPlay = new List<string> { tmpFile };
                            }
                        }
                        else
                        {
                            // A failed compose, or any exception in the catch below, empties the
                            // list, which produces the item without a file.
                            vSoundFileToPlay.Clear();
                        }
                    }
                    catch
                    {
                        vSoundFileToPlay.Clear();
                    }
                    finally
                    {
                        // Runs on every path, so the editor's sound is closed and the object
                        // disposed even after an exception.
                        vSndEditor.CloseSound();
                        vSndEditor.Dispose();
                    }
                }
            }

            if (vSoundFileToPlay.Count > 0)
            {
                // Only the first entry is used; it is split into disk, path and file name, and no
                // item is built here if that split fails.
                if (AudioItemBE.GetEntitiesOfAudioFile(vSoundFileToPlay[0], out vDisk, out vPath, out vFileName))
                {
                    // The title shows the local date and hour range, and the end hour is a plain
                    // number: local 08:00 gives "08:00-9:00" and 23:00 gives "23:00-24:00".
                    vAudioItem = new LogcomAudioFile()
                    {
                        id = System.Guid.NewGuid(),
                        sounddisk = vDisk,
                        soundpath = vPath,
                        soundfile = vFileName,

                        title = string.Format("{0} {1}-{2}:{3}",
                            pHourUtc.ToLocalTime().ToString("dd MMM yyyy"),
                            pHourUtc.ToLocalTime().ToString("HH:mm"),
                            (pHourUtc.ToLocalTime().Hour + 1).ToString(),
                            pHourUtc.ToLocalTime().ToString("mm")
                        )
                    };

                    PlayHourDataModel ph = new PlayHourDataModel { PlayHourUtc = pHourUtc };
                    // Fetches this hour's play timing from the server into ph, which is passed by
                    // ref.
                    new ServerMessage().GetPlayHourData(ref ph);

                    vAudioItem.autostart = (int)ph.StartRebroadcasting.TotalMilliseconds;
                    vAudioItem.cue = vAudioItem.autostart;
                    vAudioItem.duration = (int)ph.TotalPlayTime.TotalMilliseconds;
                    // Mix is stored as a negative offset from the end. With TotalPlayTime
                    // 3,600,000 ms and EndRebroadcasting 3,540,000 ms it is -60,000, so GetTimes
                    // puts the mix point back at 3,540,000.
                    vAudioItem.mix = 0 - (int)(ph.TotalPlayTime - ph.EndRebroadcasting).TotalMilliseconds;
                    // A zero play time from the server falls back to the file's own length,
                    // clamped at zero, with mix 0 so that the mix point is the end of the file.
                    if (vAudioItem.duration == 0)
                    {
                        vAudioItem.duration = MMSoftSupport.GetStaticAudioSoundEditorApi.GetSoundFileDuration(vSoundFileToPlay[0]);
                        if (vAudioItem.duration < 0) vAudioItem.duration = 0;
                        vAudioItem.mix = 0;
                    }

                }
            }
            else
            {
                // No file found: the item keeps the same title format but has no sound location
                // and zero duration.
                vAudioItem = new LogcomAudioFile()
                {
                    id = System.Guid.NewGuid(),
                    sounddisk = null,
                    soundpath = null,
                    soundfile = null,

                    title = string.Format("{0} {1}-{2}:{3}",
                        pHourUtc.ToLocalTime().ToString("dd MMM yyyy"),
                        pHourUtc.ToLocalTime().ToString("HH:mm"),
                        (pHourUtc.ToLocalTime().Hour + 1).ToString(),
                        pHourUtc.ToLocalTime().ToString("mm")
                    ),

                    duration = 0
                };
            }

            return vAudioItem;
        }

        /// <summary>
        /// Start time is autostart and mix time is duration plus the mix offset; end of play and
        /// duration are both the full duration.
        /// </summary>
        public static void GetTimes(LogcomAudioFile pItemsObj, out TimeSpan pStartTime, out TimeSpan pMixTime, out TimeSpan pEoP, out TimeSpan pDuration)
//------------------------------------------------------------------------------------------------------
        {
            pStartTime = TimeSpan.FromMilliseconds(pItemsObj.autostart);
            pMixTime = TimeSpan.FromMilliseconds(pItemsObj.duration).Add(TimeSpan.FromMilliseconds(pItemsObj.mix));
            pEoP = TimeSpan.FromMilliseconds(pItemsObj.duration);
            pDuration = TimeSpan.FromMilliseconds(pItemsObj.duration);
        }
    }
}
