/*
 * Runs the program's startup sequence against a test station, with chosen steps taken out
 * beforehand. Program.CreateInitData builds the list of steps, and StartUpAndInit.InitCarmenSystem
 * runs it. On a failed step it returns false and leaves the message in initData.Error. Each test
 * edits initData.Actions before the run to decide which checks take part. The database test calls
 * StartUpAndInit.InstallCarmen between two runs, which turns the not-initialised refusal into
 * success.
 */
using System;
using System.IO;
using System.Linq;
using Alnofen.DataModel;
using JalleRio.Alnofen.CarmenSystem;
using JalleRio.Alnofen.CarmenSystem.CarmenStartupAndInit;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using JalleRio.Alnofen.CarmenSystem.Modules;
using Xunit;

namespace Carmen.Tests;

/// <summary>
/// The startup of the program: the licence check refuses on this machine, and behind it
/// the audio, database and folder checks bring a new station up.
/// </summary>
[Collection("Station")]
public class StartupTests
{
    [Fact]
    public void The_licence_step_refuses_on_this_machine()
    {
        var initData = Program.CreateInitData(ModulesEnum.Server);
        // Keeps only the licence step, so the refusal and its message can come from that step
        // alone.
        initData.Actions.RemoveAll(a => a != StartUpAndInit.StartupActions.CheckLicense);

        Assert.False(StartUpAndInit.InitCarmenSystem(initData));
        Assert.StartsWith("De licentie kan niet worden gecontroleerd.", initData.Error);
        // A refused run must not leave the kernel marked as initialised.
        Assert.False(CarmenKernel.IsInit);
    }

    [Fact]
    [Trait("Category", "Database")]
    public void Behind_the_licence_the_checks_create_the_database_and_pass_once_the_station_is_installed()
    {
        using (var station = new TestStation())
        {
            var initData = Program.CreateInitData(ModulesEnum.Server);
            // Only the licence step is dropped, so the audio, database and folder checks all run
            // here.
            initData.Actions.Remove(StartUpAndInit.StartupActions.CheckLicense);
            using (var form = new FormStartUp(initData))
            {
                // Reading Handle creates the startup window before the checks run.
                Assert.NotEqual(IntPtr.Zero, form.Handle);

                // The first run creates the database at version 1.3 but still refuses, because no
                // station has been installed yet.
                Assert.False(StartUpAndInit.InitCarmenSystem(initData));
                Assert.True(initData.Error == "Carmen is niet geinitialiseerd. Start eerst de 'Configuratie'.", initData.Error);
                using (var dc = new AlnofenEntities())
                    Assert.Equal("1.3", dc.systemstatus.Single(a => a.name == "dbversion").value);

                // Installing under an edition name lets the second run pass, and that name comes
                // back as CarmenKernel.EditionName.
                StartUpAndInit.InstallCarmen("Radio Test");
                Assert.True(StartUpAndInit.InitCarmenSystem(initData), initData.Error);
            }
            Assert.True(CarmenKernel.IsInit);
            Assert.Equal("Radio Test", CarmenKernel.EditionName);
            Assert.True(Directory.Exists(GeneralConfiguration.Default.GeneralSection.AudioTracksFolder));
            Assert.True(Directory.Exists(GeneralConfiguration.Default.GeneralSection.DirectoryPeakFiles));
            // Behind the checks the program opens the module asked for.
            Assert.Equal(0, TestProgram.Run(a => Program.OpenModule(ModulesEnum.Configuration, a), "Reset"));
        }
    }

    [Fact]
    [Trait("Category", "Database")]
    public void The_database_check_creates_the_tables_in_the_programs_folder_when_DataDirectory_is_unset()
    {
        string database = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "carmen.db");
        using (var station = new TestStation())
        {
            // As the program's start leaves it.
            AppDomain.CurrentDomain.SetData("DataDirectory", null);
            // Deleting the file makes the check create the database afresh, and the finally block
            // removes it again.
            File.Delete(database);
            try
            {
                var initData = Program.CreateInitData(ModulesEnum.Server);
                initData.Actions.RemoveAll(a => a != StartUpAndInit.StartupActions.CheckDatabase);

                Assert.False(StartUpAndInit.InitCarmenSystem(initData));
                Assert.True(initData.Error == "Carmen is niet geinitialiseerd. Start eerst de 'Configuratie'.", initData.Error);
                using (var dc = new AlnofenEntities())
                    Assert.Equal("1.3", dc.systemstatus.Single(a => a.name == "dbversion").value);
                Assert.True(File.Exists(database));
                // Shows that the placeholder was not used literally as a file name relative to the
                // working directory.
                Assert.False(File.Exists("|DataDirectory|carmen.db"));
            }
            finally
            {
                // Both SQLite providers' pools are cleared so that no pooled connection holds the
                // file open when it is deleted.
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
                Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
                File.Delete(database);
            }
        }
    }
}
