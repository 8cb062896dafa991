using JalleRio.Alnofen.CarmenSystem.BusinessEntities;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DataModel = global::Alnofen.DataModel;

namespace JalleRio.Alnofen.CarmenSystem.Audio.Player
{
    /// <summary>
    /// Audio file representation.
    /// </summary>
    public class CarmenAudioFile
    {

        /// <summary>
        /// Start at feed/stream etc.
        /// </summary>
        public enum StartSettingsEnum
        {
            /// <summary>
            /// Start at position 0 in audiofile.
            /// </summary>
            StartOnZero,
            /// <summary>
            /// Start at fade in position in item. Overloads every pending trigger and stops playing the current item.
            /// </summary>
            StartOnFadeIn,
            /// <summary>
            /// Start at cuepoint in item. Overloads every pending trigger and stops playing the current item.
            /// </summary>
            StartOnCue,
            /// <summary>
            /// Start at a custom value. It will not stop the current item (if there is one).
            /// </summary>
            StartOnCustomValue
        }

        /// <summary>
        /// How to display the playing time in the UI.
        /// </summary>
        public enum HowDisplayPlayTimeEnum
        {
            /// <summary>
            /// Automatic detection is used. The type of the Item is used to determine how the UI displays its contents.
            /// </summary>
            Automatic,
            /// <summary>
            /// Countdown to the end of the item.
            /// </summary>
            CountdownToEnd,
            /// <summary>
            /// Countdown to mix position.
            /// </summary>
            CountdownToMix,
            /// <summary>
            /// Counting from zero to end of item.
            /// </summary>
            FromZero
        }

        /// <summary>
        /// Extra times position.
        /// </summary>
        public class ExtraTimeDisplayPosition
        {
            /// <summary>
            /// How to count this extra;
            /// </summary>
            public enum CountTypeEnum
            {
                CountToValue
            }
            /// <summary>
            /// If the limited level, the levelContextObject should have a Columns list with 4 string values.
            /// </summary>
            public enum AdvancedLevelTypeEnum
            {
                /// <summary>
                /// Fills the limited level with all the Columns on the first element.
                /// </summary>
                FillFull,
                /// <summary>
                /// Fills the limited level with each value in element 1, 2, 3 and 4 respectively
                /// </summary>
                FillEmpty
            }

            /// <summary>
            /// How to count.
            /// </summary>
            public CountTypeEnum CountType;
            /// <summary>
            /// If there is limited level displayed, how to fill it.
            /// </summary>
            public AdvancedLevelTypeEnum AdvancedLevelType;
            /// <summary>
            /// Time to count from the position.
            /// </summary>
            public TimeSpan ValueOfPosition;
            /// <summary>
            /// Start counting at this position.
            /// </summary>
            public TimeSpan StartFromPosition;
            /// <summary>
            /// If it should keep its status after end counting reached by returnig to the start.
            /// </summary>
            public bool KeepStatusAfterEndCounting;
        }

        /// <summary>
        /// Volume setting on an item.
        /// </summary>
        public struct Volume
        {
            /// <summary>
            /// Identifier of this volume.
            /// </summary>
            public int id;
            /// <summary>
            /// Volume to start from.
            /// </summary>
            public int? StartVolume;
            /// <summary>
            /// Volume to slide to.
            /// </summary>
            public int VolumeTarget;
            /// <summary>
            /// Start of the slide, counted from the end.
            /// </summary>
            public int? StartSlideTimeFromEnd;
            /// <summary>
            /// Start of the slide, counted from the begin.
            /// </summary>
            public int? StartSlideTimeFromBegin;
            /// <summary>
            /// Duration of the slide.
            /// </summary>
            public int SlideDuration;
            /// <summary>
            /// True while sliding.
            /// </summary>
            public bool BusySliding { get; set; }
        }

        /// <summary>
        /// What to do after the item ends.
        /// </summary>
        public enum AfterEndPlayingActionEnum
        {
            /// <summary>
            /// Stop and keep still there.
            /// </summary>
            StopOnEnd,
            /// <summary>
            /// Seek to the start of the file and wait there.
            /// </summary>
            SeekToBeginFile,
            /// <summary>
            /// Seek to the CUE position value and wait there.
            /// </summary>
            SeekToBeginStartPosition
        }

