using System;
using System.IO;
using JalleRio.Alnofen.CarmenSystem;
using Xunit;

// The tests open windows, and Mono's WinForms runs one message loop reliably at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Carmen.Tests;

/// <summary>
/// A station of its own for one test: a new database file, the program's configuration and theme
/// files and the Carmen folders, all in a temporary folder; the kernel starts uninitialised.
/// </summary>
public sealed class TestStation : IDisposable
{
    public TestStation()
    {
        Folder = Path.Combine(Path.GetTempPath(), "carmen-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Folder);
        string programFolder = AppDomain.CurrentDomain.BaseDirectory;
        foreach (string sub in new[] { "config", "themes" })
        {
            Directory.CreateDirectory(Path.Combine(Folder, sub));
            foreach (string file in Directory.GetFiles(Path.Combine(programFolder, sub)))
                File.Copy(file, Path.Combine(Folder, sub, Path.GetFileName(file)));
        }
        File.WriteAllText(Path.Combine(Folder, "config", "general.config"), File.ReadAllText(Path.Combine(Folder, "config", "general.config"))
            .Replace("DirectoryCarmenData=\"\"", $"DirectoryCarmenData=\"{Folder}\""));
        AppDomain.CurrentDomain.SetData("DataDirectory", Folder + Path.DirectorySeparatorChar);
        CarmenKernel.ConfigurationFiles = Path.Combine(Folder, "config");
        CarmenKernel.ThemesFiles = Path.Combine(Folder, "themes");
        CarmenKernel.IsInit = false;
        ResetSingleton(typeof(JalleRio.Alnofen.CarmenSystem.Configuration.GeneralConfiguration));
        ResetSingleton(typeof(JalleRio.Alnofen.CarmenSystem.Configuration.ServerConfiguration));
        ResetSingleton(typeof(JalleRio.Alnofen.CarmenSystem.Configuration.BuilderConfiguration));
        ResetSingleton(typeof(JalleRio.Alnofen.CarmenSystem.Configuration.DigitalConfiguration));
        // The ids of the policy functions and the system edition are kept per process; a new database has its own.
        ResetSingleton(typeof(JalleRio.Alnofen.CarmenSystem.BusinessEntities.UsersAccountBE), "_policyfunctions");
        JalleRio.Alnofen.CarmenSystem.BusinessEntities.playlistBE.currentSystemEdition = Guid.Empty;
        typeof(JalleRio.Alnofen.CarmenSystem.Actions.ActionsData).GetField("_savedTriggersLastUpdate", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, DateTime.MinValue);
    }

    public string Folder { get; }

    /// <summary>
    /// Creates the database and the folders through the startup's steps and installs the station.
    /// </summary>
    public void Install(string pStationName = "Radio Test")
    {
        var initData = new JalleRio.Alnofen.CarmenSystem.CarmenStartupAndInit.StartUpAndInit.InitCarmenData
        {
            Actions = new System.Collections.Generic.List<JalleRio.Alnofen.CarmenSystem.CarmenStartupAndInit.StartUpAndInit.StartupActions> { JalleRio.Alnofen.CarmenSystem.CarmenStartupAndInit.StartUpAndInit.StartupActions.CheckDatabase, JalleRio.Alnofen.CarmenSystem.CarmenStartupAndInit.StartUpAndInit.StartupActions.CheckFilesystem }
        };
        Assert.True(JalleRio.Alnofen.CarmenSystem.CarmenStartupAndInit.StartUpAndInit.InitCarmenSystem(initData), initData.Error);
        CarmenKernel.IsInit = false;
        JalleRio.Alnofen.CarmenSystem.CarmenStartupAndInit.StartUpAndInit.InstallCarmen(pStationName);
    }

    /// <summary>
    /// Forgets what a class keeps in its static field (by default its single instance), so that
    /// its next use builds it again.
    /// </summary>
    public static void ResetSingleton(Type pType, string pField = "_default")
    {
        pType.GetField(pField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
    }

    public void Dispose()
    {
        CarmenKernel.IsInit = false;
        System.Data.SQLite.SQLiteConnection.ClearAllPools();
        Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
        try { Directory.Delete(Folder, true); } catch (IOException) { }
    }
}

/// <summary>
/// Runs a module of the program as its start does, with the console output captured.
/// </summary>
public static class TestProgram
{
    public static int Run(Func<string[], int> pModule, out string pOutput, params string[] pArgs)
    {
        TextWriter saved = Console.Out, savedError = Console.Error;
        var output = new StringWriter();
        Console.SetOut(output);
        Console.SetError(output);
        try { return pModule(pArgs); }
        finally { Console.SetOut(saved); Console.SetError(savedError); pOutput = output.ToString(); }
    }

    public static int Run(Func<string[], int> pModule, params string[] pArgs)
    {
        return Run(pModule, out _, pArgs);
    }
}

[CollectionDefinition("Station", DisableParallelization = true)]
public class StationCollection
{
}
