/*
 * Checks three things against a temporary test station. The configuration singletons read the
 * station's shipped files and write changes back. The log4net appender writes to the file its
 * configuration names. The log cleanup removes dated server logs past their age. The Station
 * collection keeps these tests from running alongside the other Station tests, which use the same
 * singletons and folders.
 */
using System;
using System.IO;
using System.Reflection;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using JalleRio.Alnofen.CarmenSystem.Log4Net;
using JalleRio.Alnofen.CarmenSystem.Themes;
using Xunit;

namespace Carmen.Tests;

/// <summary>
/// Configuration, themes and log files.
/// </summary>
[Collection("Station")]
public class ConfigurationAndLoggingTests
{
    [Fact]
    public void Settings_load_from_the_shipped_files_and_a_saved_change_reads_back_from_the_file()
    {
        using (var station = new TestStation())
        {
            Assert.Equal(Path.Combine(station.Folder, "audio", "tracks"), GeneralConfiguration.Default.GeneralSection.AudioTracksFolder);
            Assert.Equal(40, BuilderConfiguration.Default.BuilderSection.ArtistInterval);
            Assert.NotNull(ThemesAdmin.DefaultInstance.ServerTheme);

            // The test expects both the file and the reloaded value to hold 25, not the later 120.
            BuilderConfiguration.Default.BuilderSection.ArtistInterval = 25;
            BuilderConfiguration.Default.BuilderSection.ArtistInterval = 120;
            BuilderConfiguration.Default.Save();

            Assert.Contains("ArtistInterval=\"25\"", File.ReadAllText(Path.Combine(station.Folder, "config", "builder.config")));
            // Resetting the singleton makes the next Default read builder.config again, so the
            // last assertion checks the file and not the value in memory.
            TestStation.ResetSingleton(typeof(BuilderConfiguration));
            Assert.Equal(25, BuilderConfiguration.Default.BuilderSection.ArtistInterval);
        }
    }

    [Fact]
    public void A_log_file_named_in_the_configuration_is_the_one_written()
    {
        string file = Path.Combine(Path.GetTempPath(), $"carmen-{Guid.NewGuid():N}.log");
        var config = new System.Xml.XmlDocument();
        config.LoadXml($"<log4net><appender name=\"file\" type=\"{typeof(CarmenRollingFileAppender).AssemblyQualifiedName}\"><file value=\"{file}\" /><layout type=\"log4net.Layout.PatternLayout\"><conversionPattern value=\"%message%newline\" /></layout></appender><root><level value=\"INFO\" /><appender-ref ref=\"file\" /></root></log4net>");
        // A repository of its own, under a unique name, keeps this configuration apart from the
        // program's logging.
        var repository = log4net.LogManager.CreateRepository(Guid.NewGuid().ToString());
        log4net.Config.XmlConfigurator.Configure(repository, config.DocumentElement);
        log4net.LogManager.GetLogger(repository.Name, "test").Info("written");
        // Shutdown closes the appender, so the file is complete and can be read and deleted.
        repository.Shutdown();
        try { Assert.Equal("written", File.ReadAllText(file).Trim()); }
        finally { File.Delete(file); }
    }

    [Fact]
    public void The_log_cleanup_removes_dated_log_files_older_than_the_days_to_keep()
    {
        string folder = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
        // Files 15 and 14 days old lie on either side of the days to keep, so only the first is
        // expected to go.
        string old = Path.Combine(folder, $"ServerLog_{DateTime.Now.AddDays(-15):yyyyMMdd}.txt");
        string recent = Path.Combine(folder, $"ServerLog_{DateTime.Now.AddDays(-14):yyyyMMdd}.txt");
        File.WriteAllText(old, "old");
        File.WriteAllText(recent, "recent");
        try
        {
            // Setting the private next-cleanup time to yesterday makes CleanUpFiles run now, and
            // afterwards it must lie in the future.
            FieldInfo nextTime = typeof(CarmenRollingFileAppender).GetField("CleanUpNextTime", BindingFlags.NonPublic | BindingFlags.Static);
            nextTime.SetValue(null, DateTime.Now.Date.AddDays(-1));

            CarmenRollingFileAppender.CleanUpFiles();

            Assert.False(File.Exists(old));
            Assert.True(File.Exists(recent));
            Assert.True((DateTime)nextTime.GetValue(null) > DateTime.Now);
        }
        finally
        {
            File.Delete(old);
            File.Delete(recent);
        }
    }
}
