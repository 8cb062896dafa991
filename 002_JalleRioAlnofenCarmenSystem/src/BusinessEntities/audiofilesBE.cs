using System;
using System.IO;
using System.Transactions;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    /// <summary>
    /// Helpers that make audio file rows ready for playout and derive their timing points.
    /// </summary>
    public class audiofilesBE
    {
        /// <summary>
        /// Defines audiofile to be ready of play out.
        /// </summary>
        static public IAudioItem GetAudioItem(audiofiles pItem)
        {
            // The ready flag caches the duration read, so the file is only probed once it has
            // succeeded.
            if (pItem.AsAudioItemReady)
            {
                return pItem;
            }
            // Reset first so a missing file leaves the item not ready instead of keeping an older
            // duration.
            pItem.duration = 0;
            if (File.Exists(AudioItemBE.GetFullAudioFile(pItem)))
            {
                AudioItemBE.ReadDurationFromAudiofile(pItem, false);
            }
            // A zero-length or unreadable file stays not ready and is probed again on the next
            // call.
            pItem.AsAudioItemReady = pItem.duration > 0;
            return pItem;
        }

        /// <summary>
        /// Creates a new audio file item. 
        /// Reads the duration by using AudioDjStudioApi.
        /// Returns null when the audio file path cannot be split into its parts.
        /// </summary>
        static public audiofiles CreateAudiofileObject(AlnofenEntities dc, FileInfo pAudioFileInfo)
        {
            return CreateAudiofileObject(digitalfadeBE.GetSystemItem(dc, digitalfadeBE.SystemDigitalFadeEnum.Normaal), pAudioFileInfo);
        }

        /// <summary>
        /// The fade argument is stored as given; the other overload passes the system "Normaal"
        /// fade.
        /// </summary>
        static public audiofiles CreateAudiofileObject(digitalfade fade, FileInfo pAudioFileInfo)
        {
            
            string sounddisk;
            string soundpath;
            string soundfile;
            if (AudioItemBE.GetEntitiesOfAudioFile(pAudioFileInfo.FullName, out sounddisk, out soundpath, out soundfile) == false)
            {
                return null;
            }
            audiofiles Item = new audiofiles()
            {
                id = System.Guid.NewGuid(),
                sounddisk = sounddisk,
                soundfile = soundfile,
                soundpath = soundpath
            };
            Item.digitalfade = fade;

            // Set after the path parts are assigned, because the title is built from the item
            // itself.
            Item.title = Item.ToString();
            Item.mix = BuilderConfiguration.Default.BuilderSection.AudioFilesMixDefaultValue;
            // Needs sounddisk, soundpath and soundfile to be filled in first.
            Item.peakfilename = AudioItemBE.GetPeakFile(Item);

            AudioDjStudioApi.AudioDjStudioApiObj wAudioDjStudioApiObj1 = new AudioDjStudioApi.AudioDjStudioApiObj();
            // Duration is read in milliseconds, the same unit GetTimes works in.
            Item.duration = wAudioDjStudioApiObj1.GetSoundFileDuration(AudioItemBE.GetFullAudioFile(Item));
            wAudioDjStudioApiObj1.Dispose();

            return Item;
        }

        /// <summary>
        /// GetTimes returns:
        /// pStartTime => Fading Start Time: The start time of the fading when the track is fading in
        /// pMixTime => Fading start time of next track is play fading out.
        /// pEoP => End of Play time is the fading stop time if the track is fade in.
        ///     The track is ready to play next track.
        /// </summary>
        static public void GetTimes(audiofiles pAudioFile, 
            out TimeSpan pStartTime, 
            out TimeSpan pMixTime, 
            out TimeSpan pEoP, 
            out TimeSpan pDuration)
        {
            pStartTime = TimeSpan.Zero;
            pMixTime = TimeSpan.Zero;
            pEoP = TimeSpan.Zero;
            pDuration = TimeSpan.Zero;

            IAudioItem wAudioItem = GetAudioItem(pAudioFile);

            // All values are in milliseconds. For example, a duration of 180000 with a mix of
            // -5000 gives a mix time of 2:55, and a fade time of 3000 then gives an end of play of
            // 2:58.
            pDuration = TimeSpan.FromMilliseconds(wAudioItem.duration);
            if (pDuration == TimeSpan.Zero)
            {
                // An unreadable or empty file returns every value as zero.
                return;
            }

            pStartTime = TimeSpan.FromMilliseconds(wAudioItem.autostart);
            //Defined mix. The mix time is relative to the end of the audio track. The mix can be a negative time.
            pMixTime = pDuration.Add(TimeSpan.FromMilliseconds(wAudioItem.mix));

                // Needs a digitalfade on the row; without one this line throws.
                pEoP = pMixTime.Add(TimeSpan.FromMilliseconds(pAudioFile.digitalfade.fadetime));
        }

        /// <summary>
        /// Removes each playlist entry that uses this file, through playlistBE.
        /// </summary>
        public static void RemoveRelations(AlnofenEntities pDc, audiofiles pItem)
        {

            foreach (playlistitems wPlaylistItem in pItem.playlistitems)
            {
                playlistBE.RemovePlaylistItem(pDc, wPlaylistItem);
            }
        }
    }
}
