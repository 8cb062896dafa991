using Alnofen.DataModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using JalleRio.Alnofen.CarmenSystem.Support;
using static JalleRio.Alnofen.CarmenSystem.Support.MMSoftSupport;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace JalleRio.Alnofen.CarmenSystem.Audio.Player
{
    public class DeckData
    {
        public const int TRIGGER_MIXID = 1;
        public const int TIMELINE_HEIGHT_PX = 15;


        public DeckData.RunningActionEnum RunningAction { get; set; }
        public enum RunningActionEnum
        {
            Idle,
            Loading,
            LoadingDone,
            Closing,
            ClosingDone
        }
        public StreamLoadStatus StreamLoadStatus { get; set; }
        


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pAudiodjPlayer"></param>
        public DeckData(short pAudiodjPlayer)
        {
            VolumeChangesDone = new List<int>();

            WaveZoomPercentage = 100;

            AudioDjDecknr = pAudiodjPlayer;

            // Reset clears VolumeChangesDone, so the list must be created before this call or
            // Reset throws on a null list.
            Reset();
        }

        /// <summary>
        /// Load a CarmenAudioFile into this deck
        /// </summary>
        /// <param name="pCarmenAudioFile"></param>
        public void LoadCarmenAudioFile(CarmenAudioFile pCarmenAudioFile)
        {
            // The previous file is unloaded first so it no longer points at this player before the
            // new file replaces it.
            if (CarmenAudioFileLoaded != null)
            {
                CarmenAudioFileLoaded.UnloadFromCarmenAudioPlayer();
            }

            // When the loaded file plays from an input device it stays loaded and the passed file
            // is ignored; only its feed playlist link is cleared.
            if (CarmenAudioFileLoaded == null || CarmenAudioFileLoaded.PlaySource != CarmenAudioFile.PlaySourceItemEnum.InputDevice)
            {
                CarmenAudioFileLoaded = pCarmenAudioFile;
            }
            else
            {
                //For us: Remove serverplaylistdataID from an earlier feed when it was played as a soundDisk   
                CarmenAudioFileLoaded.SetServerplaylistDataForFeed(null);
            }
            // Zoom, wave status and flags are reset on every load, including a null file, so old
            // wave or fade state never carries over to the next sound.
            WaveZoomPercentage = 100;
            // Mark Wave as not available
            WaveStatus = WaveStatusEnum.WaveNotAvailable;
            // Reset all flags etc.
            Reset();
            //Set the file changed marker back to false
            FileIsChanged = false;


            // A null file clears the duration; for any other file SoundDuration keeps its earlier
            // value until the caller sets it.
            if (pCarmenAudioFile == null)
            {
                SoundDuration = 0;
            }
            
        }

        /// <summary>
        /// Reset all Flags to there defaults
        /// </summary>
        public void Reset()
        {
            // Reset leaves the loaded file, SoundDuration, wave data and FileIsChanged unchanged;
            // only the playback flags and the fade state go back to their defaults.
            TriggerMixEventIsRaised = false;
            FadeOutEndDone = false;
            VolumeChangesDone.Clear();
            FadeOutNow = false;
            FadeOutNowStartTime = 0;
            FadeOutNowEndTime = 0;
            IsPlaying = false;
            ErrorInPlaybackCallback = AudioDjStudioApi.enumErrorCodes.NoError;            

            //Running Action
            RunningAction = DeckData.RunningActionEnum.Idle;
        }

        /// <summary>
        /// Get total duration of selected sound in milliseconds
        /// </summary>
        public int SoundDuration { get; set; }
        /// <summary>
        /// This throws when no file is loaded, because CarmenAudioFileLoaded is then null.
        /// </summary>
        public Guid IDAudioFile { get { return CarmenAudioFileLoaded.ID; } }

        
        /// <summary>
        /// Is Event happened from EevntSoundDone?
        /// </summary>
        public bool AudioDJSoundDoneEventRaised { get; set; }




        

        /// <summary>
        /// Wave Status
        /// </summary>
        public WaveStatusEnum WaveStatus { get; set; }
        /// <summary>
        /// Wave data is ready
        /// </summary>
        public enum WaveStatusEnum
        {
            WaveNotAvailable,
            WaveAnalysingBusy,
            WaveAnalysingDoneButError,
            WaveAnalysingDoneAndAvailable
        }
        /// <summary>
        /// Rendering from the WaveStreamer was done but it need a new wave
        /// </summary>
        public bool WaveEventRebuildNewWave { get; set; }
        /// <summary>
        /// Rendering from the WaveStreamer was done but it need to zoom
        /// </summary>
        public bool WaveEventZoomWave { get; set; }

        
        /// <summary>
        /// if from the Wave analyse was an error then a message can be found in here??
        /// </summary>
        public string WaveError { get; set; }
        /// <summary>
        /// Show percentage of the wave loaded
        /// </summary>
        public int WavePercentage { get; set; }
        /// <summary>
        /// For every wave there is a handle
        /// </summary>
        public IntPtr WaveIntPtr { get; set; }
        /// <summary>
        /// from this Bitmap the wave is shown
        /// </summary>
        public Bitmap WaveBitmap { get; set; }
        /// <summary>
        /// Left-Top of the picture
        /// </summary>
        public System.Drawing.Point WavePoint { get; set; }
        /// <summary>
        /// Rectangle of the wave that must be displayed at the picturebox. Starting position definded with WaveStartPos and stop position with WaveStopPos
        /// </summary>
        public Rectangle WaveRectangle { get; set; }
        /// <summary>
        /// Full wave rectangle
        /// </summary>
        public Rectangle WaveFullRectanlge { get; set; }

        //Here the zoomnumbers if zoom => When not . The values are those of WaveRectangle
        public int WaveStartPosZoom { get; set; }
        /// <summary>
        /// When the wave is not zoomed these hold the same values as WaveRectangle.
        /// </summary>
        public int WaveStopPosZoom { get; set; }
        public float WavePixelDurationInMs { get; set; }
        public float WaveCurrentPlayingPosInPx { get; set; }
        /// <summary>
        /// 100 means no zoom; both the constructor and LoadCarmenAudioFile set it back to 100.
        /// </summary>
        public int WaveZoomPercentage { get; set; }

        /// <summary>
        /// Middle position in Bitmap. It is MiddlePos divide by WaveZOOM
        /// </summary>
        public float WaveMiddlePos { get; set; }

        /// <summary>
        /// filename with playerdata
        /// </summary>
        public CarmenAudioFile CarmenAudioFileLoaded { get; private set; }
       
        /// <summary>
        /// For Wavebuild. FadeOutNow => marker when it starts
        /// </summary>
        public bool FadeOutNow { get; set; }
        /// <summary>
        /// Fade-out begin time
        /// </summary>
        public int FadeOutNowStartTime { get; set; }
        /// <summary>
        /// Fade-out Stop time
        /// </summary>
        public int FadeOutNowEndTime { get; set; }
        




        /// <summary>
        /// Loaded for AudioDJ Player nr.
        /// </summary>
        public short AudioDjDecknr { get; private set; }


        /// <summary>
        /// Flag to see if the sound is playing or not
        /// </summary>
        public bool IsPlaying { get; set; }
        
        /// <summary>
        /// Triggermix event is raised during playing this sound
        /// </summary>
        public bool TriggerMixEventIsRaised { get; set; }

        /// <summary>
        /// Fade to min is done during end of song
        /// </summary>
        public bool FadeOutEndDone { get; set; }
        



        /// <summary>
        /// File watcher for this file
        /// </summary>
        public System.IO.FileSystemWatcher FileWatcher { get; set; }
        /// <summary>
        /// File is watched and has been changed
        /// </summary>
        public bool FileIsChanged { get; set; }
        






        /// <summary>
        /// Task cancellation for estimate BPM. If a new task is started, the running task is first canceled
        /// </summary>
        public System.Threading.CancellationTokenSource TaskRequestBpmCancelToken { get; set; }





        /// <summary>
        /// List of the levels where a volume fade has been done
        /// </summary>
        public List<int> VolumeChangesDone { get; set; }







        /// <summary>
        /// Error that the AudioDJ playback engine DLL sends. If this is not <see cref="AudioDjStudioApi.enumErrorCodes.NoError"/> then the status sign of the file will monitor the error
        /// </summary>
        public AudioDjStudioApi.enumErrorCodes ErrorInPlaybackCallback { get; set; }

    }
}
