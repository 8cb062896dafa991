using Alnofen.DataModel;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using JalleRio.Alnofen.CarmenSystem.Copyminder;
using JalleRio.Alnofen.CarmenSystem.Support;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity.Core.EntityClient;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Configuration;
using System.Reflection;
using System.IO;
using JalleRio.Alnofen.CarmenSystem.BusinessEntities;

namespace JalleRio.Alnofen.CarmenSystem.CarmenStartupAndInit
{
    /// <summary>
    /// Runs the startup steps chosen by the caller and sets CarmenKernel.IsInit once all of them
    /// have passed, so later calls return at once.
    /// </summary>
    public class StartUpAndInit
    {
        /// <summary>
        /// Each Description text is what the startup dialog shows for that step; the numeric values
        /// are fixed so stored or compared values keep their meaning.
        /// </summary>
        public enum StartupActions { 
            
            /// <summary>
            /// Controleer de licentie
            /// </summary>
            [Description("Controleer licentie....")]
            CheckLicense = 0,

            /// <summary>
            /// Controleer het audio systeem
            /// </summary>
            [Description("Controleer audiosysteem....")]
            CheckAudioDevices = 1,

            /// <summary>
            /// Controleer de database
            /// </summary>
            [Description("Controleer database...")]
            CheckDatabase = 2, 

            /// <summary>
            /// Controleer de file system
            /// </summary>
            [Description("Controleer bestanden structuur")]
            CheckFilesystem = 3, 

            [Description("Even geduld a.u.b. ...")]
            SleepMoment = 4, 
        }

        /// <summary>
        /// Definieer de initialisatie informatie
        /// </summary>
        public class InitCarmenData
        {
            /// <summary>
            /// You can turnoff the checking on a carmen initialisation => dialog asks for un-initialize carmen
            /// </summary>
            public bool DoCheckCarmenIsInit { get; set; }

            /// <summary>
            /// Only the steps listed here run; their order of execution is fixed by
            /// InitCarmenSystem, not by the order in this list.
            /// </summary>
            public List<StartupActions> Actions { get; set; }

            /// <summary>
            /// Null on success; on failure it holds a user-readable message and InitCarmenSystem
            /// returns false.
            /// </summary>
            public string Error { get; set; }

            /// <summary>
            /// Is Carmen Communication, Special leftovers
            /// </summary>
            public bool IsCarmenCommunication { get; set; }

            /// <summary>
            /// Must be a created form with a handle, because the audio check is marshalled onto its
            /// UI thread through Invoke.
            /// </summary>
            public FormStartUp UIFromDialog { get; set;}
        }

        /// <summary>
        /// Event als de volgende echte actie begint kan je met dit event kissen
        /// </summary>
        public static event MethodInvoker NextActionIsStartingEvent;

