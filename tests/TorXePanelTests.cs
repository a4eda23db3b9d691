/*
 * The tests drive the TorXe panel and its More form against the simulator's torxe profile, each
 * with its own simulator, opening the main window through the local OpenPanel and closing every
 * window in finally before the simulator is disposed. Unlike the shared helper's default, the
 * local OpenPanel waits until the panel's message box has text. Device state is changed with
 * SimLaser.Set and observed through LED images, the state text, the buttons' Enabled and Visible
 * flags and the commands the simulator logged. Checks poll with Ui.WaitUntil; where a value is
 * only read on demand, the poll calls Laser.GetSetPoints itself to force a fresh read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using belvoRix;
using belvoRix.GUI;
using belvoRix.GUI.TorXe;
using Tests.Support;
using static Tests.Support.FormDriver;
using static Tests.Support.MainWindow;
using static Tests.Support.Ui;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The TorXe panel (LysaLevel1Control) and its More form (LysaForm), from the main window on
    /// the simulated TorXe.
    /// </summary>
    public class TorXePanelTests
    {
        /// <summary>The TorXe panel, from the main window, once it shows the laser's state.</summary>
        static LysaLevel1Control OpenPanel(SimLaser sim, bool loggedIn, out Level0Form form) =>
            MainWindow.OpenPanel<LysaLevel1Control>(sim, loggedIn, out form, p => State(p).Length > 0);

        /// <summary>
        /// The text has the form "Laser state:" plus a CRLF line break and the state's name.
        /// </summary>
        static string State(Control panel) => F<TextBox>(panel, "tbMessage").Text;

        /// <summary>
        /// Image has no == overload, so this is a reference comparison: the LED counts only when it
        /// shows that very image object.
        /// </summary>
        static bool Led(Control owner, string led, string image) =>
            F<PictureBox>(owner, led).Image == F<System.Drawing.Image>(owner, image);

        [Fact]
        public void PanelShowsTheLaserItsLedsAndItsState()
        {
            using (var sim = SimLaser.Start("torxe"))
            {
                // Logged out, and ready once the state text is non-empty.
                var panel = OpenPanel(sim, false, out Level0Form form);
                try
                {
                    // The port label shows the simulator's device path, as found by the port scan.
                    Assert.Equal(sim.Port, F<Label>(panel, "_comPortLabel").Text);
                    Assert.Equal("Tor XE™", F<Label>(panel, "_commercialNameLabel").Text);
                    Assert.Equal("1064-10-71", F<Label>(panel, "_modelNumberLabel").Text);
                    Assert.Equal("10001", F<Label>(panel, "_serialNumberLabel").Text);
                    // Only the leading 75.25 of the operating-hours text is fixed.
                    Assert.StartsWith("75.25", F<TextBox>(panel, "_operatingHoursLabel").Text);
                    Assert.Equal("Laser state:\r\nOff", State(panel));
                    Assert.True(Led(panel, "_powerOnLed", "_ledGreenImage"));
                    Assert.True(Led(panel, "_laserOnLed", "_ledGrayImage"));
                    Assert.True(Led(panel, "_faultLed", "_ledGrayImage"));
                    Assert.True(Led(panel, "_interlockLed", "_ledGreenImage"));

                    // Opening the interlock must turn its LED red and the state to Interlock open.
                    sim.Set("ilk", "0");
                    Assert.True(Ui.WaitUntil(() => Led(panel, "_interlockLed", "_ledRedImage") && State(panel) == "Laser state:\r\nInterlock open"));
                    sim.Set("ilk", "1");
                    // The interlock is closed again first, so the next state can only be Autostart
                    // completed, shown with an orange laser LED.
                    sim.Set("phase", "completed");
                    Assert.True(Ui.WaitUntil(() => Led(panel, "_laserOnLed", "_ledOrangeImage") && State(panel) == "Laser state:\r\nAutostart completed"));
                    // A laser fault of 3 must turn the fault LED red and the state to Fault.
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
                    var on = F<Button>(panel, "_laserOnButton");
                    var off = F<Button>(panel, "_laserOffButton");
                    var clear = F<Button>(panel, "_clearFaultButton");
                    // At the start only On is enabled, and Clear Fault is hidden while there is no
                    // fault.
                    Assert.True(on.Enabled && !off.Enabled && !clear.Visible);
                    on.PerformClick();
                    Assert.True(Ui.WaitUntil(() => State(panel) == "Laser state:\r\nOn" && off.Enabled && !on.Enabled));
                    // With autostart off, On sends l1.
                    Assert.True(sim.Received("l1"));
                    off.PerformClick();
                    Assert.True(Ui.WaitUntil(() => State(panel) == "Laser state:\r\nOff" && on.Enabled));
                    Assert.True(sim.Received("l0"));

                    // Autostart is switched on in the device, and GetSetPoints makes the panel's
                    // laser read it now instead of on a later poll.
                    sim.Set("as", "1");
                    panel.Laser.GetSetPoints();
                    Assert.True(Ui.WaitUntil(() => panel.Laser.AutoStart));
                    on.PerformClick();
                    Assert.True(Ui.WaitUntil(() => sim.Received("restart") && State(panel) != "Laser state:\r\nOff" && off.Enabled));
                    // With autostart on, no l1 follows the last l0: On sends restart instead.
                    Assert.DoesNotContain("l1", sim.ReceivedCommands().SkipWhile(c => c != "l0"));

                    sim.Set("lfault", "3");
                    // A fault shows Clear Fault and disables both On and Off.
                    Assert.True(Ui.WaitUntil(() => clear.Visible && !on.Enabled && !off.Enabled));
                    var more = More<LysaForm>(panel, "_moreButton");
                    var faults = Ui.All<FaultStatusControl>(more).Single();
                    // The More form's fault status shows the simulator's fault text.
                    Assert.True(Ui.WaitUntil(() => Ui.Find<TextBox>(faults, "tbFaultStatus").Text == "Simulated fault"));
                    clear.PerformClick();
                    // After cf the button hides again and the state returns to Off.
                    Assert.True(Ui.WaitUntil(() => !clear.Visible && sim.Received("cf") && State(panel) == "Laser state:\r\nOff"));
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
                // Set before the panel opens, so the combo box shows Gated from the first read.
                sim.Set("lt", "gated");
                var panel = OpenPanel(sim, false, out Level0Form form);
                try
                {
                    // The panel's pulsed-mode control holds exactly one combo box, the trigger
                    // source.
                    var trigger = Ui.All<PulsedModeLevel1Control>(panel).Single().Controls.OfType<ComboBox>().Single();
                    Assert.True(Ui.WaitUntil(() => trigger.Text == "Gated"));
                    trigger.SelectedIndex = trigger.FindStringExact("External");
                    // Setting SelectedIndex in code does not raise SelectionChangeCommitted in
                    // WinForms, so the test raises it by name to send the change.
                    Raise(trigger, "OnSelectionChangeCommitted", EventArgs.Empty);
                    Assert.True(Ui.WaitUntil(() => sim.Get("lt") == "external"));
                    // The device's new value must be followed in the log by rasp?, the read-back.
                    Assert.True(Ui.WaitUntil(() => sim.SetAndReadBack("slt external", "rasp?")));
                    // After the read-back has been handled, the box must still show External.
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
                    var terminal = Opened<ComTerminal>(() => Click(panel, "_commandsButton"));
                    Ui.Find<TextBox>(terminal, "tbCommand").Text = "glm?";
                    Click(terminal, "btnSend");
                    // The terminal's log must show the reply to glm?, the model number also shown
                    // on the panel.
                    Assert.True(Ui.WaitUntil(() => Ui.Find<ListBox>(terminal, "lbLog").Items.Contains("1064-10-71")));

                    // Seeding the clipboard keeps an earlier test's text from passing the check.
                    Clipboard.SetText("before");
                    Raise(panel, "OnDoubleClick", EventArgs.Empty);
                    // When logged in, a double click copies the panel's label lines joined with
                    // CRLF.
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
                    var more = More<LysaForm>(panel, "_moreButton");
                    var pulsed = Ui.All<PulsedModeLevel2Control>(more).Single();
                    // The More form is ready once the high-current box shows 2.50; the box's text
                    // is the failure message.
                    Assert.True(Ui.WaitUntil(() => F<TextBox>(pulsed, "_highCurrentSetpointTextBox").Text == "2.50"), F<TextBox>(pulsed, "_highCurrentSetpointTextBox").Text);
                    // Return sends the box's value and the device's key must take it; clearing the
                    // box and pressing Escape must restore the laser's value, re-read each poll.
                    // For example "3" sends slpch 3, sets lpch to 3 and shows 3.00.
                    void Enter(string box, string value, string command, string key, string shown)
                    {
                        var tb = F<TextBox>(pulsed, box);
                        tb.Text = value;
                        Raise(tb, "OnKeyUp", new KeyEventArgs(Keys.Return));
                        Assert.True(Ui.WaitUntil(() => sim.Received(command) && sim.Get(key) == value), command);
                        tb.Text = "";
                        Raise(tb, "OnKeyUp", new KeyEventArgs(Keys.Escape));
                        Assert.True(Ui.WaitUntil(() => { panel.Laser.GetSetPoints(); return tb.Text == shown; }), command + ": " + tb.Text);
                    }
                    Enter("_pulseFrequencySetpointTextBox", "2000", "sif 2000", "if", "2000");
                    // Text that is no number is not sent; the box shows the run mode's value again.
                    var frequency = F<TextBox>(pulsed, "_pulseFrequencySetpointTextBox");
                    frequency.Text = "1.2.3";
                    Raise(frequency, "OnKeyUp", new KeyEventArgs(Keys.Return));
                    // Checked at once, with no wait: the box is restored while the key is handled.
                    Assert.Equal("2000", frequency.Text);
                    Assert.False(sim.Received("sif 1.2.3"));
                    Enter("_pulseLengthSetpointTextBox", "20", "slpl 20", "lpl", "20");
                    Enter("_highCurrentSetpointTextBox", "3", "slpch 3", "lpch", "3.00");
                    Enter("_lowCurrentSetpointTextBox", "0.5", "slpcl 0.5", "lpcl", "0.50");
                    // Ticking the delay box must switch the device's pulse-delay flank mode to
                    // pulse_delay.
                    F<CheckBox>(pulsed, "_showTrigToPulseDelayCheckbox").Checked = true;
                    Assert.True(Ui.WaitUntil(() => sim.Get("laser.1:pdflank:mode") == "pulse_delay"));

                    // Laser ON / OFF
                    var modes = Ui.All<LysaOperationModesControl>(more).Single();
                    F<Button>(modes, "_laserOnButton").PerformClick();
                    // While the laser is on the On button stays disabled; Off brings the phase
                    // back to off and enables it.
                    Assert.True(Ui.WaitUntil(() => sim.Get("phase") == "on" && !F<Button>(modes, "_laserOnButton").Enabled));
                    F<Button>(modes, "_laserOffButton").PerformClick();
                    Assert.True(Ui.WaitUntil(() => sim.Get("phase") == "off" && F<Button>(modes, "_laserOnButton").Enabled));

                    // Autostart: enable, key switch, 5 V, restart, abort
                    var autostart = Ui.All<LysaAutostartControl>(more).Single();
                    // Asserting Enabled first makes a disabled box fail with its own name instead
                    // of a silent click.
                    void Tick(string box)
                    {
                        var cb = F<CheckBox>(autostart, box);
                        Assert.True(cb.Enabled, box);
                        Click(cb);
                    }
                    Tick("_autostartCheckbox");
                    // The key-switch box only becomes usable after autostart is on.
                    Assert.True(Ui.WaitUntil(() => sim.Get("as") == "1" && F<CheckBox>(autostart, "_keySwitchCheckbox").Enabled));
                    Tick("_keySwitchCheckbox");
                    Assert.True(Ui.WaitUntil(() => sim.Get("kses") == "1"));
                    // After the key switch is set, the laser's Cdrh flag must read true; each poll
                    // re-reads the set points.
                    Assert.True(Ui.WaitUntil(() => { panel.Laser.GetSetPoints(); return panel.Laser.Cdrh; }));
                    Tick("_keySwitchCheckbox");
                    // Clearing the key switch again enables the direct-input box.
                    Assert.True(Ui.WaitUntil(() => sim.Get("kses") == "0" && F<CheckBox>(autostart, "_directInputCheckbox").Enabled));
                    Tick("_directInputCheckbox");
                    Assert.True(Ui.WaitUntil(() => sim.Get("5vdis") == "1"));
                    F<Button>(autostart, "_restartButton").PerformClick();
                    Assert.True(Ui.WaitUntil(() => sim.Received("restart") && sim.Get("phase") != "off"));
                    F<Button>(autostart, "_abortButton").PerformClick();
                    Assert.True(Ui.WaitUntil(() => sim.Received("abort") && sim.Get("phase") == "aborted"));
                    var states = F<ListBox>(autostart, "_autostartStateListBox");
                    // After abort the state list must select Aborted.
                    Assert.True(Ui.WaitUntil(() => (string)states.SelectedItem == "Aborted"));

                    // TEC settings: five rows; a set point is sent and read back
                    var tecs = Ui.All<TecControl>(more);
                    // tecs[1] drives tec2t and tecs[2] shows tec3t, so row n shows TEC n + 1.
                    Assert.Equal(5, tecs.Length);
                    var setpoint = Ui.Find<NumericUpDown>(tecs[1], "nudSetTemp");
                    // The TEC 2 set point starts at 30 on this profile; 31.5 must reach the device
                    // within 5 s.
                    Assert.True(Ui.WaitUntil(() => setpoint.Value == 30));
                    setpoint.Value = 31.5m;
                    Assert.True(Ui.WaitUntil(() => sim.Get("tec2t") == "31.5", 5000));
                    sim.Set("tec3t", "36");
                    var setpoint3 = Ui.Find<NumericUpDown>(tecs[2], "nudSetTemp");
                    // A value changed in the device shows only after a fresh read, so GetSetPoints
                    // is called on each poll.
                    Assert.True(Ui.WaitUntil(() => { panel.Laser.GetSetPoints(); return setpoint3.Value == 36; }));

                    // Measurements show when logged in
                    var measured = Ui.All<MeasuredControl>(more).Single();
                    Assert.True(measured.Visible);
                    // The measured text may sit in a nested control or in a direct child, so both
                    // are searched.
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
                    var more = More<LysaForm>(panel, "_moreButton");
                    string run = TempFile("pulse.txt");
                    File.WriteAllLines(run, new[] { "% pulse settings", "slpl 15", "sif 500" });
                    // AnswerModals gets the file to load; each answerer is stopped before the next
                    // one is made, so only one answers at a time.
                    var timer = AnswerModals(seen, run);
                    Menu(more, "loadCMDToolStripMenuItem");
                    // Loading skips the % line and sends both commands, so lpl becomes 15 and if
                    // 500; the box then shows the file name without extension.
                    Assert.True(Ui.WaitUntil(() => sim.Get("lpl") == "15" && sim.Get("if") == "500"));
                    var cmd = Ui.All<CMDControl>(more).Single();
                    Assert.True(Ui.WaitUntil(() => Ui.Find<TextBox>(cmd, "tbLastCmdFile").Text == "pulse"));
                    Assert.Empty(seen);

                    timer.Stop();
                    string saved = TempFile("saved.txt");
                    timer = AnswerModals(seen, saved);
                    Menu(more, "saveCMDToolStripMenuItem");
                    timer.Stop();
                    // Saving from this menu must produce exactly one message, nothing saved, and
                    // create no file.
                    Assert.Equal(new[] { "nothing saved" }, seen);
                    Assert.False(File.Exists(saved));

                    // The I-log sweep sets the current with commands a TorXe lacks; its window refuses
                    // the 5000 A maximum current and the menu ends in "Not supported laser type".
                    Menu(more, "iLoggCurveToolStripMenuItem");
                    Assert.Empty(Application.OpenForms.OfType<ILog>());

                    var monitor = Opened<PIDMonitor>(() => Menu(more, "pidMonitorToolStripMenuItem"));
                    // The PID monitor opens from the More form's menu and its row 4 shows 0.1.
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
                    var terminal = Opened<ComTerminal>(() => Click(panel, "_commandsButton"));
                    var commands = Ui.Find<ListBox>(terminal, "lbCommands");
                    // Logged out, the terminal's command list offers no gof? command.
                    Assert.DoesNotContain(commands.Items.Cast<string>(), c => c.StartsWith("gof?"));

                    // This answerer fills in the login prompt's password.
                    var timer = AnswerModals(new List<string>(), password: "1960");
                    Menu(form, "loginToolStripMenuItem");
                    timer.Stop();
                    // The open terminal's list gains the login commands without reopening, and
                    // loses them on logout.
                    Assert.Contains(commands.Items.Cast<string>(), c => c.StartsWith("gof?"));
                    Menu(form, "logoutToolStripMenuItem");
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
                    var log = Opened<ParameterLog>(() => Menu(More<LysaForm>(panel, "_moreButton"), "parameterLoggingToolStripMenuItem"));
                    // With interval 0 the log reads continuously while the laser is switched on
                    // from the panel.
                    Ui.Find<NumericUpDown>(log, "numericUpDownInterval").Value = 0;
                    Click(log, "btnStart");
                    Click(panel, "_laserOnButton");
                    var rows = Ui.Find<ListBox>(log, "lbRows");
                    // A row must show the measured laser current as I=2.5, with two spaces on each
                    // side.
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
