/*
 * Imports a list of audio files as jingle records in the Alnofen database and writes a dated log
 * of what happened. Init creates the sound editor, and StartImport disposes it in its finally
 * block, so Init has to be called again before every StartImport. Otherwise the editor field is
 * null and the import fails. The properties hold the settings for a run. For each file,
 * StartImport may copy it, works out a title, fills and validates a new jingle, can save a
 * waveform peak file, and then saves the jingle with its own short-lived database context.
 * Problems with a single file are sent as warning events and written to the log, and the loop goes
 * on to the next file.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using Alnofen.DataModel;
using JalleRio.Alnofen.CarmenSystem.BusinessEntities;
using JalleRio.Alnofen.CarmenSystem.Configuration;

namespace JalleRio.Alnofen.CarmenSystem.Audio
{
    /// <summary>
    /// Holds the settings for one import run, the list of files, and the sound editor and log
    /// writer that StartImport opens and closes.
    /// </summary>
    public class AudioFileImportJingles
    {
        /// <summary>
        /// StartImport only tests for FromIDThenFile, so any other value takes the title from the
        /// file name.
        /// </summary>
        public enum HowGetDataArtistTitleEnum { FromFile, FromIDThenFile };
        /// <summary>
        /// CopyToTrackDefault copies to the path that
        /// digitaltrackBE.GetLocationForFileInCentralFolder gives, and CopyToAnotherLocation copies
        /// into the CopyTo folder.
        /// </summary>
        public enum HandleAudioFilesEnum { LeaveThem, CopyToTrackDefault, CopyToAnotherLocation };
        public enum DescriptionInputEnum { FromText, FromMP3OrFilename }
        
        private digitaltempo _digitaltempo;
        private byte _hoursbetweentracks;
        private jinglescategorie _jinglecategorie;
        private digitalfade _digitalfade;
        private short _mixms;
        private bool _getwave;
        /// <summary>
        /// By default the title is read from the file's tags first, with the file name as the
        /// fallback.
        /// </summary>
        private HowGetDataArtistTitleEnum _howgetdataartisttitle = HowGetDataArtistTitleEnum.FromIDThenFile;
        private HandleAudioFilesEnum _handleaudiofiles;
        private System.IO.DirectoryInfo _copyto;
        private string _logfile;
        /// <summary>
        /// Open only while StartImport runs, and AddToLog writes nothing while it is null.
        /// </summary>
        private StreamWriter _logsw;
        List<FileInfo> _listofimport = new List<FileInfo>();
        private AudioSoundEditorApi.AudioSoundEditorApi _audioSoundEditorApi;
        /// <summary>
        /// The editor gets this callback in Init. Because the delegate is kept in a field, it stays
        /// referenced for as long as the importer does.
        /// </summary>
        AudioSoundEditorApi.CallbackPercentage addrCallbackPercentage = new AudioSoundEditorApi.CallbackPercentage(PercentageCallback);
        private string _latesterrormessage;


        public event MessageDuringAudioImportDelegate MessageDuringAudioImportEvent;
        public event CurrentAudioFileImportDelegate CurrentAudioFileImportEvent;
        /// <summary>
        /// Static, so progress from every importer instance goes to the same subscribers, with a
        /// null sender.
        /// </summary>
        public static event DuringGenerateWaveDelegate DuringGenerateWaveEvent;

        /// <summary>
        /// pForm is not used. This must run before each StartImport, because StartImport disposes
        /// the editor and sets it to null.
        /// </summary>
        public void Init(Form pForm)
        {
            _audioSoundEditorApi = new AudioSoundEditorApi.AudioSoundEditorApi();
            this._audioSoundEditorApi.InitEditor();
            this._audioSoundEditorApi.CallbackPercentageSet(addrCallbackPercentage);
        }


        /// <summary>
        /// Returns true only if the loop ran to the end without being cancelled. It returns false
        /// for a missing fade or copy target, a cancellation, or an unexpected error. Files that
        /// are skipped one by one do not change the result.
        /// </summary>
        public bool StartImport(System.Threading.CancellationToken CancelToken)
        {
            string lMessage = default;
            bool vReturn = false;

            try
            {
                _latesterrormessage = null;

                // Logs go into an "Import" subfolder of the configured logs folder, with one file
                // per day named day-month-year. The file is opened in append mode, so several runs
                // on the same day share it.
                _logfile = Path.Combine(GeneralConfiguration.Default.GeneralSection.LogsFolder, "Import");
                if (!Directory.Exists(_logfile))
                    Directory.CreateDirectory(_logfile);
                this._logfile = Path.Combine(_logfile, String.Format("{0}.txt", DateTime.Now.ToString("d-M-yyyy")));

                _logsw = new StreamWriter(_logfile, true);
                _logsw.AutoFlush = true;
                this.AddToLog("Start importeren", false);
                this.AddToLog(String.Format("Aantal bestanden: {0}", this._listofimport.Count.ToString()), false);

                // These checks come after the log is opened. An early return still goes through
                // the finally block, which closes the log and disposes the editor.
                // LatestErrorMessage then tells the caller why.
                if (_digitalfade == null)
                {
                    _latesterrormessage = "Geen fade optie geselecteerd.";
                    return vReturn;
                }
                else
                if (_handleaudiofiles == HandleAudioFilesEnum.CopyToAnotherLocation && _copyto == null)
                {
                    _latesterrormessage = "Geen doellokatie geselecteerd.";
                    return vReturn;
                }

                // The target folder is created just once, before the loop, when copying to a
                // chosen location.
                if (this._handleaudiofiles == HandleAudioFilesEnum.CopyToAnotherLocation && !this._copyto.Exists)
                    this._copyto.Create();

                int i = 0;
                FileInfo lFileToImport = null;
                bool lFileIsCopied = false;
                int lCountOfFilesImported = 0;
                // The token is only checked before each file starts, so a file that is already
                // being imported is finished first.
                foreach (var lFile in this._listofimport)
                {
                    if (CancelToken.IsCancellationRequested)
                        break;

                    try
                    {
                        // Cleared again for each file, because the loop only reports problems
                        // through warnings.
                        _latesterrormessage = null;

                        // progress
                        i++;
                        if (this.CurrentAudioFileImportEvent != null)
                        {
                            // Counts the file as started before its work begins. With 3 of 12
                            // files this gives 0.25 × 100 = 25.
                            Int16 lPerc = (Int16)((float)((float)i / (float)this._listofimport.Count) * 100);
                            this.CurrentAudioFileImportEvent(this, lFile, i, this._listofimport.Count, lPerc);
                        }

                        // controleer of file bestaan
                        if (!lFile.Exists)
                        {
                            SendWarningEvent(String.Format("Bestand niet gevonden: {0}", lFile.FullName));
                            continue;
                        }

                        // kopieer file naar centrale folder
                        if (_handleaudiofiles == HandleAudioFilesEnum.CopyToAnotherLocation ||
                            _handleaudiofiles == HandleAudioFilesEnum.CopyToTrackDefault)
                        {
                            string lCopyTo;
                            try
                            {
                                if (this._handleaudiofiles == HandleAudioFilesEnum.CopyToAnotherLocation)
                                    lCopyTo = Path.Combine(this._copyto.FullName, lFile.Name);
                                else
                                    lCopyTo = digitaltrackBE.GetLocationForFileInCentralFolder(lFile.FullName);

                                if (!Directory.Exists(Path.GetDirectoryName(lCopyTo)))
                                    Directory.CreateDirectory(Path.GetDirectoryName(lCopyTo));

                                lFileIsCopied = false;
                                // Either check on its own stops the copy: a target of the same
                                // size, or a target newer than the source. In both cases the
                                // existing target file is still the one imported.
                                bool lNotSoDefault = true;
                                if (File.Exists(lCopyTo))
                                {
                                    FileInfo f2 = new FileInfo(lCopyTo);
                                    if (f2.Length == lFile.Length)
                                    {
                                        SendWarningEvent(String.Format("Bestand niet gekopieerd. Is al reeds gekopieerd. {0}", lFile.FullName));
                                        lNotSoDefault = false;
                                    }
                                    if(f2.LastWriteTimeUtc > lFile.LastWriteTimeUtc)
                                    {
                                        SendWarningEvent(String.Format("Bestand wordt niet gekopieerd. Doel is nieuwer dan bron: {0}", lFile.FullName));
                                        lNotSoDefault = false;
                                    }
                                }

                                if (lNotSoDefault)
                                {
                                    // Overwrites the target. lFileIsCopied is set only here, so
                                    // later rejections delete only files that this run copied.
                                    File.Copy(lFile.FullName, lCopyTo, true);
                                    lFileIsCopied = true;
                                }
                                lFileToImport = new FileInfo(lCopyTo);
                            }
                            catch (Exception ex)
                            {
                                SendWarningEvent(String.Format("Bestand kan niet worden gekopieerd. {0}: {1}", ex.Message, lFile.FullName));
                                // A failed copy skips the file, and nothing is written to the
                                // database.
                                continue;
                            }
                        }
                        else
                        {
                            lFileToImport = lFile;
                            lFileIsCopied = false;
                        }
                        // grijp info vanuit metadata
                        if (!File.Exists(lFileToImport.FullName))
                        {
                            SendWarningEvent(String.Format("{0}: {1}", lFileToImport.FullName, "Not exists."));
                            if (lFileIsCopied)
                                DeleteFile(lFileToImport);
                            continue;
                        }

                        string lMetadataTitle = null;
                        // The tag title is read only when the analysis returns a positive value.
                        // An empty or missing title falls back to the file name without its
                        // extension, so "intro.mp3" becomes "intro".
                        if (_howgetdataartisttitle == HowGetDataArtistTitleEnum.FromIDThenFile &&
                            this._audioSoundEditorApi.TagsEditor.ALL_AnalyzeSoundFile(lFileToImport.FullName) > 0)
                            lMetadataTitle = this._audioSoundEditorApi.TagsEditor.ALL_CommonFrameGet(AudioSoundEditorApi.enumTagFields.TAG_FIELD_TITLE); ;

                        if (string.IsNullOrEmpty(lMetadataTitle))
                            lMetadataTitle = Path.GetFileNameWithoutExtension(lFileToImport.FullName);

                        // One context per file, disposed in the finally block below, including
                        // when the loop continues early.
                        AlnofenEntities dc = new AlnofenEntities();
                        try
                        {
                            global::Alnofen.DataModel.jingles lNewJingle = jinglesBE.NewJingle(dc);
                            lNewJingle.title = lMetadataTitle;
                            // FromText uses the same DefaultDescription for every file, and
                            // FromMP3OrFilename reuses the title worked out above.
                            switch (DescriptionInput)
                            {
                                case DescriptionInputEnum.FromText:
                                    lNewJingle.description = DefaultDescription;
                                    break;
                                case DescriptionInputEnum.FromMP3OrFilename:
                                    lNewJingle.description = lMetadataTitle;
                                    break;
                            }

                            // Duplicates are found by title alone, across all jingles already in
                            // the database. A file copied for a duplicate is removed again.
                            if (dc.jingles.Where(t => t.title == lNewJingle.title).Count() > 0)
                            {
                                SendWarningEvent(String.Format("Jingle al reeds ingevoerd ({0}): {1}", lNewJingle.title, lFileToImport.FullName));
                                if (lFileIsCopied)
                                    DeleteFile(lFileToImport);
                                continue;
                            }

                            // The category, tempo and fade are looked up again in this file's
                            // context, so the new jingle refers to entities tracked by that
                            // context. If First finds no match, it throws, and the outer catch
                            // turns that into a warning.
                            lNewJingle.jinglescategorie = dc.jinglescategorie.Where(a => a.id == this._jinglecategorie.id).First();
                            lNewJingle.active = JingleActive ? (byte)1 : (byte)0;
                            if (DefaultDigitalTempo != null)
                                lNewJingle.digitaltempo = dc.digitaltempo.Where(a => a.id == this.DefaultDigitalTempo.id).FirstOrDefault();
                            // The mix is always stored as zero or less. A MixMs of 300 becomes
                            // -300, -200 stays -200, and 0 stays 0.
                            lNewJingle.mix = this._mixms < 0 ? this._mixms : 0 - this._mixms;
                            lNewJingle.digitalfade = dc.digitalfade.Where(a => a.id == this.DefaultDigitalFade.id).First();
                            lNewJingle.hourseperation = this._hoursbetweentracks;

                            string lDisk, lPath, lSoundFile;
                            // Splits the full path into the disk, path and file name fields that
                            // the jingle stores, and skips the file if the path cannot be split.
                            if (!AudioItemBE.GetEntitiesOfAudioFile(lFileToImport.FullName, out lDisk, out lPath, out lSoundFile))
                            {
                                SendWarningEvent(string.Format("Bestand kan niet worden begrepen: {0}", lFileToImport.FullName));
                                continue;
                            }
                            lNewJingle.sounddisk = lDisk;
                            lNewJingle.soundpath = lPath;
                            lNewJingle.soundfile = lSoundFile;
                            // The peak file name is set before the waveform step, which saves to
                            // the full path built from this jingle.
                            lNewJingle.peakfilename = AudioItemBE.GetPeakFile(lNewJingle);
                            lNewJingle.duration = this._audioSoundEditorApi.GetSoundFileDuration(lFileToImport.FullName);
                            // A negative duration from the editor is stored as 0.
                            if (lNewJingle.duration < 0)
                                lNewJingle.duration = 0;

                            // Waveform errors only raise warnings, and the jingle is still
                            // validated and saved without a peak file.
                            if (this._getwave)
                            {
                                AudioSoundEditorApi.enumErrorCodes lAudioError1 = this._audioSoundEditorApi.LoadSound(lFileToImport.FullName);
                                if (lAudioError1 != AudioSoundEditorApi.enumErrorCodes.ERR_NOERROR)
                                {
                                    SendWarningEvent(String.Format("Kan audiobestand niet inlezen. {0}. {1}.", lFileToImport.Name, lAudioError1.ToString()));
                                }
                                else
                                {
                                    AudioSoundEditorApi.enumErrorCodes lAudioError3 = this._audioSoundEditorApi.DisplayWaveformAnalyzer.AnalyzeFullSound();
                                    if (lAudioError3 != AudioSoundEditorApi.enumErrorCodes.ERR_NOERROR)
                                    {
                                        SendWarningEvent(String.Format("Kan audiobestand niet analyseren voor spectrum. {0}. {1}.", lFileToImport.Name, lAudioError3.ToString()));
                                    }
                                    else
                                    {
                                        this._audioSoundEditorApi.DisplayWaveformAnalyzer.PeaksSave(AudioItemBE.GetFullPathOfPeakFile(lNewJingle));
                                        this._audioSoundEditorApi.CloseSound();
                                    }
                                }
                            }

                            // Validate puts its reason in lMessage, which is shared across files
                            // and included in the warning.
                            if (!lNewJingle.Validate(ref lMessage))
                            {
                                SendWarningEvent(string.Format("Jingle niet geimporteerd. {0} {1}", lMessage, lFileToImport));
                                if (lFileIsCopied)
                                    DeleteFile(lFileToImport);
                                continue;
                            }

                            dc.jingles.Add(lNewJingle);
                            try
                            {
                                // A failed save skips this file and removes a copy made for it,
                                // and the loop goes on.
                                dc.SaveChanges();
                                this.AddToLog(String.Format("Geimporteerd: {0}", lFileToImport), false);
                                lCountOfFilesImported += 1;
                            }
                            catch (Exception ex)
                            {
                                SendWarningEvent(string.Format("Jingle niet geimporteerd. {0} {1}", ex.Message, lFileToImport));
                                if (lFileIsCopied)
                                    DeleteFile(lFileToImport);
                            }
                            // Cleared so that an exception on a later file does not name this one
                            // in the outer catch message.
                            lFileToImport = null;

                        }
                        finally
                        {
                            dc?.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catches anything else that goes wrong for this file, such as a missing
                        // category, so one file cannot stop the batch.
                        this.SendWarningEvent(string.Format("Jingle niet geimporteerd. {0} {1}", ex.Message, lFileToImport));
                        continue;
                    }
                }

                // Only a run that was not cancelled logs the totals and returns true. The count
                // includes only jingles that were actually saved.
                if (!CancelToken.IsCancellationRequested)
                {
                    AddToLog(String.Format("Aantal audiobestanden geimporteerd: {0}", lCountOfFilesImported), false);
                    this.AddToLog("Einde import proces.", false);
                    this.AddToLog(String.Empty, false);
                    vReturn = true;
                }
                else
                    this.AddToLog("Onderbroken", false);

                return vReturn;
            }
            catch (Exception ex)
            {
                // The error is logged while the writer is still open, before finally closes it,
                // and then the method returns false.
                this.AddToLog("Algemene fout geconstateerd. " + ex.Message, true);
            }
            finally
            {
                if (this._logsw != null)
                {
                    this._logsw.Close();
                    this._logsw = null;
                }
                // The editor is disposed after every run, whatever its outcome, and that is why
                // Init must come first.
                this._audioSoundEditorApi.Dispose();
                this._audioSoundEditorApi = null;
            }
            return vReturn;
        }

        /// <summary>
        /// Removes a copied file after its import is rejected. Errors are ignored, because a
        /// leftover copy does not block the import.
        /// </summary>
        private void DeleteFile(FileInfo pDeleteFile)
        {
            try
            {
                if (pDeleteFile != null)
                    if(pDeleteFile.Exists)
                        pDeleteFile.Delete();
            }
            catch(Exception ex)
            {
                // doe niets; het is slechts een poging
            }
        }

        /// <summary>
        /// The operation kind is ignored, and only the percentage is passed on through the static
        /// event.
        /// </summary>
        private static void PercentageCallback(AudioSoundEditorApi.enumOperationsWithPercentage nOperation, short nPercentage)
        {
            if (DuringGenerateWaveEvent != null)
                DuringGenerateWaveEvent(null, nPercentage);
        }





        /// <summary>
        /// Subscribers get the message with a timestamp and a "!" marker. The log gets the plain
        /// message, marked as an error.
        /// </summary>
        private void SendWarningEvent(string pWarningMessage)
        {
            if (this.MessageDuringAudioImportEvent != null)
                this.MessageDuringAudioImportEvent(this, String.Format("[{0}] ! {1}", DateTime.Now.ToString(), pWarningMessage));

            this.AddToLog(pWarningMessage, true);
        }


        /// <summary>
        /// Each line holds the time, then "!" for errors or "-" for information, then the message.
        /// </summary>
        private void AddToLog(string pMessage, bool pIsError)
        {
            if (this._logsw == null)
                return;

            this._logsw.WriteLine(String.Format("[{0}] {1} {2}", DateTime.Now.ToString(), pIsError ? "!" : "-", pMessage));
        }


        /// <summary>
        /// Set only by the two settings checks at the start of StartImport. It is null after a run
        /// that got past them.
        /// </summary>
        public string LatestErrorMessage
        {
            get { return this._latesterrormessage; }
        }


        /// <summary>
        /// Replaces the whole list. It is read during StartImport for both the file count and the
        /// loop.
        /// </summary>
        public List<FileInfo> FilesToImport
        {
            get { return this._listofimport; }
            set { this._listofimport = value; }
        }

        public digitaltempo DefaultDigitalTempo
        {
            get { return this._digitaltempo; }
            set { this._digitaltempo = value; }
        }

        /// <summary>
        /// Must be set before a run, because its id is dereferenced for every file.
        /// </summary>
        public jinglescategorie DefaultJingleCategory
        {
            get { return this._jinglecategorie; }
            set { this._jinglecategorie = value; }
        }

        public bool JingleActive { get; set; }

        /// <summary>
        /// Required: StartImport stops without importing when this is null.
        /// </summary>
        public digitalfade DefaultDigitalFade
        {
            get { return this._digitalfade; }
            set { this._digitalfade = value; }
        }

        public bool GetWave
        {
            get { return this._getwave; }
            set { this._getwave = value; }
        }

        /// <summary>
        /// Only the size matters, because StartImport stores the mix as zero or less whatever sign
        /// is given.
        /// </summary>
        public Int16 MixMs
        {
            get { return this._mixms; }
            set { this._mixms = value; }
        }

        public HowGetDataArtistTitleEnum Howgetdataartisttitle
        {
            get { return this._howgetdataartisttitle; }
            set { this._howgetdataartisttitle = value; }
        }

        public HandleAudioFilesEnum HowToHandleAudioFiles
        {
            get { return this._handleaudiofiles; }
            set { this._handleaudiofiles = value; }
        }

        /// <summary>
        /// FromText needs DefaultDescription. Otherwise each jingle's description is its title.
        /// </summary>
        public DescriptionInputEnum DescriptionInput { get; set; }

        public string DefaultDescription { get; set; }

        /// <summary>
        /// Required only for CopyToAnotherLocation. The folder is created when it does not exist.
        /// </summary>
        public DirectoryInfo CopyTo
        {
            get { return this._copyto; }
            set { this._copyto = value; }
        }

        public byte HoursBetweenTracks
        {
            get { return this._hoursbetweentracks; }
            set { this._hoursbetweentracks = value; }
        }

        /// <summary>
        /// Null until StartImport has run, and after that the full path of that day's log file.
        /// </summary>
        public string Logfile
        {
            get { return this._logfile; }
        }
    }
}
