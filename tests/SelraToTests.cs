/*
 * Tests the SelraTo main window end to end against simulated Gen4 and Gen5 lasers. Start opens a
 * window and sets its port through the options dialog. Connect also logs in when asked, then
 * connects and waits until the TEC values arrive. Each test then drives private controls, found by
 * field name with F, and checks both the window and the simulator's stored values or received
 * commands. Modal windows are answered by UI timers that must be armed before the click that opens
 * them, since the click does not return while the modal window is open.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelraTo;
using SelraTo.Gui;
using Tests.Support;
using static Tests.Support.FormDriver;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The SelraTo program's jobs, each from its main window on a simulated Gen4/Gen5 laser.
    /// </summary>
    public class SelraToTests
    {
        static MainForm Start(string port) => Start<MainForm>(port);

        /// <summary>
        /// login only chooses between connecting with the test password and with none. Without a
        /// login the TEC and set-point controls stay disabled, as LoginAndLogout checks.
        /// </summary>
        static MainForm Connect(SimLaser sim, bool login = false) => FormDriver.Connect<MainForm>(sim, login ? "1960" : null);

        [Fact]
        public void ConnectFillsTheWindowAndDisconnectResetsIt()
        {
            using (var sim = SimLaser.Start("gen5"))
            {
                var form = Connect(sim);
                try
                {
                    // Port and baud rate come from the options dialog that Start filled, so they
                    // are already set. Serial number and hours arrive later over the link and are
                    // waited for.
                    Assert.Equal(sim.Port, F<ToolStripStatusLabel>(form, "tsPort").Text);
                    Assert.Equal("115200", F<ToolStripStatusLabel>(form, "tsBaudRate").Text);
                    Assert.True(Ui.WaitUntil(() => F<ToolStripStatusLabel>(form, "tsSerNo").Text == "50001"));
                    Assert.Equal("5.123", F<ToolStripStatusLabel>(form, "tsFwVer").Text);
                    Assert.True(Ui.WaitUntil(() => F<ToolStripStatusLabel>(form, "toolStripStatusLabelHours").Text == "1523.75"));
                    // Current shows three decimals and power one, the formats that later text
                    // comparisons rely on.
                    Assert.Equal("1.500", F<TextBox>(form, "tbSetCurrent").Text);
                    Assert.Equal("100.0", F<TextBox>(form, "tbSetPower").Text);

                    F<ToolStripMenuItem>(form, "disconnectToolStripMenuItem").PerformClick();
                    // A fixed one-second pump is used here instead of a wait, because every listed
                    // control must be disabled once the disconnect has run.
                    Ui.Pump(1000);
                    Assert.True(F<ToolStripMenuItem>(form, "connectToolStripMenuItem").Enabled);
                    Assert.False(F<Button>(form, "btnSetpoints").Enabled);
                    Assert.False(F<TextBox>(form, "tbSetPower").Enabled);
                    Assert.False(F<Button>(form, "buttonLaserOn").Enabled);
                }
                finally { form.Close(); }
            }
        }

        [Fact]
        public void UnsupportedGenerationIsRefused()
        {
            // The dpl profile is a generation this program refuses. Connecting must end in a
            // message box and leave Connect enabled for another try.
            using (var sim = SimLaser.Start("dpl"))
            {
                var form = Start(sim.Port);
                try
                {
                    // The message box hook is armed before the click. message() is read after the
                    // click returns, when the timer has closed the box and stored its text.
                    var message = OnMessageBox();
                    F<ToolStripMenuItem>(form, "connectToolStripMenuItem").PerformClick();
                    Assert.Equal("Could not connect with laser", message());
                    Assert.True(F<ToolStripMenuItem>(form, "connectToolStripMenuItem").Enabled);
                }
                finally { form.Close(); }
            }
        }

        [Fact]
        public void LaserSetPointsOnOffAndClearFault()
        {
            using (var sim = SimLaser.Start("gen5"))
            {
                var form = Connect(sim, login: true);
                try
                {
                    Enter(F<TextBox>(form, "tbSetPower"), "250");
                    // The simulator stores the power as sent, 250, while the box is refilled as
                    // 250.0. Likewise 2.25 comes back as 2.250.
                    Assert.True(Ui.WaitUntil(() => sim.Get("lp") == "250"));
                    Assert.True(Ui.WaitUntil(() => F<TextBox>(form, "tbSetPower").Text == "250.0"));
                    Enter(F<TextBox>(form, "tbSetCurrent"), "2.25");
                    Assert.True(Ui.WaitUntil(() => F<TextBox>(form, "tbSetCurrent").Text == "2.250"));
                    // Selecting the current set point switches the simulator's om to 0.
                    MouseClick(F<RadioButton>(form, "rbSetCurrent"));
                    Assert.True(Ui.WaitUntil(() => sim.Get("om") == "0"));
                    Enter(F<TextBox>(form, "tbSetWarmUpCurrent"), "1.25");
                    Enter(F<TextBox>(form, "tbCalibratePower"), "90");
                    // The warm-up current is checked as a stored simulator value. The calibration
                    // is checked as the command cwpv 90 among the received commands.
                    Assert.True(Ui.WaitUntil(() => sim.Get("awuc") == "1.25" && sim.ReceivedCommands().Contains("cwpv 90")));

                    // After switching on, the measured current must reach the 2.250 set above and
                    // the Off button must be enabled. Switching off brings it to 0.000 and
                    // re-enables On.
                    F<Button>(form, "buttonLaserOn").PerformClick();
                    Assert.True(Ui.WaitUntil(() => F<TextBox>(form, "tbCurrent").Text == "2.250"
                                                   && F<Button>(form, "buttonLaserOff").Enabled));
                    F<Button>(form, "buttonLaserOff").PerformClick();
                    Assert.True(Ui.WaitUntil(() => F<TextBox>(form, "tbCurrent").Text == "0.000"
                                                   && F<Button>(form, "buttonLaserOn").Enabled));

                    // The fault is set only in the simulator, so it must reach the label through
                    // the window's own read-out. Clear Fault then brings the label back to None.
                    sim.Set("lfault", "1");
                    Assert.True(Ui.WaitUntil(() => F<Label>(form, "lbLaserFault").Text == "No convergence"));
                    F<Button>(form, "buttonClearFault").PerformClick();
                    Assert.True(Ui.WaitUntil(() => F<Label>(form, "lbLaserFault").Text == "None"));
                }
                finally { form.Close(); }
            }
        }

        [Fact]
        public void TecRowsEnableRunSetPointAndFaults()
        {
            using (var sim = SimLaser.Start("gen4"))
            {
                var form = Connect(sim, login: true);
                try
                {
                    // Click raises OnClick as a user would. The box ends unchecked with tec2es at
                    // 0, so TEC2 started enabled; TEC3's running box likewise turns tec3rs to 0.
                    Click(F<CheckBox>(form, "cbTec2Ena"));
                    Assert.True(Ui.WaitUntil(() => sim.Get("tec2es") == "0" && !F<CheckBox>(form, "cbTec2Ena").Checked));
                    Click(F<CheckBox>(form, "cbTec3Running"));
                    Assert.True(Ui.WaitUntil(() => sim.Get("tec3rs") == "0" && !F<CheckBox>(form, "cbTec3Running").Checked));
                    // Setting Value directly is enough for the new set temperature, 42, to reach
                    // tec4t.
                    F<NumericUpDown>(form, "nudTec4SetTemp").Value = 42;
                    Assert.True(Ui.WaitUntil(() => sim.Get("tec4t") == "42"));
                    // A TEC fault set in the simulator must show as text in the TEC1 fault label.
                    sim.Set("tec1f", "3");
                    Assert.True(Ui.WaitUntil(() => F<Label>(form, "lbTec1Fault").Text == "No convergence"));
                }
                finally { form.Close(); }
            }
        }

        [Fact]
        public void Autostart()
        {
            using (var sim = SimLaser.Start("gen5"))
            {
                var form = Connect(sim, login: true);
                try
                {
                    var states = F<ListBox>(form, "lbAutostartState");
                    // Ticking autostart sets as to 1 and enables Restart. The state list's second
                    // item is then the wait for temperature.
                    Click(F<CheckBox>(form, "cbAutostartEnable"));
                    Assert.True(Ui.WaitUntil(() => sim.Get("as") == "1" && F<Button>(form, "buttonRestart").Enabled));
                    Assert.Equal("Waiting for Temp", states.Items[1]);
                    // Ticking CDRH shows CDRH Mode and turns the third state into the wait for the
                    // key.
                    Click(F<CheckBox>(form, "cbCdrh"));
                    Assert.True(Ui.WaitUntil(() => F<Label>(form, "lblMode").Text == "CDRH Mode"));
                    Assert.Equal("Waiting for Key", states.Items[2]);
                    F<Button>(form, "buttonRestart").PerformClick();
                    // After Restart the selection may be at any of items 1 to 4 when it is
                    // checked. Abort then selects item 6.
                    Assert.True(Ui.WaitUntil(() => states.SelectedIndex >= 1 && states.SelectedIndex <= 4));
                    F<Button>(form, "buttonAbort").PerformClick();
                    Assert.True(Ui.WaitUntil(() => states.SelectedIndex == 6));
                    // Unticking CDRH re-enables the direct input box. Ticking that box sets 5vdis
                    // to 1 and turns the third state into the 5V input wait.
                    Click(F<CheckBox>(form, "cbCdrh"));
                    Assert.True(Ui.WaitUntil(() => F<CheckBox>(form, "cbDirectInput").Enabled));
                    Click(F<CheckBox>(form, "cbDirectInput"));
                    Assert.True(Ui.WaitUntil(() => sim.Get("5vdis") == "1" && states.Items[2].Equals("Waiting for 5V Input")));
                }
                finally { form.Close(); }
            }
        }

        [Fact]
        public void SaveCmdCmdFileAndRefresh()
        {
            string file = Path.Combine(Path.GetTempPath(), "selrato_cmd.txt");
            // Deleting any earlier file first keeps a leftover from satisfying the Contains check.
            File.Delete(file);
            using (var sim = SimLaser.Start("gen5"))
            {
                var form = Connect(sim, login: true);
                try
                {
                    OnFileDialog(file);
                    F<Button>(form, "buttonSaveCmd").PerformClick();
                    // A whole line of the saved file must read stec2t 30, the TEC2 set point of 30
                    // that Connect waited for.
                    Assert.Contains("stec2t 30", File.ReadAllLines(file));

                    sim.Set("tec2t", "33");
                    // The simulator's TEC2 set point is changed without the window. The Setpoints
                    // button must then read 33 back into the window.
                    F<Button>(form, "btnSetpoints").PerformClick();
                    Assert.True(Ui.WaitUntil(() => F<NumericUpDown>(form, "nudTec2SetTemp").Value == 33));

                    OnFileDialog(file);
                    // Running the saved file sends its commands, so tec2t returns to 30. The
                    // last-file box shows only the file name, without its folder.
                    F<Button>(form, "buttonCmdFile").PerformClick();
                    Assert.True(Ui.WaitUntil(() => sim.Get("tec2t") == "30"));
                    Assert.True(Ui.WaitUntil(() => F<TextBox>(form, "tbLastCmdFile").Text == "selrato_cmd.txt"));
                }
                finally { form.Close(); File.Delete(file); }
            }
        }

        [Fact]
        public void LoginAndLogout()
        {
            using (var sim = SimLaser.Start("gen5"))
            {
                var form = Connect(sim);
                try
                {
                    var tec1 = F<CheckBox>(form, "cbTec1Ena");
                    // Connected without a login, the TEC controls are disabled. A wrong password
                    // brings an Incorrect password message and leaves them disabled.
                    Assert.False(tec1.Enabled);
                    var message = OnMessageBox();
                    Login(form, "wrong");
                    Assert.Equal("Incorrect password", message());
                    Assert.False(tec1.Enabled);

                    // The checks right after Login can run at once because the login dialog is
                    // modal: the menu click returns only after the timer has pressed OK.
                    Login(form, "1960");
                    Assert.True(tec1.Enabled && F<TextBox>(form, "tbSetCurrent").Enabled);
                    Assert.True(F<ToolStripMenuItem>(form, "pIDMonitorToolStripMenuItem").Enabled);
                    F<ToolStripMenuItem>(form, "logoutToolStripMenuItem").PerformClick();
                    Assert.False(tec1.Enabled);
                    Assert.False(F<ToolStripMenuItem>(form, "pIDMonitorToolStripMenuItem").Enabled);
                    Assert.True(F<ToolStripMenuItem>(form, "loginToolStripMenuItem").Enabled);
                }
                finally { form.Close(); }
            }
        }

        [Fact]
        public void ToolsWindows()
        {
            using (var sim = SimLaser.Start("gen5"))
            {
                // The simulator's answer to rnev? is set before connecting. The NE monitor then
                // has a known voltage, 1.234, to show as 1.234 V.
                sim.Set("rnev?", "1.234");
                var form = Connect(sim, login: true);
                try
                {
                    var log = Open<LogTerm>(form, "communicationsLogToolStripMenuItem");
                    Enter(Ui.Find<TextBox>(log, "tbCommand"), "glc?");
                    // The log echoes the typed command after > and puts the reply, starting 1.50,
                    // on the next line.
                    Assert.True(Ui.WaitUntil(() => Ui.Find<RichTextBox>(log, "rtbLog").Text.Contains("> glc?\n1.50")));
                    log.Close();
                    // Closing the log and choosing its menu item again must give back the same
                    // LogTerm object.
                    Assert.Same(log, Open<LogTerm>(form, "communicationsLogToolStripMenuItem"));

                    var pid = Open<PIDMonitor>(form, "pIDMonitorToolStripMenuItem");
                    Assert.True(Ui.WaitUntil(() => Ui.Find<TextBox>(pid, "tbTec2Ki").Text == "0.1"));
                    Ui.Find<TextBox>(pid, "tbTec2Kp").Text = "2.5";
                    Ui.Find<Button>(pid, "buttonSetTec2").PerformClick();
                    // Only Kp was changed, so the simulator receives 2.5 together with the 0.1
                    // read into the Ki box and a third value of 0.
                    Assert.True(Ui.WaitUntil(() => sim.Get("pidtec2") == "2.5 0.1 0"));

                    var ne = Open<NEMon>(form, "nEMonitorToolStripMenuItem");
                    Assert.True(Ui.WaitUntil(() => Ui.Find<Label>(ne, "labelNeVolt").Text == "1.234 V"));

                    var par = Open<ParLog>(form, "parameterLoggingToolStripMenuItem");
                    Ui.Find<Button>(par, "buttonStart").PerformClick();
                    // Logging runs for about 1.5 s of pumped messages before Stop, so the saved
                    // CSV has at least one line.
                    Ui.Pump(1500);
                    Ui.Find<Button>(par, "buttonStop").PerformClick();
                    string csv = Path.Combine(Path.GetTempPath(), "selrato_par.csv");
                    File.Delete(csv);
                    OnFileDialog(csv);
                    Ui.Find<Button>(par, "buttonSave").PerformClick();
                    Assert.NotEmpty(File.ReadAllLines(csv));
                    File.Delete(csv);

                    var ip = Open<IPLog2>(form, "iPLoggingCurveToolStripMenuItem");
                    Ui.Find<NumericUpDown>(ip, "nudStartCurrent").Value = 1;
                    Ui.Find<NumericUpDown>(ip, "nudEndCurrent").Value = 2;
                    Ui.Find<NumericUpDown>(ip, "nudSamples").Value = 3;
                    Ui.Find<NumericUpDown>(ip, "nudDelay").Value = 0.2M;
                    Ui.Find<Button>(ip, "buttonStart").PerformClick();
                    // The sweep goes from 1 to 2 in 3 samples, 0.2 s apart. The wait allows 15 s
                    // for the sample label to reach 3, after which the simulator's iplc must read
                    // -9.
                    Assert.True(Ui.WaitUntil(() => Ui.Find<Label>(ip, "labelSample").Text == "3", 15000));
                    Assert.True(Ui.WaitUntil(() => sim.Get("iplc") == "-9"));

                    // The About dialog is closed by the timer as soon as it shows.
                    OnDialog("AboutDlg", d => d.Close());
                    F<ToolStripMenuItem>(form, "aboutSelraToToolStripMenuItem").PerformClick();
                    // The plain version that About shows (in the test host About names the library it is in).
                    Assert.EndsWith(" - 1.0.0.0", form.Text);
                }
                finally { form.Close(); }
            }
        }
    }
}