        /// <summary>
        /// This sets the end of file, where the endposition of the file is located.
        /// </summary>
        public enum EndPositionEnum
        {
            /// <summary>
            /// Fades out at the MIX time.
            /// </summary>
            FadeOutEnd,
            /// <summary>
            /// Plays until the end of the file.
            /// </summary>
            EndOfFile
        }

        /// <summary>
        /// Source for the audiofile.
        /// </summary>
        public enum PlaySourceItemEnum
        {
            /// <summary>
            /// A regular audiofile is played.
            /// </summary>
            Audiofile,
            /// <summary>
            /// An inputdevice.
            /// </summary>
            InputDevice,
            /// <summary>
            /// A stream.
            /// </summary>
            Stream
        }




        /// <summary>
        /// Set the Mix/OnAir time always, also when there is a timetrigger to be never executed automaticly.
        /// </summary>
        public bool TriggerMixAlwaysWhenFadeOutIsDone { get; private set; }

        /// <summary>
        /// Use this swith to set how this file will be loaded.
        /// </summary>
        public StartSettingsEnum StartSetting { get; set; }

        /// <summary>
        /// Tell the CarmenAudioFile what to do after the item has played until the end.
        /// </summary>
        public AfterEndPlayingActionEnum AfterEndPlaying { get; set; }

        /// <summary>
        /// Keeps if we should use extra file (outro) length, to fadeout end when playing to end. Normally outro files did not contain mix times etc.
        /// </summary>
        public EndPositionEnum PlayToEnd { get; private set; }


        /// <summary>
        /// The way the remaining time is displayed in the UI.
        /// </summary>
        public HowDisplayPlayTimeEnum HowDisplayPlayTime { get; set; }
        /// <summary>
        /// Returns ID of this item.
        /// </summary>
        public Guid ID { get; private set; }
        /// <summary>
        /// Returns cue time.
        /// </summary>
        public int Cue { get; private set; }
        /// <summary>
        /// Returns mix time.
        /// </summary>
        public int Mix { get; private set; }
        /// <summary>
        /// Sets the mix time.
        /// </summary>
        /// <param name="Mix"></param>
        public void SetMix(int Mix)
        {
            // Unlike the constructors and the update methods, this stores the value as given,
            // without turning it negative.
            this.Mix = Mix;
        }
        /// <summary>
        /// Returns fade in start time.
        /// </summary>
        public int FadeIn { get; private set; }
        /// <summary>
        /// Returns fade in length.
        /// </summary>
        public int FadeInLength { get; private set; }
        /// <summary>
        /// Returns fade out start time.
        /// </summary>
        public int FadeOut { get; private set; }
        /// <summary>
        /// Item is looping.
        /// </summary>
        public bool InLoop { get; set; }
        /// <summary>
        /// Source of a file. This can be a file, or a feed/satelite etc.
        /// </summary>
        public PlaySourceItemEnum PlaySource { get; set; }
        /// <summary>
        /// Returns fade out length.
        /// </summary>
        public int FadeOutLength { get; private set; }
        /// <summary>
        /// Returns the Carmen audio item.
        /// </summary>
        public DataModel.Interfaces.IAudioItem AudioItem { get; private set; }

        /// <summary>
        /// Returns the earliest serverplaylist data of this item.
        /// </summary>
        public Modules.Server2.Data.serverplaylistData ServerplaylistData
        {
            get
            {
                // The earliest entry by DateHourPlaylist is returned, not the first one added,
                // because a ConcurrentBag keeps no insertion order. A snapshot is taken with
                // ToList, so entries added by other threads during sorting are not seen. This
                // returns null when the bag is empty.
                return ServerplaylistDataCollection.Count > 0 ? ServerplaylistDataCollection.ToList().OrderBy(a => a.DateHourPlaylist).First() : null;
            }
        }

        /// <summary>
        /// If batched for the serverplaylist for example, it could be more than 1.
        /// </summary>
        public ConcurrentBag<Modules.Server2.Data.serverplaylistData> ServerplaylistDataCollection { get; set; }

