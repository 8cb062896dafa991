using System;
using System.IO;
using System.Linq;
using Alnofen.DataModel;

namespace JalleRio.Alnofen.CarmenSystem.Audio.Player
{
    public class AudioInfo
    {
        private FileInfo _fileinfo;
        private AudioDjStudioApi.SoundInfo2 _audiodjsoundinfo;
        private Bitrate _bitrate;
        private string _artist;
        private string _title;
        private YearID _year;
        private GenreID _genreid;
        private int _soundduration;

        /// <summary>
        /// Constructor without soundinfo
        /// </summary>
        /// <param name="pFullFilename"></param>
        /// <param name="pSoundDuration"></param>
        public AudioInfo(FileInfo pFullFilename, int pSoundDuration)
        {
            _fileinfo = pFullFilename;
            _soundduration = pSoundDuration;
        }

        /// <summary>
        /// Constructor with sound info
        /// </summary>
        /// <param name="pFullFilename"></param>
        /// <param name="pSoundDuration"></param>
        /// <param name="pSoundInfo"></param>
        public AudioInfo(FileInfo pFullFilename, int pSoundDuration, AudioDjStudioApi.SoundInfo2 pSoundInfo)
        {
            _fileinfo = pFullFilename;
            _soundduration = pSoundDuration;
            SetSoundInfo(pSoundInfo);
        }

        /// <summary>
        /// Constructor with error information
        /// </summary>
        /// <param name="pError"></param>
        public AudioInfo(string pError)
        {
            this.ErrorMessage = pError;
        }

        /// <summary>
        /// Constructor from feed
        /// </summary>
        /// <param name="pFeed"></param>
        public AudioInfo(feeds pFeed)
        {
            _title = pFeed.ToString();
            // A feed has no known length, so its duration is -1 and SoundDurationTs gives minus
            // one millisecond.
            _soundduration = -1;
            // This is set to true even though no SoundInfo was read, so a feed is handled the same
            // way as a file whose data came from SoundInfo.
            DataLoadedFromSoundInfo = true;
        }

        /// <summary>
        /// set SoundInfo
        /// </summary>
        /// <param name="SoundInfo"></param>
        public void SetSoundInfo(AudioDjStudioApi.SoundInfo2 SoundInfo)
        {
            _audiodjsoundinfo = SoundInfo;
            // Only MP3 and unknown file types fill in these fields; for any other type, bitrate,
            // artist, title, year and genre keep their earlier values, which may be null.
            if (SoundInfo.nFileType == AudioDjStudioApi.enumFileTypes.EFTMP3)
            {
                _bitrate = new Bitrate();
                _bitrate.SetBitrate(SoundInfo.nMP3StreamTypeBitRate);
                _artist = SoundInfo.strMP3Tag1Artist;
                _title = SoundInfo.strMP3Tag1Title;
                _year = new YearID();
                Int16 year = 0;

                // A year that does not parse leaves 0, which YearID treats as not available.
                Int16.TryParse(SoundInfo.strMP3Tag1Year, out year);

                _year.Year = year;

                _genreid = new GenreID();
                _genreid.SetValues(SoundInfo.strMP3Tag1GenreCode, SoundInfo.strMP3Tag1GenreString);
            }
            if (SoundInfo.nFileType == AudioDjStudioApi.enumFileTypes.EFTNONE)
            {
                // An unknown file type still gets empty Bitrate, GenreID and YearID objects, so
                // the getters return objects instead of null.
                _artist = null;
                _bitrate = new Bitrate();
                _bitrate.SetBitrate(0);
                _genreid = new GenreID();
                _title = null;
                _year = new YearID();
            }
            DataLoadedFromSoundInfo = true;
        }

        /// <summary>
        /// get artist and title by filename
        /// </summary>
        /// <param name="SeperatedCharacter"></param>
        private void GetArtistTitleFromFilename(string pFilenameWithoutExtension, char pSeperatedCharacter)
        {
            string[] strings = pFilenameWithoutExtension.Split(pSeperatedCharacter);
            // The split needs at least two parts; with fewer, artist and title keep their earlier
            // values. Example: "A - B - C" split on '-' gives artist "A" and title "B", and the
            // rest is dropped.
            if (strings.Length >= 2)
            {
                _artist = strings[0].Trim();
                _title = strings[1].Trim();
            }
        }


        /// <summary>
        /// Get bitrate
        /// </summary>
        /// <returns></returns>
        public Bitrate GetBitrate()
        {
            return _bitrate;
        }

        /// <summary>
        /// Get artist by filename
        /// </summary>
        /// <param name="pSeperatedCharacterBetweenArtistAndTitle"></param>
        /// <returns></returns>
        public string GetArtistByFilename(char pSeperatedCharacterBetweenArtistAndTitle)
        {
            // This overwrites _artist and _title from the file name, even when they were set from
            // tag data. It throws when there is no file info, as with the feed and error
            // constructors.
            GetArtistTitleFromFilename(Path.GetFileNameWithoutExtension(_fileinfo.Name), pSeperatedCharacterBetweenArtistAndTitle);
            return _artist;
        }

        /// <summary>
        /// Get artist by MP3 info
        /// </summary>
        /// <returns></returns>
        public string GetArtistByMP3ID()
        {
            // This reads the stored SoundInfo even when none was given; the fields are then the
            // struct's defaults.
            return _audiodjsoundinfo.strMP3Tag1Artist;
        }

        /// <summary>
        /// Get title by filename
        /// </summary>
        /// <param name="pSeperatedCharacterBetweenArtistAndTitle"></param>
        /// <returns></returns>
        public string GetTitleByFilename(char pSeperatedCharacterBetweenArtistAndTitle)
        {
            GetArtistTitleFromFilename(Path.GetFileNameWithoutExtension(_fileinfo.Name), pSeperatedCharacterBetweenArtistAndTitle);
            return _title;
        }
        
        /// <summary>
        /// Get title by MP3 data 
        /// </summary>
        /// <returns></returns>
        public string GetTitleByMP3ID()
        {
            return _audiodjsoundinfo.strMP3Tag1Title;
        }

        /// <summary>
        /// Get YearId
        /// </summary>
        /// <returns></returns>
        public YearID GetYearID()
        {
            return _year;
        }
        
        /// <summary>
        /// Get Genre ID
        /// </summary>
        /// <returns></returns>
        public GenreID GetGenreID()
        {
            return _genreid;
        }
        
        /// <summary>
        /// Duration of the sound recording => expressed in milliseconds
        /// </summary>
        public int SoundDuration { get { return _soundduration; } }
        
        /// <summary>
        /// Duration of the track => expressed in a timespan
        /// </summary>
        public TimeSpan SoundDurationTs { get { return TimeSpan.FromMilliseconds(_soundduration); } }

        /// <summary>
        /// Fileinfo
        /// </summary>
        public FileInfo AudioFile { get { return _fileinfo; } }

        /// <summary>
        /// With AudioDjStudios Analog method, audio data including artist, title, year, genreid, duration are available. Important for compatibility with older revisions
        /// </summary>
        public bool DataLoadedFromSoundInfo { get; set; }

        /// <summary>
        /// In error situation, this message is set
        /// </summary>
        public string ErrorMessage { get; set; }
        /// <summary>
        /// The status of the file is in error by checking if <see cref="ErrorMessage"/> is not empty
        /// </summary>
        public bool Error
        {
            get
            {
                return !string.IsNullOrEmpty(ErrorMessage);
            }
        }
    }
}
