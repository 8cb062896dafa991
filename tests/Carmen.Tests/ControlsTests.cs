/*
 * Shows designer-built controls on real forms and checks what they display. The Perpetuumsoft form
 * must lay out its LED widget and every child with a non-zero size, and the OK button inside
 * UCOKAndCancel must raise the control's own Click. The week grid must keep its month string, and
 * the wave-building window must turn a progress status into label texts and a bar value. Last, a
 * shell file view must list only the audio files of a temporary folder under the toolbox's
 * extension filter.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JalleRio.Alnofen.CarmenSystem;
using JalleRio.Alnofen.CarmenSystem.UC.Buttons;
using Xunit;

namespace Carmen.Tests;

/// <summary>
/// Designer-built controls of the system, shown under Xvfb.
/// </summary>
public class ControlsTests
{
    [Fact]
    public void Designer_built_controls_show_with_their_children_laid_out()
    {
        using (var form = new FormPerpertuumsoft())
        {
            int clicks = 0;
            var okAndCancel = new UCOKAndCancel();
            okAndCancel.Click += (s, e) => clicks++;
            form.Controls.Add(okAndCancel);
            form.Show();
            // DoEvents lets the form handle its pending layout messages before the sizes are
            // checked.
            Application.DoEvents();

            Assert.True(form.Controls.OfType<PerpetuumSoft.Widgets.DigitalLED>().Any());
            // Every top-level child must have a width and a height above zero; the control's name
            // is the failure message.
            Assert.All(form.Controls.Cast<Control>(), c => Assert.True(c.Width > 0 && c.Height > 0, c.Name));
            var okButton = okAndCancel.Controls.OfType<Button>().Single();
            Assert.True(okButton.Visible && okButton.Width > 0);
            // Clicking the inner button raises the user control's Click exactly once.
            okButton.PerformClick();
            Assert.Equal(1, clicks);
        }
    }

    [Fact]
    public void The_week_grid_keeps_the_months_it_is_given()
    {
        using (var grid = new JalleRio.Alnofen.CarmenSystem.UC.DataControls.TimeGrid2())
        {
            // A twelve-character month string is stored and returned unchanged.
            grid.Month = "100000000001";
            Assert.Equal("100000000001", grid.Month);
        }
    }

    [Fact]
    public void The_wave_building_window_shows_the_progress()
    {
        using (var form = new JalleRio.Alnofen.CarmenSystem.Mixeditor3.Forms.FormBuildingWave())
        {
            form.Show();
            var labels = form.Controls.OfType<DevComponents.DotNetBar.LabelX>().ToList();
            // The item label joins the name and the peak percentage with "...", the total gets its
            // own label, and the progress bar takes TotalPercentage.
            form.SetStatus(new JalleRio.Alnofen.CarmenSystem.Core.BuildingWaveBusyData { Item = "Waterloo", PercentageCountPeak = 40, TotalPercentage = 25 });
            Assert.Contains(labels, l => l.Text == "Waterloo...40%");
            Assert.Contains(labels, l => l.Text == "25%");
            Assert.Equal(25, form.Controls.OfType<DevComponents.DotNetBar.Controls.ProgressBarX>().Single().Value);
            // At 100 percent peak, the item label drops its percentage suffix.
            form.SetStatus(new JalleRio.Alnofen.CarmenSystem.Core.BuildingWaveBusyData { Item = "Waterloo", PercentageCountPeak = 100, TotalPercentage = 100 });
            Assert.Contains(labels, l => l.Text == "Waterloo");
        }
    }

    [Fact]
    public void The_file_browser_lists_a_folders_audio_files()
    {
        // A unique temp folder with a subfolder and a text file gives the filter things to
        // exclude.
        string folder = Path.Combine(Path.GetTempPath(), "carmen-browse-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(folder, "sub"));
        File.WriteAllText(Path.Combine(folder, "b.MP3"), "");
        File.WriteAllText(Path.Combine(folder, "a.wav"), "");
        File.WriteAllText(Path.Combine(folder, "notes.txt"), "");
        try
        {
            using (var view = new GongSolutions.Shell.ShellView())
            using (var tree = new GongSolutions.Shell.ShellTreeView { ShellView = view })
            {
                // The toolbox's filter: only files with an audio extension are listed.
                view.FilterItem += (s, e) => e.Include = !e.Item.IsFileSystem || JalleRio.Alnofen.CarmenSystem.Audio.AudioFiles.AudioFileExtensions.Any(b => e.Item.FileSystemPath.EndsWith(b, StringComparison.InvariantCultureIgnoreCase));
                // The root sits at the temp path so the test folder can be selected beneath it.
                tree.RootFolder = new GongSolutions.Shell.ShellItem(Path.GetTempPath());
                tree.SelectedFolder = new GongSolutions.Shell.ShellItem(folder);

                Assert.Equal(folder, tree.SelectedFolder.FileSystemPath);
                // The subfolder and notes.txt are file-system items without an audio extension, so
                // only a.wav and b.MP3 remain; the case-insensitive match admits b.MP3.
                Assert.Equal(new[] { "a.wav", "b.MP3" }, view.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
            }
        }
        finally
        {
            // The folder is deleted even when an assertion fails.
            Directory.Delete(folder, true);
        }
    }
}
