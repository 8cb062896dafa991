/*
 * Runs Carmen from the command line: the first argument picks a module (Server when there is
 * none), and the startup window runs its checks before that module's handler gets the remaining
 * arguments. The windowed modules run a form until it closes. The other handlers run a console job
 * and print its progress from event handlers, which are attached before the job starts. Every
 * handler returns the process exit code: 0 for success, 1 for a failed or cancelled run, and 2 for
 * an unknown module or wrong usage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JalleRio.Alnofen.CarmenSystem;
using JalleRio.Alnofen.CarmenSystem.CarmenStartupAndInit;
using JalleRio.Alnofen.CarmenSystem.Modules;
using JalleRio.Alnofen.CarmenSystem.UC.DataControls.DataItems.Forms.Artist;
using JalleRio.Alnofen.CarmenSystem.UC.DataControls.DataItems.Forms.Mood;
using JalleRio.Alnofen.CarmenSystem.UC.DataControls.DataItems.Forms.Tempo;
using JalleRio.Alnofen.CarmenSystem.UC.DataControls.DataItems.Forms.Tracktype;
using JalleRio.Alnofen.CarmenSystem.UC.Models;
using Alnofen.DataModel;
using System.ComponentModel;
using System.Globalization;
using JalleRio.Alnofen.CarmenSystem.Modules.CPlan;
using JalleRio.Alnofen.CarmenSystem.Modules.Builder.PlaylistGenerator;
using JalleRio.Alnofen.CarmenSystem.Audio;
using JalleRio.Alnofen.CarmenSystem.BusinessEntities;
using System.IO;
using JalleRio.Alnofen.CarmenSystem.Actions;

namespace Carmen;

/// <summary>
/// The start of Carmen: <c>Carmen.exe [Module] [arguments of the module]</c>, with a
/// <see cref="ModulesEnum"/> name (default Server). The startup checks run first, the licence
/// check among them; the module opens only when they pass.
/// </summary>
public static class Program
{
    /// <summary>
    /// Removes old log files while the program runs.
    /// </summary>
    private static System.Threading.Timer _logCleanUp;

    [STAThread]
    public static int Main(string[] args)
    {
        // If this fails, at least one argument was given, because an empty args array always
        // succeeds, so reading args[0] below is safe.
        if (!TryGetModule(args, out ModulesEnum module))
        {
            Console.Error.WriteLine($"Onbekende module '{args[0]}'. Kies uit: {string.Join(", ", Enum.GetNames(typeof(ModulesEnum)))}");
            return 2;
        }
        CarmenKernel.Module = module;
        log4net.Config.XmlConfigurator.Configure();
        // The static field keeps the timer referenced, since an unreferenced
        // System.Threading.Timer can be garbage-collected and stop firing. It first fires at once
        // and then every ten minutes on a thread-pool thread.
        _logCleanUp = new System.Threading.Timer(_ => JalleRio.Alnofen.CarmenSystem.Log4Net.CarmenRollingFileAppender.CleanUpFiles(), null, TimeSpan.Zero, TimeSpan.FromMinutes(10));
        Application.EnableVisualStyles();

        // The same initData object is handed to the startup form, so after the form closes its
        // Error is read here when the checks did not succeed.
        var initData = CreateInitData(module);
        using (var form = new FormStartUp(initData))
        {
            // Run blocks until the startup window closes, and only then is Succeeded read.
            Application.Run(form);
            if (!form.Succeeded)
            {
                Console.Error.WriteLine(initData.Error);
                return 1;
            }
        }
        // Skip(1) drops the module name; with no arguments at all this gives an empty array.
        return OpenModule(module, args.Skip(1).ToArray());
    }

    /// <summary>
    /// The module named by the first argument (case-insensitive), or Server when none is given.
    /// </summary>
    public static bool TryGetModule(string[] args, out ModulesEnum module)
    {
        module = ModulesEnum.Server;
        // Enum.TryParse also accepts numbers and comma-joined names. IsDefined rejects any value
        // without its own named member, for example a number that no member has, and Unknown is
        // refused explicitly. With empty args the short-circuit keeps the Server default.
        return args.Length == 0 || (Enum.TryParse(args[0], true, out module) && module != ModulesEnum.Unknown && Enum.IsDefined(typeof(ModulesEnum), module));
    }

    /// <summary>
    /// Every start runs the licence, audio, database and folder checks.
    /// </summary>
    public static StartUpAndInit.InitCarmenData CreateInitData(ModulesEnum module)
    {
        return new StartUpAndInit.InitCarmenData
        {
            Actions = new List<StartUpAndInit.StartupActions>
            {
                StartUpAndInit.StartupActions.CheckLicense,
                StartUpAndInit.StartupActions.CheckAudioDevices,
                StartUpAndInit.StartupActions.CheckDatabase,
                StartUpAndInit.StartupActions.CheckFilesystem
            },
            // The configuration installs a station, so it starts on one that is not yet initialised.
            DoCheckCarmenIsInit = module != ModulesEnum.Configuration
        };
    }

    /// <summary>
    /// Opens the module once the startup checks have passed; its exit code is the program's.
    /// </summary>
    public static int OpenModule(ModulesEnum module, string[] moduleArgs)
    {
        // Server, Automaat and Live share one window, and only Live passes true to it. Modules
        // without a case here end in the default branch with exit code 1.
        switch (module)
        {
            case ModulesEnum.Digital:
                // With no list argument FirstOrDefault gives null, which CreateTrackListForm turns
                // into a usage error.
                return OpenTrackList(moduleArgs.FirstOrDefault());
            case ModulesEnum.CPlan:
                return WriteCommercialReport(moduleArgs);
            case ModulesEnum.FileImport:
                return ImportAudioFiles(moduleArgs);
            case ModulesEnum.Maintenance:
                return RunMaintenance(moduleArgs);
            case ModulesEnum.Configuration:
                return RunConfiguration(moduleArgs);
            case ModulesEnum.Builder:
                return BuildPlaylists(moduleArgs);
            case ModulesEnum.PlaylistGenerator:
                return ImportPowergold(moduleArgs);
            case ModulesEnum.Server:
            case ModulesEnum.Automaat:
            case ModulesEnum.Live:
                using (var server = new FormServer(module == ModulesEnum.Live))
                    Application.Run(server);
                return 0;
            default:
                Console.Error.WriteLine($"De module {module} heeft hier geen venster.");
                return 1;
        }
    }

    /// <summary>
    /// <c>Carmen.exe Digital Artist|Mood|Tempo|Tracktype</c>: the list window of that track list;
    /// what it changed is saved when it closes.
    /// </summary>
    public static int OpenTrackList(string list)
    {
        // The context lives for the whole window and is the one the form works on, so SaveChanges
        // after Run stores whatever the form changed. using accepts a null form, so the early
        // return still disposes the context.
        using (var dc = new AlnofenEntities())
        using (Form form = CreateTrackListForm(list, dc))
        {
            if (form == null)
            {
                Console.Error.WriteLine("Kies een lijst: Artist, Mood, Tempo of Tracktype.");
                return 2;
            }
            Application.Run(form);
            dc.SaveChanges();
        }
        return 0;
    }

    /// <summary>
    /// The list window of a track list, holding its rows; null for an unknown list.
    /// </summary>
    public static Form CreateTrackListForm(string list, AlnofenEntities dc)
    {
        // A null list makes the switch see null and fall to default. The lower-casing makes the
        // names case-insensitive.
        switch (list?.ToLowerInvariant())
        {
            case "artist":
                // Each query is run once by ToList. The rows are sorted by their name and copied
                // into ListEntity objects, with only id and the one name field filled. The artist
                // list sets artist; the other lists set description.
                return new FormListArtist(new BindingList<ListEntity>(dc.digitalartist.OrderBy(a => a.artist).Select(a => new ListEntity { id = a.id, artist = a.artist }).ToList()), dc);
            case "mood":
                return new FormListMood(new BindingList<ListEntity>(dc.digitalmood.OrderBy(a => a.description).Select(a => new ListEntity { id = a.id, description = a.description }).ToList()), dc);
            case "tempo":
                return new FormListTempo(new BindingList<ListEntity>(dc.digitaltempo.OrderBy(a => a.description).Select(a => new ListEntity { id = a.id, description = a.description }).ToList()), dc);
            case "tracktype":
                return new FormListTracktype(new BindingList<ListEntity>(dc.digitaltracktypes.OrderBy(a => a.description).Select(a => new ListEntity { id = a.id, description = a.description }).ToList()), dc);
            default:
                return null;
        }
    }

    /// <summary>
    /// <c>Carmen.exe CPlan Planned|Broadcasted|CampagnesEnding yyyy-MM-dd yyyy-MM-dd</c>: writes that
    /// report of the commercial planning as a PDF in the reports folder and prints its path.
    /// </summary>
    public static int WriteCommercialReport(string[] args)
    {
        // Exactly three arguments are required. Both dates must match yyyy-MM-dd exactly, so a
        // month or day without its leading zero is rejected. The order of from and to is not
        // checked.
        if (args.Length != 3
            || !DateTime.TryParseExact(args[1], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime from)
            || !DateTime.TryParseExact(args[2], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime to))
        {
            Console.Error.WriteLine("Gebruik: Carmen.exe CPlan Planned|Broadcasted|CampagnesEnding <van yyyy-MM-dd> <tot yyyy-MM-dd>");
            return 2;
        }
        string file;
        switch (args[0].ToLowerInvariant())
        {
            case "planned":
                file = Rapport.GenerateRapportPlanned(from, to, null);
                break;
            case "broadcasted":
                file = Rapport.GenerateRapportBroadcasted(from, to, null);
                break;
            case "campagnesending":
                file = Rapport.GenerateRapportCampagnesEnding(from, to);
                break;
            default:
                Console.Error.WriteLine("Kies een rapport: Planned, Broadcasted of CampagnesEnding.");
                return 2;
        }
        // The report call returns the path of the file it wrote, and that path is printed.
        Console.WriteLine(file);
        return 0;
    }

    /// <summary>
    /// <c>Carmen.exe FileImport Tracks|Jingles folder</c>: imports the audio files of the folder
    /// as tracks or jingles with the importer's default options, reporting each file.
    /// </summary>
    public static int ImportAudioFiles(string[] args)
    {
        // The folder must exist and the type must be given, or the usage text is shown.
        if (args.Length != 2 || !Directory.Exists(args[1]))
        {
            Console.Error.WriteLine("Gebruik: Carmen.exe FileImport Tracks|Jingles <map>");
            return 2;
        }
        // GetFiles only lists the top folder, not subfolders. The extension, dot included, is
        // lower-cased before the lookup, and the files are imported in name order. An empty match
        // still goes to the importer as an empty list.
        List<FileInfo> files = new DirectoryInfo(args[1]).GetFiles()
            .Where(f => AudioFiles.AudioFileExtensions.Contains(f.Extension.ToLowerInvariant())).OrderBy(f => f.Name).ToList();
        bool result;
        string logfile, error;
        // The context is only needed to look up the default fade and jingle category before the
        // import, and it is disposed before the results are printed.
        using (var dc = new AlnofenEntities())
        {
            switch (args[0].ToLowerInvariant())
            {
                case "tracks":
                    // The events are attached before Init and StartImport, so every message and
                    // file of the run reaches the console.
                    var tracks = new AudioFileImportTrack { FilesToImport = files, DefaultDigitalFade = digitalfadeBE.GetDefaultFade(dc, TypeAudioItemsEnum.Music) };
                    tracks.MessageDuringAudioImportEvent += (s, message) => Console.WriteLine(message);
                    // The percentage argument is not used; progress is shown as n/total, for
                    // example "4/12 song.mp3".
                    tracks.CurrentAudioFileImportEvent += (s, file, n, total, percentage) => Console.WriteLine($"{n}/{total} {file.Name}");
                    tracks.Init(null);
                    // With CancellationToken.None the import cannot be cancelled from here and
                    // runs until the importer finishes.
                    result = tracks.StartImport(System.Threading.CancellationToken.None);
                    logfile = tracks.Logfile;
                    error = tracks.LatestErrorMessage;
                    break;
                case "jingles":
                    // Jingles take the jingle default fade and also get the system Jingles
                    // category as their default category.
                    var jingles = new AudioFileImportJingles { FilesToImport = files, DefaultDigitalFade = digitalfadeBE.GetDefaultFade(dc, TypeAudioItemsEnum.Jingle), DefaultJingleCategory = jinglescategoriesBE.GetSystemItem(dc, JinglesCategoryTypeEnum.Jingles) };
                    jingles.MessageDuringAudioImportEvent += (s, message) => Console.WriteLine(message);
                    jingles.CurrentAudioFileImportEvent += (s, file, n, total, percentage) => Console.WriteLine($"{n}/{total} {file.Name}");
                    jingles.Init(null);
                    result = jingles.StartImport(System.Threading.CancellationToken.None);
                    logfile = jingles.Logfile;
                    error = jingles.LatestErrorMessage;
                    break;
                default:
                    Console.Error.WriteLine("Kies Tracks of Jingles.");
                    return 2;
            }
        }
        // The importer's last error is printed whenever one is set, even when the import as a
        // whole reported success.
        if (!string.IsNullOrEmpty(error)) Console.Error.WriteLine(error);
        Console.WriteLine($"Logbestand: {logfile}");
        return result ? 0 : 1;
    }

    /// <summary>
    /// <c>Carmen.exe Maintenance Playlists from [to]</c> (yyyy-MM-dd HH:mm, local time): removes the
    /// playlists of that range, reporting its progress.
    /// </summary>
    public static int RunMaintenance(string[] args)
    {
        // TryParseHour also accepts a bare date as midnight, so "yyyy-MM-dd" alone starts the
        // range at 00:00 local time. A bad start date skips this branch and ends in Usage below.
        if (args.Length >= 2 && args[0].Equals("playlists", StringComparison.OrdinalIgnoreCase)
            && TryParseHour(args[1], out DateTime from))
        {
            DateTime? to = null;
            if (args.Length > 2)
            {
                // If an end argument is given it must parse; it is not silently dropped.
                if (!TryParseHour(args[2], out DateTime end)) return Usage();
                to = end;
            }
            // The main thread waits on this event after Start, and only the progress handler below
            // ever sets it.
            var done = new System.Threading.ManualResetEvent(false);
            var maintenance = new JalleRio.Alnofen.CarmenSystem.Maintenance.PlaylistMaintenance();
            maintenance.ProcessMessageEvent += (s, message, percentage) =>
            {
                Console.WriteLine($"{percentage}% {message}");
                // Completion is recognised only when the progress message is exactly "Gereed";
                // until such a message arrives, WaitOne keeps blocking.
                if (message == "Gereed") done.Set();
            };
            // The range is given in local time and handed over in UTC; a missing end stays null.
            maintenance.Start(from.ToUniversalTime(), to?.ToUniversalTime());
            done.WaitOne();
            return 0;
        }
        if (args.Length >= 1 && args[0].Equals("tracks", StringComparison.OrdinalIgnoreCase))
        {
            // ActionsToDo is a flags enum parsed case-insensitively, so
            // "CheckFileExists,RebuildWaveData" combines two actions. Without the argument it
            // defaults to CheckFileExists. A name that is not in the enum makes Enum.Parse throw.
            // Only digital tracks are processed.
            var maintenance = new JalleRio.Alnofen.CarmenSystem.Maintenance.DigitalTracksMaintenance(new JalleRio.Alnofen.CarmenSystem.UC.Players.UCPlayerWithoutUI().GetCarmenAudioPlayer)
            {
                ActionsToDo = (JalleRio.Alnofen.CarmenSystem.Maintenance.DigitalTracksMaintenance.ActionsToDoEnum)Enum.Parse(typeof(JalleRio.Alnofen.CarmenSystem.Maintenance.DigitalTracksMaintenance.ActionsToDoEnum), args.Length > 1 ? args[1] : "CheckFileExists", true),
                TypeAudioToDo = new List<TypeAudioItemsEnum> { TypeAudioItemsEnum.DigitalTrack }
            };
            var waveBusy = new JalleRio.Alnofen.CarmenSystem.Core.BuildingWaveBusyData();
            // The wave progress window exists only when RebuildWaveData is among the actions;
            // otherwise it is null and the ?. calls below do nothing.
            var waveForm = (maintenance.ActionsToDo & JalleRio.Alnofen.CarmenSystem.Maintenance.DigitalTracksMaintenance.ActionsToDoEnum.RebuildWaveData) != 0 ? new JalleRio.Alnofen.CarmenSystem.Mixeditor3.Forms.FormBuildingWave() : null;
            waveForm?.Show();
            maintenance.StatusExportEvent += (s, track, total) =>
            {
                Console.WriteLine($"{track}/{total}");
                waveBusy.Item = $"{track}/{total}";
                // The percentage uses integer division: track 3 of 8 gives 300 / 8 = 37.
                waveBusy.TotalPercentage = track * 100 / total;
                waveForm?.SetStatus(waveBusy);
            };
            maintenance.WaveAnalyseBusyEvent += (s, percentage) =>
            {
                Console.WriteLine($"Wave {waveBusy.Item}: {percentage}%");
                waveBusy.PercentageCountPeak = percentage;
                waveForm?.SetStatus(waveBusy);
            };
            // Start runs synchronously here and returns the overall result, and the wave window is
            // closed only after it returns.
            bool result = maintenance.Start();
            waveForm?.Close();
            Console.WriteLine($"Log: {maintenance.Logfile}");
            return result ? 0 : 1;
        }
        return Usage();

        // The Playlists branch and the fall-through both use this local function, which always
        // returns the usage exit code 2.
        int Usage()
        {
            Console.Error.WriteLine("Gebruik: Carmen.exe Maintenance Playlists <van yyyy-MM-dd HH:mm> [<tot yyyy-MM-dd HH:mm>]");
            Console.Error.WriteLine("       Carmen.exe Maintenance Tracks [CheckFileExists,CheckDuration,RebuildWaveData]");
            return 2;
        }
    }

    private static bool TryParseHour(string text, out DateTime hour)
    {
        // The full format is tried first and then a bare date. With AssumeLocal the result has
        // DateTimeKind.Local, so the later ToUniversalTime calls convert it from local time.
        return DateTime.TryParseExact(text, new[] { "yyyy-MM-dd HH:mm", "yyyy-MM-dd" }, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out hour);
    }

    /// <summary>
    /// <c>Carmen.exe Configuration Install station</c> installs the station;
    /// <c>Carmen.exe Configuration Reset</c> resets its tracks and jingles.
    /// </summary>
    public static int RunConfiguration(string[] args)
    {
        // With no argument FirstOrDefault is null, and a null or unknown command prints the usage
        // text.
        switch (args.FirstOrDefault()?.ToLowerInvariant())
        {
            case "install":
                // The remaining arguments are joined with spaces, so an unquoted "Install Main
                // Studio" installs the station "Main Studio"; with no name the station is called
                // "Carmen".
                StartUpAndInit.InstallCarmen(args.Length > 1 ? string.Join(" ", args.Skip(1)) : "Carmen");
                Console.WriteLine("Carmen is geinitialiseerd.");
                return 0;
            case "reset":
                // The two flags are combined, so one ResetNow call resets both digital tracks and
                // jingles.
                new JalleRio.Alnofen.CarmenSystem.Reset.ResetCarmen { Actions = JalleRio.Alnofen.CarmenSystem.Reset.ResetCarmen.ActionsToDoEnum.ResetDigitalTracks | JalleRio.Alnofen.CarmenSystem.Reset.ResetCarmen.ActionsToDoEnum.ResetJingles }.ResetNow();
                Console.WriteLine("Tracks en jingles zijn gereset.");
                return 0;
            case "actions":
                // A missing trigger name reaches SaveAction as null and ends in its usage error.
                return SaveAction(args.Skip(1).FirstOrDefault());
            default:
                Console.Error.WriteLine("Gebruik: Carmen.exe Configuration Install <station> | Reset | Actions FeedPlaying|FeedStopped");
                return 2;
        }
    }

    /// <summary>
    /// <c>Carmen.exe Configuration Actions FeedPlaying|FeedStopped</c>: the trigger's dialog and
    /// then its action's dialog; what they are set to is saved as an action of the server.
    /// </summary>
    public static int SaveAction(string trigger)
    {
        // The names are compared ignoring case, and Equals with a null trigger is false. Any other
        // text gives Guid.Empty.
        Guid triggerId = "feedplaying".Equals(trigger, StringComparison.OrdinalIgnoreCase) ? ActionsDataTrigger.TriggerFeedPlayingId
            : "feedstopped".Equals(trigger, StringComparison.OrdinalIgnoreCase) ? ActionsDataTrigger.TriggerFeedStoppingId : Guid.Empty;
        // When no available trigger has the chosen id, the lookup gives null and the usage error
        // follows.
        ActionsDataTrigger when = ActionsData.GetAvailableTriggers().FirstOrDefault(a => a.Id == triggerId);
        if (when == null)
        {
            Console.Error.WriteLine("Kies FeedPlaying of FeedStopped.");
            return 2;
        }
        // Only the first action the trigger offers is used; First throws when that list is empty.
        ActionsDataAction what = when.Actions.First();
        // Both UserControlType types are created through their parameterless constructors and must
        // be both a Form and an IActionsUserControl, or the casts throw.
        using (var whenForm = (Form)Activator.CreateInstance(when.UserControlType))
        using (var whatForm = (Form)Activator.CreateInstance(what.UserControlType))
        {
            var whenValues = (IActionsUserControl)whenForm;
            var whatValues = (IActionsUserControl)whatForm;
            // Both dialogs start with empty values, so a new action is set up from scratch.
            whenValues.Values = whatValues.Values = "";
            whenValues.DescriptionOnForm = when.Description;
            whatValues.DescriptionOnForm = what.Description;
            // The || short-circuits, so the action dialog is shown only after the trigger dialog
            // returned OK. Cancelling either dialog exits with 1 and saves nothing.
            if (whenForm.ShowDialog() != DialogResult.OK || whatForm.ShowDialog() != DialogResult.OK) return 1;
            using (var dc = new AlnofenEntities())
            {
                // The action is stored enabled, under a new id, with the values that were entered
                // in both dialogs.
                dc.actions.Add(new actions { id = Guid.NewGuid(), whentrigger = when.Id, whenvalues = whenValues.Values, action = what.Id, actionvalues = whatValues.Values, enable = true });
                dc.SaveChanges();
            }
            Console.WriteLine($"{when.Description} ({whenValues.Values}): {what.Description} ({whatValues.DescriptionOnForm})");
        }
        return 0;
    }

    /// <summary>
    /// <c>Carmen.exe Builder "yyyy-MM-dd HH:mm" hours</c>: builds the playlists of those hours from
    /// the week schedule's formats, reporting progress and the end status.
    /// </summary>
    public static int BuildPlaylists(string[] args)
    {
        // Exactly two arguments are required, and the hour count must be a whole number of at
        // least 1.
        if (args.Length != 2 || !TryParseHour(args[0], out DateTime first) || !int.TryParse(args[1], out int hours) || hours < 1)
        {
            Console.Error.WriteLine("Gebruik: Carmen.exe Builder <eerste uur yyyy-MM-dd HH:mm> <aantal uren>");
            return 2;
        }
        // The end hour is inclusive: a first hour of 10:00 with 3 hours gives an end time of
        // 12:00, which covers the hours 10, 11 and 12.
        using (var generator = new PlayerlistGenerator { StartTimeLocal = first, EndTimeLocal = first.AddHours(hours - 1) })
        {
            generator.LogMessageEvent += (s, message) => Console.WriteLine(message);
            // The hour is converted to local time only for display.
            generator.BusyTimeEvent += (s, hour, position, edition, item, percentage) => Console.WriteLine($"{percentage}% {hour.ToLocalTime():yyyy-MM-dd HH:mm} {edition?.stationname}");
            generator.EndTimeEvent += (s, end) => Console.WriteLine($"Einde: {end.ToLocalTime():yyyy-MM-dd HH:mm}");
            // An exception from the generator is printed and gives exit code 1. Otherwise the exit
            // code follows StatusBuilder, and only Done counts as success.
            try
            {
                generator.StartGenerator();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine($"Fout: {ex.Message}");
                return 1;
            }
            Console.WriteLine($"{generator.StatusBuilder} {generator.ErrorMessage}");
            return generator.StatusBuilder == StatusBuilding.Done ? 0 : 1;
        }
    }

    /// <summary>
    /// <c>Carmen.exe PlaylistGenerator folder</c>: builds the playlists of the Powergold export
    /// files (ddMMyyyy.pwg) in the folder.
    /// </summary>
    public static int ImportPowergold(string[] args)
    {
        if (args.Length != 1)
        {
            Console.Error.WriteLine("Gebruik: Carmen.exe PlaylistGenerator <map>");
            return 2;
        }
        // A null result means the folder's files could not be read into hours, and error then
        // holds the reason.
        var hours = PlayerlistGeneratorPowergold.GetListHoursByFiles(args[0], out string error);
        if (hours == null)
        {
            Console.Error.WriteLine(error);
            return 1;
        }
        var generator = new PlayerlistGeneratorPowergold { PwgFiles = hours, OverrideAllowed = true };
        generator.LogMessageEvent += (s, message) => Console.WriteLine(message);
        generator.BusyTimeEvent += (s, hour, position, edition, item, percentage) => Console.WriteLine($"{percentage}% {hour.ToLocalTime():yyyy-MM-dd HH:mm}");
        // The error variable is reused for the generator's own error, and the exit code follows
        // the returned flag.
        bool done = generator.StartGenerator(out StatusBuilding status, out error);
        Console.WriteLine($"{status} {error}");
        return done ? 0 : 1;
    }
}
