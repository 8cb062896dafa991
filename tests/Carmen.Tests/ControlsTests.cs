using System;
using System.Linq;
using System.Windows.Forms;
using JalleRio.Alnofen.CarmenSystem;
using JalleRio.Alnofen.CarmenSystem.UC.Buttons;
using Xunit;

namespace Carmen.Tests;

/// <summary>
/// Designer-built controls of the system, shown under Xvfb (job J24).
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
            Application.DoEvents();

            Assert.True(form.Controls.OfType<PerpetuumSoft.Widgets.DigitalLED>().Any());
            Assert.All(form.Controls.Cast<Control>(), c => Assert.True(c.Width > 0 && c.Height > 0, c.Name));
            var okButton = okAndCancel.Controls.OfType<Button>().Single();
            Assert.True(okButton.Visible && okButton.Width > 0);
            okButton.PerformClick();
            Assert.Equal(1, clicks);
        }
    }
}
