/*
 * Runs a maintenance pass over the audio rows of the database. For each chosen audio kind, Start
 * loads the rows, checks each one through CheckAudioItem and writes the result to a daily log
 * file. Depending on the ActionsToDo flags, CheckAudioItem checks that the file exists, stores its
 * MD5 checksum, reads duration and bitrate by loading the file into the player, and rebuilds the
 * peak (wave) file. Rows whose file is missing can be queued and removed, with their relations, at
 * the end of their kind. Callers set the properties before Start, follow progress through
 * StatusExportEvent and WaveAnalyseBusyEvent, and stop the pass by setting Cancel, which is
 * checked after each row.
 */
using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;
using JalleRio.Alnofen.CarmenSystem.BusinessEntities;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using JalleRio.Alnofen.CarmenSystem.Modules;
using JalleRio.Lib.Classes.Checksum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using System.Windows.Forms;
using JalleRio.Alnofen.CarmenSystem.Audio.Player;
using System.IO;

namespace JalleRio.Alnofen.CarmenSystem.Maintenance
{
    public class DigitalTracksMaintenance
    {
        #region Enumerations
        /// <summary>
        /// The flag values start at 2, so there is no value 1 and 0 means no action. The values
        /// combine: for example, CheckFileExists | RebuildWaveData is 10.
        /// </summary>
        [Flags]
        public enum ActionsToDoEnum
        {
            CheckFileExists = 2,
            CheckDuration = 4,
            RebuildWaveData = 8
        }

        /// <summary>
        /// Read only when RebuildWaveData is set. RebuildWaveOnlyNotExists builds a peak file only
        /// when it is missing. RebuildWaveAlways deletes any existing peak file and builds it
        /// again.
        /// </summary>
        public enum RebuildWaveDataEnum
        {
            RebuildWaveOnlyNotExists = 0,
            RebuildWaveAlways = 1
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised before each row is checked. It carries the running count and the number of rows
        /// in the kind being processed.
        /// </summary>
        public delegate void StatusExportDelegate(object sender, int pTracknumber, int pTotal);
        public event StatusExportDelegate StatusExportEvent;

        /// <summary>
        /// Relays the player's wave analysis percentage while a peak file is built.
        /// </summary>
        public event PlayerWaveAnalyseBusy WaveAnalyseBusyEvent;

        private delegate bool AsyncGetMD5hash(string pFilename, out string pCrc);
        #endregion

        #region MemberVariables
        /// <summary>
        /// Set to MD5Checksum.GetMD5OfFile in Start and invoked directly by CheckAudioItem, so the
        /// hash is computed on the calling thread.
        /// </summary>
        private AsyncGetMD5hash _callAsyncGetMD5;
        private CarmenAudioPlayer _player;
        private AudioSoundEditorApi.AudioSoundEditorApi _audioSoundEditorApi;
        /// <summary>
        /// These three fields are written only by _player_PlayerErrorEvent.
        /// </summary>
        private bool _wait;
        private bool _result;
        private string _resulterror;
        #endregion

        #region Constructor
        /// <summary>
        /// Starts with ActionsToDo at 0 and an empty TypeAudioToDo, so no kind is processed until
        /// the caller adds kinds to the list.
        /// </summary>
        public DigitalTracksMaintenance(CarmenAudioPlayer pCaf)
        {
            ActionsToDo = 0;
            TypeAudioToDo = new List<TypeAudioItemsEnum>();
            _player = pCaf;
        }
        #endregion