        /// <summary>
        /// Initialiseer Carmen, first de applicatie config, daarna de database, daarna checken of carmen is geinitialiseerd
        /// </summary>
        public static bool InitCarmenSystem(InitCarmenData pInitData)
        {
            // Clear any message left over from an earlier attempt, so a non-empty Error after the
            // call always belongs to this call.
            pInitData.Error = null;

            if (CarmenKernel.IsInit)
            {
                // already initialized it, all ready for action!
                return true;
            }

            try
            {
                // Runs before every check, so config files are rewritten even when the licence
                // check then fails.
                BeforeInitEvents();

                #region Licensecheck

                if (pInitData.Actions.Contains(StartupActions.CheckLicense))
                {
                    // License check
                    if (NextActionIsStartingEvent != null)
                        NextActionIsStartingEvent();

                    LicenseControl lc = new LicenseControl();
                    string pLicenseErrorMsg = null;
                    // The licence check comes first; no later step runs without a valid licence.
                    if (!lc.CheckLicenseOnStartup(out pLicenseErrorMsg, false))
                    {
                        pInitData.Error = pLicenseErrorMsg;
                        return false;
                    }

                    // A licence that passes but leaves no product key is still treated as a
                    // failure.
                    if (string.IsNullOrEmpty(CarmenKernel.CopyMinderKey))
                    {
                        pInitData.Error = "Product Key niet gevonden. Neem contact op met Velronor Productions";
                        return false;
                    }
                }
                #endregion licenseCheck

                #region AudioDeviceCheck

                if (pInitData.Actions.Contains(StartupActions.CheckAudioDevices))
                {
                    // Audio device check
                    if (NextActionIsStartingEvent != null)
                        NextActionIsStartingEvent();

                    // The multimedia system is prepared on the dialog's UI thread. Invoke blocks
                    // until the delegate is done, so Error is already set when it is read below.
                    pInitData.UIFromDialog.Invoke((MethodInvoker)delegate
                    {
                        MMSoftSupport.PrepareMultimediaSystem();

                        if (MMSoftSupport.GetDevices().Length == 0)
                        {
                            pInitData.Error = "Er is geen audio rendering apparaat gevonden of beschikbaar.";
                        }
                    });

                    if (!String.IsNullOrEmpty(pInitData.Error))
                    {
                        return false;
                    }
                }
                #endregion AudioDeviceCheck

                #region DatabaseCheck

                if (pInitData.Actions.Contains(StartupActions.CheckDatabase))
                {
                    if (NextActionIsStartingEvent != null)
                        NextActionIsStartingEvent();

                    // Any lingering commands after 30 s were not executed usually...
                    const string commandTimeout = "Database.CommandTimeout";
                    var cmdTo = System.Configuration.ConfigurationManager.AppSettings[commandTimeout];
                    int timeOut;
                    // Only whole numbers above 20 seconds are accepted; a missing, non-numeric or
                    // smaller value keeps the default timeout.
                    if (!string.IsNullOrWhiteSpace(cmdTo) && int.TryParse(cmdTo, out timeOut) && timeOut > 20)
                        AlnofenEntities.CommandTimeout = timeOut;

                    // |DataDirectory| of the connection string is the program's folder unless it is set;
                    // DbUp's provider only knows it when it is set, so both open the same file.
                    if (AppDomain.CurrentDomain.GetData("DataDirectory") == null)
                        AppDomain.CurrentDomain.SetData("DataDirectory", AppDomain.CurrentDomain.BaseDirectory);

                    try
                    {
                        using (AlnofenEntities dc = new AlnofenEntities())
                        {
                            string dbconnectionstring = dc.Database.Connection.ConnectionString;
                            // DbUp gets the same connection string with the MARS option removed;
                            // the EF context itself keeps it.
                            dbconnectionstring = dbconnectionstring.Replace("MultipleActiveResultSets=True", "");
                            var upgrader =
                                DbUp.DeployChanges.To
                                    .SqliteDatabase(dbconnectionstring)
                                    .WithScriptsEmbeddedInAssembly(Assembly.GetExecutingAssembly())
                                    .Build();

                            // The upgrade always runs, but its result is only enforced below for
                            // modules other than Configuration and Logcom.
                            var dbupResult = upgrader.PerformUpgrade();

                            // The editor and the audio server don't check for database version and/or completeness
                            // The audio server will take care of the database, checking and upgrading frequently while running.
                            // The CarmenUmbrella, a clone of this routine, will check for correct database as well.
                            if (CarmenKernel.Module != Modules.ModulesEnum.Configuration && CarmenKernel.Module != Modules.ModulesEnum.Logcom)
                            {
                                if (!dbupResult.Successful)
                                    throw new ApplicationException("Upgrade van database mislukt. " + dbupResult.Error.Message);
                                // Even after a successful upgrade, the stored dbversion must
                                // appear in CarmenKernel.DbVersion.
                                if (!CheckDatabaseVersion)
                                    throw new ApplicationException("Database niet up-to-date.");
                            }
                        }

                        // Check if Carmen is installed (=database exists and has values!)
                        if (!GetCarmenIsInit && pInitData.DoCheckCarmenIsInit)
                        {
                            // "Error: Carmen is niet geinitialiseerd. Start eerst de 'Configuratie'."
                            pInitData.Error = "Carmen is niet geinitialiseerd. Start eerst de 'Configuratie'.";
                            // The not-initialised check can be turned off through
                            // DoCheckCarmenIsInit, for example by the Configuration module before
                            // InstallCarmen has run.
                            return false;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Create Message
                        pInitData.Error = string.Format("Database fout: {0}", ex.Message);
                        // EF and SQL errors often carry the useful detail in the inner exception,
                        // so both messages are joined.
                        if (ex.InnerException != null)
                            pInitData.Error += " " + ex.InnerException.Message;
                        return false;
                    }
                }
                #endregion DatabaseCheck

                #region FilesystemCheck

                if (pInitData.Actions.Contains(StartupActions.CheckFilesystem))
                {
                    if (NextActionIsStartingEvent != null)
                        NextActionIsStartingEvent();

                    // Check if ConfigurationFile is set
                    if (string.IsNullOrEmpty(CarmenKernel.ConfigurationFiles))
                    {
                        // "Instelling 'ConfigurationFiles' is niet ingesteld."
                        pInitData.Error = "Instelling 'ConfigurationFiles' is niet ingesteld.";
                        // The ConfigurationFiles setting must not be empty; the folder itself is
                        // not checked here.
                        return false;
                    }

                    // Check if Themefile is set
                    // Commnication don't use themes...
                    if (!pInitData.IsCarmenCommunication
                        && string.IsNullOrEmpty(CarmenKernel.ThemesFiles))
                    {
                        // "Instelling 'ThemesFiles' is niet ingesteld."
                        pInitData.Error = "Instelling 'ThemesFiles' is niet ingesteld."; ;
                        // Communication skips the themes requirement because it uses no themes.
                        return false;
                    }

                    // Check if all directories are exist
                    if (!Directory.Exists(GeneralConfiguration.Default.GeneralSection.InternNewsFolder))
                        Directory.CreateDirectory(GeneralConfiguration.Default.GeneralSection.InternNewsFolder);
                    if (!Directory.Exists(GeneralConfiguration.Default.GeneralSection.VoicetrackFolder))
                        Directory.CreateDirectory(GeneralConfiguration.Default.GeneralSection.VoicetrackFolder);
                    if (!Directory.Exists(GeneralConfiguration.Default.GeneralSection.AudioTracksFolder))
                        Directory.CreateDirectory(GeneralConfiguration.Default.GeneralSection.AudioTracksFolder);
                    if (!Directory.Exists(GeneralConfiguration.Default.GeneralSection.AudioJinglesFolder))
                        Directory.CreateDirectory(GeneralConfiguration.Default.GeneralSection.AudioJinglesFolder);
                    if (!Directory.Exists(GeneralConfiguration.Default.GeneralSection.RapportsDirectory))
                        Directory.CreateDirectory(GeneralConfiguration.Default.GeneralSection.RapportsDirectory);
                    if (!Directory.Exists(GeneralConfiguration.Default.GeneralSection.CPlanPinglesDirectory))
                        Directory.CreateDirectory(GeneralConfiguration.Default.GeneralSection.CPlanPinglesDirectory);
                    if (!Directory.Exists(GeneralConfiguration.Default.GeneralSection.CPlanAudiofilesDirectory))
                        Directory.CreateDirectory(GeneralConfiguration.Default.GeneralSection.CPlanAudiofilesDirectory);
                    if (!Directory.Exists(GeneralConfiguration.Default.GeneralSection.TemporaryDirectory))
                        Directory.CreateDirectory(GeneralConfiguration.Default.GeneralSection.TemporaryDirectory);
                    if (!Directory.Exists(GeneralConfiguration.Default.GeneralSection.DirectoryPeakFiles))
                        Directory.CreateDirectory(GeneralConfiguration.Default.GeneralSection.DirectoryPeakFiles);
                }
                #endregion FilesystemCheck

                #region Sleep Moment
                if (pInitData.Actions.Contains(StartupActions.SleepMoment))
                {
                    // Just for testing, make a dramtically moment
                    if (NextActionIsStartingEvent != null)
                        NextActionIsStartingEvent();
                    // Adds a fixed 2 s pause so the dialog shows the step; it adds nothing else to
                    // startup.
                    Thread.Sleep(2000);
                }
                #endregion Sleep Moment

                // Current action is ended
                if (NextActionIsStartingEvent != null)
                    NextActionIsStartingEvent();
            }
            catch (Exception ex)
            {
                // Create error message
                StringBuilder errorlogging = new StringBuilder();
                errorlogging.AppendLine("Er is een initialisatie fout onstaan.");
                errorlogging.AppendLine();
                errorlogging.AppendLine(ex.Message);
                // Errors from BeforeInitEvents, the licence check, the audio check and folder
                // creation land here with only the top-level message; database errors are handled
                // earlier.
                pInitData.Error = errorlogging.ToString();
                return false;
            }

            // Done.
            CarmenKernel.IsInit = true;
            return true;
        }

        public static System.Diagnostics.EventLog EventLogObj;

        /// <summary>
        /// Bijv. de SQL-Tables verwijderen uit de config bestanden ivm. PublicKeyToken
        /// </summary>
        private static void BeforeInitEvents()
        {
            // Check is mainconfigambient is set
            if (CarmenKernel.ConfigurationFiles != null
                && Directory.Exists(CarmenKernel.ConfigurationFiles))
            {
                // Check all existing "*.config"
                foreach (string file in Directory.GetFiles(CarmenKernel.ConfigurationFiles, "*.config"))
                {
                    // Each *.config file is read and written back in place, even when it contains
                    // no token.
                    RemovePublicToken(file);
                }
            }

            // Check is mainconfigambient is set
            if (CarmenKernel.ThemesFiles != null
                && Directory.Exists(CarmenKernel.ThemesFiles))
            {
                // Check all existing "*.config"
                foreach (string file in Directory.GetFiles(CarmenKernel.ThemesFiles, "*.config"))
                {
                    RemovePublicToken(file);
                }
            }
        }

        /// <summary>
        /// Removes the public key token from the assembly references in a config file and writes
        /// the file back. A read-only or locked file throws, and that exception fails the whole
        /// initialisation.
        /// </summary>
        private static void RemovePublicToken(string file)
        {
            string stringdata = File.ReadAllText(file);
            stringdata = stringdata.Replace(", PublicKeyToken=54ff24c89657fb1c", "");
            File.WriteAllText(file, stringdata);
        }

        /// <summary>
        /// Carmen installeren
        /// </summary>
        /// <param name="pRadioStation"></param>
        public static void InstallCarmen(string pRadioStation)
        {
            // Saves the default station before the structure check, so seeding code that reads the
            // default edition can find it.
            using (AlnofenEntities dc = new AlnofenEntities())
            {
                // Make the radio station default
                systemeditions defEntity = dc.systemeditions.Where(x => x.isdefault == 1).FirstOrDefault();
                if (defEntity != null)
                {
                    // Update only the most important values in the default system edtion
                    defEntity.stationname = pRadioStation;
                }
                else
                {
                    // and insert a new one!
                    systemeditions se = new systemeditions
                    {
                        stationname = pRadioStation,
                        isdefault = (byte)1
                    };
                    dc.systemeditions.Add(se);
                }

                // This is saved before the Init flag is set, so a failure part-way leaves Carmen
                // marked as not initialised.
                dc.SaveChanges();

                // Volledig database controle, want anders werkt er niets
                CheckDatabaseStructure(dc);
            }

            // The Init flag is set last, only after seeding has finished without exceptions;
            // GetCarmenIsInit depends on it.
            systemstatusBE.SetValue(systemstatusBE.NamesEnum.Init, "1");
        }

        /// <summary>
        /// Checkt op omissions in de database.
        /// Je mag dit aanroepen zo vaak als je wilt want het doet geeen enkele schande
        /// </summary>
        public static void CheckDatabaseStructure(AlnofenEntities pDc)
        {
            // Each call creates only what is missing, so this method can be called repeatedly.
            // Track types and jingle types are created before the records that depend on them are
            // checked at the end.
            digitalfadeBE.CreateSystemFadeItems(pDc);
            digitaltracktypeBE.CreateTheSystemDigitalTrackTypes(pDc);
            jinglescategoriesBE.CreateTheSystemJingleTypes(pDc);
            formatBE.CreateDefaultFormat(pDc);
            cplansettingsBE.CheckAndCreastDefaultCPlanSettings(pDc);
            cplancommercialblocksBE.EnsureAllCommercialTypesAreCreated(pDc);
            // Runs after EnsureAllCommercialTypesAreCreated so that every commercial block,
            // including newly created ones, gets a schema.
            foreach (cplancommercialblock state in pDc.cplancommercialblock)
            {
                cplanschemaBE.GetSchemaForCommercialBlock(pDc, state);
            }

            iplansettingsBE.CheckAndCreastDefaultCPlanSettings(pDc);
            infoplanblokkenBE.EnsureAllInfoPlanBlokkenTypesAreCreated(pDc);

            UsersAccountBE.CreateDefaultUsersAndPolicies(pDc);
            tijdsein_audioschemaBE.CreateSchema(pDc);
            server_tijdseinBE.CreateSchema(pDc);

            feedBE.EnsureAllFeedRecords(pDc);
            newsitemBE.EnsureAllNewsItemsAreCreated(pDc);

            digitaltrackBE.CheckAllRecords(pDc);
            jinglesBE.CheckAllRecords(pDc);
            syntaxenBE.CheckAndRepairSyntax(pDc);
        }

        /// <summary>
        /// Check heel supersnel aan de hand van een database waarde of de applicatie is geinitialiseerd
        /// </summary>
        public static bool GetCarmenIsInit
        {
            // Opens a database connection on every read, so this is not a cached flag.
            get
            {
                using (AlnofenEntities dc = new AlnofenEntities())
                {
                    // SingleOrDefault throws when more than one edition is marked as default; that
                    // exception ends up as a database error in InitCarmenSystem.
                    var se = (from x in dc.systemeditions
                        where x.isdefault == 1
                        select x).SingleOrDefault();
                    if (se == null)
                        return false;

                    // Reading this property has a side effect: it sets the edition name.
                    CarmenKernel.EditionName = se.stationname;
                }

                return systemstatusBE.GetValue(systemstatusBE.NamesEnum.Init) == "1";
            }
        }

        /// <summary>
        /// Check de database versie
        /// </summary>
        public static bool CheckDatabaseVersion
        {
            // Only the exact string "false" turns the check off; any other value, or no value,
            // keeps it on.
            get
            {
                // if "" is uitgeschakeld, return alvast true
                if (ConfigurationManager.AppSettings["DbCheckEnabled"] != null
                    && ConfigurationManager.AppSettings["DbCheckEnabled"] == "false")
                    return true;

                using (AlnofenEntities dc = new AlnofenEntities())
                {
                    systemstatus dbversion = (from a in dc.systemstatus
                        where a.name == "dbversion"
                        select a).FirstOrDefault();
                    // A database without a dbversion row counts as not up to date.
                    if (dbversion == null)
                        return false;
                    else if (CarmenKernel.DbVersion
                             .Where(a => a == dbversion.value)
                             .Count() == 0)
                        return false;
                }
                return true;
            }
        }
    }
}
