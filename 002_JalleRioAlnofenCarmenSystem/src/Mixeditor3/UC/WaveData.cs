/*
 * Holds the state of one wave in the editor: file references, cue times, fade points, timeline
 * position, display bitmaps and rectangles, player handle and load status. Fade-in is kept as a
 * start offset and a length in milliseconds from the start of the sound. The fade-out start is
 * kept as an offset from SoundDuration, so it moves whenever the duration changes. The TimeSpan
 * properties convert between these stored integers and absolute positions. Reset closes the
 * player's sound, clears the data and calls ResetGraphics to free the images. WaveSelection
 * separately holds a begin/end range.
 */
using AudioDjStudioApi;
using JalleRio.Alnofen.CarmenSystem.Mixeditor3.Data;
using JalleRio.Alnofen.CarmenSystem.Win32;
using System;
using System.Drawing;
using System.IO;

namespace JalleRio.Alnofen.CarmenSystem.Mixeditor3.UC
{
    public class WaveData
    {


        //Fade in/out parameters

        int _fadeinstartms;
        int _fadeinlengthms;
        /// <summary>
        /// Unlike the fade-in start, this is an offset from SoundDuration, normally negative, and
        /// not from zero.
        /// </summary>
        int _fadeoutstartms;
        int _fadeoutlengthms;

        public bool FadeDataChanged { get; set; }
        public bool WavePositionChanged { get; set; }


        public int FadeInStartMs
        {
            get { return _fadeinstartms; }
            set { _fadeinstartms = value; }
        }

        public TimeSpan FadeInStartPosition
        {
            get { return TimeSpan.FromMilliseconds(_fadeinstartms); }
            // The old end is read before the start changes, so the end stays fixed and the length
            // absorbs the move. For example, start 1000 with length 2000 ends at 3000; setting the
            // start to 1500 gives length 1500. Sub-millisecond parts are truncated.
            set
            {
                var end = FadeInEndPosition;
                _fadeinstartms = (int)(value.TotalMilliseconds);
                _fadeinlengthms = (int)(end - FadeInStartPosition).TotalMilliseconds;
            }
        }

        public int FadeInLengthMs
        {
            get { return _fadeinlengthms; }
            set { _fadeinlengthms = value; }
        }

        public TimeSpan FadeInEndPosition
        {
            get { return FadeInStartPosition + TimeSpan.FromMilliseconds(_fadeinlengthms); }
            // Only the length changes and the start stays put; an end before the start gives a
            // negative length.
            set { _fadeinlengthms = (int)(value - FadeInStartPosition).TotalMilliseconds; }
        }

        public int FadeOutStartMs
        {
            get { return _fadeoutstartms; }
            set { _fadeoutstartms = value; }
        }


        public TimeSpan FadeOutStartPosition
        {
            // Example: SoundDuration 180 s with offset -5000 ms gives a fade-out start at 175 s.
            get { return SoundDuration + TimeSpan.FromMilliseconds(_fadeoutstartms); }
            set
            {
                int endms;
                // Negating (SoundDuration - value) gives value - SoundDuration, which turns the
                // absolute position back into an offset from the end of the sound.
                endms = (int)(SoundDuration - value).Negate().TotalMilliseconds;
                // The length is reduced by the distance the start moved, so the fade-out end stays
                // fixed. For example, with duration 180 s, offset -5000 and length 3000, the end
                // is at 178 s. Setting the start to 176 s gives endms -4000 and length 2000, and
                // the end is still at 178 s.
                _fadeoutlengthms = _fadeoutlengthms - (endms - _fadeoutstartms);
                _fadeoutstartms = endms;
            }
        }

        public int FadeOutLengthMs
        {
            get { return _fadeoutlengthms; }
            set { _fadeoutlengthms = value; }
        }

        public TimeSpan FadeOutEndPosition
        {
            get { return FadeOutStartPosition + TimeSpan.FromMilliseconds(_fadeoutlengthms); }
            set { _fadeoutlengthms = (int)(value - FadeOutStartPosition).TotalMilliseconds; }
        }

        public TimeSpan Mixtime { get; set; }
        public TimeSpan? Outro { get; set; }
        public TimeSpan? VoicetrackIntro { get; set; }


        public string TextToShow;
        public bool TextIsError;
        public Rectangle FadeInStartRectangleDisplay;
        public Rectangle FadeInEndRectangeDisplay;
        public Rectangle FadeOutStartRectangleDisplay;
        public Rectangle FadeOutEndRectangeDisplay;

        public FileInfo Audiofile;
        public FileInfo PeakFile;
        public AudioSourceData AudioSource;

        private TimeSpan _soundduration = TimeSpan.Zero;