        #region Public & Private Methods
        /// <summary>
        /// Returns true both when the pass completes and when it is cancelled, because returnCode
        /// is never set to false. Exceptions from the database or the player pass out after the
        /// finally block.
        /// </summary>
        public bool Start()
        {
            // When Logfile is empty, the path becomes LogsFolder\Maintenance\ followed by today's
            // date and " Maintenance.txt", and that folder is created. A Logfile set by the caller
            // is used as it stands, and its folder is not created.
            if (string.IsNullOrEmpty(Logfile))
            {
                Logfile = Path.Combine(GeneralConfiguration.Default.GeneralSection.LogsFolder, "Maintenance");
                if (!Directory.Exists(Logfile))
                {
                    Directory.CreateDirectory(Logfile);
                }

                Logfile = Path.Combine(Logfile, string.Format("{0} Maintenance.txt", DateTime.Now.ToString("yyyy-MM-dd")));
            }
            // Opened in append mode, so several runs on the same day write into one file.
            StreamWriter logFileProperties = new StreamWriter(Logfile, true);

            _player.Init(ModulesEnum.Maintenance);
            // Relays the player's wave percentage to WaveAnalyseBusyEvent while CreateWaveSync
            // runs.
            _player.PlayerWaveAnalysisPercentageEvent += Default_PlayerWaveAnalysisPercentageEvent;

            _audioSoundEditorApi = new AudioSoundEditorApi.AudioSoundEditorApi();
            // The editor is used only to read durations when AudioDurationOnlyUnknown is set, and
            // it is disposed in the finally block.
            _audioSoundEditorApi.InitEditorNoPlayback();

            WriteLineLog(logFileProperties, "Start onderhoud", false);

            bool returnCode = true;
            // Cancel is reset so that a cancel left over from an earlier run does not stop this
            // one at its first row.
            Cancel = false;
            Busy = true;
            try
            {
                // One context serves the whole pass. Field changes made by CheckAudioItem
                // (duration, checksum, bitrate, peakfilename) are tracked on its entities and
                // written by the SaveChanges calls below.
                using (AlnofenEntities db = new AlnofenEntities())
                {
                    // n is never reset between kinds, while the total sent with it is the row
                    // count of the current kind only.
                    int n = 0;
                    bool removeFromDatabase = false;

                    _callAsyncGetMD5 = MD5Checksum.GetMD5OfFile;

                    // Kinds run in this fixed order, whatever their order in TypeAudioToDo.
                    if (TypeAudioToDo.Contains(TypeAudioItemsEnum.DigitalTrack))
                    {
                        List<digitaltracks> itemsToRemove = new List<digitaltracks>();
                        // When AudioDurationOnlyUnknown is set, only rows with a stored duration below
                        // 1 are checked; rows at 1 or more are skipped.
                        List<digitaltracks> itemsToCheck = AudioDurationOnlyUnknown ? db.digitaltracks.Where(a => a.duration < 1).ToList() : db.digitaltracks.ToList();
                        foreach (digitaltracks audioItem in itemsToCheck)
                        {
                            n++;

                            if (StatusExportEvent != null)
                            {
                                StatusExportEvent(this, n, itemsToCheck.Count());
                            }

                            // A false result without the removal flag keeps the row;
                            // CheckAudioItem has already logged why it failed.
                            if (CheckAudioItem(audioItem, logFileProperties, out removeFromDatabase))
                            {
                                WriteLineLog(logFileProperties, string.Format("({0}) Bestand is in orde.", AudioItemBE.GetFullAudioFile(audioItem)), false);
                            }
                            else if (removeFromDatabase)
                            {
                                itemsToRemove.Add(audioItem);
                            }

                            // A cancel returns at once without the final SaveChanges for this section,
                            // so queued removals and changed durations for the current section are not
                            // written.
                            if (Cancel)
                            {
                                Busy = false;
                                return true;
                            }
                        }

                        // Removals are applied only after the whole kind has been checked.
                        // RemoveRelations receives the id here but the entity for the other kinds.
                        // Both the relation changes and the removals are written by the single
                        // SaveChanges that follows.
                        foreach (digitaltracks item in itemsToRemove)
                        {
                            digitaltrackBE.RemoveRelations(db, item.id);
                            db.digitaltracks.Remove(item);
                        }
                        // One save per kind writes the removals together with all field changes
                        // made to this kind's rows.
                        db.SaveChanges();
                    }

                    if (TypeAudioToDo.Contains(TypeAudioItemsEnum.Jingle))
                    {
                        List<jingles> itemsToRemove = new List<jingles>();
                        List<jingles> itemsToCheck = AudioDurationOnlyUnknown ? db.jingles.Where(a => a.duration < 1).ToList() : db.jingles.ToList();
                        foreach (jingles audioItem in itemsToCheck)
                        {
                            n++;

                            if (StatusExportEvent != null)
                            {
                                StatusExportEvent(this, n, itemsToCheck.Count());
                            }

                            if (CheckAudioItem(audioItem, logFileProperties, out removeFromDatabase))
                            {
                                WriteLineLog(logFileProperties, string.Format("({0}) Bestand is in orde.", AudioItemBE.GetFullAudioFile(audioItem)), false);
                            }
                            else if (removeFromDatabase)
                            {
                                itemsToRemove.Add(audioItem);
                            }

                            // Unlike the other kinds, jingles are saved after each row, so field
                            // changes of finished jingles are kept after a cancel. Queued removals
                            // still happen only after the loop.
                            db.SaveChanges();

                            if (Cancel)
                            {
                                Busy = false;
                                return true;
                            }
                        }
                        foreach (jingles item in itemsToRemove)
                        {
                            jinglesBE.RemoveRelations(db, item);
                            db.jingles.Remove(item);
                        }
                        db.SaveChanges();
                    }

                    if (TypeAudioToDo.Contains(TypeAudioItemsEnum.Audiofile))
                    {
                        List<audiofiles> itemsToRemove = new List<audiofiles>();
                        List<audiofiles> itemsToCheck = AudioDurationOnlyUnknown ? db.audiofiles.Where(a => a.duration < 1).ToList() : db.audiofiles.ToList();
                        foreach (audiofiles audioItem in itemsToCheck)
                        {
                            n++;

                            if (StatusExportEvent != null)
                            {
                                StatusExportEvent(this, n, itemsToCheck.Count());
                            }

                            if (CheckAudioItem(audioItem, logFileProperties, out removeFromDatabase))
                            {
                                WriteLineLog(logFileProperties, string.Format("({0}) Bestand is in orde.", AudioItemBE.GetFullAudioFile(audioItem)), false);
                            }
                            else if (removeFromDatabase)
                            {
                                itemsToRemove.Add(audioItem);
                            }

                            if (Cancel)
                            {
                                Busy = false;
                                return true;
                            }
                        }
                        foreach (audiofiles item in itemsToRemove)
                        {
                            audiofilesBE.RemoveRelations(db, item);
                            db.audiofiles.Remove(item);
                        }
                        db.SaveChanges();
                    }

                    if (TypeAudioToDo.Contains(TypeAudioItemsEnum.Newsitem))
                    {
                        List<newsitems> itemsToRemove = new List<newsitems>();
                        List<newsitems> itemsToCheck = AudioDurationOnlyUnknown ? db.newsitems.Where(a => a.duration < 1).ToList() : db.newsitems.ToList();
                        foreach (newsitems audioItem in itemsToCheck)
                        {
                            n++;

                            if (StatusExportEvent != null)
                            {
                                StatusExportEvent(this, n, itemsToCheck.Count());
                            }

                            if (CheckAudioItem(audioItem, logFileProperties, out removeFromDatabase))
                            {
                                WriteLineLog(logFileProperties, string.Format("({0}) Bestand is in orde.", AudioItemBE.GetFullAudioFile(audioItem)), false);
                            }
                            else if (removeFromDatabase)
                            {
                                itemsToRemove.Add(audioItem);
                            }

                            if (Cancel)
                            {
                                Busy = false;
                                return true;
                            }
                        }
                        foreach (newsitems item in itemsToRemove)
                        {
                            newsitemBE.RemoveRelations(db, item);
                            db.newsitems.Remove(item);
                        }
                        db.SaveChanges();
                    }

                    if (TypeAudioToDo.Contains(TypeAudioItemsEnum.Flitser))
                    {
                        List<tijdsein_audioitem> itemsToRemove = new List<tijdsein_audioitem>();
                        List<tijdsein_audioitem> itemsToCheck = AudioDurationOnlyUnknown ? db.tijdsein_audioitem.Where(a => a.duration < 1).ToList() : db.tijdsein_audioitem.ToList();
                        foreach (tijdsein_audioitem audioItem in itemsToCheck)
                        {
                            n++;

                            if (StatusExportEvent != null)
                            {
                                StatusExportEvent(this, n, itemsToCheck.Count());
                            }

                            if (CheckAudioItem(audioItem, logFileProperties, out removeFromDatabase))
                            {
                                WriteLineLog(logFileProperties, string.Format("({0}) Bestand is in orde.", AudioItemBE.GetFullAudioFile(audioItem)), false);
                            }
                            else if (removeFromDatabase)
                            {
                                itemsToRemove.Add(audioItem);
                            }

                            if (Cancel)
                            {
                                Busy = false;
                                return true;
                            }
                        }
                        foreach (tijdsein_audioitem item in itemsToRemove)
                        {
                            TijdseinAudioItemBE.RemoveRelations(db, item);
                            db.tijdsein_audioitem.Remove(item);
                        }
                        db.SaveChanges();
                    }
                }
                // Written only when every chosen kind has finished; a cancel or an exception skips
                // this line.
                WriteLineLog(logFileProperties, "Einde onderhoud", false);
            }
            finally
            {
                // Runs on a cancel and on an error as well, so the editor and the log file are
                // always released.
                _audioSoundEditorApi.Dispose();
                _audioSoundEditorApi = null;
                logFileProperties.Close();
            }
            // Busy is cleared here and at the cancel returns. When an exception leaves Start, it
            // stays true.
            Busy = false;

            return returnCode;
        }

