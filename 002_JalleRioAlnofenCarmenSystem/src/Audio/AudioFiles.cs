/*
 * Static helpers for audio file types: a flag enum mapped to extensions, the open-dialog filter, a
 * cached list of accepted extensions, and a check that splits an audio file path and validates it
 * step by step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using JalleRio.Alnofen.CarmenSystem.BusinessEntities;

namespace JalleRio.Alnofen.CarmenSystem.Audio
{
    public class AudioFiles
    {
        /// <summary>
        /// MP2 is 3, which equals MP3 | Wave, so that combined flag value reads as MP2 in the
        /// switch below.
        /// </summary>
        [Flags]
        public enum AudioTypesEnum
        {
            MP3 = 1,
            Wave = 2,
            MP2 = 3,
        }

        private static string[] _audioFileExtensions = null;

        /// <summary>
        /// Matches exact values only: any value other than 1, 2 or 3 returns null.
        /// </summary>
        public static string GetFileExtensionofTypeAudio(AudioTypesEnum pAudioType)
        {
            switch (pAudioType)
            {
                case AudioTypesEnum.MP3:
                    return ".mp3";
                case AudioTypesEnum.MP2:
                    return ".mp2";
                case AudioTypesEnum.Wave:
                    return ".wav";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Description and pattern pairs separated by '|', with the patterns in each pair separated
        /// by ';', in the form OpenFileDialog.Filter expects; the first pair is the default filter.
        /// </summary>
        public static string AudioOpenFileDialogFilter
        {
            get
            {return "Gesupported audiobestanden|*.mp3;*.mp2;*.wav;*.ogg;*.aiff;*.wma;*.flac;*.aac;*.ac3;*.m4a;*.wv;*.it;*.xm;*.s3m;*.mod;*.mtm;*.mo3|MP3 en MP2 audio (*.mp3;*.mp2)|*.mp3;*.mp2|AAC en MP4 audio (*.aac;*.mp4)|*.aac;*.mp4|WAV audio (*.wav)|*.wav|OGG Vorbis audio (*.ogg)|*.ogg|AIFF audio (*.aiff)|*.aiff|Windows Media audio (*.wma;*.wmv;)|*.wma;*.wmv|AC3 audio (*.ac3)|*.ac3;|ALAC audio (*.m4a)|*.ac3;|FLAC audio (*.flac)|*.flac;|WavPack audio (*.wv)|*.wv;|MOD audio (*.it;*.xm;*.s3m;*.mod;*.mtm;*.mo3)|*.it;*.xm;*.s3m;*.mod;*.mtm;*.mo3|CD tracks (*.cda)|*.cda|Alle bestanden (*.*)|*.*"; }
        }

        /// <summary>
        /// Built once on first access, after which the same array instance is returned to every
        /// caller, so a change to its elements is seen by all later callers.
        /// </summary>
        public static string[] AudioFileExtensions
        {
            get
            {
                if(_audioFileExtensions == null)
                {
                    List<string> vt = new List<string>() { ".mp3", ".mp2", ".wav", ".ogg", ".aiff", ".wma", ".flac", ".aac", ".ac3", ".m4a", ".wv", ".it", ".xm", ".s3m", ".mod", ".mtm", ".mo3" };
                    _audioFileExtensions = vt.ToArray();
                }
                return _audioFileExtensions;
            }
        }

        /// <summary>
        /// The checks run in order and stop at the first failure, with a Dutch message in Error;
        /// all outputs start empty. A path with no disk must start with two directory separators,
        /// as in \\server\share on Windows. A disk without a folder is rejected, and the file must
        /// exist on disk.
        /// </summary>
        public static bool ValidateAudioFile(string AudioFile, out string Disk, out string Path, out string File, out string Error)
        {
            Error = string.Empty;
            Disk = string.Empty;
            Path = string.Empty;
            File = string.Empty;
            if (string.IsNullOrEmpty(AudioFile))
            {
                Error = "Er is geen audiobestand opgegeven.";
                return false;
            }
            
            if (!AudioItemBE.GetEntitiesOfAudioFile(AudioFile,out Disk, out Path, out File))
            {
                Error = "Kan structuur of audiobestand niet begrijpen.";
                return false;
            }

            if (Disk == string.Empty && Path == string.Empty && File == string.Empty)
            {
                Error = "Er is geen audiobestand opgegeven.";
                return false;
            }
           
            if(Disk == string.Empty) 
            {
                if(!(Path.StartsWith(System.IO.Path.DirectorySeparatorChar.ToString() + System.IO.Path.DirectorySeparatorChar.ToString())))
                {Error = "Geen disk of UNC-pad is niet correct.";return false;}
            }
            
            if(Disk != string.Empty && Path == string.Empty)
            {Error = "Geen pad opgegeven."; return false;}

            if (File == string.Empty)
            { Error = "Audiobestand niet opgegeven."; return false; }

            if (!System.IO.File.Exists(AudioFile))
            { Error = "Audiobestand niet gevonden."; return false; }
            
            return true;
        }
    }
}
