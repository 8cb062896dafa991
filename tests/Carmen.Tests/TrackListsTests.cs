/*
 * Drives the track-list windows and the keyword picker as a user would, against an installed test
 * station. Each test shows the form and queues an answer with AnswerNextDialog for the modal
 * dialog that the next action opens. It then triggers a toolbar button through Click, or a grid
 * double-click by reflection. The answer must be queued before the click, because the click blocks
 * until the dialog closes. Edits go through one AlnofenEntities context, so every step calls
 * SaveChanges before the tables are read back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alnofen.DataModel;
using JalleRio.Alnofen.CarmenSystem.UC.DataControls.DataItems.Forms;
using JalleRio.Alnofen.CarmenSystem.UC.DataControls.DataItems.Tags;
using JalleRio.Alnofen.CarmenSystem.UC.Models;
using Xunit;

namespace Carmen.Tests;

/// <summary>
/// The track lists: the list windows add, edit and delete rows through their edit
/// dialogs, and the keyword picker moves keywords between available and chosen.
/// </summary>
[Collection("Station")]
public class TrackListsTests
{
    /// <summary>
    /// Answers the next modal dialog: an edit dialog gets pText and OK, a message box pAnswer.
    /// </summary>
    private static void AnswerNextDialog(string pText, DialogResult pAnswer = DialogResult.OK)
    {
        // A WinForms timer is used because its Tick still fires on the UI thread while the modal
        // dialog runs its own message loop, so the answer reaches a dialog opened by a blocking
        // call.
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            // Picks the last open modal form, and until the dialog appears none is found, so the
            // timer keeps polling every 50 ms.
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
            if (dialog == null) return;
            // Disposed on the first dialog found, so one call answers exactly one dialog.
            timer.Dispose();
            if (dialog is FormListEntityEdit edit)
            {
                edit.TextBoxText.Text = pText;
                // The edit dialog is closed through its own Accept rather than by setting a
                // result, so its input checks run as they would on OK.
                edit.Accept();
            }
            else
            {
                // Setting DialogResult on a modal form closes it with that result, which returns
                // control to the blocked click.
                dialog.DialogResult = pAnswer;
            }
        };
        timer.Start();
    }

    private static void Click(Form pForm, string pButtonName)
    {
        // Searches the items of every tool strip placed directly on the form, and Single throws if
        // the name is missing or appears twice.
        pForm.Controls.OfType<ToolStrip>().SelectMany(b => b.Items.Cast<ToolStripItem>()).Single(i => i.Name == pButtonName).PerformClick();
    }

    [Fact]
    [Trait("Category", "Database")]
    public void The_artist_list_adds_edits_and_deletes_artists_in_the_database()
    {
        using (var station = new TestStation())
        {
            station.Install();
            using (var dc = new AlnofenEntities())
            using (Form form = Program.CreateTrackListForm("Artist", dc))
            {
                form.Show();
                AnswerNextDialog("Queen");
                Click(form, "ButtonitemAdd");
                dc.SaveChanges();
                Assert.Equal(new[] { "Queen" }, dc.digitalartist.Select(a => a.artist).ToArray());

                var grid = form.Controls.OfType<DataGridView>().Single();
                grid.Rows[0].Selected = true;
                AnswerNextDialog("Queen + Adam Lambert");
                // OnCellDoubleClick is not public, so it is invoked by reflection to open the edit
                // dialog for the selected row as a double-click would.
                typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, 0) });
                dc.SaveChanges();
                Assert.Equal("Queen + Adam Lambert", dc.digitalartist.Single().artist);

                // The form's private binding list is read so that a second edit dialog can be
                // checked against the rows already listed.
                var list = (System.ComponentModel.BindingList<ListEntity>)typeof(JalleRio.Alnofen.CarmenSystem.UC.DataControls.DataItems.Forms.Artist.FormListArtist)
                    .GetField("_bindingList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                using (var duplicate = new JalleRio.Alnofen.CarmenSystem.UC.DataControls.DataItems.Forms.Artist.FormArtist(new ListEntity(), list))
                {
                    // This differs from the stored name only in case and surrounding spaces, and
                    // Accept still refuses it as a duplicate; a blank name is refused as well.
                    duplicate.TextBoxText.Text = " queen + adam lambert ";
                    Assert.False(duplicate.Accept());
                    duplicate.TextBoxText.Text = "  ";
                    Assert.False(duplicate.Accept());
                }

                // An artist that a track uses is not deleted.
                var track = JalleRio.Alnofen.CarmenSystem.BusinessEntities.digitaltrackBE.NewTrack(dc);
                track.artist1 = dc.digitalartist.Single().id;
                track.title = "Bohemian Rhapsody";
                track.digitalfade = dc.digitalfade.First();
                dc.digitaltracks.Add(track);
                dc.SaveChanges();
                grid.Rows[0].Selected = true;
                // While a track still uses the artist, the OK answer goes to a message box and the
                // row is kept, as the next assert shows.
                AnswerNextDialog(null, DialogResult.OK);
                Click(form, "ButtonitemRemove");
                dc.SaveChanges();
                Assert.Single(dc.digitalartist);

                dc.digitaltracks.Remove(track);
                dc.SaveChanges();
                grid.Rows[0].Selected = true;
                // With the track removed, answering Yes confirms the delete and the table ends
                // empty.
                AnswerNextDialog(null, DialogResult.Yes);
                Click(form, "ButtonitemRemove");
                dc.SaveChanges();
                Assert.Empty(dc.digitalartist);
            }
        }
    }

    [Theory]
    [Trait("Category", "Database")]
    [InlineData("Mood")]
    [InlineData("Tempo")]
    [InlineData("Tracktype")]
    public void The_other_lists_add_rename_and_delete_entries(string pList)
    {
        using (var station = new TestStation())
        {
            station.Install();
            using (var dc = new AlnofenEntities())
            using (Form form = Program.CreateTrackListForm(pList, dc))
            {
                // Reads the descriptions from the grid's bound items, so the asserts see what the
                // window shows.
                Func<string[]> rows = () => form.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Select(r => ((ListEntity)r.DataBoundItem).description).ToArray();
                form.Show();
                int before = rows().Length;
                AnswerNextDialog("Nieuw " + pList);
                // The first tool strip item is taken as the add button, and below the second is
                // taken as remove, so no button name is needed for each list.
                Click(form, form.Controls.OfType<ToolStrip>().Single().Items[0].Name);
                dc.SaveChanges();
                Assert.Contains("Nieuw " + pList, rows());

                var grid = form.Controls.OfType<DataGridView>().Single();
                // Clearing first leaves the new entry as the only selected row when remove is
                // clicked.
                grid.ClearSelection();
                grid.Rows.Cast<DataGridViewRow>().Single(r => ((ListEntity)r.DataBoundItem).description == "Nieuw " + pList).Selected = true;
                AnswerNextDialog(null, DialogResult.Yes);
                Click(form, form.Controls.OfType<ToolStrip>().Single().Items[1].Name);
                dc.SaveChanges();
                Assert.Equal(before, rows().Length);
                Assert.DoesNotContain("Nieuw " + pList, rows());
            }
        }
    }

    [Fact]
    [Trait("Category", "Database")]
    public void The_keyword_picker_moves_keywords_and_stores_new_ones()
    {
        using (var station = new TestStation())
        {
            station.Install();
            using (var dc = new AlnofenEntities())
            using (var picker = new TagSelectionControl())
            {
                var rock = new ListEntity { id = Guid.NewGuid(), keyword = "rock" };
                picker.Datacontext = dc;
                picker.Keywords = new List<ListEntity> { rock };
                picker.SelectedKeywords = new List<ListEntity>();
                // The padded and the plain name both end as a single trimmed keyword row in the
                // database.
                picker.AddToAvailable(" zomer ");
                picker.AddToAvailable("zomer");
                Assert.Equal(new[] { "zomer" }, dc.keywords.Select(a => a.keyword).ToArray());

                var available = (ListBox)picker.Controls.Find("ListboxAvailable", true).Single();
                var add = (Button)picker.Controls.Find("ButtonAdd", true).Single();
                available.SelectedItems.Clear();
                available.SelectedItem = rock;
                add.PerformClick();
                // A second click with the same selection still leaves rock as the only chosen
                // keyword.
                add.PerformClick();
                Assert.Equal(new[] { rock }, picker.SelectedKeywords);

                var chosen = (ListBox)picker.Controls.Find("ListboxSelection", true).Single();
                // Selecting the keyword in the chosen list and pressing remove empties the
                // selection again.
                chosen.SelectedItem = rock;
                ((Button)picker.Controls.Find("ButtonRemove", true).Single()).PerformClick();
                Assert.Empty(picker.SelectedKeywords);
            }
        }
    }
}