        /// <summary>
        /// Returns maximum volume.
        /// </summary>
        public int VolumeMaximum { get; private set; }
        /// <summary>
        /// Returns audio file.
        /// </summary>
        public FileInfo AudioFile { get; private set; }


        /// <summary>
        /// Enable or disable fadein
        /// </summary>
        public bool FadeInOutEnabled { get; set; }
        /// <summary>
        /// Enabled disable fadeout.
        /// </summary>
        public bool FadeOutEnabled { get; set; }
        /// <summary>
        /// Returns path to peak file.
        /// </summary>
        public string PeakFile { get; set; }


        /// <summary>
        /// Keeps a inputdevice feed, for example if the source is an input device.
        /// </summary>
        public DataModel.feeds FeedPlay { get; set; }

        internal AudioInfo AudioInfo { get; set; }

        /// <summary>
        /// Sets the server playlist data data. This is used in Automaat and Vaste Feed when the item is already fully playing, like after seeking.
        /// In those cases we should only update the playlist data with correct time and not set the item GetCarmenAudioFile and GetCarmenAudioPlayerRelated proeprties.
        /// </summary>
        /// <param name="pServerPlaylistData"></param>
        public void SetServerplaylistDataForFeed(Modules.Server2.Data.serverplaylistData pServerPlaylistData)
        {
            // The FileInfo constructor never creates the bag, so it is created here on first use.
            if (ServerplaylistDataCollection == null)
                ServerplaylistDataCollection = new ConcurrentBag<Modules.Server2.Data.serverplaylistData>();
            if (pServerPlaylistData == null)
            {
                // Clear the caller relations. Makes unloading better.
                foreach (var serverItem in ServerplaylistDataCollection)
                {
                    serverItem.GetCarmenAudioFile = null;
                    serverItem.GetCarmenAudioPlayerRelated = null;
                }
                // A ConcurrentBag has no Clear on this framework, so entries are taken one by one
                // until it is empty. The links on the entries are cleared first so that no entry
                // still points at this file after removal.
                while (!ServerplaylistDataCollection.IsEmpty)
                {
                    Modules.Server2.Data.serverplaylistData a;
                    ServerplaylistDataCollection.TryTake(out a);
                }
            }
            else
            {
                // Add it.
                ServerplaylistDataCollection.Add(pServerPlaylistData);
                pServerPlaylistData.GetCarmenAudioFile = this;
                // FeedPlay must be set here, and exactly one Feed player with the same feed number
                // must exist; First throws when none matches.
                pServerPlaylistData.GetCarmenAudioPlayerRelated = Modules.Server2.Data.ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == Modules.Server2.Data.PlayerTypeEnum.Feed && a.PlayerId == FeedPlay.feednumber).First();
            }
        }

        /// <summary>
        /// Creates a new CarmenAudioFile object. Containing the db audioitem values such as cue, mix, fadein, fadeout, intro, outro.
        /// </summary>
        /// <param name="pAudioItem">App.CarmenDb.audioitems</param>
        /// <param name="maxVolume">The maximum volume level.</param>
        /// <param name="StartSetting">How to start.</param>
        public CarmenAudioFile(DataModel.Interfaces.IAudioItem pAudioItem, int? maxVolume = null, StartSettingsEnum StartSetting = StartSettingsEnum.StartOnCue)
        {
            ServerplaylistDataCollection = new ConcurrentBag<Modules.Server2.Data.serverplaylistData>();
            // Fade values are zero because the audio item only supplies cue and mix. After the
            // end, the player seeks back to the cue.
            InitCarmenAudioFile(pAudioItem, AudioItemBE.GetFullAudioFileAsFileinfo(pAudioItem), pAudioItem.cue, pAudioItem.mix, 0, 0, 0, 0, AfterEndPlayingActionEnum.SeekToBeginStartPosition, StartSetting, EndPositionEnum.EndOfFile);
            if (maxVolume.HasValue)
                VolumeMaximum = maxVolume.Value;
        }

