/*
 * Imports a list of audio files as track records. For each file it may copy the file to a target
 * folder, reads artist and title from tags or from the file name, resolves the related artist,
 * genre, tempo, type, language and fade rows, and saves the track through its own AlnofenEntities
 * context. Callers set the properties first, then call Init to create the sound editor, then call
 * StartImport once; its finally block disposes that editor and clears the field, so another run
 * needs Init again. Progress and warnings go out through the instance events and through a daily
 * log that is appended to, while wave-analysis percentages are raised on a static event. A failure
 * on one file is reported and that file is skipped, so the rest of the list still runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Alnofen.DataModel;
using JalleRio.Alnofen.CarmenSystem.BusinessEntities;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using JalleRio.Alnofen.CarmenSystem.Audio.Player;

namespace JalleRio.Alnofen.CarmenSystem.Audio
{
    /// <summary>
    /// Raised with one warning line that already starts with a bracketed timestamp and an
    /// exclamation mark.
    /// </summary>
    public delegate void MessageDuringAudioImportDelegate(object sender, string pMessage);
    /// <summary>
    /// Raised for each file before it is checked, with its one-based position, the list size and a
    /// whole percentage truncated from position divided by count; file 3 of 8 gives 37.
    /// </summary>
    public delegate void CurrentAudioFileImportDelegate(object sender, FileInfo pAudiofile, int pHowManyFileHandled, int pHowManyFilesToHandle, Int16 pPercentage);

    public class AudioFileImportTrack
    {

        #region Public Enums

        /// <summary>
        /// Chooses which file the track record points at: LeaveThem uses the source in place,
        /// CopyToTrackDefault copies it to the path digitaltrackBE gives in the central folder, and
        /// CopyToAnotherLocation copies it flat into CopyTo by file name.
        /// </summary>
        public enum HandleAudioFilesEnum
        {
            LeaveThem,
            CopyToTrackDefault,
            CopyToAnotherLocation,
        }
        /// <summary>
        /// With FromIDThenFile the tags are read first and the file name fills whatever artist or
        /// title is still empty; FromFile skips the tag read.
        /// </summary>
        public enum HowGetDataArtistTitleEnum
        { 
            FromFile,
            FromIDThenFile 
        }

        #endregion Public Enums

        #region Private Vars and Properties

        /// <summary>
        /// Splits the file name without extension into artist (first piece) and title (second
        /// piece) when the tags leave either one empty.
        /// </summary>
        private char _seperatedchargetdatafromfilename = '-';
        private HowGetDataArtistTitleEnum _howgetdataartisttitle = HowGetDataArtistTitleEnum.FromIDThenFile;

        /// <summary>
        /// Defaults applied to every imported track; each is matched again by id in the per-file
        /// context. The fade is required, the others may stay null.
        /// </summary>
        private digitaltempo _digitaltempo = null;
        private digitalgenre _digitalgenre = null;
        private digitaltracktypes _digitaltracktype = null;
        private digitalfade _digitalfade = null;
        private digitallanguage _digitallanguage = null;

        /// <summary>
        /// Used when UseIDForYear is off or the tag is empty, and only if YearAvailable is true.
        /// </summary>
        private Player.YearID _year = null;
        private bool _useidforgenre = false;
        private bool _useidforyear = false;

        private byte _hoursbetweentracks = (byte)0;
        /// <summary>
        /// Stored on tracks as a non-positive value, whatever its sign here.
        /// </summary>
        private Int16 _mixms = (Int16)0;

        /// <summary>
        /// Processed in list order; an empty list still writes the log header and ends with true.
        /// </summary>
        List<FileInfo> _listofimport = new List<FileInfo>();
        private bool _getwave = false;
        private HandleAudioFilesEnum _handleaudiofiles = HandleAudioFilesEnum.CopyToTrackDefault;
        /// <summary>
        /// Must be set when HowToHandleAudioFiles is CopyToAnotherLocation; StartImport creates the
        /// folder if it is missing.
        /// </summary>
        private DirectoryInfo _copyto = null;
        /// <summary>
        /// Holds the full path of the current day's log after StartImport and stays set after the
        /// run, so callers can read it through Logfile.
        /// </summary>
        private string _logfile = null;
        private StreamWriter _logsw = null;

        /// <summary>
        /// Created by Init, and disposed and cleared at the end of every StartImport.
        /// </summary>
        private AudioSoundEditorApi.AudioSoundEditorApi _audioSoundEditorApi = null;

        /// <summary>
        /// Handed to the editor in Init so that its progress reports reach PercentageCallback.
        /// </summary>
        private AudioSoundEditorApi.CallbackPercentage addrCallbackPercentage =
            new AudioSoundEditorApi.CallbackPercentage(AudioFileImportTrack.PercentageCallback);

        /// <summary>
        /// Is up on import is something did went wrong: 
        /// - Empty: all ok
        /// - String: error in string
        /// </summary>
        private string _latesterrormessage = null;
        #endregion Events

        #region Public Properties

        /// <summary>
        /// Non-null after StartImport only when a pre-check failed; it is reset for each file, and
        /// nothing inside the loop sets it.
        /// </summary>
        public string LatestErrorMessage
        {
            get { return _latesterrormessage; }
        }

        public char SeparatedCharToGetTitleArtistFromFilename
        {
            set { _seperatedchargetdatafromfilename = value; }
            get { return _seperatedchargetdatafromfilename; }
        }

        public List<FileInfo> FilesToImport
        {
            set { _listofimport = value; }
            get { return _listofimport; }
        }

        public digitaltempo DefaultDigitalTempo
        {
            get { return _digitaltempo; }
            set { _digitaltempo = value; }
        }

        public digitalgenre DefaultDigitalGenre
        {
            get { return _digitalgenre; }
            set { _digitalgenre = value; }
        }

        public digitaltracktypes DefaultDigitalTracktype
        {
            get { return _digitaltracktype; }
            set { _digitaltracktype = value; }
        }

        public digitalfade DefaultDigitalFade
        {
            get { return _digitalfade; }
            set { _digitalfade = value; }
        }

        public digitallanguage DefaultDigitalLanguage
        {
            get { return _digitallanguage; }
            set { _digitallanguage = value; }
        }

        public bool GetWave
        {
            get { return _getwave; }
            set { _getwave = value; }
        }

        public Player.YearID Year
        {
            get { return _year; }
            set { _year = value; }
        }

        public bool UseIDForGenre
        {
            get { return _useidforgenre; }
            set { _useidforgenre = value; }
        }

        public bool UseIDForYear
        {
            get { return _useidforyear; }
            set { _useidforyear = value; }
        }

        public byte HoursBetweenTracks
        {
            get { return _hoursbetweentracks; }
            set { _hoursbetweentracks = value; }
        }

        public Int16 MixMs
        {
            get { return _mixms; }
            set { _mixms = value; }
        }

        public HandleAudioFilesEnum HowToHandleAudioFiles
        {
            get { return _handleaudiofiles; }
            set { _handleaudiofiles = value; }
        }

        public DirectoryInfo CopyTo
        {
            get { return _copyto; }
            set { _copyto = value; }
        }

        public string Logfile
        {
            get { return _logfile; }
        }

        #endregion Public Properties

        #region Events

        public event MessageDuringAudioImportDelegate MessageDuringAudioImportEvent = null;
        public event CurrentAudioFileImportDelegate CurrentAudioFileImportEvent = null;

        /// <summary>
        /// Static, so subscribers receive wave-analysis progress from every instance; it is raised
        /// with a null sender.
        /// </summary>
        public static event DuringGenerateWaveDelegate DuringGenerateWaveEvent = null;

        #endregion Events

        #region Public Methods

        /// <summary>
        /// Must come before each StartImport: it creates a fresh sound editor without playback and
        /// registers the percentage callback on it.
        /// </summary>
        public void Init(Form pForm)
        {
            _audioSoundEditorApi = new AudioSoundEditorApi.AudioSoundEditorApi();
            _audioSoundEditorApi.InitEditorNoPlayback();
            _audioSoundEditorApi.CallbackPercentageSet(addrCallbackPercentage);
        }
        /// <summary>
        /// Returns true only when the loop ran to the end without cancellation. It returns false on
        /// a failed pre-check, on cancellation, or on an exception outside the per-file handler.
        /// Problems with single files do not change the result; they are warned about and left out
        /// of the imported count.
        /// </summary>
        public bool StartImport(System.Threading.CancellationToken CancelToken)
        {
            string errMsg = null;

            //Ga ervan uit dat het niet gaat lukken
            bool bRet = false;
            try
            {
                _latesterrormessage = null;  //Geen error

                #region openlog
                //Start import
                _logfile=Path.Combine(GeneralConfiguration.Default.GeneralSection.LogsFolder, "Import");
                // The log folder is created on demand, the file is named after the current day in
                // d-M-yyyy form, and the writer appends, so several runs on one day share one
                // file.
                if (!Directory.Exists(_logfile)){Directory.CreateDirectory(_logfile);}
                _logfile = Path.Combine(_logfile, string.Format("{0}.txt", DateTime.Now.ToString("d-M-yyyy")));
                _logsw = new StreamWriter(_logfile, true);
                // AutoFlush writes each line through at once, so the log holds every message even
                // if the run ends before the finally block closes the writer.
                _logsw.AutoFlush = true;
                AddToLog("Start importeren",false);
                AddToLog(string.Format("Aantal bestanden: {0}", _listofimport.Count.ToString()),false);
                #endregion openlog

                // The fade is checked up front because every track later loads it with First,
                // which has no fallback.
                if(_digitalfade == null)
                {_latesterrormessage="Geen fade optie geselecteerd.";}
                else if(_handleaudiofiles== HandleAudioFilesEnum.CopyToAnotherLocation && _copyto == null)
                {
                    _latesterrormessage = "Geen doellokatie geselecteerd.";
                }

                //Controle
                if (!string.IsNullOrEmpty(_latesterrormessage))
                {
                    //Einde eerst, controleer: gestopt
                    return bRet;
                }

                //Aanmaken indien niet aanwezig
                if (_handleaudiofiles == HandleAudioFilesEnum.CopyToAnotherLocation && !_copyto.Exists)
                {
                    // Reached only with a non-null CopyTo, because the null case already returned
                    // above.
                    _copyto.Create(); //Al gecontroleerd
                }

                int nowfile = 0;
                FileInfo fi = null;
                bool iscopiedbyme = false;
                int counterarchived = 0;
                // Targets handed out in this run, compared case-insensitively; a second source
                // that maps to the same path is skipped instead of overwriting the first.
                HashSet<string> usedtargets = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                
                //Begin importeren
                foreach (FileInfo SourcefInfo in _listofimport)
                {
                    // Cancellation is checked only between files, so a file already in progress is
                    // finished.
                    if (CancelToken.IsCancellationRequested) { break; }
                    try
                    {

                        _latesterrormessage = null;  //Geen error
                        nowfile++;

                        #region Message while importing compeleted:

                        if (CurrentAudioFileImportEvent != null)
                        {
                            // Counted before validation, so skipped files also advance the
                            // percentage, and the last file reports 100.
                            Int16 percentage = (short)((float)((float)nowfile / (float)_listofimport.Count) * 100);
                            CurrentAudioFileImportEvent.Invoke(this, SourcefInfo, nowfile, _listofimport.Count, percentage);
                        }

                        #endregion Message while importing compeleted:

                        #region Validate

                        // A missing source is skipped before any copy is tried.
                        if (!SourcefInfo.Exists)
                        {
                            SendWarningEvent(string.Format("Bestand niet gevonden: {0}",SourcefInfo.FullName));
                            continue; //Ga naar het eerstvolgende bestand
                        }

                        #endregion Validate

                        #region Copy-to: if(_handleaudiofiles==

                        if (_handleaudiofiles == HandleAudioFilesEnum.CopyToAnotherLocation ||
                            _handleaudiofiles == HandleAudioFilesEnum.CopyToTrackDefault)
                        {
                            try
                            {
                                string targetLocation;

                                if (_handleaudiofiles == HandleAudioFilesEnum.CopyToAnotherLocation)
                                { targetLocation = Path.Combine(_copyto.FullName, SourcefInfo.Name); }
                                else
                                {
                                    //Kopieren naar de standaard centrale locatie
                                    targetLocation = digitaltrackBE.GetLocationForFileInCentralFolder(SourcefInfo.FullName);
                                }

                                //Doel al gebruikt door een ander bestand in deze import
                                if (!usedtargets.Add(targetLocation))
                                {
                                    SendWarningEvent(string.Format("Bestand niet gekopieerd. Doel al gebruikt in deze import: {0}", SourcefInfo.FullName));
                                    // Nothing has been copied for this entry yet, so there is
                                    // nothing to delete.
                                    continue;
                                }

                                if(!Directory.Exists(Path.GetDirectoryName(targetLocation)))
                                {
                                    // The central-folder path can contain subfolders that do not
                                    // exist yet.
                                    Directory.CreateDirectory(Path.GetDirectoryName(targetLocation));
                                }

                                bool doCopy = true;
                                // Reset for each file: only a copy made in this iteration may be
                                // deleted when the import of this file fails later.
                                iscopiedbyme = false;
                                
                                //Controleer: deze kan ook al staan, deze niet opnieuw kopieren
                                //noch aanpassen, bijvoorbeeld een fade aangebracht
                                if (File.Exists(targetLocation))
                                {
                                    FileInfo fiTarget = new FileInfo(targetLocation);
                                    // An existing target is kept when its length equals the source
                                    // or when it is newer; either test alone is enough, and
                                    // otherwise it is overwritten. Either way the track is built
                                    // from the target path, and iscopiedbyme stays false, so a
                                    // later failure leaves a file that was already there in place.
                                    if (fiTarget.Length == SourcefInfo.Length)
                                    {
                                        SendWarningEvent(string.Format("Bestand niet gekopieerd. Is al reeds gekopieerd. {0}", SourcefInfo.FullName));
                                        doCopy = false;
                                    }

                                    if (fiTarget.LastWriteTimeUtc > SourcefInfo.LastWriteTimeUtc)
                                    {
                                        SendWarningEvent(string.Format("Bestand wordt niet gekopieerd. Doel is nieuwer dan bron: {0}", SourcefInfo.FullName));
                                        doCopy = false;
                                    }

                                }
                                
                                if(doCopy)
                                {
                                    File.Copy(SourcefInfo.FullName, targetLocation, true);
                                    iscopiedbyme = true;
                                }
                                fi = new FileInfo(targetLocation);
                                //Kan verder gaan met bericht volgende blok
                            }
                            catch (Exception e)
                            {
                                // Any exception while resolving the target or copying skips this
                                // source with a warning.
                                SendWarningEvent(string.Format("Bestand kan niet worden gekopieerd. {0}: {1}", e.Message, SourcefInfo.FullName));
                                continue;
                            }
                        }
                        else
                        {
                            // LeaveThem: the record points at the source file itself, which is
                            // never deleted because iscopiedbyme is false.
                            fi = SourcefInfo;
                            iscopiedbyme = false;
                        }

                        #endregion Copy-to

                        #region Aanwezing bestand controleren

                        // Checked again on the path actually used, which after a copy is the
                        // target.
                        if (!File.Exists(fi.FullName))
                        {
                            SendWarningEvent(string.Format("{0}: {1}", fi.FullName, "Not exists."));
                            if(iscopiedbyme) { DeleteFile(fi); }
                            continue;
                        }

                        #endregion Aanwezing bestand controleren

                        #region Get artist/title

                        string artist = null;
                        string title = null;
                        string genre = null;
                        string by = null;
                        
                        if (this._howgetdataartisttitle == HowGetDataArtistTitleEnum.FromIDThenFile)
                        {
                            // The tag values are read only when the analysis returns a positive
                            // result; otherwise all four stay null.
                            if (_audioSoundEditorApi.TagsEditor.ALL_AnalyzeSoundFile(fi.FullName) > 0)
                            {
                                artist = _audioSoundEditorApi.TagsEditor.ALL_CommonFrameGet(AudioSoundEditorApi.enumTagFields.ARTIST);
                                title = _audioSoundEditorApi.TagsEditor.ALL_CommonFrameGet(AudioSoundEditorApi.enumTagFields.TITLE);
                                genre = _audioSoundEditorApi.TagsEditor.ALL_CommonFrameGet(AudioSoundEditorApi.enumTagFields.GENRE);
                                by = _audioSoundEditorApi.TagsEditor.ALL_CommonFrameGet(AudioSoundEditorApi.enumTagFields.YEAR);
                            }
                            
                        }

                        if (string.IsNullOrEmpty(artist) || string.IsNullOrEmpty(title))
                        {
                            // For "Artist - Title.mp3" with '-' this gives "Artist " and " Title",
                            // trimmed to Artist and Title. With more separators only the first two
                            // pieces are used, and with none both values stay as the tags left
                            // them.
                            string[] xp = Path.GetFileNameWithoutExtension(fi.FullName).Split(_seperatedchargetdatafromfilename);
                            if (xp.Length >= 2)
                            {
                                if (string.IsNullOrEmpty(artist)) { artist = xp[0].Trim(); }
                                if (string.IsNullOrEmpty(title)) { title = xp[1].Trim(); }
                            }
                        }
                        // Only a missing artist stops the file here; an empty title goes on to the
                        // later checks.
                        if (string.IsNullOrEmpty(artist))
                        {
                            SendWarningEvent(string.Format("Kan uitvoerende hiervan niet bepalen. {0}", fi));
                            if (iscopiedbyme) { DeleteFile(fi); }
                            continue;
                        }
                        #endregion Get artist/title

                        // One context per file: anything added and not saved, such as a new artist
                        // or genre, is dropped when the file is skipped and the context is
                        // disposed.
                        using (AlnofenEntities ent = new AlnofenEntities())
                        {
                            digitaltracks neutraltrack = digitaltrackBE.NewTrack(ent);

                            // Artists are matched by exact name; a new one is only added to the
                            // context and becomes permanent with this track's SaveChanges.
                            digitalartist artistx = ent.digitalartist.Where(a => a.artist == artist).FirstOrDefault();
                            if (artistx == null)
                            {
                                artistx = new digitalartist { id = Guid.NewGuid(), artist = artist };
                                ent.digitalartist.Add(artistx);
                            }
                            neutraltrack.digitalartist = artistx;
                            neutraltrack.artist1 = artistx.id;
                            // The title set here is also a key of the duplicate check that
                            // follows: a stored track with the same artist id and title makes this
                            // file a duplicate, which is skipped and its fresh copy deleted.
                            neutraltrack.title = title;

                            //Controle: aanwezigheid van track met zelfde artiest en titel
                            if (ent.digitaltracks.Where(t => t.digitalartist.id.Equals(neutraltrack.digitalartist.id) && t.title.Equals(neutraltrack.title)).Count() > 0)
                            {
                                SendWarningEvent(string.Format("Track al reeds ingevoerd ({0} - {1}): {2}",
                                   neutraltrack.digitalartist, neutraltrack.title, fi.FullName));
                                if (iscopiedbyme) { DeleteFile(fi); }
                                continue;
                            }


                            // The tag genre wins only when UseIDForGenre is on and the tag is not
                            // empty; it is found or created by description, the same way as the
                            // artist.
                            if (_useidforgenre && !string.IsNullOrEmpty(genre))
                            {
                                var genrex = ent.digitalgenre.Where(a => a.description == genre).FirstOrDefault();
                                if (genrex == null)
                                {
                                    genrex = new digitalgenre { id = Guid.NewGuid(), description = genre };
                                    ent.digitalgenre.Add(genrex);
                                }
                                neutraltrack.digitalgenre = genrex;
                                neutraltrack.genre_1 = genrex.id;
                            }
                            else
                            {
                                if (this._digitalgenre != null)
                                {
                                    // The default genre is looked up by id in this context; if no
                                    // row matches, the track keeps whatever NewTrack set.
                                    var genres = ent.digitalgenre.Where(t => t.id.Equals(this._digitalgenre.id));
                                    if (genres.Count() > 0)
                                        neutraltrack.digitalgenre = genres.First();
                                }
                            }


                            string Disk, Path, File;
                            // Splits the path into the disk, folder and file name stored on the
                            // track; the peak file name is then derived from those stored fields.
                            if (!AudioItemBE.GetEntitiesOfAudioFile(fi.FullName, out Disk, out Path, out File))
                            {
                                SendWarningEvent(string.Format("Bestand kan niet worden begrepen: {0}",fi.FullName));
                                continue; //Ga naar het eerstvolgende bestand
                            }
                            neutraltrack.sounddisk = Disk;
                            neutraltrack.soundpath = Path;
                            neutraltrack.soundfile = File;
                            neutraltrack.peakfilename = AudioItemBE.GetPeakFile(neutraltrack);

                            // The tempo, type and language defaults follow the same id lookup and
                            // are left unset without a warning when no row matches.
                            if (this._digitaltempo != null)
                            {
                                var tempos = ent.digitaltempo.Where(t => t.id.Equals(this._digitaltempo.id));
                                if (tempos.Count() > 0)
                                    neutraltrack.digitaltempo = tempos.First();
                            }

                            if (this._digitaltracktype != null)
                            {
                                var tempos = ent.digitaltracktypes.Where(t => t.id.Equals(this._digitaltracktype.id));
                                if (tempos.Count() > 0)
                                    neutraltrack.digitaltracktypes = tempos.First();
                            }

                            if (this._digitallanguage != null)
                            {
                                var tempos = ent.digitallanguage.Where(t => t.id.Equals(this._digitallanguage.id));
                                if (tempos.Count() > 0)
                                    neutraltrack.digitallanguage = tempos.First();
                            }

                            if (_useidforyear && !string.IsNullOrEmpty(by))
                            {
                                // Convert.ToInt16 throws on non-numeric tag text or on a value
                                // above 32767; the per-file catch then reports it and the file is
                                // skipped.
                                neutraltrack.year = Convert.ToInt16(by);
                            }
                            else if (this._year != null && _year.YearAvailable)
                            {
                                neutraltrack.year = this._year.Year;
                            }
                            else
                            {
                                // Fallback year when neither the tag nor a usable configured year
                                // applies.
                                neutraltrack.year = (Int16)1900;
                            }

                            neutraltrack.hourseperation = _hoursbetweentracks;
                            // Always stores a non-positive mix: 250 becomes -250, -250 stays -250,
                            // and 0 stays 0.
                            neutraltrack.mix = (Int16)(_mixms < 0 ? _mixms : (0 - _mixms));

                            neutraltrack.duration = (int)_audioSoundEditorApi.GetSoundFileDuration(fi.FullName);

                            // Negative durations are clamped to 0, so no negative duration is
                            // stored.
                            if (neutraltrack.duration < 0) { neutraltrack.duration = 0; }

                            // Wave analysis is optional and its failures only give warnings; the
                            // track is still saved, just without saved peaks.
                            if (_getwave)
                            {
                                AudioSoundEditorApi.enumErrorCodes ret = _audioSoundEditorApi.LoadSound(fi.FullName);
                                if (ret != AudioSoundEditorApi.enumErrorCodes.ERROR_NONE)
                                { SendWarningEvent(string.Format("Kan audiobestand niet inlezen. {0}. {1}.", fi.Name, ret.ToString())); }
                                else
                                {
                                    ret = _audioSoundEditorApi.DisplayWaveformAnalyzer.AnalyzeFullSound();
                                    if (ret != AudioSoundEditorApi.enumErrorCodes.ERROR_NONE)
                                    { SendWarningEvent(string.Format("Kan audiobestand niet analyseren voor spectrum. {0}. {1}.", fi.Name, ret.ToString())); }
                                    else
                                    {
                                        // PeaksSave writes to a path derived from the peakfilename
                                        // set above, so GetPeakFile must run before this step.
                                        _audioSoundEditorApi.DisplayWaveformAnalyzer.PeaksSave(AudioItemBE.GetFullPathOfPeakFile(neutraltrack));
                                        _audioSoundEditorApi.CloseSound();
                                    }
                                }

                            }
                            IQueryable<digitalfade> df = ent.digitalfade.Where(f => f.id.Equals(this._digitalfade.id));
                            // First throws if the default fade's id is missing from the database;
                            // the per-file catch then skips this file.
                            neutraltrack.digitalfade = df.First(); //Al gecontroleerd

                            //Controle
                            if (!neutraltrack.Validate(out errMsg))
                            {
                                //Sluit dan af
                                SendWarningEvent(string.Format("Audiobestand niet geimporteerd. {0} {1}",errMsg,fi));
                                if (iscopiedbyme) { DeleteFile(fi); }
                                continue;
                            }

                            // The track, together with any new artist or genre added above, is
                            // written in one SaveChanges; on failure the copied file is removed
                            // and the count stays unchanged.
                            ent.digitaltracks.Add(neutraltrack);
                            try
                            {
                                ent.SaveChanges();
                                AddToLog(string.Format("Geimporteerd: {0}", fi), false);
                                counterarchived++;
                            }
                            catch (Exception e)
                            {
                                SendWarningEvent(string.Format("Audiobestand niet geimporteerd. {0} {1}", e.Message, fi));
                                if (iscopiedbyme) { DeleteFile(fi); }
                            }
                            fi = null;
                        }
                    }
                    catch(Exception e)
                    {
                        // Catches anything not handled above, including conversion and lookup
                        // errors, so one bad file does not end the run.
                        SendWarningEvent(string.Format("Audiobestand niet geimporteerd. {0} {1}", e.Message, fi));
                    }
                }

                #region Afsluiten

                // bRet becomes true here only when the run was not cancelled.
                if(!CancelToken.IsCancellationRequested)
                {
                    AddToLog(string.Format("Aantal audio bestanden geimporteerd: {0}", counterarchived), false);
                    AddToLog("Einde import proces.",false);
                    AddToLog(string.Empty,false); //Lege lijn
                    bRet = true;    //Alles oke
                }
                else
                {
                    AddToLog("Onderbroken", false);
                }
                #endregion Afsluiten
            }
            catch (Exception e)
            {
                // An error outside the per-file handler, such as failing to open the log, ends the
                // run with false; if the log writer was never opened, AddToLog drops this message.
                AddToLog("Algemene fout geconstateerd. " + e.Message,true);
            }
            finally
            {
                #region closelog
                if(_logsw != null)
                {_logsw.Close();_logsw = null;}
                #endregion closelog
                // Because the editor is disposed here, Init must run again before the next
                // StartImport; without Init this line meets a null field.
                this._audioSoundEditorApi.Dispose();
                this._audioSoundEditorApi = null;
            }
            return bRet;
        }


        #endregion Public Methods

        #region Private methods

        /// <summary>
        /// Removes, on a best-effort basis, a file this run copied; any error is swallowed so
        /// cleanup never stops the import.
        /// </summary>
        private void DeleteFile(FileInfo pDeleteFile)
        {
            try
            {
                if (pDeleteFile != null && pDeleteFile.Exists)
                { pDeleteFile.Delete(); }
            }
            catch { }
        }

        /// <summary>
        /// Static because it is handed to the editor without an instance; it ignores the kind of
        /// operation and forwards only the percentage.
        /// </summary>
        private static void PercentageCallback(AudioSoundEditorApi.enumOperationsWithPercentage nOperation, short nPercentage)
        {
            if (DuringGenerateWaveEvent != null) {DuringGenerateWaveEvent.Invoke(null, nPercentage);}
        }

        /// <summary>
        /// Each warning goes both to subscribers, with a timestamp and a '!' prefix, and to the log
        /// marked as an error.
        /// </summary>
        private void SendWarningEvent(string pWarningMessage)
        {
            if (MessageDuringAudioImportEvent != null)
            { MessageDuringAudioImportEvent.Invoke(this, string.Format("[{0}] ! {1}",DateTime.Now.ToString(),pWarningMessage)); }
            AddToLog(pWarningMessage,true);
        }

        /// <summary>
        /// Does nothing before the log is opened or after it is closed; lines read "[time] -
        /// message", or "[time] ! message" for errors.
        /// </summary>
        private void AddToLog(string pMessage, bool pIsError)
        {
            if (_logsw == null) { return; }
            _logsw.WriteLine(string.Format("[{0}] {1} {2}",
                DateTime.Now.ToString(),pIsError?"!":"-",pMessage));
        }

        #endregion Private methods

    }
}