        /// <summary>
        /// Stores the player's error code in _resulterror, sets _result and clears _wait.
        /// </summary>
        void _player_PlayerErrorEvent(object sender, short pPlaylistId, string pErrorCode)
        {
            _result = true;
            _resulterror = pErrorCode;
            _wait = false;
        }

        /// <summary>
        /// Returns true when the item is usable. pRemoveFromDatabase is set only when the file is
        /// missing and RemoveWhenAudiofileIsNotFound is on. The file exists check runs under
        /// CheckFileExists and under CheckDuration.
        /// </summary>
        private bool CheckAudioItem(IAudioItem pAi, StreamWriter sw, out bool pRemoveFromDatabase)
        {
            pRemoveFromDatabase = false;

            bool returnCode = true;
            bool doCheck = true;
            bool resetFile = false;

            AudioInfo ai = null;
            // Existence is checked when either flag is set. A missing file ends the checks, so no
            // duration, bitrate or wave work is done for it. With only RebuildWaveData set,
            // nothing is checked here, and a missing file shows up as a load error from the
            // player.
            if ((ActionsToDo & (ActionsToDoEnum.CheckFileExists | ActionsToDoEnum.CheckDuration)) != 0)
            {
                if (!File.Exists(AudioItemBE.GetFullAudioFile(pAi)))
                {
                    WriteLineLog(sw, string.Format("({0}) Audiobestand niet gevonden.", AudioItemBE.GetFullAudioFile(pAi)), true);
                    if (RemoveWhenAudiofileIsNotFound)
                    {
                        pRemoveFromDatabase = true;
                    }

                    returnCode = false;
                    doCheck = false;
                }
            }

            // CheckFileExists stores the checksum of every file that is there.
            if ((ActionsToDo & ActionsToDoEnum.CheckFileExists) == ActionsToDoEnum.CheckFileExists && File.Exists(AudioItemBE.GetFullAudioFile(pAi)) && _callAsyncGetMD5(AudioItemBE.GetFullAudioFile(pAi), out string checksum))
            {
                // When the MD5 call returns false, the previous checksum stays on the row.
                pAi.checksum = checksum;
            }

            if (doCheck)
            {
                // In duration-only mode the duration comes from the sound editor, and the method
                // returns true at once. This skips the player load, bitrate and wave rebuild even
                // when their flags are set. If neither existence flag is set, the file is read
                // without any existence check.
                if (AudioDurationOnlyUnknown)
                {
                    pAi.duration = _audioSoundEditorApi.GetSoundFileDuration(AudioItemBE.GetFullAudioFile(pAi));
                    return true;
                }

                if ((ActionsToDo & ActionsToDoEnum.CheckDuration) == ActionsToDoEnum.CheckDuration || (ActionsToDo & ActionsToDoEnum.RebuildWaveData) == ActionsToDoEnum.RebuildWaveData)
                {
                    // The file is loaded into the player so that its AudioInfo supplies duration
                    // and bitrate, and so that CreateWaveSync has a loaded item to analyse.
                    CarmenAudioFile caf = new CarmenAudioFile(pAi, null, CarmenAudioFile.StartSettingsEnum.StartOnCue);
                    // An empty peakfilename is filled in on the entity, so the new name is saved
                    // with the row.
                    if (string.IsNullOrEmpty(pAi.peakfilename))
                    {
                        pAi.peakfilename = AudioItemBE.GetPeakFile(pAi);
                    }

                    caf.PeakFile = AudioItemBE.GetFullPathOfPeakFile(pAi);

                    string _errorCode;
                    short plsNumber = _player.PlaylistItemAddOrReplace(caf, out _errorCode, null);
                    // Pumps the window message queue after loading, so pending window messages are
                    // handled while the pass runs on this thread.
                    Application.DoEvents();
                    if (!string.IsNullOrEmpty(_errorCode))
                    {
                        WriteLineLog(sw, string.Format("({0}) Inladen audiobestand mislukt. {1}", AudioItemBE.GetFullAudioFile(pAi), _errorCode), true);
                        returnCode = false;
                        doCheck = false;
                    }
                    else
                    {
                        ai = _player.GetAudioInfo(plsNumber);
                        // An AudioInfo error fails the item without a log line of its own.
                        if (ai.Error)
                        {
                            returnCode = false;
                            doCheck = false;
                        }
                        else
                        {
                            // Only a successful load is marked for closing at the end.
                            resetFile = true;
                        }
                    }

                    if (doCheck)
                    {
                        if (doCheck && (ActionsToDo & ActionsToDoEnum.CheckDuration) == ActionsToDoEnum.CheckDuration)
                        {
                            // The stored duration is overwritten, and the change logged, only when
                            // it differs from the player's value.
                            if (pAi.duration != ai.SoundDuration)
                            {
                                pAi.duration = ai.SoundDuration;
                                WriteLineLog(sw, string.Format("({0}) Nieuw audioduur berekend.", AudioItemBE.GetFullAudioFile(pAi)), true);
                            }
                        }

                        if (doCheck)
                        {
                            // The bitrate is stored for every item loaded without error, and is -1
                            // when the player reports none.
                            pAi.bitrate = ai.GetBitrate() != null ? ai.GetBitrate().GetBitrate : -1;
                        }

                        if (doCheck && (ActionsToDo & ActionsToDoEnum.RebuildWaveData) == ActionsToDoEnum.RebuildWaveData)
                        {
                            // With RebuildWaveOnlyNotExists an existing peak file is kept. With
                            // RebuildWaveAlways it is deleted first, so CreateWaveSync builds a
                            // new one.
                            if (!File.Exists(AudioItemBE.GetFullPathOfPeakFile(pAi)) || RecountWaveOption == RebuildWaveDataEnum.RebuildWaveAlways)
                            {
                                string pf = AudioItemBE.GetFullPathOfPeakFile(pAi);
                                if (File.Exists(pf))
                                {
                                    File.Delete(pf);
                                }
                                // A failed wave build is logged, but the item still counts as
                                // usable.
                                if (!_player.CreateWaveSync(null))
                                {
                                    WriteLineLog(sw, string.Format("({0}) Kan Wave niet berekenen.", AudioItemBE.GetFullAudioFile(pAi)), true);
                                }
                                else
                                {
                                    WriteLineLog(sw, string.Format("({0}) Nieuw wave berekend.", AudioItemBE.GetFullAudioFile(pAi)), true);
                                }
                            }
                        }
                    }
                }
            }

            // Closes the item loaded above, before the next row is loaded.
            if (resetFile)
            {
                _player.ClosePlayer(null);
            }

            return returnCode;
        }