        /// <summary>
        /// Creates a new CarmenAudioFile object.
        /// </summary>
        /// <param name="pServerPlaylistData">Carmen serverplaylist data item.</param>
        public CarmenAudioFile(Modules.Server2.Data.serverplaylistData pServerPlaylistData, CarmenAudioPlayer pCap)
        {

            ServerplaylistDataCollection = new ConcurrentBag<Modules.Server2.Data.serverplaylistData>();
            // Playlist times are TimeSpans cut to whole milliseconds. An Automaat player fades out
            // at mix, and other players play to the end of the file.
            InitCarmenAudioFile(pServerPlaylistData.AudioItem, AudioItemBE.GetFullAudioFileAsFileinfo(pServerPlaylistData.AudioItem), (int)pServerPlaylistData.Autostart.TotalMilliseconds, (int)pServerPlaylistData.Mix.TotalMilliseconds, (int)pServerPlaylistData.FadeInStart.TotalMilliseconds, (int)pServerPlaylistData.FadeInLength.TotalMilliseconds, (int)pServerPlaylistData.FadeOutStart.TotalMilliseconds, (int)pServerPlaylistData.FadeOutLength.TotalMilliseconds, AfterEndPlayingActionEnum.StopOnEnd, StartSettingsEnum.StartOnCue, pCap.PlayerType == Modules.Server2.Data.PlayerTypeEnum.AutomaatPlayer ? EndPositionEnum.FadeOutEnd : EndPositionEnum.EndOfFile); // Some end defaults.
            ServerplaylistDataCollection.Add(pServerPlaylistData); // Add in bag. There could be more than 1 playlist item for batched playlist items.
            // The bag holds only the entry just added, so ServerplaylistData returns that same
            // entry here.
            ServerplaylistData.GetCarmenAudioFile = this;
            ServerplaylistData.GetCarmenAudioPlayerRelated = pCap;
            // Only the playlist constructor sets this to true; the other constructors leave it
            // false.
            TriggerMixAlwaysWhenFadeOutIsDone = true;
            if (pServerPlaylistData.IsVoicetrack)
            {
                // The voicetrack output device is only set for Automaat and VasteFeed players;
                // other player types keep AudioDevice null.
                if(pCap.PlayerType == Modules.Server2.Data.PlayerTypeEnum.AutomaatPlayer || pCap.PlayerType == Modules.Server2.Data.PlayerTypeEnum.VasteFeed)
                AudioDevice = Configuration.GeneralConfiguration.Default.GeneralSection.AudioDeviceOutputVoicetracks;
            }
        }

