/*
 * Builds, defaults, relocates and detaches digital track entities on a data context. NewTrack
 * creates a track and runs InitNewTrack, which calls Reset, which calls SetMixDataOnDefault. That
 * last step picks a fade first, because GetDefaultAudioPosition reads its fadetime. GetAudioItem
 * and GetTimes turn stored millisecond offsets into playback times, and read the duration from the
 * audio file only until the track is flagged ready. CopyTrackToCentralFolder copies the audio into
 * the folder given by GetLocationForFileInCentralFolder and rewrites the track's location fields.
 * Only CheckAllRecords calls SaveChanges directly.
 */
namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    using global::Alnofen.DataModel;
    using global::Alnofen.DataModel.Interfaces;
    using JalleRio.Alnofen.CarmenSystem.Configuration;
    using JalleRio.Alnofen.CarmenSystem.Modules.Server2;
    using System;
    using System.Collections.Generic;
    using System.Linq;


    /// <summary>
    /// All members are static and take the context as a parameter, so the class keeps no state of
    /// its own.
    /// </summary>
    public class digitaltrackBE
    {
        public static digitaltracks NewTrack(AlnofenEntities pDc)
        {
            digitaltracks lDigitalTrack = new digitaltracks
                                          {
                                              id = Guid.NewGuid(),
                                              year = 0,
                                              score = 5,
                                              waveimage = null,
                                              importdate = TimeControl.CurrentTimeUtc,
                                              timesonair = 0,
                                              hourseperation = 1,
                                              request = true,
                                              bmp = -1,
                                              bitrate = -1,
                                              copyrightdata = new copyrightdata
                                                              {
                                                                  id = Guid.NewGuid(),
                                                                  arranger = string.Empty,
                                                                  artist1 = string.Empty,
                                                                  artist2 = string.Empty,
                                                                  capacitycode = string.Empty,
                                                                  catalognr = string.Empty,
                                                                  catmusic = string.Empty,
                                                                  comp1 = string.Empty,
                                                                  comp2 = string.Empty,
                                                                  conductor = string.Empty,
                                                                  copyrightdatalabel = null,
                                                                  execution = string.Empty,
                                                                  isrccode = string.Empty,
                                                                  label = Guid.Empty,
                                                                  orcherstra = string.Empty,
                                                                  part = string.Empty,
                                                                  sourcenr = string.Empty,
                                                                  sourcetitle = string.Empty,
                                                                  title = string.Empty
                                                              }
                                          };

            lDigitalTrack.copyrightdata.label = null;
            
            // The defaults that Reset restores are applied here as well, so a new track and a
            // reset track start from the same mix points, schedule strings and request settings.
            InitNewTrack(pDc, lDigitalTrack);
            return lDigitalTrack;
        }

        /// <summary>
        /// Reset runs first and the type is set afterwards, so Reset never touches the type.
        /// GetSystemObject uses First and throws when no system Track type exists, so the system
        /// types must be seeded before this is called.
        /// </summary>
        public static void InitNewTrack(AlnofenEntities pDc, digitaltracks pDigitalTrack)
        {
            Reset(pDc, pDigitalTrack);
            pDigitalTrack.digitaltracktypes = digitaltracktypeBE.GetSystemObject(pDc, DigitalTrackTypeEnum.Track);
            pDigitalTrack.tracktype = ((pDigitalTrack.digitaltracktypes != null) ? pDigitalTrack.digitaltracktypes.id : Guid.Empty);
        }


        /// <summary>
        /// The fade is chosen before any position because the Mix and Outtro positions are derived
        /// from digitalfade.fadetime. The default fade for digital audio is preferred, then the
        /// system Normaal fade.
        /// </summary>
        public static void SetMixDataOnDefault(AlnofenEntities pDc, digitaltracks pDigitaTrack)
        {
            
            pDigitaTrack.digitalfade = digitalfadeBE.GetDefaultFade(pDc, TypeAudioItemsEnum.DigitalAudio);
            if (pDigitaTrack.digitalfade == null)
            {
                pDigitaTrack.digitalfade = digitalfadeBE.GetSystemItem(pDc, digitalfadeBE.SystemDigitalFadeEnum.Normaal);
            }

            // Keeps the id field in step with the chosen fade, or sets Guid.Empty when neither
            // lookup found one.
            pDigitaTrack.fade = (pDigitaTrack.digitalfade != null) ? pDigitaTrack.digitalfade.id : Guid.Empty;

            // Startpositieis
            pDigitaTrack.intro = GetDefaultAudioPosition(TypeAudioPositonEnum.Intro, pDigitaTrack);
            pDigitaTrack.autostart = GetDefaultAudioPosition(TypeAudioPositonEnum.AutoStart, pDigitaTrack);
            pDigitaTrack.cue = GetDefaultAudioPosition(TypeAudioPositonEnum.Cue, pDigitaTrack);
            // With a fade time of 2000, mix and outtro become -2000 and every other position is 0;
            // see GetDefaultAudioPosition.
            pDigitaTrack.mix = GetDefaultAudioPosition(TypeAudioPositonEnum.Mix, pDigitaTrack);
            pDigitaTrack.startref = GetDefaultAudioPosition(TypeAudioPositonEnum.StartRef, pDigitaTrack);
            pDigitaTrack.stopref = GetDefaultAudioPosition(TypeAudioPositonEnum.EndRef, pDigitaTrack);
            pDigitaTrack.voicetrackintro = GetDefaultAudioPosition(TypeAudioPositonEnum.VoicetrackIntro, pDigitaTrack);
            pDigitaTrack.outtro = GetDefaultAudioPosition(TypeAudioPositonEnum.Outtro, pDigitaTrack);
        }

        /// <summary>
        /// Method to reset the digitaltrack data
        /// </summary>
        /// <param name="pDc">Data context</param>
        /// <param name="pDigitalTrack">Digital track</param>
        public static void Reset(AlnofenEntities pDc, digitaltracks pDigitalTrack)
        {
            // Mix points are restored first, then scheduling and request limits. Earlier values
            // are overwritten, not merged.
            SetMixDataOnDefault(pDc, pDigitalTrack);
            
            pDigitalTrack.hourseperation = 1;
            DigitaltrackSettingsEnum lDefaults = DigitaltrackSettingsEnum.Mix
                                                 | DigitaltrackSettingsEnum.Auto
                                                 | DigitaltrackSettingsEnum.Uitzonderingen;
            
            // The combined flags are stored in a byte, so each flag used here must have a value
            // below 256.
            pDigitalTrack.settings = (byte) lDefaults;
            // The month string holds 12 '1' characters and each weekday string holds 24. The
            // column names match GetColumnForWeekday and GetColumnForMonth; for example,
            // DayOfWeek.Monday gives strmonday.
            pDigitalTrack.strmonth = new string('1', 12);
            pDigitalTrack.strmonday = new string('1', 24);
            pDigitalTrack.strtuesday = new string('1', 24);
            pDigitalTrack.strwednesday = new string('1', 24);
            pDigitalTrack.strthursday = new string('1', 24);
            pDigitalTrack.strfriday = new string('1', 24);
            pDigitalTrack.strsaturday = new string('1', 24);
            pDigitalTrack.strsunday = new string('1', 24);
            
            // Requests are allowed with requestmax 0 and requesthourswait 1. CheckAllRecords uses
            // other values (false, 0, 0), and only for fields that are null.
            pDigitalTrack.request = true;
            pDigitalTrack.requestmax = 0;
            pDigitalTrack.requesthourswait = 1;
        }

        /// <summary>
        /// Returns false, with a message in pErrorMessage, at the first failing step: missing
        /// source, folder creation, copy, or splitting the path. After a successful copy,
        /// pErrorMessage stays null and the track's sounddisk, soundpath and soundfile point at the
        /// target file.
        /// </summary>
        public static bool CopyTrackToCentralFolder(digitaltracks pDigitalTrack, out string pErrorMessage)
        {
            pErrorMessage = null;

            string lAudiofile = AudioItemBE.GetFullAudioFile(pDigitalTrack);
            if (!System.IO.File.Exists(lAudiofile))
            {
                pErrorMessage = "Audiobestand niet gevonden.";
                return false;
            }

            // The target folder is chosen from the file name only. When another file already holds
            // that name there, a numbered name is used so the earlier copy is kept.
            string lTargetAudiofile = digitaltrackBE.GetLocationForFileInCentralFolder(lAudiofile);
            string lBaseTarget = lTargetAudiofile;
            int lSuffix = 1;
            // The loop ends as soon as a candidate is free or equals the source path, ignoring
            // case, so a file already in its central place keeps its name. Example: for Song.mp3,
            // if s\Song.mp3 and s\Song_1.mp3 are held by other files, the target becomes
            // s\Song_2.mp3.
            while (System.IO.File.Exists(lTargetAudiofile) && !lAudiofile.Equals(lTargetAudiofile, StringComparison.CurrentCultureIgnoreCase))
            {
                // Each candidate is built from lBaseTarget and not from the previous candidate, so
                // suffixes do not pile up (Song_2, not Song_1_2).
                lTargetAudiofile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(lBaseTarget), string.Format("{0}_{1}{2}", System.IO.Path.GetFileNameWithoutExtension(lBaseTarget), lSuffix++, System.IO.Path.GetExtension(lBaseTarget)));
            }
            string lagetMap = System.IO.Path.GetDirectoryName(lTargetAudiofile);
            if (!System.IO.Directory.Exists(lagetMap))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(lagetMap);
                }
                catch (Exception ex)
                {
                    pErrorMessage = string.Format("Doelmap kan niet worden aangemaakt. {0}", ex.Message);
                    return false;
                }
            }

            string lSourceFileDirectory = System.IO.Path.GetDirectoryName(lAudiofile);
            if (lSourceFileDirectory.Equals(lTargetAudiofile, StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }

            try
            {
                // Copying a file onto itself is skipped. Overwrite is true, but the loop above has
                // already moved the target away from any existing file other than the source.
                if (!lAudiofile.Equals(lTargetAudiofile, StringComparison.CurrentCultureIgnoreCase))
                {
                    System.IO.File.Copy(lAudiofile, lTargetAudiofile, true);
                }
            }
            catch (Exception ex)
            {
                pErrorMessage = string.Format("Kopieren van audiobestand naar centrale map mislukt. {0}", ex.Message);
                return false;
            }

            string lDisk, lPath, lFile;
            // The track's location fields change only after the copy has succeeded, and only when
            // the target path can be split into disk, path and file.
            if (!AudioItemBE.GetEntitiesOfAudioFile(lTargetAudiofile, out lDisk, out lPath, out lFile))
            {
                pErrorMessage = "Bepalen van data entities voor dit item mislukt.";
                return false;
            }

            pDigitalTrack.sounddisk = lDisk;
            pDigitalTrack.soundpath = lPath;
            pDigitalTrack.soundfile = lFile;

            return true;
        }

        /// <summary>
        /// The subfolder is the first character of the file name, lowercased with the current
        /// culture: C:\in\Song.mp3 gives AudioTracksFolder\s\Song.mp3. Only the file name is used,
        /// so files with the same name from different folders map to the same target. An empty file
        /// name makes lFile[0] throw.
        /// </summary>
        public static string GetLocationForFileInCentralFolder(string pFilename)
        {
            string lFile = System.IO.Path.GetFileName(pFilename);
            return System.IO.Path.Combine(System.IO.Path.Combine(GeneralConfiguration.Default.GeneralSection.AudioTracksFolder, lFile[0].ToString().ToLower()), lFile);
        }

        /// <summary>
        /// Looks the track up by id and does nothing when none is found.
        /// </summary>
        public static void RemoveRelations(AlnofenEntities pDc, Guid pItemId)
        {
            digitaltracks lDigitalTracks = pDc.digitaltracks.Where(track => track.id == pItemId).FirstOrDefault();
            if (lDigitalTracks == null)
            {
                return;
            }

            RemoveRelations(pDc, lDigitalTracks);
        }

        public static void RemoveRelations(AlnofenEntities pDc, digitaltracks pItemId)
        {
            // ToList takes a copy, so the loop still works if RemovePlaylistItem changes
            // playlistitems while it runs.
            foreach (var item in pItemId.playlistitems.ToList())
            {
                playlistBE.RemovePlaylistItem(pDc, item);
            }

            pItemId.playlistitems.Clear();

            pItemId.keywords.Clear();

            if (pItemId.copyrightdata != null)
            {
                pItemId.copyrightdata.copyrightdatalabel = null;
                pDc.copyrightdata.Remove(pItemId.copyrightdata);
                pItemId.copyrightdata = null;
            }

        }

        /// <summary>
        /// All four outputs are zero when the duration is zero. The item's offsets are in
        /// milliseconds; mix, fadestart and fadelength are added to the duration, so a negative mix
        /// counts back from the end.
        /// </summary>
        public static void GetTimes(
            digitaltracks pDigitalTrack,
            out TimeSpan pStartTime,
            out TimeSpan pMixTime,
            out TimeSpan pEoP,
            out TimeSpan pDuration)
        {

            pStartTime = TimeSpan.Zero;
            pMixTime = TimeSpan.Zero;
            pEoP = TimeSpan.Zero;
            pDuration = TimeSpan.Zero;

            IAudioItem lItem = GetAudioItem(pDigitalTrack);
            pDuration = TimeSpan.FromMilliseconds(lItem.duration);
            if (pDuration == TimeSpan.Zero)
            {
                return;
            }

            pStartTime = TimeSpan.FromMilliseconds(lItem.autostart);
            // Example: a duration of 180000 and a mix of -2000 give 178000 ms (2:58). A mix more
            // negative than the duration is clamped to zero.
            pMixTime = pDuration.Add(TimeSpan.FromMilliseconds(lItem.mix));
            if (pMixTime < TimeSpan.Zero)
            {
                pMixTime = TimeSpan.Zero;
            }

            // End of play is duration plus fade start plus fade length; for example, 180000 +
            // (-3000) + 1000 = 178000 ms.
            pEoP = pDuration.Add(
                TimeSpan.FromMilliseconds(lItem.FadeOutData.fadestart).Add(
                    TimeSpan.FromMilliseconds(lItem.FadeOutData.fadelength)));
        }

        /// <summary>
        /// The duration is read from the audio file only while the item is not yet flagged ready.
        /// The flag is set even when the file is missing, so later calls do not retry and keep
        /// whatever duration the item already had.
        /// </summary>
        public static IAudioItem GetAudioItem(digitaltracks pItem)
        {
            if (pItem.AsAudioItemReady)
            {
                return pItem;
            }

            if (System.IO.File.Exists(AudioItemBE.GetFullAudioFile(pItem)))
            {
                AudioItemBE.ReadDurationFromAudiofile(pItem, false);
            }

            pItem.AsAudioItemReady = true;
            return pItem;
        }

        /// <summary>
        /// Returns the schedule column name for a weekday: DayOfWeek.Saturday gives strsaturday,
        /// which matches the fields Reset fills.
        /// </summary>
        public static string GetColumnForWeekday(DayOfWeek pDayOfweek)
        {
            return string.Format("str{0}",pDayOfweek.ToString().ToLowerInvariant());
        }

        public static string GetColumnForMonth()
        {
            return "strmonth"; 
        }

        /// <summary>
        /// Positions are millisecond offsets. Only Mix and Outtro differ from zero: they are set to
        /// the negative fade time, so a fadetime of 1500 gives -1500 from the end. Any value not
        /// listed also yields 0.
        /// </summary>
        public static int GetDefaultAudioPosition(TypeAudioPositonEnum pAudioPosition, digitaltracks pTrack)
        {
            switch (pAudioPosition)
            {
                case TypeAudioPositonEnum.Intro:
                    return 0;

                case TypeAudioPositonEnum.Mix:
                    return 0 - pTrack.digitalfade.fadetime;

                case TypeAudioPositonEnum.Outtro:
                    return 0 - pTrack.digitalfade.fadetime;

                case TypeAudioPositonEnum.AutoStart:
                    return 0;

                case TypeAudioPositonEnum.Cue:
                    return 0;

                case TypeAudioPositonEnum.StartRef:
                    return 0;

                case TypeAudioPositonEnum.EndRef:
                    return 0;

                case TypeAudioPositonEnum.VoicetrackIntro:
                    return 0;
            }

            return 0;
        }

        /// <summary>
        /// Idempotent check to check all records to assure they are initialized with values no null
        /// </summary> 
        /// <param name="dc">DAta context</param>
        public static void CheckAllRecords(AlnofenEntities dc)
        {
            foreach (var item in dc.digitaltracks)
            {
                if (item.copyrightdata == null)
                {
                    item.copyrightdata = new copyrightdata
                                         {
                                             id = Guid.NewGuid(),
                                             arranger = string.Empty,
                                             artist1 = string.Empty,
                                             artist2 = string.Empty,
                                             capacitycode = string.Empty,
                                             catalognr = string.Empty,
                                             catmusic = string.Empty,
                                             comp1 = string.Empty,
                                             comp2 = string.Empty,
                                             conductor = string.Empty,
                                             copyrightdatalabel = null,
                                             execution = string.Empty,
                                             isrccode = string.Empty,
                                             label = null,
                                             orcherstra = string.Empty,
                                             sourcenr = string.Empty,
                                             part = string.Empty,
                                             sourcetitle = string.Empty,
                                             title = string.Empty
                                         };

                    // The new record is added to its own set as well as being linked to the track.
                    dc.copyrightdata.Add(item.copyrightdata);
                }
                else
                {
                    if (item.copyrightdata.arranger == null)
                        item.copyrightdata.arranger = string.Empty;

                    if (item.copyrightdata.artist1 == null)
                        item.copyrightdata.artist1 = string.Empty;

                    if (item.copyrightdata.artist2 == null)
                        item.copyrightdata.artist2 = string.Empty;

                    if (item.copyrightdata.capacitycode == null)
                        item.copyrightdata.capacitycode = string.Empty;

                    if (item.copyrightdata.catalognr == null)
                        item.copyrightdata.catalognr = string.Empty;

                    if (item.copyrightdata.catmusic == null)
                        item.copyrightdata.catmusic = string.Empty;

                    if (item.copyrightdata.comp1 == null)
                        item.copyrightdata.comp1 = string.Empty;

                    if (item.copyrightdata.comp2 == null)
                        item.copyrightdata.comp2 = string.Empty;

                    if (item.copyrightdata.conductor == null)
                        item.copyrightdata.conductor = string.Empty;

                    if (item.copyrightdata.execution == null)
                        item.copyrightdata.execution = string.Empty;

                    if (item.copyrightdata.isrccode == null)
                        item.copyrightdata.isrccode = string.Empty;

                    if (item.copyrightdata.orcherstra == null)
                        item.copyrightdata.orcherstra = string.Empty;

                    if (item.copyrightdata.part == null)
                        item.copyrightdata.part = string.Empty;

                    if (item.copyrightdata.sourcenr == null)
                        item.copyrightdata.sourcenr = string.Empty;

                    if (item.copyrightdata.sourcetitle == null)
                        item.copyrightdata.sourcetitle = string.Empty;

                    if (item.copyrightdata.title == null)
                        item.copyrightdata.title = string.Empty;
                }

                if (item.comment == null)
                    item.comment = string.Empty;

                if (item.rdstitle == null)
                    item.rdstitle = string.Empty;

                if (item.rdsartist == null)
                    item.rdsartist = string.Empty;

                if (item.webtitle == null)
                    item.webtitle = string.Empty;

                if (item.webartist == null)
                    item.webartist = string.Empty;

                if (item.infourlsonginfo == null)
                    item.infourlsonginfo = string.Empty;

                // Null request settings become requestmax 0, requesthourswait 0 and request false,
                // which differ from the values Reset assigns.
                if (item.requestmax == null)
                    item.requestmax = 0;

                if (item.requesthourswait == null)
                    item.requesthourswait = 0;

                if (item.request == null)
                    item.request = false;
            }

            // A single SaveChanges commits the fixes for all tracks together.
            dc.SaveChanges();
        }
        /// <summary>
        /// The explicit numbers keep each position's value fixed whatever the member order.
        /// </summary>
        public enum TypeAudioPositonEnum : int
        {
            AutoStart = 0,
            Intro = 1,
            VoicetrackIntro = 2,
            Cue = 3,
            Mix = 4,
            Outtro = 5,
            StartRef = 6,
            EndRef = 7,
        }
    }
}
