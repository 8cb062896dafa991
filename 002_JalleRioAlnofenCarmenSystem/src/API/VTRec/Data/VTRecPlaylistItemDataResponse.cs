using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Alnofen.DataModel;

namespace JalleRio.Alnofen.CarmenSystem.API.VTRec.Data
{
    /// <summary>
    /// One playlist item with timing, fade and mix values, audio and peak file data; PlaylistItems
    /// lets the same type act as the list wrapper.
    /// </summary>
    public class VTRecPlaylistItemDataResponse
    {
        public List<VTRecPlaylistItemDataResponse> PlaylistItems { get; set; }
        public ChangeStatusType ChangeStatus { get; set; }
        public DataConnectionType ConnectionType { get; set; }
        /// <summary>
        /// True for a new or removed audio file, or whenever AudioFileChanged is set;
        /// ChangedAudioFile alone does not make it true.
        /// </summary>
        public bool IsVoicetrackAndChanged
        {
            get
            {
                return (ChangeStatus == ChangeStatusType.NewAudioFile ||
                    ChangeStatus == ChangeStatusType.RemoveAudioFile ||
                    AudioFileChanged);
            }
        }

        /// <summary>
        /// IsNotVoicetrack marks items that are not voice tracks at all, as distinct from voice
        /// tracks with NoChange.
        /// </summary>
        public enum ChangeStatusType
        {
            IsNotVoicetrack
            ,NoChange
            , NewAudioFile
            , RemoveAudioFile
            , ChangedAudioFile
        }

        public enum DataConnectionType
        {
            Extern
            , Intern
        }


        /// <summary>
        /// PlaylistItem GUID
        /// </summary>
        public Guid IDPlaylistItem { get; set; }
        /// <summary>
        /// Sendezeitpunkt
        /// </summary>
        public DateTime Time { get; set; }
        /// <summary>
        /// Position innerhalb der Playlist
        /// </summary>
        public int Position { get; set; }
        /// <summary>
        /// Interpret
        /// </summary>
        public string Artist { get; set; }
        /// <summary>
        /// Titel
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// Produktionsjahr
        /// </summary>
        public string Year { get; set; }
        /// <summary>
        /// VoiceTrack wurde bereits aufgenommen
        /// </summary>
        public bool VoiceTrack_IsRecorded { get; set; }
        /// <summary>
        /// Gehört dieses Element zu einer Voicetrack-Playlist?
        /// Z.B. Playlist für 2 Stunden (weil Voicetrack-Sendung)
        /// </summary>
        public DateTime PlaylistDateHour { get; set; }
        /// <summary>
        /// Länge des Albums (Standard) insgesamt (Spieldauer wird durch FadeIn/FadeOut/Mix Länge und Startzeit festgelegt)
        /// (Wenn 0, dann nimmt das Voicetrack-Tool die Länge des Audiofiles als Länge)
        /// </summary>
        public TimeSpan Duration { get; set; }
        /// <summary>
        /// Annoucement (Voicetrack Intro),Outro (Voicetrack Outro) ,InOutro (Voicetrack Intro Outro) (Klasse/Strukturierung des Datensatzes entspricht Playlist.Model part - Annoucement)
        /// Wichtig beim Voicetracking: Ist bei einem Soundelement classification auf Outro gesetzt, so wird das Soundelement im Vortrack gespielt.
        /// </summary>
        public PlaylistItemTypeEnum PlaylistItemType { get; set; }
        /// <summary>
        /// Standardwert für das Überblenden auf diesen Titel (in Sekunden)
        /// (Für Voicetracking unwichtig)
        /// </summary>
        public TimeSpan MixDefault { get; set; }
        /// <summary>
        /// Titel dieses Eintrages
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Standardwert für den Beginn des FadeIn (in Sekunden)
        /// (Für Voicetracking unwichtig)
        /// </summary>
        public TimeSpan FadeInStartDefault { get; set; }
        /// <summary>
        /// Standardwert für die Länge des FadeIn (in Sekunden)
        /// (Für Voicetracking unwichtig)
        /// </summary>
        public TimeSpan FadeInLengthDefault { get; set; }
        /// <summary>
        /// Standardwert für den Beginn des FadeOut (in Sekunden)
        /// (Für Voicetracking unwichtig)
        /// </summary>
        public TimeSpan FadeOutStartDefault { get; set; }
        /// <summary>
        /// Standardwert für die Dauer des FadeOut (in Sekunden)
        /// (Für Voicetracking unwichtig)
        /// </summary>
        public TimeSpan FadeOutLengthDefault { get; set; }
        /// <summary>
        /// Standardwert für den Outro von diesem Titel (in Sekunden)
        /// Zeitspanne, wie lange der Titel selbstständig vor dem Ende
        /// des Titels abgespielt wird (für das Voicetracking)
        /// </summary>
        public TimeSpan Outro { get; set; }
        /// <summary>
        /// Standardwert für den Voicetrack-Intro
        /// Zeitspanne, wie lange der Titel bereits vor der Annonce gestartet wird
        /// (zu 99% sind es 0 Sekunden - Sehr selten benutzt.)
        /// </summary>
        public TimeSpan VoicetrackIntro { get; set; }
        /// <summary>
        /// Standardwert für die Zeitspanne, wann der Titel
        /// bereits im Intro einsetzen soll (mit Fade-In Ende und Von-Beginn-an)
        /// </summary>
        public TimeSpan AutoStart { get; set; }