        /// <summary>
        /// Forwards the percentage with this object as sender, cast from int to short.
        /// </summary>
        private void Default_PlayerWaveAnalysisPercentageEvent(object sender, int pPercentage)
        {
            if (WaveAnalyseBusyEvent != null)
            {
                WaveAnalyseBusyEvent(this, (short)pPercentage);
            }
        }

        /// <summary>
        /// Each line is "[yyyy-MM-dd]", then "!" for errors or "-" otherwise, then the message.
        /// Only the date is written, with no time of day.
        /// </summary>
        private void WriteLineLog(StreamWriter pSw, string pMessage, bool pIsError)
        {
            pSw.WriteLine("[{0}] {1} {2}", DateTime.Now.ToString("yyyy-MM-dd"), pIsError ? "!" : "-", pMessage);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Combined flags from ActionsToDoEnum. With 0 and AudioDurationOnlyUnknown off, every row
        /// is only logged as in order.
        /// </summary>
        public ActionsToDoEnum ActionsToDo { get; set; }
        public bool RemoveWhenAudiofileIsNotFound { get; set; }
        /// <summary>
        /// Narrows Start's queries to rows with a duration below 1, and makes CheckAudioItem update
        /// only the duration.
        /// </summary>
        public bool AudioDurationOnlyUnknown { get; set; }
        /// <summary>
        /// Filled in by Start when left empty.
        /// </summary>
        public string Logfile { get; set; }
        public RebuildWaveDataEnum RecountWaveOption { get; set; }
        public List<TypeAudioItemsEnum> TypeAudioToDo { get; set; }
        /// <summary>
        /// Polled after each row, so the row being checked always finishes first.
        /// </summary>
        public bool Cancel { get; set; }
        public bool Busy { get; set; }
        #endregion
    }
}
