// Stand-in for the sound editor engine AudioSoundEditorApi. No decoder is at hand, so it works on
// the bytes of the files: a loaded range is the same share of the file's bytes, an export writes
// those bytes (the re-encode settings are kept but the format stays the input's), the composer
// joins its items' bytes and the waveform peaks are taken from the bytes. Durations and tags come
// from TagLib.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AudioSoundEditorApi
{
    public class AudioSoundEditorApi : IDisposable
    {
        private CallbackPercentage _callback;
        private string _file;
        private byte[] _data;
        private int _duration;
        private int _rangeStart = -1;
        private int _rangeEnd = -1;

        public AudioSoundEditorApi()
        {
            EncodeFormats = new EncodeFormatSettings();
            DisplayWaveformAnalyzer = new WaveformAnalyzer(this);
            SoundComposer = new Composer(this);
            TagsEditor = new Tags();
        }

        public EncodeFormatSettings EncodeFormats { get; }
        public WaveformAnalyzer DisplayWaveformAnalyzer { get; }
        public Composer SoundComposer { get; }
        public Tags TagsEditor { get; }
        public enumErrorCodes LastError { get; private set; }

        public void InitEditor()
        {
        }

        public void InitEditorNoPlayback()
        {
        }

        public void CallbackPercentageSet(CallbackPercentage pCallback)
        {
            _callback = pCallback;
        }

        /// <summary>
        /// The next LoadSound keeps only this part (in milliseconds) of the file.
        /// </summary>
        public void SetLoadingRange(int pStart, int pEnd)
        {
            _rangeStart = pStart;
            _rangeEnd = pEnd;
        }

        public enumErrorCodes LoadSound(string pFile)
        {
            CloseSound();
            if (!File.Exists(pFile)) return Fail(enumErrorCodes.ERR_FILE_NOT_FOUND);
            Report(enumOperationsWithPercentage.OPERATION_LOADING, 0);
            byte[] all = File.ReadAllBytes(pFile);
            int duration = Math.Max(0, GetSoundFileDuration(pFile));
            if (_rangeStart >= 0 && _rangeEnd > _rangeStart && duration > 0)
            {
                int from = (int)(all.LongLength * Math.Min(_rangeStart, duration) / duration);
                int to = (int)(all.LongLength * Math.Min(_rangeEnd, duration) / duration);
                _data = all.Skip(from).Take(to - from).ToArray();
                _duration = Math.Min(_rangeEnd, duration) - Math.Min(_rangeStart, duration);
            }
            else
            {
                _data = all;
                _duration = duration;
            }
            _file = pFile;
            _rangeStart = _rangeEnd = -1;
            Report(enumOperationsWithPercentage.OPERATION_LOADING, 100);
            return Fail(enumErrorCodes.ERR_NOERROR);
        }

        public void CloseSound()
        {
            _file = null;
            _data = null;
            _duration = 0;
        }

        /// <summary>
        /// The duration of the file in milliseconds, or -1 when it cannot be read.
        /// </summary>
        public int GetSoundFileDuration(string pFile)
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

        /// <summary>
        /// Writes the loaded sound (or the composed session) to pFile.
        /// </summary>
        public enumErrorCodes ExportToFile(int pFrequency, int pChannels, int pBits, int pStart, int pEnd, string pFile)
        {
            if (_data == null) return Fail(enumErrorCodes.ERR_NO_SOUND_LOADED);
            try
            {
                Report(enumOperationsWithPercentage.OPERATION_EXPORTING, 0);
                File.WriteAllBytes(pFile, _data);
                Report(enumOperationsWithPercentage.OPERATION_EXPORTING, 100);
                return Fail(enumErrorCodes.ERR_NOERROR);
            }
            catch (IOException)
            {
                return Fail(enumErrorCodes.ERR_WRITE);
            }
        }

        public void Dispose()
        {
            CloseSound();
        }

        private enumErrorCodes Fail(enumErrorCodes pCode)
        {
            LastError = pCode;
            return pCode;
        }

        private void Report(enumOperationsWithPercentage pOperation, short pPercentage)
        {
            _callback?.Invoke(pOperation, pPercentage);
        }

        public class EncodeFormatSettings
        {
            public enumEncodingFormats FormatToUse { get; set; }
            public Mp3Settings MP3 { get; } = new Mp3Settings();
        }

        public class Mp3Settings
        {
            public int CBR { get; set; } = 128;
            public enumMp3EncodeModes EncodeMode { get; set; }
        }

        /// <summary>
        /// Peaks of the loaded sound: per 10 ms the largest deviation of its bytes from 128.
        /// </summary>
        public class WaveformAnalyzer
        {
            private readonly AudioSoundEditorApi _owner;
            private byte[] _peaks;

            internal WaveformAnalyzer(AudioSoundEditorApi pOwner)
            {
                _owner = pOwner;
            }

            public enumErrorCodes AnalyzeFullSound()
            {
                if (_owner._data == null) return _owner.Fail(enumErrorCodes.ERR_NO_SOUND_LOADED);
                _owner.Report(enumOperationsWithPercentage.OPERATION_WAVEFORM_ANALYSIS, 0);
                int count = Math.Max(1, _owner._duration / 10);
                int size = Math.Max(1, _owner._data.Length / count);
                _peaks = new byte[(_owner._data.Length + size - 1) / size];
                for (int i = 0; i < _peaks.Length; i++)
                {
                    int max = 0;
                    for (int j = i * size; j < Math.Min(_owner._data.Length, (i + 1) * size); j++)
                        max = Math.Max(max, Math.Abs(_owner._data[j] - 128));
                    _peaks[i] = (byte)max;
                }
                _owner.Report(enumOperationsWithPercentage.OPERATION_WAVEFORM_ANALYSIS, 100);
                return _owner.Fail(enumErrorCodes.ERR_NOERROR);
            }

            public void PeaksSave(string pFile)
            {
                if (_peaks != null) File.WriteAllBytes(pFile, _peaks);
            }
        }

        /// <summary>
        /// Joins sound files, each at its own offset, into one sound that ExportToFile writes.
        /// </summary>
        public class Composer
        {
            private readonly AudioSoundEditorApi _owner;
            private readonly List<(string File, int Offset, int Duration)> _items = new List<(string, int, int)>();

            internal Composer(AudioSoundEditorApi pOwner)
            {
                _owner = pOwner;
            }

            public void SessionInit(int pFrequency, int pChannels)
            {
                _items.Clear();
            }

            public enumErrorCodes ItemSoundFileAdd(string pName, int pOffset, string pFile, bool pLoop, float pVolume, int pReserved, ref int pIndex)
            {
                if (!File.Exists(pFile)) return _owner.Fail(enumErrorCodes.ERR_FILE_NOT_FOUND);
                _items.Add((pFile, pOffset, Math.Max(0, _owner.GetSoundFileDuration(pFile))));
                pIndex = _items.Count - 1;
                return _owner.Fail(enumErrorCodes.ERR_NOERROR);
            }

            public void ItemOffsetSet(int pIndex, int pOffset)
            {
                if (pIndex >= 0 && pIndex < _items.Count) _items[pIndex] = (_items[pIndex].File, pOffset, _items[pIndex].Duration);
            }

            public enumErrorCodes ItemDurationGet(int pIndex, ref int pDuration)
            {
                if (pIndex < 0 || pIndex >= _items.Count) return _owner.Fail(enumErrorCodes.ERR_INVALID_INDEX);
                pDuration = _items[pIndex].Duration;
                return _owner.Fail(enumErrorCodes.ERR_NOERROR);
            }

            /// <summary>
            /// The items in the order of their offsets become the editor's loaded sound.
            /// </summary>
            public enumErrorCodes SessionComposeItems()
            {
                if (_items.Count == 0) return _owner.Fail(enumErrorCodes.ERR_NO_SOUND_LOADED);
                _owner.Report(enumOperationsWithPercentage.OPERATION_COMPOSING, 0);
                var ordered = _items.OrderBy(a => a.Offset).ToList();
                // Offsets only set the order here: the items' bytes are joined end to end, with no
                // silence for gaps and no mixing where items overlap, and pLoop and pVolume are
                // never applied. The engine instead places each item at its offset in time.
                _owner._data = ordered.SelectMany(a => File.ReadAllBytes(a.File)).ToArray();
                _owner._duration = ordered.Max(a => a.Offset + a.Duration);
                _owner.Report(enumOperationsWithPercentage.OPERATION_COMPOSING, 100);
                return _owner.Fail(enumErrorCodes.ERR_NOERROR);
            }
        }

        /// <summary>
        /// Tags of a sound file.
        /// </summary>
        public class Tags
        {
            private TagLib.Tag _tag;

            /// <summary>
            /// Reads the tags of pFile; more than 0 when it has any.
            /// </summary>
            public int ALL_AnalyzeSoundFile(string pFile)
            {
                try
                {
                    using (var file = TagLib.File.Create(pFile))
                        _tag = file.Tag;
                    return _tag.IsEmpty ? 0 : 1;
                }
                catch (Exception)
                {
                    _tag = null;
                    return 0;
                }
            }

            public string ALL_CommonFrameGet(enumTagFields pField)
            {
                if (_tag == null) return string.Empty;
                switch (pField)
                {
                    case enumTagFields.TITLE: return _tag.Title ?? string.Empty;
                    case enumTagFields.ARTIST: return _tag.FirstPerformer ?? string.Empty;
                    case enumTagFields.GENRE: return _tag.FirstGenre ?? string.Empty;
                    case enumTagFields.YEAR: return _tag.Year > 0 ? _tag.Year.ToString() : string.Empty;
                    default: return string.Empty;
                }
            }
        }
    }
}
