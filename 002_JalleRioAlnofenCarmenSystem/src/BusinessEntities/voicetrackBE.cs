/*
 * Static helpers for voicetrack records. They work out a recording's times, build its full file
 * path in the configured voicetrack folder, generate file names from the first linked playlist
 * item, and mark a voicetrack as recorded or clear it and delete its file.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Alnofen.DataModel.Interfaces;


namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    public class voicetrackBE
    {
        public static IAudioItem GetAudioItem(global::Alnofen.DataModel.voicetracks pItem)
        {
            return (pItem as IAudioItem);
        }


        /// <summary>
        /// An unrecorded voicetrack gives all zeros. A recorded one gives its duration in
        /// milliseconds as both the duration and the end, and its start and mix stay zero. A
        /// duration of 12500 gives 12.5 seconds for both.
        /// </summary>
        public static void GetTimes(global::Alnofen.DataModel.voicetracks pVoicetrack, out TimeSpan pStartTime, out TimeSpan pMixTime, out TimeSpan pEoP, out TimeSpan pDuration)
        {
            pStartTime = TimeSpan.Zero;
            pMixTime = TimeSpan.Zero;
            pEoP = TimeSpan.Zero;
            pDuration = TimeSpan.Zero;

            if (pVoicetrack.isrecorded)
            {
                pDuration = TimeSpan.FromMilliseconds(pVoicetrack.duration);
                pEoP = pDuration;
            }
        }

        public static string GetFullAudioFile(global::Alnofen.DataModel.voicetracks pVoicetrack)
        {
            // Only the configured voicetrack folder and the stored file name are used, with no
            // disk part.
            return AudioItemBE.GetFullAudioFile(null, Configuration.GeneralConfiguration.Default.GeneralSection.VoicetrackFolder, pVoicetrack.soundfile);
        }


        public static string CreateSoundfile(global::Alnofen.DataModel.voicetracks pVoicetrack, string pExtensionWithDot)
        {
            // Uses the first linked playlist item and its playlist hour. First throws if there is
            // no linked item.
            return CreateSoundfile(pVoicetrack.playlistitems.First().playlists.datehour, pVoicetrack.playlistitems.First().id, pExtensionWithDot);
        }

        public static string CreateSoundfile(DateTime PlaylistDateHour, Guid IdPlaylistItem, string pExtensionWithDot)
        {
            // Joins three parts with underscores: the playlist time as day-month-year_hour, the
            // first 8 characters of the item's GUID, and the extension exactly as passed.
            return String.Format("{0}_{1}_{2}", PlaylistDateHour.ToString("dd-MM-yyyy_HH"), IdPlaylistItem.ToString().Substring(0, 8), pExtensionWithDot);
        }


        /// <summary>
        /// Deletes the file only if a file name is stored, and then clears the file and airplay
        /// fields. The record is removed from the context only when one is given, and nothing is
        /// saved here.
        /// </summary>
        public static void RemoveVoicetrackFile(global::Alnofen.DataModel.voicetracks pVoiceTrack, global::Alnofen.DataModel.AlnofenEntities pDc)
        {
            if (!string.IsNullOrEmpty(pVoiceTrack.soundfile))
            {
                System.IO.FileInfo lFile = new System.IO.FileInfo(voicetrackBE.GetFullAudioFile(pVoiceTrack));
                if (lFile.Exists)
                    lFile.Delete();
            }

            pVoiceTrack.duration = 0;
            pVoiceTrack.timesonair = 0;
            pVoiceTrack.soundfile = null;
            pVoiceTrack.sounddisk = null;
            pVoiceTrack.soundpath = null;
            pVoiceTrack.isrecorded = false;


            if (pDc != null)
            {
                pDc.voicetracks.Remove(pVoiceTrack);
            }
        }


        /// <summary>
        /// Only marks the record as recorded, with the duration cut down to whole milliseconds. The
        /// file name is not set here.
        /// </summary>
        public static void NewVoicetrackFile(global::Alnofen.DataModel.voicetracks pVoicetrack, TimeSpan pDuration)
        {
            pVoicetrack.duration = (int)pDuration.TotalMilliseconds;
            pVoicetrack.timesonair = 0;
            pVoicetrack.isrecorded = true;
        }


    }
}