        /// <summary>
        /// Changing this shifts FadeOutStartPosition and FadeOutEndPosition, because the fade-out
        /// offset is stored relative to it.
        /// </summary>
        public TimeSpan SoundDuration
        {
            get { return _soundduration; }
            set { _soundduration = value; }
        }

        //Ophaal en weergavegegeven
        public short AnalysePercentage;

        //Afbeeldingen
        public IntPtr PointerToImage;
        public Bitmap BitmapOfWave;
        public Bitmap BitmapOfNoWave;
        public Color BackgroundColor;
        public Rectangle RectangleOfWave;
        public Rectangle RectangleOfNoWave;

        //Tijden
        public TimeSpan CurrentTimePosOnTimeline;
        public TimeSpan DisplayStartTime;
        public TimeSpan DisplayEndTime;

        //Markeer de flag als de image wat breed is t.o.v. de weergave
        public bool waveOutsideScreen;

        public bool AudioFileFound;

        //Status
        public WaveDataStatusEnum Status;

        //Audio
        public AudioDjStudioApiObj AudioDJControl { get; set; }
        public short AudioDJPlayerNumber { get; set; }

        // Player
        public short PlayVolume;
        public bool IsPlaying;

        //ivm analyse
        public bool WavePeakDataFound { get; set; }
        public bool LoadingAndInitDone;

        public TimeSpan EndTimePosOnTimeline
        {
            get { return this.CurrentTimePosOnTimeline.Add(this.SoundDuration); }
        }

        public bool IsSoundDurationZero
        {
            // Because the end is the timeline position plus SoundDuration, this is true exactly
            // when SoundDuration is zero.
            get { return (EndTimePosOnTimeline - CurrentTimePosOnTimeline) == TimeSpan.Zero; }
        }


        /// <summary>
        /// Releases the GDI handle with DeleteObject and disposes both bitmaps, nulling each one so
        /// a repeated call does nothing.
        /// </summary>
        public void ResetGraphics()
        {
            if (this.PointerToImage != IntPtr.Zero)
            {
                Win32.Win32API.DeleteObject(this.PointerToImage);
                this.PointerToImage = IntPtr.Zero;
            }

            if (this.BitmapOfWave != null)
            {
                this.BitmapOfWave.Dispose();
                this.BitmapOfWave = null;
            }

            if (this.BitmapOfNoWave != null)
            {
                this.BitmapOfNoWave.Dispose();
                this.BitmapOfNoWave = null;
            }

        }

        public void Reset()
        {
            // The player's sound is closed only when a control is attached, using the stored
            // player number.
            if (AudioDJControl != null)
            {
                //AudioDJ freeren
                this.AudioDJControl.CloseSound(this.AudioDJPlayerNumber);
            }

            //Data
            this.Audiofile = null;
            this.Audiofile = null;
            this.PeakFile = null;
            this.AudioSource = null;
            this.SoundDuration = TimeSpan.Zero;
            this.TextToShow = null;
            this.TextIsError = false;
            this.CurrentTimePosOnTimeline = TimeSpan.Zero;
            this.DisplayStartTime = TimeSpan.Zero;
            this.DisplayEndTime = TimeSpan.Zero;


            this.AnalysePercentage = 0;

            // The raw millisecond properties are used here because the TimeSpan setters derive
            // values from the other fade fields and from SoundDuration.
            this.FadeInStartMs = 0;
            this.FadeInLengthMs = 0;


            this.FadeOutStartMs = 0;
            this.FadeOutLengthMs = 0;



            //Grafische
            this.ResetGraphics();

            //Helemaal weg
            this.Status = WaveDataStatusEnum.NotLoaded;
            this.LoadingAndInitDone = false;
        }


        public enum WaveDataStatusEnum
        {
            NotLoaded, ReadyToLoad, BusyLoading, IsInError, ReadyButNotAnalysis, BusyAnalysis, Ready
        }

        /// <summary>
        /// This reads AudioSource directly, so it throws NullReferenceException after Reset or
        /// before a source is set.
        /// </summary>
        public MixObjects GetMixObjects => this.AudioSource.RelatedMixObject;

        public enum FadeTypeEnum
        {
            FadeIn, FadeOut
        }
    }
    /// <summary>
    /// Holds a time range; nothing requires SelectionBegin to be before SelectionEnd.
    /// </summary>
    public class WaveSelection
    {
        public TimeSpan SelectionBegin { get; set; }
        public TimeSpan SelectionEnd { get; set; }
        public bool BusySelection { get; set; }


        /// <summary>
        /// Counts as a selection only when the two ends are more than 200 ms apart in either order.
        /// Begin 1000 with end 1150 gives false; begin 1500 with end 1000 gives true.
        /// </summary>
        public bool WaveSelected => Math.Abs((SelectionBegin - SelectionEnd).TotalMilliseconds)> 200;
        

    }


}
