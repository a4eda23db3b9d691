/*
 * Drives the JalbeVex main window (MainForm0681) against a SimLaser started with profile dpl. It
 * acts through menus, buttons, check boxes and text boxes, then checks both the controls and the
 * values or commands the simulator recorded. Each window test starts its own simulator in a using
 * block and closes the form in finally, so the port and window are released even when an assert
 * fails. Most checks go through Ui.WaitUntil because the window updates from laser replies that
 * arrive later. The last two tests use no window: Reply feeds raw reply strings to Gen06_81Laser
 * to pin down how the ReadAll and ReadAllSetPoints replies are split.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using JalbeVex.Gui;
using SelraTo.Gui;
using SelraTo.Laser;
using Tests.Support;
using static Tests.Support.FormDriver;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The JalbeVex program's jobs, each from its main window (MainForm0681) on the simulated
    /// Gen06_81 laser (profile dpl), and the 06-81 laser's read-all rules.
    /// </summary>
    public class JalbeVexTests
    {
        /// <summary>
        /// Service password that Connect passes when login is true and that LoginAndLogout types;
        /// with it the TEC, set-current and PID monitor controls are enabled.
        /// </summary>
        const string Password = "<service-password>";

        /// <summary>
        /// Connects a new main window to sim. With login false a null password is passed, so the
        /// window stays locked, which is the state LoginAndLogout starts from.
        /// </summary>
        static MainForm0681 Connect(SimLaser sim, bool login = false) => FormDriver.Connect<MainForm0681>(sim, login ? Password : null);

        [Fact]
        public void ConnectFillsTheWindowAndDisconnectResetsIt()
        {
            using (var sim = SimLaser.Start("dpl"))
            {
                // Set before connecting, so the first read already carries this board temperature;
                // the label adds the unit, giving "31.50 °C".
                sim.Set("bt", "31.50");
                var form = Connect(sim);
                try
                {
                    // A new window that never connects already shows the simulator's port in
                    // tsPort, so the port the first window used carries over to the next one.
                    using (var next = new MainForm0681())
                        Assert.Equal(sim.Port, F<ToolStripStatusLabel>(next, "tsPort").Text);
                    // Serial number and hours come from later replies, so they are awaited; the
                    // firmware version is checked directly once the serial number is in.
                    Assert.True(Ui.WaitUntil(() => F<ToolStripStatusLabel>(form, "tsSerNo").Text == "68101"));
                    Assert.Equal("6.081.1234", F<ToolStripStatusLabel>(form, "tsFwVer").Text);
                    Assert.True(Ui.WaitUntil(() => F<ToolStripStatusLabel>(form, "toolStripStatusLabelHours").Text == "412.50"));
                    Assert.Equal("31.50 °C", F<Label>(form, "lbBoardTemp").Text);
                    // Expected set points for the dpl profile: TEC3 at 35, current 100, and power
                    // 50 shown with one decimal.
                    Assert.Equal(35, F<NumericUpDown>(form, "nudTec3SetTemp").Value);
                    Assert.Equal("100", F<TextBox>(form, "tbSetCurrent").Text);
                    Assert.Equal("50.0", F<TextBox>(form, "tbSetPower").Text);
                    // Connecting to this profile must not send the gt4md? query.
                    Assert.DoesNotContain("gt4md?", sim.ReceivedCommands());

                    F<ToolStripMenuItem>(form, "disconnectToolStripMenuItem").PerformClick();
                    // The pump gives the disconnect a second to settle; then Connect is enabled
                    // again while the set-points and laser-on buttons are disabled.
                    Ui.Pump(1000);
                    Assert.True(F<ToolStripMenuItem>(form, "connectToolStripMenuItem").Enabled);
                    Assert.False(F<Button>(form, "btnSetpoints").Enabled);
                    Assert.False(F<Button>(form, "buttonLaserOn").Enabled);
                }
                finally { form.Close(); }
            }
        }

        [Fact]
        public void OtherGenerationIsRefused()
        {
            // A simulator of another generation (gen5) must be refused by the 06-81 window.
            using (var sim = SimLaser.Start("gen5"))
            {
                // Start only opens the window on the port; Connect is clicked by the test so the
                // refusal's message box can be caught.
                var form = Start<MainForm0681>(sim.Port);
                try
                {
                    // OnMessageBox is armed before the click; calling message() afterwards returns
                    // the text the box showed.
                    var message = OnMessageBox();
                    F<ToolStripMenuItem>(form, "connectToolStripMenuItem").PerformClick();
                    Assert.Equal("Could not connect with laser", message());
                    // Connect stays enabled after the refusal, so the user can try again.
                    Assert.True(F<ToolStripMenuItem>(form, "connectToolStripMenuItem").Enabled);
                }
                finally { form.Close(); }
            }
        }

        [Fact]
        public void LaserSetPointsOnOffLedsAndClearFault()
        {
            using (var sim = SimLaser.Start("dpl"))
            {
                // Login is needed here because the set-point boxes are locked without it.
                var form = Connect(sim, login: true);
                try
                {
                    // Enter commits each value. Power comes back with one decimal (120 becomes
                    // "120.0") while current stays a whole number (1500).
                    Enter(F<TextBox>(form, "tbSetPower"), "120");
                    Assert.True(Ui.WaitUntil(() => sim.Get("lp") == "120" && F<TextBox>(form, "tbSetPower").Text == "120.0"));
                    Enter(F<TextBox>(form, "tbSetCurrent"), "1500");
                    Assert.True(Ui.WaitUntil(() => sim.Get("lc") == "1500" && F<TextBox>(form, "tbSetCurrent").Text == "1500"));
                    Enter(F<TextBox>(form, "tbSetWarmUpCurrent"), "800");
                    Enter(F<TextBox>(form, "tbSetWarmUpTime"), "5");
                    Assert.True(Ui.WaitUntil(() => F<TextBox>(form, "tbSetWarmUpCurrent").Text == "800"
                                                   && F<TextBox>(form, "tbSetWarmUpTime").Text == "5"));
                    // Warm-up current and time are entered one after the other; the simulator
                    // stores the current under awuc.
                    Assert.Equal("800", sim.Get("awuc"));

                    // The LED is compared with == against the form's private _led2 and _led2Off
                    // images, so the check is by reference.
                    var led2 = F<PictureBox>(form, "pbLed2");
                    // Laser on makes the actual-current box show the 1500 just set and enables
                    // Off; laser off brings the current back to 0 and the LED to its off image.
                    F<Button>(form, "buttonLaserOn").PerformClick();
                    Assert.True(Ui.WaitUntil(() => F<TextBox>(form, "tbCurrent").Text == "1500"
                                                   && led2.Image == F<System.Drawing.Image>(form, "_led2")
                                                   && F<Button>(form, "buttonLaserOff").Enabled));
                    F<Button>(form, "buttonLaserOff").PerformClick();
                    Assert.True(Ui.WaitUntil(() => F<TextBox>(form, "tbCurrent").Text == "0"
                                                   && led2.Image == F<System.Drawing.Image>(form, "_led2Off")));

                    // Laser fault code 1 shows as "No convergence"; Clear fault returns the label
                    // to "None".
                    sim.Set("lfault", "1");
                    Assert.True(Ui.WaitUntil(() => F<Label>(form, "lbLaserFault").Text == "No convergence"));
                    F<Button>(form, "buttonClearFault").PerformClick();
                    Assert.True(Ui.WaitUntil(() => F<Label>(form, "lbLaserFault").Text == "None"));
                }
                finally { form.Close(); }
            }
        }

        [Fact]
        public void TecTabAndAutostart()
        {
            using (var sim = SimLaser.Start("dpl"))
            {
                var form = Connect(sim, login: true);
                try
                {
                    // TEC2 enable and TEC3 running both start checked, so one click turns each
                    // off, and the simulator records 0 for tec2es and tec3rs.
                    Click(F<CheckBox>(form, "cbTec2Ena"));
                    Assert.True(Ui.WaitUntil(() => sim.Get("tec2es") == "0" && !F<CheckBox>(form, "cbTec2Ena").Checked));
                    Click(F<CheckBox>(form, "cbTec3Running"));
                    Assert.True(Ui.WaitUntil(() => sim.Get("tec3rs") == "0" && !F<CheckBox>(form, "cbTec3Running").Checked));
                    // Changing the value alone sends TEC1's set temperature; no button is pressed.
                    F<NumericUpDown>(form, "nudTec1SetTemp").Value = 42;
                    Assert.True(Ui.WaitUntil(() => sim.Get("tec1t") == "42"));
                    // TEC3 fault code 3 also reads "No convergence", so the TEC fault label is
                    // tested on another code than the laser fault.
                    sim.Set("tec3f", "3");
                    Assert.True(Ui.WaitUntil(() => F<Label>(form, "lbTec3Fault").Text == "No convergence"));

                    var states = F<ListBox>(form, "lbAutostartState");
                    // Enabling autostart sets as to 1 and enables Restart; the state list then
                    // names its steps, item 1 being "Waiting for Temp".
                    Click(F<CheckBox>(form, "cbAutostartEnable"));
                    Assert.True(Ui.WaitUntil(() => sim.Get("as") == "1" && F<Button>(form, "buttonRestart").Enabled));
                    Assert.Equal("Waiting for Temp", states.Items[1]);
                    // CDRH mode changes the mode label and makes step 2 wait for the key.
                    Click(F<CheckBox>(form, "cbCdrh"));
                    Assert.True(Ui.WaitUntil(() => F<Label>(form, "lblMode").Text == "CDRH Mode"));
                    Assert.Equal("Waiting for Key", states.Items[2]);
                    // The TEC3 fault is cleared before Restart so the sequence can move on. Any
                    // selected index from 1 to 4 counts as running, and Abort moves the selection
                    // to index 6.
                    sim.Set("tec3f", "0");
                    F<Button>(form, "buttonRestart").PerformClick();
                    Assert.True(Ui.WaitUntil(() => states.SelectedIndex >= 1 && states.SelectedIndex <= 4));
                    F<Button>(form, "buttonAbort").PerformClick();
                    Assert.True(Ui.WaitUntil(() => states.SelectedIndex == 6));
                    // Leaving CDRH mode enables Direct input; turning it on sets 5vdis to 1 and
                    // makes step 2 wait for the 5 V input instead of the key.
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
            // Fixed name in the temp folder. It is deleted first so the save below writes a new
            // file and the last-file box can be checked against this exact name.
            string file = Path.Combine(Path.GetTempPath(), "jalbevex_cmd.txt");
            File.Delete(file);
            using (var sim = SimLaser.Start("dpl"))
            {
                var form = Connect(sim, login: true);
                try
                {
                    // OnFileDialog answers the next file dialog with file; it is armed again
                    // before the second dialog.
                    OnFileDialog(file);
                    F<Button>(form, "buttonSaveCmd").PerformClick();
                    // The saved command file holds the set-point commands, among them TEC2's set
                    // point of 30.
                    Assert.Contains("stec2t 30", File.ReadAllLines(file));

                    // The set point is changed in the simulator only; btnSetpoints re-reads the
                    // set points, so the box follows to 33.
                    sim.Set("tec2t", "33");
                    F<Button>(form, "btnSetpoints").PerformClick();
                    Assert.True(Ui.WaitUntil(() => F<NumericUpDown>(form, "nudTec2SetTemp").Value == 33));

                    OnFileDialog(file);
                    // Running the saved file sends its commands, which puts tec2t back to 30;
                    // tbLastCmdFile then shows the file name without its folder.
                    F<Button>(form, "buttonCmdFile").PerformClick();
                    Assert.True(Ui.WaitUntil(() => sim.Get("tec2t") == "30"));
                    Assert.True(Ui.WaitUntil(() => F<TextBox>(form, "tbLastCmdFile").Text == "jalbevex_cmd.txt"));
                }
                finally { form.Close(); File.Delete(file); }
            }
        }

        [Fact]
        public void LoginAndLogout()
        {
            using (var sim = SimLaser.Start("dpl"))
            {
                var form = Connect(sim);
                try
                {
                    // Before login the TEC1 enable box is locked, and a wrong password shows
                    // "Incorrect password" and keeps it locked.
                    var tec1 = F<CheckBox>(form, "cbTec1Ena");
                    Assert.False(tec1.Enabled);
                    var message = OnMessageBox();
                    Login(form, "wrong");
                    Assert.Equal("Incorrect password", message());
                    Assert.False(tec1.Enabled);

                    // The right password unlocks the TEC and current controls and the PID monitor
                    // menu; logout locks them again.
                    Login(form, Password);
                    Assert.True(tec1.Enabled && F<TextBox>(form, "tbSetCurrent").Enabled);
                    Assert.True(F<ToolStripMenuItem>(form, "pIDMonitorToolStripMenuItem").Enabled);
                    F<ToolStripMenuItem>(form, "logoutToolStripMenuItem").PerformClick();
                    Assert.False(tec1.Enabled);
                    Assert.False(F<ToolStripMenuItem>(form, "pIDMonitorToolStripMenuItem").Enabled);
                }
                finally { form.Close(); }
            }
        }

        [Fact]
        public void ToolsWindows()
        {
            using (var sim = SimLaser.Start("dpl"))
            {
                var form = Connect(sim, login: true);
                try
                {
                    // The communications log sends a typed command and shows it as "> glc?" with
                    // the reply on the next line; 100 is the set current read at connect.
                    var log = Open<LogTerm>(form, "communicationsLogToolStripMenuItem");
                    Enter(Ui.Find<TextBox>(log, "tbCommand"), "glc?");
                    Assert.True(Ui.WaitUntil(() => Ui.Find<RichTextBox>(log, "rtbLog").Text.Contains("> glc?\n100")));
                    log.Close();

                    // The PID monitor first reads TEC3's gains. Pressing Set after changing only
                    // Kp sends all three, so pidtec3 holds the new Kp 2.5 with the Ki 0.1 and Kd 0
                    // that were read.
                    var pid = Open<PIDMonitor>(form, "pIDMonitorToolStripMenuItem");
                    Assert.True(Ui.WaitUntil(() => Ui.Find<TextBox>(pid, "tbTec3Ki").Text == "0.1"));
                    Ui.Find<TextBox>(pid, "tbTec3Kp").Text = "2.5";
                    Ui.Find<Button>(pid, "buttonSetTec3").PerformClick();
                    Assert.True(Ui.WaitUntil(() => sim.Get("pidtec3") == "2.5 0.1 0"));

                    // Parameter logging runs for 1.5 s between Start and Stop so there are rows to
                    // save; the CSV is deleted before and after the save.
                    var par = Open<ParLog>(form, "parameterLoggingToolStripMenuItem");
                    Ui.Find<Button>(par, "buttonStart").PerformClick();
                    Ui.Pump(1500);
                    Ui.Find<Button>(par, "buttonStop").PerformClick();
                    string csv = Path.Combine(Path.GetTempPath(), "jalbevex_par.csv");
                    File.Delete(csv);
                    OnFileDialog(csv);
                    Ui.Find<Button>(par, "buttonSave").PerformClick();
                    Assert.NotEmpty(File.ReadAllLines(csv));
                    File.Delete(csv);

                    // The I-P curve needs the laser on. Three samples from 1000 to 2000 with a 0.2
                    // s delay end at 2000, so siplc 2000 must have been sent; the run is given up
                    // to 15 s.
                    F<Button>(form, "buttonLaserOn").PerformClick();
                    Assert.True(Ui.WaitUntil(() => F<Button>(form, "buttonLaserOff").Enabled));
                    var ip = Open<IPLog2>(form, "iPLoggingCurveToolStripMenuItem");
                    Ui.Find<NumericUpDown>(ip, "nudStartCurrent").Value = 1000;
                    Ui.Find<NumericUpDown>(ip, "nudEndCurrent").Value = 2000;
                    Ui.Find<NumericUpDown>(ip, "nudSamples").Value = 3;
                    Ui.Find<NumericUpDown>(ip, "nudDelay").Value = 0.2M;
                    Ui.Find<Button>(ip, "buttonStart").PerformClick();
                    Assert.True(Ui.WaitUntil(() => Ui.Find<Label>(ip, "labelSample").Text == "3", 15000));
                    Assert.Contains("siplc 2000", sim.ReceivedCommands());
                    Assert.True(Ui.WaitUntil(() => sim.Get("iplc") == "-9"));

                    // The About dialog is closed as soon as it opens; only the window title is
                    // checked afterwards.
                    OnDialog("AboutDlg", d => d.Close());
                    F<ToolStripMenuItem>(form, "aboutSelraToToolStripMenuItem").PerformClick();
                    // The plain version that About shows (in the test host About names the library it is in).
                    Assert.EndsWith(" - 1.0.0.0", form.Text);
                }
                finally { form.Close(); }
            }
        }

        /// <summary>Hands a reply to the laser as its serial handler does, as the answer to id.</summary>
        static void Reply(LaserCommon laser, CommandId id, string resp)
        {
            var r = new CommandResponse(id, "", "") { Resp = resp };
            // ProcessResponse is private, so it is called by reflection, and replies are parsed
            // with no serial traffic; if the method were not found, GetMethod would return null
            // and the call would throw.
            typeof(LaserCommon).GetMethod("ProcessResponse", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(laser, new object[] { r });
        }

        [Fact]
        public void ReadAllTakesThe20Field3TecLayout()
        {
            // The SerialHandler is never opened; replies reach the laser only through Reply.
            var laser = new Gen06_81Laser(new SerialHandler());
            // Twenty values: board temperature, three TEC temperatures, three drives, photodiode
            // voltage, current, power and LED bits. The last nine give the mode, constant power,
            // laser fault and each TEC's fault and running flag, as asserted below.
            Reply(laser, CommandId.ReadAll, "31.5 25.1 30.2 35.3 10 20 30 0.25 1500 120 5 4 1 0 3 0 2 1 0 1");
            var tecs = laser.GetTecs();
            Assert.Equal(31.5f, laser.BoardTemp);
            Assert.Equal(new[] { 25.1f, 30.2f, 35.3f }, Array.ConvertAll(tecs, t => t.Temp));
            Assert.Equal(new[] { 10f, 20f, 30f }, Array.ConvertAll(tecs, t => t.Drive));
            Assert.Equal(new[] { 0, 3, 0 }, Array.ConvertAll(tecs, t => t.Fault));
            Assert.Equal(new[] { true, false, true }, Array.ConvertAll(tecs, t => t.Running));
            Assert.Equal((0.25f, 1500f, 120f, 5), (laser.PhotoDiodeVoltage, laser.LaserCurrent, laser.LaserPower, laser.LedBits));
            Assert.Equal((OperatingMode.mode_final, true, 2), (laser.OperatingMode, laser.ConstantPower, laser.LaserFault));

            // A reply of another length (the 4-TEC layout) changes nothing.
            Reply(laser, CommandId.ReadAll, "20 21 22 23 1 2 3 4 900 90 1.8 0 0 0 0 0 0 0");
            Assert.Equal(31.5f, laser.BoardTemp);
            Assert.Equal(1500f, laser.LaserCurrent);
        }

        [Fact]
        public void ReadAllSetPointsTakesThe18Field3TecLayout()
        {
            var laser = new Gen06_81Laser(new SerialHandler());
            // Eighteen values, starting with the three TEC set points; the rest give the enable
            // and mode flags, three PID gain sets, and the current, power, warm-up time and
            // warm-up current set points, as asserted below.
            Reply(laser, CommandId.ReadAllSetPoints, "25 30 35 45 1 0.1 0 2 0.2 0 3 0.3 0.5 1500 120 0.4 7 800");
            var tecs = laser.GetTecs();
            Assert.Equal(new[] { 25f, 30f, 35f }, Array.ConvertAll(tecs, t => t.SetPoint));
            Assert.Equal(new[] { true, false, true }, Array.ConvertAll(tecs, t => t.Enabled));
            Assert.Equal((true, false, true), (laser.AutoStart, laser.Cdrh, laser.DirectInput));
            Assert.Equal(new[] { 1f, 2f, 3f }, Array.ConvertAll(tecs, t => t.Kp));
            // Only the third TEC has a nonzero Kd, which shows each TEC gets its own gain set.
            Assert.Equal(0.5f, tecs[2].Kd);
            Assert.Equal((1500f, 120f, 7f, 800f), (laser.LaserCurrentSetPoint, laser.LaserPowerSetPoint, laser.WarmUpTime, laser.WarmUpCurrent));
        }
    }
}
