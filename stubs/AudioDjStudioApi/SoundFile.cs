// Stand-in for the playback engine AudioDjStudioApi: what it reads of a sound file, through TagLib.
using System;
using System.IO;

namespace AudioDjStudioApi
{
    /// <summary>
    /// Format and tags of a loaded sound.
    /// </summary>
    public class SoundInfo2
    {
        public enumFileTypes nFileType;
        public uint nMP3StreamTypeBitRate;
        public string strMP3Tag1Artist = string.Empty;
        public string strMP3Tag1Title = string.Empty;
        public string strMP3Tag1GenreCode = string.Empty;
        public string strMP3Tag1GenreString = string.Empty;
        public string strMP3Tag1Year = string.Empty;
    }

    internal static class SoundFile
    {
        /// <summary>
        /// The duration of the file in milliseconds, or -1 when it is missing or not a sound file.
        /// </summary>
        public static int Duration(string pFile)
        {
            try
            {
                using (var file = TagLib.File.Create(pFile))
                    return (int)file.Properties.Duration.TotalMilliseconds;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        public static SoundInfo2 Info(string pFile)
        {
            var info = new SoundInfo2();
            try
            {
                using (var file = TagLib.File.Create(pFile))
                {
                    string ext = Path.GetExtension(pFile).ToLowerInvariant();
                    info.nFileType = ext == ".mp3" ? enumFileTypes.EFTMP3 : ext == ".wav" ? enumFileTypes.EFTWAV : ext == ".ogg" ? enumFileTypes.EFTOGG : enumFileTypes.EFTOTHER;
                    info.nMP3StreamTypeBitRate = (uint)Math.Max(0, file.Properties.AudioBitrate);
                    info.strMP3Tag1Artist = file.Tag.FirstPerformer ?? string.Empty;
                    info.strMP3Tag1Title = file.Tag.Title ?? string.Empty;
                    info.strMP3Tag1GenreString = file.Tag.FirstGenre ?? string.Empty;
                    info.strMP3Tag1Year = file.Tag.Year > 0 ? file.Tag.Year.ToString() : string.Empty;
                }
            }
            catch (Exception)
            {
                info.nFileType = enumFileTypes.EFTNONE;
            }
            return info;
        }
    }
}