        /// <summary>
        /// Creates a new CarmenAudioFile object.
        /// </summary>
        /// <param name="pAudioFile"></param>
        public CarmenAudioFile(FileInfo pAudioFile)
        {
            // A bare file has no cue, mix or fade data, so it uses cue 0, mix -1 and fade out -1,
            // starts at zero and seeks back to the file start after the end.
            // ServerplaylistDataCollection and AudioItem stay null in this case.
            InitCarmenAudioFile(null, pAudioFile, 0, -1, 0, 0, -1, 0, AfterEndPlayingActionEnum.SeekToBeginFile,StartSettingsEnum.StartOnZero, EndPositionEnum.EndOfFile);
        }
        private void InitCarmenAudioFile(DataModel.Interfaces.IAudioItem pAudioItem, FileInfo pFilename, int pCuePosition, int pMixPosition, int pFadeIn, int pFadeInLength, int pFadeOut, int pFadeOutLength, AfterEndPlayingActionEnum pAfterEndPlayingActionEnum, StartSettingsEnum StartSetting, EndPositionEnum PlayEnd)
        {
            AudioFile = pFilename;
            AfterEndPlaying = pAfterEndPlayingActionEnum;
            Cue = pCuePosition;
            // Mix is kept as a non-positive offset: a positive input such as 4500 is stored as
            // -4500, while 0 and negative values pass through unchanged, so -1 from the FileInfo
            // constructor stays -1.
            Mix = pMixPosition > 0 ? 0 - pMixPosition : pMixPosition; //The mix position can only stay negative. Carmen stores it like that, so we need to make it negative value here.
            FadeIn = pFadeIn;
            FadeInLength = pFadeInLength;
            FadeOutEnabled = true;
            FadeOut = pFadeOut;
            FadeOutLength = pFadeOutLength;
            FadeInOutEnabled = true;
            AudioItem = pAudioItem;
            PlayToEnd = PlayEnd;
            //if externe omroepen file --> inputdevice..
            if (pAudioItem != null && pAudioItem.TypeAudioItem == DataModel.TypeAudioItemsEnum.Input)
                {
                PlaySource = PlaySourceItemEnum.InputDevice;
                HowDisplayPlayTime = HowDisplayPlayTimeEnum.FromZero;
            }
            else if (pAudioItem != null && pAudioItem.TypeAudioItem == DataModel.TypeAudioItemsEnum.Stream)
            {
                PlaySource = PlaySourceItemEnum.Stream;
                HowDisplayPlayTime = HowDisplayPlayTimeEnum.FromZero;
            }
            else
            {
                PlaySource = PlaySourceItemEnum.Audiofile;
            }
            // The configured volume is set on every init, so the maxVolume argument of the
            // audio-item constructor has to be applied after InitCarmenAudioFile to take effect.
            VolumeMaximum = Configuration.GeneralConfiguration.Default.GeneralSection.AudiofilesVolume;
            // An item without an audio item gets a new Guid, so two objects made from the same
            // file get different IDs.
            ID = pAudioItem != null ? pAudioItem.id : Guid.NewGuid(); // We need a valid ID. We can not use the file itself, since we could have objects without a file. Guid is our best choice.
            this.StartSetting = StartSetting;

            if (PlaySource == PlaySourceItemEnum.InputDevice)
            {
                // Set the standard values of the Feed.
                FeedPlay = pAudioItem as DataModel.feeds;
                // FeedPlay is only non-null when the audio item is a feeds instance; any other
                // Input-typed item makes this line throw. The feed volume replaces the configured
                // volume set just above, so the order of these two assignments matters.
                VolumeMaximum = FeedPlay.volume;
            }

            // Default time displays for additional times.
            GetExtraTimes = new Dictionary<string, List<ExtraTimeDisplayPosition>>();
            // Extra times are only filled when there is an audio item; otherwise the dictionary
            // stays empty but is never null.
            if (pAudioItem != null)
            {
                // Some defaults.
                var itemA = new ExtraTimeDisplayPosition() { AdvancedLevelType = ExtraTimeDisplayPosition.AdvancedLevelTypeEnum.FillFull, CountType = ExtraTimeDisplayPosition.CountTypeEnum.CountToValue, StartFromPosition = TimeSpan.Zero, ValueOfPosition = TimeSpan.FromMilliseconds(pAudioItem.intro), KeepStatusAfterEndCounting = false };
                // The second extra time counts toward duration plus outro and starts showing 30
                // seconds before it; with duration 180000 and outro 5000 it runs from 155000 ms to
                // 185000 ms. With a total under 30 seconds the start position is negative.
                var itemB = new ExtraTimeDisplayPosition() { AdvancedLevelType = ExtraTimeDisplayPosition.AdvancedLevelTypeEnum.FillEmpty, CountType = ExtraTimeDisplayPosition.CountTypeEnum.CountToValue, ValueOfPosition = TimeSpan.FromMilliseconds(pAudioItem.duration + pAudioItem.outtro), StartFromPosition = TimeSpan.FromMilliseconds(pAudioItem.duration + pAudioItem.outtro) - TimeSpan.FromSeconds(30), KeepStatusAfterEndCounting = true };
                GetExtraTimes.Add("introandouttro", new List<ExtraTimeDisplayPosition>() { itemA, itemB });
            }

            Volumes = new List<Volume>();
        }

        /// <summary>
        /// Update mix and fade in/out/enabled.
        /// </summary>
        /// <param name="Mix"></param>
        /// <param name="FadeInStart"></param>
        /// <param name="FadeInLength"></param>
        /// <param name="FadeOutStart"></param>
        /// <param name="FadeOutLength"></param>
        /// <param name="Cue"></param>
        public void UpdateMixAndFade(double Mix, double FadeInStart, double FadeInLength, double FadeOutStart, double FadeOutLength, double Cue)
        {
            // Cue is assigned twice; the last assignment wins, so Cue always ends up as the Cue
            // argument and FadeInStart only reaches FadeIn.
            this.Cue = (int)FadeInStart;
            // The same sign rule as in InitCarmenAudioFile applies, so a positive mix of 3200.7
            // becomes -3200; the cast to int drops the fraction toward zero.
            this.Mix = (int)(Mix > 0 ? 0 - Mix : Mix);
            FadeIn = (int)(FadeInStart);
            this.FadeInLength = (int)(FadeInLength);
            FadeOut = (int)(FadeOutStart);
            this.FadeOutLength = (int)(FadeOutLength);
            this.Cue = (int)Cue;
        }

