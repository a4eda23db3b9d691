/*
 * Each test starts its own simulated laser with SimLaser.Start, opens the main window on it
 * through MainWindow.OpenPanel, logged in or not, and opens one tool window from the panel's
 * button or from its More form's menu. The test drives that window's controls, then checks what
 * the window shows and what the simulator received or now holds. Every check polls with
 * Ui.WaitUntil, which pumps the message loop between tries so the program's work and the device's
 * replies can go on meanwhile. The finally block closes every window before the using block
 * disposes the simulator, which stops the device only after the program has let go of it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using belvoRix;
using belvoRix.GUI;
using Tests.Support;
using static Tests.Support.FormDriver;
using static Tests.Support.MainWindow;
using static Tests.Support.Ui;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The tool windows of a laser panel and its More form, each opened from its button or menu
    /// on a simulated laser found by the main window: terminal, PID monitor, parameter log, power
    /// and rep-rate calibration, command-file panel, I-log curve.
    /// </summary>
    public class ToolWindowsTests
    {
        [Fact]
        public void TerminalShowsTheReplyAndRefusesLoginCommandsWhenLoggedOut()
        {
            using (var sim = SimLaser.Start("gen5"))
            {
                // Logged out: the session's private login flag stays false, and OpenPanel returns
                // once the panel's laser has a non-empty serial number.
                var panel = OpenPanel<Level1BaseControl>(sim, false, out Level0Form form);
                try
                {
                    // Opened lists the visible ComTerminal windows before the click, so a terminal
                    // left open by an earlier test is never returned.
                    var terminal = Opened<ComTerminal>(() => Click(panel, "btnCommands"));
                    var log = Ui.Find<ListBox>(terminal, "lbLog");
                    Ui.Find<TextBox>(terminal, "tbCommand").Text = "glc?";
                    Click(terminal, "btnSend");
                    // The log has to gain an entry equal to the reply to glc?, which is 1.50 on
                    // the gen5 profile.
                    Assert.True(Ui.WaitUntil(() => log.Items.Contains("1.50")));

                    // smlc needs a login: refused and never sent.
                    Ui.Find<TextBox>(terminal, "tbCommand").Text = "smlc 2.5";
                    Click(terminal, "btnSend");
                    // The refusal is asserted without waiting, so it must be logged during the
                    // click itself.
                    Assert.Contains("Command not available: login required", log.Items.Cast<string>());
                    // Pumping first gives a wrongly sent command time to reach the simulator's
                    // log; without it the absence check could pass only because the command had
                    // not arrived yet.
                    Ui.Pump(300);
                    Assert.DoesNotContain("smlc 2.5", sim.ReceivedCommands());
                }
                finally
                {
                    CloseAll(form);
                }
            }
        }

        [Fact]
        public void PidMonitorShowsTheTecPidsAndSendsAChange()
        {
            using (var sim = SimLaser.Start("gen5"))
            {
                // Set before the panel opens, so the first read already sees it; the monitor's row
                // 1 shows TEC 2, so "3.5 0.25 0.125" appears as tbPid1_0 = 3.5 and tbPid1_1 =
                // 0.25.
                sim.Set("pidtec2", "3.5 0.25 0.125");
                var panel = OpenPanel<Level1BaseControl>(sim, true, out Level0Form form);
                try
                {
                    // More clicks btnMore and waits for the new Level2BaseForm; Menu then finds
                    // the item at any depth of that form's menu bar and clicks it.
                    var monitor = Opened<PIDMonitor>(() => Menu(More<Level2BaseForm>(panel), "pidMonitorToolStripMenuItem"));
                    Assert.True(Ui.WaitUntil(() => Ui.Find<TextBox>(monitor, "tbPid1_0").Text == "3.5"));
                    Assert.Equal("0.25", Ui.Find<TextBox>(monitor, "tbPid1_1").Text);

                    Ui.Find<TextBox>(monitor, "tbPid1_0").Text = "4";
                    Click(monitor, "btnSet1");
                    // Only the first value was changed to 4, so the device must end up with 4 0.25
                    // 0.125, the other two values taken from the boxes as they stand.
                    Assert.True(Ui.WaitUntil(() => sim.Get("pidtec2") == "4 0.25 0.125"));
                    // SetAndReadBack skips the log up to the set command and looks for gpidtec2?
                    // only after it, so a read made before the set does not count.
                    Assert.True(Ui.WaitUntil(() => sim.SetAndReadBack("spidtec2 4 0.25 0.125", "gpidtec2?")));
                }
                finally
                {
                    CloseAll(form);
                }
            }
        }

        [Fact]
        public void ParameterLogCollectsRowsAndSavesThemAsCsv()
        {
            using (var sim = SimLaser.Start("gen5"))
            {
                var panel = OpenPanel<Level1BaseControl>(sim, false, out Level0Form form);
                try
                {
                    var log = Opened<ParameterLog>(() => Menu(More<Level2BaseForm>(panel), "parameterLoggingToolStripMenuItem"));
                    // An interval of 0 makes rows come as fast as the program can read; 15 s is
                    // allowed for the two rows the check needs.
                    Ui.Find<NumericUpDown>(log, "numericUpDownInterval").Value = 0;
                    Click(log, "btnStart");
                    Assert.True(Ui.WaitUntil(() => Ui.Find<ListBox>(log, "lbRows").Items.Count >= 2, 15000));
                    Click(log, "btnStop");

                    string path = TempFile("parlog.csv");
                    var seen = new List<string>();
                    // The test treats an empty seen list as success and the file at path as the
                    // saved result.
                    using (AnswerModals(seen, path))
                        Click(log, "btnSave");
                    Assert.Empty(seen);
                    string[] lines = File.ReadAllLines(path);
                    // 11 columns: time, laser current, laser power, then a temperature and drive
                    // pair for each of four TECs.
                    Assert.Equal("Time;LdCurr;LdPow;Tec 1 Temp;Tec 1 Drive;Tec 2 Temp;Tec 2 Drive;Tec 3 Temp;Tec 3 Drive;Tec 4 Temp;Tec 4 Drive", lines[0]);
                    // One CSV line for each row in the list, plus the header line.
                    Assert.Equal(Ui.Find<ListBox>(log, "lbRows").Items.Count, lines.Length - 1);
                    Assert.Equal(11, lines[1].Split(';').Length);
                    // Column index 3 is Tec 1 Temp, which has to start with 25 on this profile.
                    Assert.StartsWith("25", lines[1].Split(';')[3]);
                }
                finally
                {
                    CloseAll(form);
                }
            }
        }

        [Fact]
        public void CalibratePowerSendsWattsPerVoltAndDisablesWhatTheLaserLacks()
        {
            using (var sim = SimLaser.Start("gen5"))
            {
                var panel = OpenPanel<Level1BaseControl>(sim, true, out Level0Form form);
                try
                {
                    var calibrate = Opened<CalibratePower>(() => Menu(More<Level2BaseForm>(panel), "calibratePowerToolStripMenuItem"));
                    // A Gen5 laser has cwpv but neither clp nor chp.
                    Assert.False(Ui.Find<Button>(calibrate, "btnLowPower").Enabled);
                    Assert.False(Ui.Find<Button>(calibrate, "btnHighPower").Enabled);

                    Ui.Find<TextBox>(calibrate, "tbWattsPerVolt").Text = "120.5";
                    Click(calibrate, "btnWattsPerVolt");
                    Assert.True(Ui.WaitUntil(() => sim.ReceivedCommands().Contains("cwpv 120.5")));
                    // The status joins the command sent and the device's reply, here OK.
                    Assert.True(Ui.WaitUntil(() => Ui.Find<Label>(calibrate, "lblStatus").Text == "cwpv 120.5: OK"));
                }
                finally
                {
                    CloseAll(form);
                }
            }
        }

        [Fact]
        public void CalibrateRepRateSendsLowAndHighAndReadsTheCalibrationPoint()
        {
            using (var sim = SimLaser.Start("tor"))
            {
                // Both values are set on the tor profile before the panel opens, so its first
                // reads see them; the calibration window then has to show cphv's 2500.
                sim.Set("mlf", "50000");
                sim.Set("cphv", "2500");
                var panel = OpenPanel<Level1BaseControl>(sim, true, out Level0Form form);
                try
                {
                    var calibrate = Opened<CalibrateRepRate>(() => Menu(More<Level2BaseForm>(panel), "calibrateRepRateToolStripMenuItem"));
                    Assert.True(Ui.WaitUntil(() => Ui.Find<Label>(calibrate, "lblHzPerVoltValue").Text == "2500"));

                    Ui.Find<TextBox>(calibrate, "tbLowRate").Text = "1000";
                    Click(calibrate, "btnLowRate");
                    Ui.Find<TextBox>(calibrate, "tbHighRate").Text = "40000";
                    Click(calibrate, "btnHighRate");
                    // Both commands must be in the log; their order is not checked.
                    Assert.True(Ui.WaitUntil(() => sim.ReceivedCommands().Contains("clf 1000") && sim.ReceivedCommands().Contains("chf 40000")));
                }
                finally
                {
                    CloseAll(form);
                }
            }
        }

        [Fact]
        public void CommandPanelSavesTheSettingsAndRunsAFileShowingItsName()
        {
            using (var sim = SimLaser.Start("gen5"))
            {
                var panel = OpenPanel<Level1BaseControl>(sim, true, out Level0Form form);
                try
                {
                    var more = More<Level2BaseForm>(panel);
                    // Single also asserts that the More form holds exactly one command panel.
                    var cmd = Ui.All<CMDControl>(more).Single();
                    var seen = new List<string>();

                    string saved = TempFile("saved.txt");
                    using (AnswerModals(seen, saved))
                        Click(cmd, "btnSaveCmd");
                    Assert.Empty(seen);
                    // Only this one line is checked, not the file's whole content.
                    Assert.Contains("smlc 3", File.ReadAllLines(saved));

                    string run = TempFile("warmcurrent.txt");
                    // A line starting with % and one command; after the run the device's lc must
                    // be 0.75 and the box must show the file name without its extension.
                    File.WriteAllLines(run, new[] { "% a comment", "slc 0.75" });
                    using (AnswerModals(seen, run))
                        Click(cmd, "btnCmdFile");
                    Assert.Empty(seen);
                    Assert.True(Ui.WaitUntil(() => sim.Get("lc") == "0.75"));
                    Assert.True(Ui.WaitUntil(() => Ui.Find<TextBox>(cmd, "tbLastCmdFile").Text == "warmcurrent"));
                }
                finally
                {
                    CloseAll(form);
                }
            }
        }

        [Fact]
        public void ILogCurveSweepsTheCurrentAndPlotsThePowerAtEachStep()
        {
            using (var sim = SimLaser.Start("gen5"))
            {
                var panel = OpenPanel<Level1BaseControl>(sim, true, out Level0Form form);
                try
                {
                    var ilog = Opened<ILog>(() => Menu(More<Level2BaseForm>(panel), "iLoggCurveToolStripMenuItem"));
                    var chart = F<Chart>(ilog, "chart1");
                    Assert.Equal("Current (A)", chart.ChartAreas["Default"].AxisX.Title);
                    var points = chart.Series["Data"].Points;
                    // The asserts below expect ten points with the last at 2.8 A, which on a
                    // linear sweep means steps of 0.2 A: 1.0, 1.2, ... 2.8.
                    Sweep(ilog, 1.0m, 2.8m);
                    // Start enables again when the sweep ends; ten steps with 0.2 s delay each,
                    // plus the reads, fit well within 30 s.
                    Assert.True(Ui.WaitUntil(() => Ui.Find<Button>(ilog, "startButton").Enabled, 30000));
                    Assert.Equal(10, points.Count);
                    Assert.Equal(2.8, points[9].XValue, 3);
                    // For a point at 2.0 A the expected power is (2.0 - 0.8) * 150 = 180 mW; at
                    // 0.8 A or below it is 0, checked to one decimal.
                    foreach (var p in points)
                    {
                        // The simulated gen5 shines (current - ith 0.8 A) * slope 150 mW/A.
                        Assert.Equal(Math.Max(0, p.XValue - 0.8) * 150, p.YValues[0], 1);
                        // The current is compared after a float conversion with invariant
                        // formatting, so the command text has to match, for example slc 1.2.
                        Assert.True(sim.Received("slc " + ((float)p.XValue).ToString(CultureInfo.InvariantCulture)));
                    }

                    string path = TempFile("ilog.csv");
                    var seen = new List<string>();
                    using (AnswerModals(seen, path))
                        Click(ilog, "exportButton");
                    Assert.Empty(seen);
                    // Each exported line is X;Y as floats formatted with the current culture, in
                    // the plot's order.
                    Assert.Equal(points.Select(p => (float)p.XValue + ";" + (float)p.YValues[0]), File.ReadAllLines(path));

                    // A second sweep starts on an empty plot; Abort ends it early.
                    Sweep(ilog, 2.0m, 2.9m);
                    Assert.True(Ui.WaitUntil(() => points.Count >= 2, 15000));
                    Click(ilog, "abortButton");
                    // The count is taken right after Abort; 2 s of pumping spans several 0.2 s
                    // steps, so a sweep still running would add points.
                    int n = points.Count;
                    Ui.Pump(2000);
                    Assert.Equal(n, points.Count);
                    // At least the two points waited for and fewer than the full ten.
                    Assert.InRange(n, 2, 9);
                    Assert.All(points, p => Assert.InRange(p.XValue, 2.0, 2.9));
                }
                finally
                {
                    CloseAll(form);
                }
            }
        }

        /// <summary>
        /// Sets start and end current, ten samples and 0.2 s delay, then clicks Start without
        /// waiting; callers wait for the result.
        /// </summary>
        static void Sweep(ILog ilog, decimal start, decimal end)
        {
            Ui.Find<NumericUpDown>(ilog, "numericUpDownStartCurrent").Value = start;
            Ui.Find<NumericUpDown>(ilog, "numericUpDownEndCurrent").Value = end;
            Ui.Find<NumericUpDown>(ilog, "numericUpDownSamples").Value = 10;
            Ui.Find<NumericUpDown>(ilog, "numericUpDownDelay").Value = 0.2m;
            Click(ilog, "startButton");
        }
    }
}
