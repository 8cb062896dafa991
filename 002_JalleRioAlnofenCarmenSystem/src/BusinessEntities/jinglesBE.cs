/*
 * Manages jingle records: creating a new one with defaults, resetting fades, cue points and
 * schedule strings, detaching it from playlists and jingle pads, and copying its audio file into a
 * central category folder. NewJingle → InitNewTrack → Reset → SetMixDataOnDefault is the path that
 * fills a new record. GetAudioItem reads the duration from the file at most once per instance by
 * using the AsAudioItemReady flag, and GetTimes relies on that. Cue defaults are derived from the
 * selected digital fade, so the fade must be set first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;
using JetBrains.Annotations;
using JalleRio.Alnofen.CarmenSystem.Configuration;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    public class jinglesBE
    {


        /// <summary>
        /// Only the id is set here; every other default comes from InitNewTrack.
        /// </summary>
        [NotNull]
        public static jingles NewJingle([NotNull] AlnofenEntities pDc)
        {
            var newJingle = new jingles {id = Guid.NewGuid()};
            InitNewTrack(pDc, newJingle);
            return newJingle;
        }

        public static void InitNewTrack([NotNull] AlnofenEntities pDc, [NotNull] jingles pJingle)
        {
            Reset(pDc, pJingle);

            // The category is set to the system Jingles category. The foreign key category mirrors
            // that entity's id, or Guid.Empty when no system item exists.
            pJingle.jinglescategorie = jinglescategoriesBE.GetSystemItem(pDc, JinglesCategoryTypeEnum.Jingles);
            pJingle.category = pJingle.jinglescategorie != null ? pJingle.jinglescategorie.id : Guid.Empty;

        }

        /// <summary>
        /// The default fade for jingles is tried first, then the system Normaal fade. It has to be
        /// assigned before the positions below, because Mix and Outtro are computed from
        /// digitalfade.fadetime.
        /// </summary>
        public static void SetMixDataOnDefault(AlnofenEntities pDc, jingles pJingle)
        {
            pJingle.digitalfade = digitalfadeBE.GetDefaultFade(pDc, TypeAudioItemsEnum.jingle);
            if(pJingle.digitalfade==null)
                pJingle.digitalfade = digitalfadeBE.GetSystemItem(pDc, digitalfadeBE.SystemDigitalFadeEnum.Normaal);
            pJingle.fade = pJingle.digitalfade != null ? pJingle.digitalfade.id : Guid.Empty;

            pJingle.intro = GetDefaultAudioPosition(TypeAudioPositonEnum.Intro, pJingle);
            pJingle.autostart = GetDefaultAudioPosition(TypeAudioPositonEnum.AutoStart, pJingle);
            pJingle.mix = GetDefaultAudioPosition(TypeAudioPositonEnum.Mix, pJingle);
            pJingle.outtro = GetDefaultAudioPosition(TypeAudioPositonEnum.Outtro, pJingle);
        }

        /// <summary>
        /// The settings flags are combined and then stored as a single byte. The schedule strings
        /// are filled with '1': 12 characters for the months and 24 per weekday, one per hour,
        /// which makes the jingle allowed everywhere.
        /// </summary>
        public static void Reset(AlnofenEntities pDc, jingles pJingle)
        {
            SetMixDataOnDefault(pDc, pJingle);

            pJingle.settings = (byte)(jingles.JinglesSettingsEnum.Intro1min |
                jingles.JinglesSettingsEnum.ActiveAfter5Sec |
                jingles.JinglesSettingsEnum.SetOn);

            pJingle.active = 0x01;
            pJingle.strmonth = new string('1', 12);
            pJingle.strmonday = new string('1', 24);
            pJingle.strtuesday = new string('1', 24);
            pJingle.strwednesday = new string('1', 24);
            pJingle.strthursday = new string('1', 24);
            pJingle.strfriday = new string('1', 24);
            pJingle.strsaturday = new string('1', 24);
            pJingle.strsunday = new string('1', 24);
 
        }

        /// <summary>
        /// Both collections are copied with ToList because items are removed from them during the
        /// loops. Playlist items go through playlistBE so that their own relations are handled,
        /// while jingle pad links are removed directly.
        /// </summary>
        public static void RemoveRelations(AlnofenEntities pDc, jingles pItem)
        {
            foreach (var pli in pItem.playlistitems.ToList())
            {
                playlistBE.RemovePlaylistItem(pDc, pli);
            }

            foreach (var jpj in pItem.jinglepad_jingles.ToList())
            {
                pDc.jinglepad_jingles.Remove(jpj);
            }
            pItem.jinglepad_jingles.Clear();
        }

        /// <summary>
        /// Returns false with pErrorMessage set when the source file is missing, the folder cannot
        /// be created, the copy fails or the path cannot be split. The target folder is
        /// AudioJinglesFolder combined with the category description.
        /// </summary>
        public static bool CopyJingleToCentralFolder(jingles pJingle, out string pErrorMessage)
        {
            pErrorMessage = null;
            var sourceFile = AudioItemBE.GetFullAudioFile(pJingle);

            if (!File.Exists(sourceFile))
            {
                pErrorMessage = "Audiobestand niet gevonden.";
                return false;
            }

            var targetFolder =GeneralConfiguration.Default.GeneralSection.AudioJinglesFolder;
            targetFolder = Path.Combine(targetFolder , pJingle.jinglescategorie.description);

            if (!Directory.Exists(targetFolder))
                try
                {
                    Directory.CreateDirectory(targetFolder);
                }
                catch (Exception ex)
                {
                    pErrorMessage = $"Doelmap kan niet worden aangemaakt. {ex.Message}";
                    return false;
                }

            // If the file already sits in the target folder, the method returns true at this point
            // and leaves the sound fields unchanged.
            if (Path.GetDirectoryName(sourceFile)
                .Equals(targetFolder, StringComparison.CurrentCultureIgnoreCase))
                return true; //File is already in central folder.

            // From here on, targetFolder holds the full target file path rather than a folder. The
            // file is copied with overwrite only when the two paths differ, ignoring case.
            targetFolder = Path.Combine(targetFolder, pJingle.soundfile);

            try
            {
                if (!sourceFile.Equals(targetFolder, StringComparison.CurrentCultureIgnoreCase))
                    File.Copy(sourceFile, targetFolder, overwrite: true);
            }
            catch (Exception ex)
            {
                pErrorMessage = $"Kopieren van audiobestand naar centrale map mislukt. {ex.Message}";
                return false;
            }
            string sound_disk, sound_path, sound_file;
            // The copied path is split into disk, path and file, and those three parts replace the
            // jingle's sound fields, so the record then points at the central copy.
            if(!AudioItemBE.GetEntitiesOfAudioFile(targetFolder,out sound_disk,out sound_path,out sound_file))
            {
                pErrorMessage = "Bepalen van data entities voor dit item mislukt.";
                return false;

            }
            pJingle.sounddisk = sound_disk;
            pJingle.soundpath = sound_path;
            pJingle.soundfile = sound_file;
            return true;
        }

        /// <summary>
        /// The TimeSpan values are calculated based on time zero for composing entire playlist 
        /// without repeate by pause
        /// </summary>
        /// <param name="pJingle"></param>
        /// <param name="pStartTime"></param>
        /// <param name="pMixTime"></param>
        /// <param name="pEoP"></param>
        /// <param name="pDuration"></param>
        public static void GetTimes(jingles pJingle, out TimeSpan pStartTime, out TimeSpan pMixTime, out TimeSpan pEoP, out TimeSpan pDuration)
        {

            pStartTime = TimeSpan.Zero;
            pMixTime = TimeSpan.Zero;
            pEoP = TimeSpan.Zero;
            pDuration = TimeSpan.Zero;

            // GetAudioItem runs first, so that a duration of 0 can be filled from the file before
            // it is read on the next line. With a duration of 0, all outputs stay zero.
            IAudioItem ai = GetAudioItem(pJingle);
            pDuration = TimeSpan.FromMilliseconds(pJingle.duration);
            if(pDuration == TimeSpan.Zero)
            {
                return;
            }
            pStartTime = TimeSpan.FromMilliseconds(ai.autostart);
            // The mix value is an offset from the end of the audio. For example, a duration of
            // 180000 ms with mix -2000 gives a mix time of 178000 ms; adding a fadelength of 1000
            // puts end of play at 179000 ms.
            pMixTime = pDuration.Add(TimeSpan.FromMilliseconds(ai.mix));
            pEoP = pMixTime.Add(TimeSpan.FromMilliseconds(ai.FadeOutData.fadelength));
        }

      

        /// <summary>
        /// The AsAudioItemReady flag makes this work happen once per instance. The duration is read
        /// only when it is 0 and the audio file exists.
        /// </summary>
        [NotNull]
        public static IAudioItem GetAudioItem([NotNull] jingles pItem)
        {
            if (pItem.AsAudioItemReady)
                return pItem;


            if (pItem.duration == 0 && File.Exists(AudioItemBE.GetFullAudioFile(pItem)))
                AudioItemBE.ReadDurationFromAudiofile(pItem, false);

            pItem.AsAudioItemReady = true;
            return pItem;
        }

        /// <summary>
        /// Builds the name of the weekday schedule property; for example, DayOfWeek.Monday gives
        /// "strmonday".
        /// </summary>
        public static string GetColumnForWeekday(DayOfWeek pDayOfweek)
        {
            return $"str{pDayOfweek.ToString().ToLowerInvariant()}";

        }

        public static string GetColumnForMonth()
        {
            return "strmonth";
        }

        public enum TypeAudioPositonEnum
        {
            AutoStart = 0,
            Intro,
            Mix,
            Outtro

        }
        /// <summary>
        /// Intro and AutoStart default to 0. Mix and Outtro default to minus the fade time, so a
        /// fadetime of 1500 gives -1500, which places the point 1.5 s before the end.
        /// </summary>
        public static int GetDefaultAudioPosition(TypeAudioPositonEnum pAudioPosition,
            jingles pJingle)
        {

            switch (pAudioPosition)
            {
                case TypeAudioPositonEnum.Intro:
                    return 0;
                case TypeAudioPositonEnum.Mix:
                    return 0 - pJingle.digitalfade.fadetime;
                case TypeAudioPositonEnum.Outtro:
                    return 0 - pJingle.digitalfade.fadetime;
                case TypeAudioPositonEnum.AutoStart:
                    return 0;

            }
            return 0;
        }



        /// <summary>
        /// Every jingle's null comment, description and tag are replaced with empty strings, and
        /// all changes are then saved in one call.
        /// </summary>
        public static void CheckAllRecords(AlnofenEntities dc)
        {
            foreach (var item in dc.jingles)
            {
                if (item.comment == null) item.comment = string.Empty;
                if (item.description == null) item.description = string.Empty;
                if (item.tag == null) item.tag = string.Empty;
            }
            dc.SaveChanges();
        }

    }
}
