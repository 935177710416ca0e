/*
 * Integration tests that drive the main window and the options dialog through their named
 * controls, as a user would. Helpers look controls up by their designer names, move track bars
 * with a real Scroll event, and pump the message loop so timer ticks run on this thread. The main
 * window test checks toolbar commands against the field and status line and drives the modal
 * options dialog from a timer; the dialog test checks that it shows the control's current
 * settings, applies edits on OK and drops them on Cancel.
 */
using LifeNET;
using Lormenix.Life;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class LifeNETTests
{
    /// <summary>
    /// Searches the whole control tree; Single fails the test if the name is missing or used twice.
    /// </summary>
    static T Find<T>(Control form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true).Single();
    }

    /// <summary>
    /// ToolStrip items are not controls, so they are found in the strip's own Items collection.
    /// </summary>
    static ToolStripItem Item(Control form, string strip, string name)
    {
        return Find<ToolStrip>(form, strip).Items.Find(name, false).Single();
    }

    /// <summary>
    /// Setting Value alone does not raise Scroll, so the protected OnScroll is invoked by
    /// reflection to run handlers bound to Scroll, as a drag by the user would.
    /// </summary>
    static void Scroll(Control form, string name, int value)
    {
        TrackBar trackBar = Find<TrackBar>(form, name);
        trackBar.Value = value;
        typeof(TrackBar).GetMethod("OnScroll", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(trackBar, new object[] { EventArgs.Empty });
    }

    /// <summary>
    /// Busy-waits while processing messages, so WinForms timers can tick during the wait.
    /// </summary>
    static void Pump(int milliseconds)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (watch.ElapsedMilliseconds < milliseconds) Application.DoEvents();
    }

    [Fact]
    public void MainWindow_CommandsDriveTheFieldAndStatusLine()
    {
        using (formMain form = new formMain())
        {
            form.Show();
            Application.DoEvents();
            LifeControl life = Find<LifeControl>(form, "LifeCtrl");
            ToolStripItem status = Item(form, "statusStrip", "statusLabel");
            // The window opens with its 32 by 32 field fully visible, so the panel's client area
            // equals the control's size.
            Assert.Equal(new Size(32, 32), life.FieldSize);
            Assert.Equal(life.Size, Find<Panel>(form, "panelField").ClientSize);

            Item(form, "toolStrip", "toolStripButtonFill").PerformClick();
            Assert.True(life.SurviveCellCount > 0);
            // The status line is refreshed through LifeChange, with no explicit update in the
            // test.
            Assert.Contains("cells " + life.SurviveCellCount, status.Text);
            Item(form, "toolStrip", "toolStripButtonStep").PerformClick();
            Assert.Equal(2, life.Generation);
            Assert.Contains("generation 2", status.Text);
            Item(form, "toolStrip", "toolStripButtonClear").PerformClick();
            Assert.Equal(0, life.SurviveCellCount);
            Assert.Contains("cells 0", status.Text);

            // With the one-second interval, 2.5 seconds allow at least two ticks; after the second
            // click stops the timer, 1.5 seconds must add no generation.
            Item(form, "toolStrip", "toolStripButtonStart").PerformClick();
            Pump(2500);
            Assert.True(life.Generation > 1);
            Item(form, "toolStrip", "toolStripButtonStart").PerformClick();
            int stopped = life.Generation;
            Pump(1500);
            Assert.Equal(stopped, life.Generation);

            // The options command opens the dialog modally; OK, pressed from inside its loop,
            // writes its settings back.
            life.FillDensity = 35;
            // ShowDialog blocks until the dialog closes, so this timer, which still ticks inside
            // the modal loop, finds the open dialog and presses its OK button; it stops itself
            // first so it presses only once.
            Timer press = new Timer { Interval = 200 };
            press.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms.OfType<formOptions>().ToArray())
                {
                    press.Stop();
                    ((Button)open.AcceptButton).PerformClick();
                }
            };
            press.Start();
            Item(form, "toolStrip", "toolStripButtonOptions").PerformClick();
            press.Dispose();
            // OK writes back what the dialog holds, which the test expects to be 30 for a starting
            // density of 35.
            Assert.Equal(30, life.FillDensity);
        }
    }

    [Fact]
    public void OptionsDialog_ShowsSettingsOkWritesBackCancelWritesNothing()
    {
        // Settings chosen so each label has a known text: a 200 ms interval reads as 1000/200 = 5
        // per second, RandomLife 100 as 1/100, and Circle as combo index 1.
        LifeControl life = new LifeControl { FillDensity = 30, RandomLife = 100, FieldSize = new Size(40, 24), CellSize = 8, Closed = false, CellShape = CellShape.Circle, ColorGrid = Color.Red };
        Timer timer = new Timer { Interval = 200 };
        using (formOptions options = new formOptions(life, timer))
        {
            options.Show();
            Assert.Equal("30%", Find<Label>(options, "labelFillDensity").Text);
            Assert.Equal("1/100", Find<Label>(options, "labelRandomLife").Text);
            Assert.Equal("5/sec", Find<Label>(options, "labelSpeed").Text);
            Assert.Equal("40", Find<Label>(options, "labelFieldWidth").Text);
            Assert.Equal("24", Find<Label>(options, "labelFieldHeight").Text);
            Assert.Equal("8", Find<Label>(options, "labelCellSize").Text);
            Assert.False(Find<CheckBox>(options, "checkBoxSquareField").Checked);
            Assert.False(Find<CheckBox>(options, "checkBoxClosedField").Checked);
            Assert.Equal(1, Find<ComboBox>(options, "comboBoxCellShape").SelectedIndex);
            Assert.Equal(Color.Red, Find<Button>(options, "buttonGrid").BackColor);

            // Speed position 6 reads 25/sec, which OK turns into a 1000/25 = 40 ms interval;
            // RandomLife position 5 reads 1/10.
            Scroll(options, "trackBarSpeed", 6);
            Assert.Equal("25/sec", Find<Label>(options, "labelSpeed").Text);
            Scroll(options, "trackBarRandomLife", 5);
            Assert.Equal("1/10", Find<Label>(options, "labelRandomLife").Text);
            // Fill density position 1 comes back as 10%.
            Scroll(options, "trackBarFillDensity", 1);
            // A square field copies the width into the height: 40 at once, then 64 when the width
            // moves to 64.
            Find<CheckBox>(options, "checkBoxSquareField").Checked = true;
            Assert.Equal("40", Find<Label>(options, "labelFieldHeight").Text);
            Scroll(options, "trackBarFieldWidth", 64);
            Assert.Equal("64", Find<Label>(options, "labelFieldHeight").Text);
            Scroll(options, "trackBarCellSize", 12);
            Find<CheckBox>(options, "checkBoxClosedField").Checked = true;
            Find<ComboBox>(options, "comboBoxCellShape").SelectedIndex = 0;
            // Only OK applies changes; ColorGrid, never edited, must come back unchanged.
            Find<Button>(options, "buttonOK").PerformClick();
        }
        Assert.Equal(40, timer.Interval);
        Assert.Equal(10, life.RandomLife);
        Assert.Equal(10, life.FillDensity);
        Assert.Equal(new Size(64, 64), life.FieldSize);
        Assert.Equal(12, life.CellSize);
        Assert.True(life.Closed);
        Assert.Equal(CellShape.Square, life.CellShape);
        Assert.Equal(Color.Red, life.ColorGrid);

        // A second dialog changes speed and width but is cancelled, so interval and field size
        // keep the values OK wrote.
        using (formOptions options = new formOptions(life, timer))
        {
            options.Show();
            Scroll(options, "trackBarSpeed", 0);
            Scroll(options, "trackBarFieldWidth", 8);
            Find<Button>(options, "buttonCancel").PerformClick();
        }
        Assert.Equal(40, timer.Interval);
        Assert.Equal(new Size(64, 64), life.FieldSize);
    }
}
