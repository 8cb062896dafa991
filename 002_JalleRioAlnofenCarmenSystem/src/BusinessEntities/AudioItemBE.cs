/*
 * Static helpers for audio items: building a full file path from disk, path and file parts,
 * splitting a path back into those parts, naming and deleting the peak-data file, reading a
 * duration from the audio file, and getting timing values. GetFullAudioFile is the hub: the
 * FileInfo helper and the duration reader both resolve their file through it. The peak-file
 * helpers build on GetPeakFile. Each timing getter calls GetTimes, which hands the item to the
 * business class for its type, and returns one value or a difference of two. The only shared state
 * is a static lock that makes duration reads run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using JalleRio.Alnofen.CarmenSystem.Support;


namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    public class AudioItemBE
    {
        /// <summary>
        /// Static, so every call to ReadDurationFromAudiofile in the process shares this one lock,
        /// and no two duration reads overlap.
        /// </summary>
        private static object LockObject = new object();
        /// <summary>
        /// GetEndingType returns NoEnding only for Feed items and FixedEnding for every other type.
        /// </summary>
        public enum EndingTypeEnum
        {
            FixedEnding,
            NoEnding,
        }

        /// <summary>
        /// The peak file name is also written back onto the entity's peakfilename, so calling this
        /// changes the item. The name is then placed in the configured peak-file directory.
        /// </summary>
        public static string GetFullPathOfPeakFile(IAudioItem pEntity)
        {
            pEntity.peakfilename = GetPeakFile(pEntity);
            if (!string.IsNullOrEmpty(pEntity.peakfilename))
            {
                return Path.Combine(GeneralConfiguration.Default.GeneralSection.DirectoryPeakFiles, pEntity.peakfilename);
            }
            return null;
        }

        /// <summary>
        /// The name is the sound file's name without its extension, an underscore, the first eight
        /// characters of the id's text and the configured peak extension. For example, soundfile
        /// "song.wav" and an id whose text starts "3f2a1b7c" give "song_3f2a1b7c" plus that
        /// extension. Two items that share a sound file name therefore get separate peak files, as
        /// long as the start of their ids differs.
        /// </summary>
        public static string GetPeakFile(IAudioItem pEntity)
        {
            return string.Format("{0}_{1}{2}", Path.GetFileNameWithoutExtension(pEntity.soundfile), pEntity.id.ToString().Substring(0, 8), GlobalConfiguration.FileExtensionPeakData);
        }

        /// <summary>
        /// Intern news always resolves against the configured news folder, and voicetracks are
        /// handed to their own class. Every other type first tries its stored disk, path and file.
        /// If that file is missing, six types retry with their configured folder used as the disk
        /// part, keeping the stored sub-path. The retried path is returned even if it is also
        /// missing.
        /// </summary>
        public static string GetFullAudioFile(IAudioItem pEntity)
        {
            if (pEntity.TypeAudioItem == TypeAudioItemsEnum.InternNews)
            {
                // The disk is null here, so the helper turns it into an empty string, and the
                // folder is used unchanged as the path part.
                return GetFullAudioFile(null, GeneralConfiguration.Default.GeneralSection.InternNewsFolder, pEntity.soundfile);
            }
            if (pEntity.TypeAudioItem == TypeAudioItemsEnum.Voicetrack)
            {
                return voicetrackBE.GetFullAudioFile((voicetracks)pEntity);
            }

            // For example, sounddisk "D:", soundpath "\Music\" and soundfile "a.wav" give
            // "D:\Music\a.wav".
            var result = GetFullAudioFile(pEntity.sounddisk, pEntity.soundpath, pEntity.soundfile);
            // File.Exists is false for a null path, so an item with no sound file also reaches the
            // fallback, which again yields null.
            if (!File.Exists(result))
            {
                string path = null;
                if (pEntity.TypeAudioItem == TypeAudioItemsEnum.DigitalTrack)
                {
                    path = GeneralConfiguration.Default.GeneralSection.AudioTracksFolder;
                }
                else if (pEntity.TypeAudioItem == TypeAudioItemsEnum.Jingle)
                {
                    path = GeneralConfiguration.Default.GeneralSection.AudioJinglesFolder;
                }
                else if (pEntity.TypeAudioItem == TypeAudioItemsEnum.CPlanAudiofile)
                {
                    path = GeneralConfiguration.Default.GeneralSection.CPlanAudiofilesDirectory;
                }
                else if (pEntity.TypeAudioItem == TypeAudioItemsEnum.CPlanPingle)
                {
                    path = GeneralConfiguration.Default.GeneralSection.CPlanPinglesDirectory;
                }
                else if (pEntity.TypeAudioItem == TypeAudioItemsEnum.InfoplanSpot)
                {
                    path = GeneralConfiguration.Default.GeneralSection.InfoPlanAudiofilesDirectory;
                }
                else if (pEntity.TypeAudioItem == TypeAudioItemsEnum.InfoplanPingle)
                {
                    // Infoplan pingles fall back to the same directory as Infoplan spots.
                    path = GeneralConfiguration.Default.GeneralSection.InfoPlanAudiofilesDirectory;
                }

                // Types with no configured fallback, such as AudioFile, keep the first result even
                // though it does not exist.
                if (path != null)
                {
                    result = GetFullAudioFile(path, pEntity.soundpath, pEntity.soundfile);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns null for a null or empty file name. When both disk and path are null, the file
        /// name is returned as given. Otherwise each null part becomes empty. Because Path.Combine
        /// is used at the end, a rooted pFile replaces everything before it.
        /// </summary>
        public static string GetFullAudioFile(string pDisk, string pPath, string pFile)
        {
            if (string.IsNullOrEmpty(pFile))
            {
                return null;
            }
            if (pDisk == null && pPath == null)
            {
                return pFile;
            }
            if (pDisk == null)
            {
                pDisk = string.Empty;
            }
            if (pPath == null)
            {
                pPath = string.Empty;
            }

            var path = pDisk;
            // Only a non-empty disk gets a trailing separator, so an empty disk does not turn a
            // relative path into a rooted one.
            if (path.Length > 0)
            {
                if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    path = path + Path.DirectorySeparatorChar;
                }
            }

            // One leading separator is dropped after a disk, so the text does not carry a doubled
            // separator; without a disk the path stays rooted.
            path = path + (path.Length > 0 && pPath.StartsWith(Path.DirectorySeparatorChar.ToString()) ? pPath.Substring(1) : pPath);
            // Tracing ("D:", "\Music\", "a.wav"): the disk becomes "D:\", the path's leading
            // separator is dropped to give "D:\Music\", and the result is "D:\Music\a.wav".
            return Path.Combine(path, pFile);
        }

        /// <summary>
        /// Splits a directory into a disk part and a path part that end with a separator, as stored
        /// on audio items. It always returns true. Path.GetDirectoryName drops the last segment, so
        /// "D:\Music\Rock\" gives "\Music\Rock\", but "D:\Music\Rock" without a trailing separator
        /// gives "\Music\".
        /// </summary>
        public static bool GetEntitiesOfPath(string Directory, out string SoundDisk, out string SoundPath)
        {
            SoundDisk = string.Empty;
            SoundPath = string.Empty;

            // Null, empty or one-character input returns empty parts and still reports success.
            if (string.IsNullOrEmpty(Directory))
                return true;

            if (Directory.Length < 2)
                return true;

            // A disk is only recognised when the second character is the volume separator, as in
            // "D:". UNC and relative paths keep an empty disk.
            if (Directory[1] == Path.VolumeSeparatorChar)
                SoundDisk = Directory.Substring(0, 2);

            // For a root such as "D:\", GetDirectoryName returns null, so the input itself is
            // used. After the disk is removed, the path becomes "\".
            SoundPath = Path.GetDirectoryName(Directory) ?? Directory;
            // With an empty disk, StartsWith is true and Substring(0) leaves the path unchanged.
            // The comparison ignores case, so "d:" is still removed when the disk text is "D:".
            if (SoundPath.StartsWith(SoundDisk, StringComparison.CurrentCultureIgnoreCase))
                SoundPath = SoundPath.Substring(SoundDisk.Length);

            if (string.IsNullOrEmpty(SoundPath))
            {
                SoundPath = string.Empty;
            }
            else
            {
                if (!SoundPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    SoundPath = SoundPath + Path.DirectorySeparatorChar;
                    if (!string.IsNullOrEmpty(SoundDisk) && SoundPath.StartsWith(SoundDisk))
                    {
                        SoundPath = SoundPath.Replace(SoundDisk, "");
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Same split as GetEntitiesOfPath, plus the file name. For example, "D:\Music\a.wav" gives
        /// "D:", "\Music\" and "a.wav". A bare name such as "a.wav" gives an empty disk and path.
        /// Any exception clears all three outputs and returns false.
        /// </summary>
        public static bool GetEntitiesOfAudioFile(string Audiofile, out string SoundDisk, out string SoundPath, out string SoundFile)
        {
            SoundDisk = string.Empty;
            SoundPath = string.Empty;
            SoundFile = string.Empty;

            try
            {
                if (string.IsNullOrEmpty(Audiofile))
                    return true;

                if (Audiofile.Length < 2)
                    return true;

                if (Audiofile[1] == Path.VolumeSeparatorChar)
                    SoundDisk = Audiofile.Substring(0, 2);

                // For a root-only input, GetDirectoryName returns null and the next line throws,
                // so that input ends in the catch with empty parts.
                SoundPath = Path.GetDirectoryName(Audiofile);

                if (SoundPath.StartsWith(SoundDisk, StringComparison.CurrentCultureIgnoreCase))
                    SoundPath = SoundPath.Substring(SoundDisk.Length);

                if (string.IsNullOrEmpty(SoundPath))
                {
                    SoundPath = string.Empty;
                }
                else
                {
                    if (!SoundPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        SoundPath = SoundPath + Path.DirectorySeparatorChar;
                        if (!string.IsNullOrEmpty(SoundDisk) && SoundPath.StartsWith(SoundDisk))
                        {
                            SoundPath = SoundPath.Replace(SoundDisk, "");
                        }
                    }
                }

                // Path.GetFileName takes the text after the last separator, so input that ends
                // with a separator yields an empty file name.
                SoundFile = Path.GetFileName(Audiofile);
            }
            catch (Exception)
            {
                SoundDisk = string.Empty;
                SoundPath = string.Empty;
                SoundFile = string.Empty;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Stream items have no file and return null straight away. Null is also returned when no
        /// path can be built or the FileInfo constructor throws on it. A FileInfo is returned
        /// whether or not the file exists.
        /// </summary>
        public static FileInfo GetFullAudioFileAsFileinfo(IAudioItem pPlaylistItem)
        {
            if (pPlaylistItem.TypeAudioItem == TypeAudioItemsEnum.Stream)
                return null;

            var strFileAppFilename = GetFullAudioFile(pPlaylistItem);
            if (!string.IsNullOrEmpty(strFileAppFilename))
            {
                try
                {
                    return new FileInfo(strFileAppFilename);
                }
                catch
                {
                }
            }
            return null;
        }

        /// <summary>
        /// Rebuilds the peak path, which also writes peakfilename onto the item, and deletes the
        /// file only when it exists.
        /// </summary>
        public static void DeletePeakfile(IAudioItem pPlaylistItem)
        {
            var peakfile = GetFullPathOfPeakFile(pPlaylistItem);
            if (File.Exists(peakfile))
            {
                File.Delete(peakfile);
            }
        }

        /// <summary>
        /// Check if pAudioItem has pDisk, pPath, pFile as AudioItem - Properties
        /// </summary>
        public static bool SameFileLocation(IAudioItem pAudioItem, string pDisk, string pPath, string pFile)
        {
            // All three parts must match, compared by current culture and ignoring case. The
            // item's three properties must be non-null, or Equals is called on null and throws.
            if (!pAudioItem.sounddisk.Equals(pDisk, StringComparison.CurrentCultureIgnoreCase))
                return false;
            if (!pAudioItem.soundpath.Equals(pPath, StringComparison.CurrentCultureIgnoreCase))
                return false;
            if (!pAudioItem.soundfile.Equals(pFile, StringComparison.CurrentCultureIgnoreCase))
                return false;

            return true;
        }

        /// <summary>
        /// Feeds are given a duration of -1 and are never read. Other items are read only when
        /// their duration is still 0, or when readDurationAlways is set, and only if the resolved
        /// file exists. If every read attempt throws, the previous duration is kept.
        /// </summary>
        public static bool ReadDurationFromAudiofile(IAudioItem pAudioItem, bool readDurationAlways = false)
        {
            if (pAudioItem != null)
            {
                if (pAudioItem.TypeAudioItem == TypeAudioItemsEnum.Feed)
                {
                    pAudioItem.duration = -1;
                }
                else if (pAudioItem.duration == 0 | readDurationAlways)
                {
                    var fullPath = GetFullAudioFile(pAudioItem);
                    if (fullPath != null && System.IO.File.Exists(fullPath))
                    {
                        // The whole retry loop runs under the shared lock, so a slow or failing
                        // read holds up all other duration reads.
                        lock (LockObject)
                        {
                            // The counter allows three attempts: one each at 2, 1 and 0, then the
                            // loop exits at -1. The path is resolved again on each attempt.
                            int cnt = 2;
                            while (cnt >= 0)
                            {
                                try
                                {
                                    pAudioItem.duration = MMSoftSupport.GetStaticAudioSoundEditorApi.GetSoundFileDuration(GetFullAudioFile(pAudioItem));

                                    break;
                                }
                                catch (Exception)
                                {
                                    cnt--;
                                }
                            }
                        }
                    }
                }
                // A null item returns false. Otherwise the result is false only when the stored
                // duration is -2, whatever set it.
                return (pAudioItem.duration != -2 ? true : false);
            }
            return false;
        }

        /// <summary>
        /// All four outputs start at zero. A null item, a type with no branch here (such as
        /// ItemSpotListItem), or a Tijdsein item of neither class therefore gives four zero spans.
        /// Each branch casts the item to its concrete class, which throws if the runtime type does
        /// not match TypeAudioItem.
        /// </summary>
        public static void GetTimes(IAudioItem pAudioItem, out TimeSpan pStartTime, out TimeSpan pMixTime, out TimeSpan pEoP, out TimeSpan pDuration)
        {
            pStartTime = TimeSpan.Zero;
            pMixTime = TimeSpan.Zero;
            pEoP = TimeSpan.Zero;
            pDuration = TimeSpan.Zero;

            if (pAudioItem == null)
            {
                return;
            }

            if (pAudioItem.TypeAudioItem == TypeAudioItemsEnum.DigitalTrack)
            {
                digitaltrackBE.GetTimes((digitaltracks)pAudioItem, out pStartTime, out pMixTime, out pEoP, out pDuration);
            }
            else if (pAudioItem.TypeAudioItem == TypeAudioItemsEnum.Jingle)
            {
                jinglesBE.GetTimes((jingles)pAudioItem, out pStartTime, out pMixTime, out pEoP, out pDuration);
            }
            else if (pAudioItem.TypeAudioItem == TypeAudioItemsEnum.AudioFile)
            {
                audiofilesBE.GetTimes((audiofiles)pAudioItem, out pStartTime, out pMixTime, out pEoP, out pDuration);
            }
            else if (pAudioItem.TypeAudioItem == TypeAudioItemsEnum.CPlanAudiofile)
            {
                cplanaudiofileBE.GetTimes((cplanaudiofiles)pAudioItem, out pStartTime, out pMixTime, out pEoP, out pDuration);
            }
            else if (pAudioItem.TypeAudioItem == TypeAudioItemsEnum.CPlanPingle)
            {
                cplanpingleBE.GetTimes((cplanpingles)pAudioItem, out pStartTime, out pMixTime, out pEoP, out pDuration);
            }
            else if (pAudioItem.TypeAudioItem == TypeAudioItemsEnum.Feed)
            {
                feedBE.GetTimes((feeds)pAudioItem, out pStartTime, out pMixTime, out pEoP, out pDuration);
            }
            else if (pAudioItem.TypeAudioItem == TypeAudioItemsEnum.InternNews)
            {
                newsitemBE.GetTimes((newsitems)pAudioItem, out pStartTime, out pMixTime, out pEoP, out pDuration);
            }
            else if (pAudioItem.TypeAudioItem == TypeAudioItemsEnum.Tijdsein)
            {
                // Tijdsein items can be either an audio item or a playlist item, so the runtime
                // class is checked instead of casting directly.
                if (pAudioItem is tijdsein_audioitem)
                {
                    TijdseinAudioItemBE.GetTimes((tijdsein_audioitem)pAudioItem, out pStartTime, out pMixTime, out pEoP, out pDuration);
                }
                else if (pAudioItem is tijdsein_playlistitem)
                {
                    TijdseinPlaylistItemBE.GetTimes((tijdsein_playlistitem)pAudioItem, out pStartTime, out pMixTime, out pEoP, out pDuration);
                }
            }
            else if (pAudioItem.TypeAudioItem == TypeAudioItemsEnum.Voicetrack)
            {
                voicetrackBE.GetTimes((voicetracks)pAudioItem, out pStartTime, out pMixTime, out pEoP, out pDuration);
            }
            else if (pAudioItem.TypeAudioItem == TypeAudioItemsEnum.InfoplanPingle)
            {
                infoplanpingleBE.GetTimes((infoplanpingles)pAudioItem, out pStartTime, out pMixTime, out pEoP, out pDuration);
            }
            else if (pAudioItem.TypeAudioItem == TypeAudioItemsEnum.InfoplanSpot)
            {
                infoplanspotsBE.GetTimes((infoplanspots)pAudioItem, out pStartTime, out pMixTime, out pEoP, out pDuration);
            }
            else if (pAudioItem.TypeAudioItem == TypeAudioItemsEnum.ItemSpot)
            {
                itemsBE.GetTimes((items)pAudioItem, out pStartTime, out pMixTime, out pEoP, out pDuration);
            }
            else if (pAudioItem.TypeAudioItem == TypeAudioItemsEnum.LogcomAudioFile)
            {
                logcomBE.GetTimes((LogcomAudioFile)pAudioItem, out pStartTime, out pMixTime, out pEoP, out pDuration);
            }
            else if (pAudioItem.TypeAudioItem == TypeAudioItemsEnum.Stream)
            {
                streamsBE.GetTimes((streams)pAudioItem, out pStartTime, out pMixTime, out pEoP, out pDuration);
            }

        }

        public static TimeSpan GetStartPosition(IAudioItem pAudioItem)
        {
            TimeSpan startTime;
            TimeSpan mixTime;
            TimeSpan eop;
            TimeSpan duration;

            GetTimes(pAudioItem, out startTime, out mixTime, out eop, out duration);

            return startTime;
        }

        /// <summary>
        /// Gives the time played from the start position to the mix point. For example, a start of
        /// 0:02 and a mix of 3:30 give 3:28.
        /// </summary>
        public static TimeSpan GetDurationOfPlayToMix(IAudioItem pAudioItem)
        {
            TimeSpan startTime;
            TimeSpan mixTime;
            TimeSpan eop;
            TimeSpan duration;

            GetTimes(pAudioItem, out startTime, out mixTime, out eop, out duration);

            return mixTime - startTime;
        }

        public static TimeSpan GetDurationOfPlayToFadeOut(IAudioItem pAudioItem)
        {
            TimeSpan startTime;
            TimeSpan mixTime;
            TimeSpan endOfPlay;
            TimeSpan duration;

            GetTimes(pAudioItem, out startTime, out mixTime, out endOfPlay, out duration);

            // The end of play is capped at the duration before subtracting. For example, an end of
            // play of 4:10, a duration of 4:00 and a start of 0:05 give 3:55.
            if (endOfPlay > duration)
                endOfPlay = duration;

            return endOfPlay - startTime;
        }

        public static TimeSpan GetDurationOfEnd(IAudioItem pAudioItem)
        {
            TimeSpan startTime;
            TimeSpan mixTime;
            TimeSpan endOfPlay;
            TimeSpan duration;

            GetTimes(pAudioItem, out startTime, out mixTime, out endOfPlay, out duration);

            // Gives the time from the start position to the full end of the file, ignoring the
            // end-of-play and mix points.
            return duration - startTime;
        }

        public static TimeSpan GetDurationToEndOfPlay(IAudioItem pAudioItem)
        {
            TimeSpan startTime;
            TimeSpan mixTime;
            TimeSpan endOfPlay;
            TimeSpan duration;

            GetTimes(pAudioItem, out startTime, out mixTime, out endOfPlay, out duration);

            // Unlike GetDurationOfPlayToFadeOut, this returns the raw end-of-play position,
            // measured from zero and not capped at the duration.
            return endOfPlay;
        }

        public static TimeSpan GetDuration(IAudioItem pAudioItem)
        {
            TimeSpan startTime;
            TimeSpan mixTime;
            TimeSpan endOfPlay;
            TimeSpan duration;

            GetTimes(pAudioItem, out startTime, out mixTime, out endOfPlay, out duration);

            return duration;
        }

        public static TimeSpan GetMixPosition(IAudioItem pAudioItem)
        {
            TimeSpan startTime;
            TimeSpan mixTime;
            TimeSpan endOfPlay;
            TimeSpan duration;

            GetTimes(pAudioItem, out startTime, out mixTime, out endOfPlay, out duration);

            return mixTime;
        }

        /// <summary>
        /// Reads TypeAudioItem without a null check, so a null item throws.
        /// </summary>
        public static EndingTypeEnum GetEndingType(IAudioItem pAudioItem)
        {
            if (pAudioItem.TypeAudioItem == TypeAudioItemsEnum.Feed)
            {
                return EndingTypeEnum.NoEnding;
            }
            return EndingTypeEnum.FixedEnding;
        }

        /// <summary>
        /// True only for AudioFile, InternNews, Voicetrack and ItemSpot items.
        /// </summary>
        public static bool AudiofileWillChangePeriod(IAudioItem pAudioitem)
        {
            return pAudioitem.TypeAudioItem == TypeAudioItemsEnum.AudioFile
                || pAudioitem.TypeAudioItem == TypeAudioItemsEnum.InternNews
                || pAudioitem.TypeAudioItem == TypeAudioItemsEnum.Voicetrack
                || pAudioitem.TypeAudioItem == TypeAudioItemsEnum.ItemSpot;
        }

        /// <summary>
        /// The int is cast to the enum without validation, so an unknown value reaches the default
        /// case and returns null. Each call opens and disposes its own context. Include loads the
        /// named related rows eagerly, so they are present on the returned entity once the context
        /// is gone. First throws when no row has the id. A Tijdsein id is looked up only among
        /// tijdsein_audioitem rows.
        /// </summary>
        public static IAudioItem GetAudioItemByTypeAndId(int TypeAudioItem, Guid id)
        {
            var lTypeAudioItem = (TypeAudioItemsEnum)TypeAudioItem;

            using (var lAlnofenEntities = new AlnofenEntities())
            {
                switch (lTypeAudioItem)
                {
                    case TypeAudioItemsEnum.DigitalTrack:
                        // Digital tracks also load both artist relations, while news items and
                        // feeds below load no related rows.
                        return lAlnofenEntities.digitaltracks.Include("digitalfade").Include("digitalartist").Include("digitalartist1").Where(a => a.id == id).First();
                    case TypeAudioItemsEnum.Jingle:
                        return lAlnofenEntities.jingles.Include("digitalfade").Where(a => a.id == id).First();
                    case TypeAudioItemsEnum.Tijdsein:
                        return lAlnofenEntities.tijdsein_audioitem.Include("digitalfade").Where(a => a.id == id).First();
                    case TypeAudioItemsEnum.AudioFile:
                        return lAlnofenEntities.audiofiles.Include("digitalfade").Where(a => a.id == id).First();
                    case TypeAudioItemsEnum.InternNews:
                        return lAlnofenEntities.newsitems.Where(a => a.id == id).First();

                    case TypeAudioItemsEnum.Feed:
                        return lAlnofenEntities.feeds.Where(a => a.id == id).First();

                    case TypeAudioItemsEnum.CPlanPingle:
                        return lAlnofenEntities.cplanpingles.Include("digitalfade").Where(a => a.id == id).First();

                    case TypeAudioItemsEnum.CPlanAudiofile:
                        return lAlnofenEntities.cplanaudiofiles.Include("digitalfade").Where(a => a.id == id).First();

                    case TypeAudioItemsEnum.InfoplanSpot:
                        return lAlnofenEntities.infoplanspots.Include("digitalfade").Where(a => a.id == id).First();

                    case TypeAudioItemsEnum.InfoplanPingle:
                        return lAlnofenEntities.infoplanpingles.Include("digitalfade").Where(a => a.id == id).First();

                    case TypeAudioItemsEnum.Voicetrack:
                        return lAlnofenEntities.voicetracks.Include("digitalfade").Where(a => a.id == id).First();

                    case TypeAudioItemsEnum.ItemSpotListItem:
                        return lAlnofenEntities.itemspots.Include("digitalfade").Where(a => a.id == id).First();

                    case TypeAudioItemsEnum.ItemSpot:
                        return lAlnofenEntities.items.Include("digitalfade").Where(a => a.id == id).First();

                    case TypeAudioItemsEnum.Stream:
                        return lAlnofenEntities.streams.Include("digitalfade").Where(a => a.id == id).First();

                    default:
                        break;
                }
            }

            return null;
        }

        

        public enum SetStartPosition
        {
            OnAutostart,
            OnCue,
            OnZero,
        }
    }
}
