using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using belvoRix;
using belvoRix.GUI;
using belvoRix.Infrastructure;
using Tests.Support;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The tool windows of a laser panel and its More form, each opened from its button or menu
    /// on a simulated laser found by the main window: terminal, PID monitor, parameter log, power
    /// and rep-rate calibration, command-file panel.
    /// </summary>
    public class ToolWindowsTests
    {
        /// <summary>
        /// Starts the main window with every port but the simulator's excluded, logged in or not,
        /// and returns the laser's panel once it shows.
        /// </summary>
        static Level1BaseControl OpenPanel(SimLaser sim, bool loggedIn, out Level0Form form)
        {
            Ui.ExcludeConsolePorts();
            string config = Path.Combine(Environment.CurrentDirectory, "selraTo.config.xml");
            string others = string.Concat(Enumerable.Range(90, 10).Select(i => "/dev/ttyUSB" + i)
                .Where(p => p != sim.Port).Select(p => "<port>" + p + "</port>"));
            File.WriteAllText(config, File.ReadAllText(config).Replace("</ports>", others + "</ports>"));

            var session = new Session();
            if (loggedIn)
                typeof(Session).GetField("_isLoggedIn", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(session, true);
            form = new Level0Form(session);
            form.Show();
            Level1BaseControl panel = null;
            Level0Form main = form;
            Assert.True(Ui.WaitUntil(() => (panel = Ui.All<Level1BaseControl>(main).FirstOrDefault()) != null
                                           && panel.Laser.SerialNumber.Length > 0, 20000));
            return panel;
        }

        static void CloseAll(Level0Form form)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
                f.Close();
            form.Close();
            Ui.WaitUntil(() => form.IsDisposed);
        }

        static T WaitForm<T>() where T : Form
        {
            T found = null;
            Assert.True(Ui.WaitUntil(() => (found = Application.OpenForms.OfType<T>().FirstOrDefault()) != null));
            return found;
        }

        /// <summary>Opens the panel's More form with its More button.</summary>
        static Level2BaseForm More(Level1BaseControl panel)
        {
            Ui.Find<Button>(panel, "btnMore").PerformClick();
            return WaitForm<Level2BaseForm>();
        }

        /// <summary>Clicks a menu item of the form's menu bar (Mono's Items.Find does not search submenus).</summary>
        static void Menu(Form form, string item)
        {
            Ui.All<MenuStrip>(form)[0].Items.OfType<ToolStripMenuItem>()
                .SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).First(i => i.Name == item).PerformClick();
        }

        static void Click(Control root, string button) => Ui.Find<Button>(root, button).PerformClick();

        /// <summary>
        /// Answers the next file dialog with the path; message boxes that open meanwhile are
        /// noted in seen and closed, so that a failure shows in the test instead of blocking it.
        /// </summary>
        static void AnswerFileDialog(string path, List<string> seen)
        {
            var timer = new Timer { Interval = 100 };
            bool done = false;
            timer.Tick += (s, e) =>
            {
                Form[] modal = Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToArray();
                if (done && modal.Length == 0)
                    timer.Stop();
                foreach (Form f in modal)
                {
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        seen.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        Ui.All<Button>(f).First().PerformClick();
                    }
                    else if (!done && f.GetType().Name == "DialogForm")
                    {
                        done = true;
                        Ui.All<ComboBox>(f).First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
                        Ui.All<Button>(f).First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                    }
                }
            };
            timer.Start();
        }

        static string TempFile(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "belvoRixTests");
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            File.Delete(path);
            return path;
        }

        [Fact]
        public void TerminalShowsTheReplyAndRefusesLoginCommandsWhenLoggedOut()
        {
            using (var sim = SimLaser.Start("gen5"))
            {
                var panel = OpenPanel(sim, false, out Level0Form form);
                try
                {
                    Click(panel, "btnCommands");
                    var terminal = WaitForm<ComTerminal>();
                    var log = Ui.Find<ListBox>(terminal, "lbLog");
                    Ui.Find<TextBox>(terminal, "tbCommand").Text = "glc?";
                    Click(terminal, "btnSend");
                    Assert.True(Ui.WaitUntil(() => log.Items.Contains("1.50")));

                    // smlc needs a login: refused and never sent.
                    Ui.Find<TextBox>(terminal, "tbCommand").Text = "smlc 2.5";
                    Click(terminal, "btnSend");
                    Assert.Contains("Command not available: login required", log.Items.Cast<string>());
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
                sim.Set("pidtec2", "3.5 0.25 0.125");
                var panel = OpenPanel(sim, true, out Level0Form form);
                try
                {
                    Menu(More(panel), "pidMonitorToolStripMenuItem");
                    var monitor = WaitForm<PIDMonitor>();
                    Assert.True(Ui.WaitUntil(() => Ui.Find<TextBox>(monitor, "tbPid1_0").Text == "3.5"));
                    Assert.Equal("0.25", Ui.Find<TextBox>(monitor, "tbPid1_1").Text);

                    Ui.Find<TextBox>(monitor, "tbPid1_0").Text = "4";
                    Click(monitor, "btnSet1");
                    Assert.True(Ui.WaitUntil(() => sim.Get("pidtec2") == "4 0.25 0.125"));
                    Assert.True(Ui.WaitUntil(() => sim.ReceivedCommands().SkipWhile(c => c != "spidtec2 4 0.25 0.125").Contains("gpidtec2?")));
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
                var panel = OpenPanel(sim, false, out Level0Form form);
                try
                {
                    Menu(More(panel), "parameterLoggingToolStripMenuItem");
                    var log = WaitForm<ParameterLog>();
                    Ui.Find<NumericUpDown>(log, "numericUpDownInterval").Value = 0;
                    Click(log, "btnStart");
                    Assert.True(Ui.WaitUntil(() => Ui.Find<ListBox>(log, "lbRows").Items.Count >= 2, 15000));
                    Click(log, "btnStop");

                    string path = TempFile("parlog.csv");
                    var seen = new List<string>();
                    AnswerFileDialog(path, seen);
                    Click(log, "btnSave");
                    Assert.Empty(seen);
                    string[] lines = File.ReadAllLines(path);
                    Assert.Equal("Time;LdCurr;LdPow;Tec 1 Temp;Tec 1 Drive;Tec 2 Temp;Tec 2 Drive;Tec 3 Temp;Tec 3 Drive;Tec 4 Temp;Tec 4 Drive", lines[0]);
                    Assert.Equal(Ui.Find<ListBox>(log, "lbRows").Items.Count, lines.Length - 1);
                    Assert.Equal(11, lines[1].Split(';').Length);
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
                var panel = OpenPanel(sim, true, out Level0Form form);
                try
                {
                    Menu(More(panel), "calibratePowerToolStripMenuItem");
                    var calibrate = WaitForm<CalibratePower>();
                    // A Gen5 laser has cwpv but neither clp nor chp.
                    Assert.False(Ui.Find<Button>(calibrate, "btnLowPower").Enabled);
                    Assert.False(Ui.Find<Button>(calibrate, "btnHighPower").Enabled);

                    Ui.Find<TextBox>(calibrate, "tbWattsPerVolt").Text = "120.5";
                    Click(calibrate, "btnWattsPerVolt");
                    Assert.True(Ui.WaitUntil(() => sim.ReceivedCommands().Contains("cwpv 120.5")));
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
                sim.Set("mlf", "50000");
                sim.Set("cphv", "2500");
                var panel = OpenPanel(sim, true, out Level0Form form);
                try
                {
                    Menu(More(panel), "calibrateRepRateToolStripMenuItem");
                    var calibrate = WaitForm<CalibrateRepRate>();
                    Assert.True(Ui.WaitUntil(() => Ui.Find<Label>(calibrate, "lblHzPerVoltValue").Text == "2500"));

                    Ui.Find<TextBox>(calibrate, "tbLowRate").Text = "1000";
                    Click(calibrate, "btnLowRate");
                    Ui.Find<TextBox>(calibrate, "tbHighRate").Text = "40000";
                    Click(calibrate, "btnHighRate");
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
                var panel = OpenPanel(sim, true, out Level0Form form);
                try
                {
                    var more = More(panel);
                    var cmd = Ui.All<CMDControl>(more).Single();
                    var seen = new List<string>();

                    string saved = TempFile("saved.txt");
                    AnswerFileDialog(saved, seen);
                    Click(cmd, "btnSaveCmd");
                    Assert.Empty(seen);
                    Assert.Contains("smlc 3", File.ReadAllLines(saved));

                    string run = TempFile("warmcurrent.txt");
                    File.WriteAllLines(run, new[] { "% a comment", "slc 0.75" });
                    AnswerFileDialog(run, seen);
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
    }
}