        /// <summary>
        /// Update the AudioItem and apply teh cuepoint data from it.
        /// </summary>
        public void UpdateCueAndMixFromAudioItem()
        {
            Cue = AudioItem.cue;
            // AudioItem is null for items made from a FileInfo, so this throws for them.
            Mix = AudioItem.mix > 0 ? 0 - AudioItem.mix : AudioItem.mix;
        }

        /// <summary>
        /// Unload the relations for clearing the memory.
        /// </summary>
        public void UnloadFromCarmenAudioPlayer()
        {
            // The items stay in the bag; only their back-links are cleared. Nothing is done when
            // ServerplaylistDataCollection is null, as it is for FileInfo-built items that never
            // got playlist data.
            if (ServerplaylistDataCollection == null)
                return;
            foreach (var serverItem in ServerplaylistDataCollection)
                {
                serverItem.GetCarmenAudioPlayerRelated = null;
                serverItem.GetCarmenAudioFile = null;
            }
        }

        /// <summary>
        /// Returns if this file support seeking.
        /// </summary>
        public bool CanSeek
        {
            get
            {
                // Seeking, wave analysis, tempo and repeat are only offered for file sources;
                // input and stream sources report false.
                return this.PlaySource == PlaySourceItemEnum.Audiofile;
            }
        }
        /// <summary>
        /// Returns of this file supports waveanalysis.
        /// </summary>
        public bool CanWaveAnalysis
        {
            get
            {
                return this.PlaySource == PlaySourceItemEnum.Audiofile;
            }
        }
        /// <summary>
        /// Returns if this item can set tempo.
        /// </summary>
        public bool CanSetTempo
        {
            get
            {
                return this.PlaySource == PlaySourceItemEnum.Audiofile;
            }
        }
        /// <summary>
        /// Returns if this item can repeats/loop.
        /// </summary>
        public bool CanRepeat
        {
            get
            {
                return this.PlaySource == PlaySourceItemEnum.Audiofile;
            }
        }

        /// <summary>
        /// For the timer tick. 0 if not loaded. If loaded, 1 is when channel is 0, 2 for player/channel 1 etc.
        /// </summary>
        public short DeckNrLoaded { get;set; }
        /// <summary>
        /// Whether this item is inside its playing range; the player that holds it keeps this up to date.
        /// </summary>
        public CarmenAudioPlayer.PlayingRangeStatus GetThreadStatus { get; internal set; } = new CarmenAudioPlayer.PlayingRangeStatus(false);
        /// <summary>
        /// List of volumes on this item.
        /// </summary>
        public List<Volume> Volumes { get; set; }

        /// <summary>
        /// Additional times points to have in camera times etc.
        /// </summary>
        public Dictionary<string, List<ExtraTimeDisplayPosition>> GetExtraTimes { get; set; }

        /// <summary>
        /// If a device is set, this item is set to be plahyed out over the selected device.
        /// </summary>
        public string AudioDevice { get; set; }

        /// <summary>
        /// Returns details information about this item.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            try
            {
                if (this.AudioFile != null)
                    return string.Format("CarmenAudioFile: type audiofile, {0}.  Mix: {1}ms",this.AudioFile.FullName,this.Mix);
                else if(this.PlaySource == PlaySourceItemEnum.Stream)
                        return string.Format("CarmenAudioFile: type stream, {0}.", this.AudioItem.streamsurls.Any() ? this.AudioItem.streamsurls.First().url : "(geen url)");
                else
                    return "CarmenAudioFile: type feed";
            }
            catch
            {
                return base.ToString();
            }
        }
    }

}