        /// <summary>
        /// Returns the stored mix data when a mix record exists, else the defaults.
        /// </summary>
        public void GetCurrentFadeIn(out TimeSpan pFadeInTime, out TimeSpan pFadeInLength)
        {
            // An empty playlist_mixdata_id means no mix record is attached, so the millisecond
            // fields are not used.
            if (playlist_mixdata_id != Guid.Empty)
            {
                // Stored values are milliseconds, for example 1500 becomes 1.5 seconds.
                pFadeInTime = TimeSpan.FromMilliseconds(playlist_mixdata_fadeinstart);
                pFadeInLength = TimeSpan.FromMilliseconds(playlist_mixdata_fadeinlength);
                return;
            }
            // Without a mix record the fade-in start is taken from AutoStart, not
            // FadeInStartDefault.
            pFadeInTime = AutoStart;
            pFadeInLength = FadeInLengthDefault;
        }

        /// <summary>
        /// Same rule as GetCurrentFadeIn: stored mix data in milliseconds when a mix record exists,
        /// else the defaults.
        /// </summary>
        public void GetCurrentFadeOut(out TimeSpan pFadeOutTime, out TimeSpan pFadeOutLength)
        {
            if (playlist_mixdata_id != Guid.Empty)
            {
                pFadeOutTime = TimeSpan.FromMilliseconds(playlist_mixdata_fadeoutstart);
                pFadeOutLength = TimeSpan.FromMilliseconds(playlist_mixdata_fadeoutlength);
                return;
            }
            pFadeOutTime = FadeOutStartDefault;
            pFadeOutLength = FadeOutLengthDefault;
        }

        /// <summary>
        /// Mix length from the mix record in milliseconds when present, else MixDefault.
        /// </summary>
        public TimeSpan GetCurrentMix()
        {
            if (playlist_mixdata_id != Guid.Empty)
            {
                return TimeSpan.FromMilliseconds(playlist_mixdata_mix);
            }
            return MixDefault;
        }

        /// <summary>
        /// VoiceTrack ist verfügbar.
        /// </summary>
        public bool VoiceTrackAvailable
        {
            get
            {
                // A zero or negative Duration reports no voice track.
                return Duration > TimeSpan.Zero;
            }
        }

        /// <summary>
        /// Vollständiger Pfad des Eingabe-Audiofiles (Intern)
        /// </summary>
        public FileInfo AudioFileOriginalIntern { get; set; }

        /// <summary>
        /// Vollständiger Pfad des Eingabe-Audiofiles (Extern - Lokal)
        /// </summary>
        public FileInfo AudioFileOriginalLocalExtern { get; set; }

        /// <summary>
        /// FilenameExtension des Audiofiletyps
        /// </summary>
        public string AudioFileExtension { get; set; }

        /// <summary>
        /// Audiofile im ByteArray Format, wenn AudioFileChanged=true
        /// </summary>
        public byte[] AudioFileExternExport { get; set; }

        /// <summary>
        /// Audiofile als Dateipfad
        /// </summary>
        public string AudioFileInternExport { get; set; }

        /// <summary>
        /// VoiceTrack recorded
        /// </summary>
        public bool AudioFileChanged { get; set; }

        /// <summary>
        /// AudioFile aus Datenbank entfernen
        /// </summary>
        public bool AudioFileRemove { get; set; }

        public string PeakFilenameData { get; set; }
        public FileInfo PeakFileOriginalIntern { get; set; }
        public FileInfo PeakFileOriginalLocalExtern { get; set; }
        public byte[] PeakFileDataExtern { get; set; }
        public string PeakFileRecorded { get; set; }
        public bool PeakFileRemoveFile { get; set; }

        /// <summary>
        /// Guid.Empty here means the playlist_mixdata fields below are not used by the GetCurrent
        /// methods.
        /// </summary>
        public Guid playlist_mixdata_id { get; set; }
        /// <summary>
        /// All playlist_mixdata values are milliseconds, converted with TimeSpan.FromMilliseconds.
        /// </summary>
        public double playlist_mixdata_fadeinstart { get; set; }
        public double playlist_mixdata_fadeinlength { get; set; }
        public double playlist_mixdata_fadeoutstart { get; set; }
        public double playlist_mixdata_fadeoutlength { get; set; }
        public double playlist_mixdata_mix { get; set; }

        /// <summary>
        /// Diagnostic text with the raw millisecond mix values; falls back to the type name if
        /// formatting throws.
        /// </summary>
        public override string ToString()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append($"{Time}: {Description}. Change type: {ChangeStatus}. ");
                sb.Append($"Mix: {playlist_mixdata_mix}, FadeInLength: {playlist_mixdata_fadeinlength}, " +
                    $"FadeInStart: {playlist_mixdata_fadeinstart}, fadeOutStart: {playlist_mixdata_fadeoutstart}, FadeOutLenght: {playlist_mixdata_fadeoutlength}");
                return sb.ToString();
            }
            catch (Exception)
            {
                return base.ToString();
            }
        }
    }
}
