using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using belvoRix;
using belvoRix.GUI;
using belvoRix.GUI.TorXe;
using belvoRix.Infrastructure;
using Tests.Support;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The TorXe panel (LysaLevel1Control) and its More form (LysaForm), from the main window on
    /// the simulated TorXe.
    /// </summary>
    public class TorXePanelTests
    {
        const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;

        static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Hidden | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>Starts the main window as Program.Main does, scanning only the simulator's port.</summary>
        static LysaLevel1Control OpenPanel(SimLaser sim, bool loggedIn, out Level0Form form)
        {
            Ui.ExcludeConsolePorts();
            string config = Path.Combine(Environment.CurrentDirectory, "selraTo.config.xml");
            // Every other port, also the simulators other tests start meanwhile, stays unscanned.
            string others = string.Concat(SerialPort.GetPortNames().Concat(Enumerable.Range(90, 10).Select(i => "/dev/ttyUSB" + i)).Distinct()
                .Where(p => !p.StartsWith("/dev/ttyS") && p != sim.Port).Select(p => "<port>" + p + "</port>"));
            File.WriteAllText(config, File.ReadAllText(config).Replace("</ports>", others + "</ports>"));
            var session = new Session();
            if (loggedIn)
                typeof(Session).GetField("_isLoggedIn", Hidden).SetValue(session, true);
            form = new Level0Form(session);
            form.Show();
            LysaLevel1Control panel = null;
            Level0Form main = form;
            Assert.True(Ui.WaitUntil(() => (panel = Ui.All<LysaLevel1Control>(main).FirstOrDefault()) != null
                                           && Field<TextBox>(panel, "tbMessage").Text.Length > 0, 20000));
            return panel;
        }

        static void CloseAll(Level0Form form)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
                f.Close();
            form.Close();
            Ui.WaitUntil(() => form.IsDisposed);
        }

        static void Click(Control root, string name) => Field<Button>(root, name).PerformClick();

        static void Raise(Control c, string method, EventArgs e) => c.GetType().GetMethod(method, Hidden).Invoke(c, new object[] { e });

        static bool Sent(SimLaser sim, string command) => sim.ReceivedCommands().Contains(command);

        static string State(Control panel) => Field<TextBox>(panel, "tbMessage").Text;

        static bool Led(Control owner, string led, string image) =>
            Field<PictureBox>(owner, led).Image == Field<System.Drawing.Image>(owner, image);

        static ToolStripMenuItem MenuItem(Form form, string name) =>
            Ui.All<MenuStrip>(form)[0].Items.OfType<ToolStripMenuItem>()
                .SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).First(i => i.Name == name);

        static LysaForm More(LysaLevel1Control panel)
        {
            Click(panel, "_moreButton");
            LysaForm more = null;
            Assert.True(Ui.WaitUntil(() => (more = Application.OpenForms.OfType<LysaForm>().FirstOrDefault()) != null));
            return more;
        }

        /// <summary>
        /// Answers the modal windows that open, from a UI timer: the login dialog with the
        /// password, a file dialog with the path; message boxes are noted in seen and closed.
        /// </summary>
        static Timer AnswerModals(List<string> seen, string path = null)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToArray())
                {
                    string button = "OK";
                    if (f.GetType().Name == "MessageBoxForm")
                        seen.Add((string)f.GetType().GetField("msgbox_text", Hidden).GetValue(f));
                    else if (f is LogInDlg)
                        Ui.Find<TextBox>(f, "tbPassword").Text = "1960";
                    else if (f.GetType().Name == "DialogForm")
                    {
                        Ui.All<ComboBox>(f).First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
                        button = Ui.All<Button>(f).Any(b => b.Text == "Save") ? "Save" : "Open";
                    }
                    Ui.All<Button>(f).First(b => b.Text == button).PerformClick();
                }
            };
            timer.Start();
            return timer;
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
        public void PanelShowsTheLaserItsLedsAndItsState()
        {
            using (var sim = SimLaser.Start("torxe"))
            {
                var panel = OpenPanel(sim, false, out Level0Form form);
                try
                {
                    Assert.Equal(sim.Port, Field<Label>(panel, "_comPortLabel").Text);
                    Assert.Equal("Tor XE™", Field<Label>(panel, "_commercialNameLabel").Text);
                    Assert.Equal("1064-10-71", Field<Label>(panel, "_modelNumberLabel").Text);
                    Assert.Equal("SIM-TXE-0001", Field<Label>(panel, "_serialNumberLabel").Text);
                    Assert.StartsWith("75.25", Field<TextBox>(panel, "_operatingHoursLabel").Text);
                    Assert.Equal("Laser state:\r\nOff", State(panel));
                    Assert.True(Led(panel, "_powerOnLed", "_ledGreenImage"));
                    Assert.True(Led(panel, "_laserOnLed", "_ledGrayImage"));
                    Assert.True(Led(panel, "_faultLed", "_ledGrayImage"));
                    Assert.True(Led(panel, "_interlockLed", "_ledGreenImage"));

                    sim.Set("ilk", "0");
                    Assert.True(Ui.WaitUntil(() => Led(panel, "_interlockLed", "_ledRedImage") && State(panel) == "Laser state:\r\nInterlock open"));
                    sim.Set("ilk", "1");
                    sim.Set("phase", "completed");
                    Assert.True(Ui.WaitUntil(() => Led(panel, "_laserOnLed", "_ledOrangeImage") && State(panel) == "Laser state:\r\nAutostart completed"));
                    sim.Set("lfault", "3");
                    Assert.True(Ui.WaitUntil(() => Led(panel, "_faultLed", "_ledRedImage") && State(panel) == "Laser state:\r\nFault"));
                }
                finally
                {
                    CloseAll(form);
                }
            }
        }

        [Fact]
        public void LaserOnOffRestartsWithAutostartAndClearFaultShowsOnlyWhenFaulted()
        {
            using (var sim = SimLaser.Start("torxe"))
            {
                var panel = OpenPanel(sim, false, out Level0Form form);
                try
                {
                    var on = Field<Button>(panel, "_laserOnButton");
                    var off = Field<Button>(panel, "_laserOffButton");
                    var clear = Field<Button>(panel, "_clearFaultButton");
                    Assert.True(on.Enabled && !off.Enabled && !clear.Visible);
                    on.PerformClick();
                    Assert.True(Ui.WaitUntil(() => State(panel) == "Laser state:\r\nOn" && off.Enabled && !on.Enabled));
                    Assert.True(Sent(sim, "l1"));
                    off.PerformClick();
                    Assert.True(Ui.WaitUntil(() => State(panel) == "Laser state:\r\nOff" && on.Enabled));
                    Assert.True(Sent(sim, "l0"));

                    sim.Set("as", "1");
                    panel.Laser.GetSetPoints();
                    Assert.True(Ui.WaitUntil(() => panel.Laser.AutoStart));
                    on.PerformClick();
                    Assert.True(Ui.WaitUntil(() => Sent(sim, "restart") && State(panel) != "Laser state:\r\nOff" && off.Enabled));
                    Assert.DoesNotContain("l1", sim.ReceivedCommands().SkipWhile(c => c != "l0"));

                    sim.Set("lfault", "3");
                    Assert.True(Ui.WaitUntil(() => clear.Visible && !on.Enabled && !off.Enabled));
                    var more = More(panel);
                    var faults = Ui.All<FaultStatusControl>(more).Single();
                    Assert.True(Ui.WaitUntil(() => Ui.Find<TextBox>(faults, "tbFaultStatus").Text == "Simulated fault"));
                    clear.PerformClick();
                    Assert.True(Ui.WaitUntil(() => !clear.Visible && Sent(sim, "cf") && State(panel) == "Laser state:\r\nOff"));
                    Assert.True(Ui.WaitUntil(() => Ui.Find<TextBox>(faults, "tbFaultStatus").Text == "System OK!"));
                }
                finally
                {
                    CloseAll(form);
                }
            }
        }

        [Fact]
        public void TriggerSourceIsReadBackAndSent()
        {
            using (var sim = SimLaser.Start("torxe"))
            {
                sim.Set("lt", "gated");
                var panel = OpenPanel(sim, false, out Level0Form form);
                try
                {
                    var trigger = Ui.All<PulsedModeLevel1Control>(panel).Single().Controls.OfType<ComboBox>().Single();
                    Assert.True(Ui.WaitUntil(() => trigger.Text == "Gated"));
                    trigger.SelectedIndex = trigger.FindStringExact("External");
                    Raise(trigger, "OnSelectionChangeCommitted", EventArgs.Empty);
                    Assert.True(Ui.WaitUntil(() => sim.Get("lt") == "external"));
                    Assert.True(Ui.WaitUntil(() => sim.ReceivedCommands().SkipWhile(c => c != "slt external").Contains("rasp?")));
                    Ui.Pump(300);
                    Assert.Equal("External", trigger.Text);
                }
                finally
                {
                    CloseAll(form);
                }
            }
        }

        [Fact]
        public void CommandsOpensTheTerminalAndDoubleClickCopiesTheLabelsWhenLoggedIn()
        {
            using (var sim = SimLaser.Start("torxe"))
            {
                var panel = OpenPanel(sim, true, out Level0Form form);
                try
                {
                    Click(panel, "_commandsButton");
                    ComTerminal terminal = null;
                    Assert.True(Ui.WaitUntil(() => (terminal = Application.OpenForms.OfType<ComTerminal>().FirstOrDefault()) != null));
                    Ui.Find<TextBox>(terminal, "tbCommand").Text = "glm?";
                    Click(terminal, "btnSend");
                    Assert.True(Ui.WaitUntil(() => Ui.Find<ListBox>(terminal, "lbLog").Items.Contains("1064-10-71")));

                    Clipboard.SetText("before");
                    Raise(panel, "OnDoubleClick", EventArgs.Empty);
                    Assert.Equal("TorXE\r\nTorXE\r\n1003.4/*\r\n1003.4/2.*\r\n1003.4/2.1.*\r\n1003.4/2.1.12", Clipboard.GetText());
                }
                finally
                {
                    CloseAll(form);
                }
            }
        }

        [Fact]
        public void MoreFormSendsAndReadsBackPulseAutostartAndTecSettings()
        {
            using (var sim = SimLaser.Start("torxe"))
            {
                var panel = OpenPanel(sim, true, out Level0Form form);
                try
                {
                    var more = More(panel);
                    var pulsed = Ui.All<PulsedModeLevel2Control>(more).Single();
                    Assert.True(Ui.WaitUntil(() => Field<TextBox>(pulsed, "_highCurrentSetpointTextBox").Text == "2.50"), Field<TextBox>(pulsed, "_highCurrentSetpointTextBox").Text);
                    void Enter(string box, string value, string command, string key, string shown)
                    {
                        var tb = Field<TextBox>(pulsed, box);
                        tb.Text = value;
                        Raise(tb, "OnKeyUp", new KeyEventArgs(Keys.Return));
                        Assert.True(Ui.WaitUntil(() => Sent(sim, command) && sim.Get(key) == value), command);
                        tb.Text = "";
                        Raise(tb, "OnKeyUp", new KeyEventArgs(Keys.Escape));
                        Assert.True(Ui.WaitUntil(() => { panel.Laser.GetSetPoints(); return tb.Text == shown; }), command + ": " + tb.Text);
                    }
                    Enter("_pulseFrequencySetpointTextBox", "2000", "sif 2000", "if", "2000");
                    Enter("_pulseLengthSetpointTextBox", "20", "slpl 20", "lpl", "20");
                    Enter("_highCurrentSetpointTextBox", "3", "slpch 3", "lpch", "3.00");
                    Enter("_lowCurrentSetpointTextBox", "0.5", "slpcl 0.5", "lpcl", "0.50");
                    Field<CheckBox>(pulsed, "_showTrigToPulseDelayCheckbox").Checked = true;
                    Assert.True(Ui.WaitUntil(() => sim.Get("laser.1:pdflank:mode") == "pulse_delay"));

                    // Laser ON / OFF
                    var modes = Ui.All<LysaOperationModesControl>(more).Single();
                    Field<Button>(modes, "_laserOnButton").PerformClick();
                    Assert.True(Ui.WaitUntil(() => sim.Get("phase") == "on" && !Field<Button>(modes, "_laserOnButton").Enabled));
                    Field<Button>(modes, "_laserOffButton").PerformClick();
                    Assert.True(Ui.WaitUntil(() => sim.Get("phase") == "off" && Field<Button>(modes, "_laserOnButton").Enabled));

                    // Autostart: enable, key switch, 5 V, restart, abort
                    var autostart = Ui.All<LysaAutostartControl>(more).Single();
                    void Tick(string box)
                    {
                        var cb = Field<CheckBox>(autostart, box);
                        Assert.True(cb.Enabled, box);
                        Raise(cb, "OnClick", EventArgs.Empty);
                    }
                    Tick("_autostartCheckbox");
                    Assert.True(Ui.WaitUntil(() => sim.Get("as") == "1" && Field<CheckBox>(autostart, "_keySwitchCheckbox").Enabled));
                    Tick("_keySwitchCheckbox");
                    Assert.True(Ui.WaitUntil(() => sim.Get("kses") == "1"));
                    Assert.True(Ui.WaitUntil(() => { panel.Laser.GetSetPoints(); return panel.Laser.Cdrh; }));
                    Tick("_keySwitchCheckbox");
                    Assert.True(Ui.WaitUntil(() => sim.Get("kses") == "0" && Field<CheckBox>(autostart, "_directInputCheckbox").Enabled));
                    Tick("_directInputCheckbox");
                    Assert.True(Ui.WaitUntil(() => sim.Get("5vdis") == "1"));
                    Field<Button>(autostart, "_restartButton").PerformClick();
                    Assert.True(Ui.WaitUntil(() => Sent(sim, "restart") && sim.Get("phase") != "off"));
                    Field<Button>(autostart, "_abortButton").PerformClick();
                    Assert.True(Ui.WaitUntil(() => Sent(sim, "abort") && sim.Get("phase") == "aborted"));
                    var states = Field<ListBox>(autostart, "_autostartStateListBox");
                    Assert.True(Ui.WaitUntil(() => (string)states.SelectedItem == "Aborted"));

                    // TEC settings: five rows; a set point is sent and read back
                    var tecs = Ui.All<TecControl>(more);
                    Assert.Equal(5, tecs.Length);
                    var setpoint = Ui.Find<NumericUpDown>(tecs[1], "nudSetTemp");
                    Assert.True(Ui.WaitUntil(() => setpoint.Value == 30));
                    setpoint.Value = 31.5m;
                    Assert.True(Ui.WaitUntil(() => sim.Get("tec2t") == "31.5", 5000));
                    sim.Set("tec3t", "36");
                    var setpoint3 = Ui.Find<NumericUpDown>(tecs[2], "nudSetTemp");
                    Assert.True(Ui.WaitUntil(() => { panel.Laser.GetSetPoints(); return setpoint3.Value == 36; }));

                    // Measurements show when logged in
                    var measured = Ui.All<MeasuredControl>(more).Single();
                    Assert.True(measured.Visible);
                    Assert.True(Ui.WaitUntil(() => measured.Controls.Cast<Control>().SelectMany(c => Ui.All<Control>(c).Concat(new[] { c }))
                        .Any(c => c.Text == "30.00 °C")));
                }
                finally
                {
                    CloseAll(form);
                }
            }
        }

        [Fact]
        public void MoreFormMenusRunAFileReportNothingSavedAndOpenThePidMonitor()
        {
            using (var sim = SimLaser.Start("torxe"))
            {
                var panel = OpenPanel(sim, true, out Level0Form form);
                var seen = new List<string>();
                try
                {
                    var more = More(panel);
                    string run = TempFile("pulse.txt");
                    File.WriteAllLines(run, new[] { "% pulse settings", "slpl 15", "sif 500" });
                    var timer = AnswerModals(seen, run);
                    MenuItem(more, "loadCMDToolStripMenuItem").PerformClick();
                    Assert.True(Ui.WaitUntil(() => sim.Get("lpl") == "15" && sim.Get("if") == "500"));
                    var cmd = Ui.All<CMDControl>(more).Single();
                    Assert.True(Ui.WaitUntil(() => Ui.Find<TextBox>(cmd, "tbLastCmdFile").Text == "pulse"));
                    Assert.Empty(seen);

                    timer.Stop();
                    string saved = TempFile("saved.txt");
                    timer = AnswerModals(seen, saved);
                    MenuItem(more, "saveCMDToolStripMenuItem").PerformClick();
                    timer.Stop();
                    Assert.Equal(new[] { "nothing saved" }, seen);
                    Assert.False(File.Exists(saved));

                    // The I-log sweep sets the current with commands a TorXe lacks; its window refuses
                    // the 5000 A maximum current and the menu ends in "Not supported laser type".
                    MenuItem(more, "iLoggCurveToolStripMenuItem").PerformClick();
                    Assert.Empty(Application.OpenForms.OfType<ILog>());

                    MenuItem(more, "pidMonitorToolStripMenuItem").PerformClick();
                    PIDMonitor monitor = null;
                    Assert.True(Ui.WaitUntil(() => (monitor = Application.OpenForms.OfType<PIDMonitor>().FirstOrDefault()) != null));
                    Assert.True(Ui.WaitUntil(() => Ui.Find<TextBox>(monitor, "tbPid4_1").Text == "0.1"));
                }
                finally
                {
                    CloseAll(form);
                }
            }
        }

        [Fact]
        public void LoggingInFromTheMainWindowOffersTheLoginCommandsInAnOpenTerminal()
        {
            using (var sim = SimLaser.Start("torxe"))
            {
                var panel = OpenPanel(sim, false, out Level0Form form);
                try
                {
                    Click(panel, "_commandsButton");
                    ComTerminal terminal = null;
                    Assert.True(Ui.WaitUntil(() => (terminal = Application.OpenForms.OfType<ComTerminal>().FirstOrDefault()) != null));
                    var commands = Ui.Find<ListBox>(terminal, "lbCommands");
                    Assert.DoesNotContain(commands.Items.Cast<string>(), c => c.StartsWith("gof?"));

                    var timer = AnswerModals(new List<string>());
                    MenuItem(form, "loginToolStripMenuItem").PerformClick();
                    timer.Stop();
                    Assert.Contains(commands.Items.Cast<string>(), c => c.StartsWith("gof?"));
                    MenuItem(form, "logoutToolStripMenuItem").PerformClick();
                    Assert.DoesNotContain(commands.Items.Cast<string>(), c => c.StartsWith("gof?"));
                }
                finally
                {
                    CloseAll(form);
                }
            }
        }

        [Fact]
        public void ParameterLogShowsTheMeasuredLaserCurrent()
        {
            using (var sim = SimLaser.Start("torxe"))
            {
                var panel = OpenPanel(sim, false, out Level0Form form);
                try
                {
                    MenuItem(More(panel), "parameterLoggingToolStripMenuItem").PerformClick();
                    ParameterLog log = null;
                    Assert.True(Ui.WaitUntil(() => (log = Application.OpenForms.OfType<ParameterLog>().FirstOrDefault()) != null));
                    Ui.Find<NumericUpDown>(log, "numericUpDownInterval").Value = 0;
                    Click(log, "btnStart");
                    Click(panel, "_laserOnButton");
                    var rows = Ui.Find<ListBox>(log, "lbRows");
                    Assert.True(Ui.WaitUntil(() => rows.Items.Cast<string>().Any(r => r.Contains("  I=2.5  "))));
                }
                finally
                {
                    CloseAll(form);
                }
            }
        }
    }
}
