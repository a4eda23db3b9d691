/*
 * Tests for the classic laser panel, its mode menu and its More forms, each run against a
 * simulator started from a named profile ("gen5", "gen5b", "gen4", "tor", "odin", "multiline") or
 * from a profile file. Every test opens the panel through the main window with OpenPanel, either
 * changes the simulator with sim.Set and waits with Ui.WaitUntil for the panel to show it, or
 * works a control and waits for sim.Get, sim.Received or sim.SetAndReadBack to report what reached
 * the laser. Message boxes and dialogs are answered by timers from AnswerModals, whose texts
 * collect in a list; each timer is stopped before the next one starts or in the finally block. The
 * finally block always closes the main window before the simulator is disposed, because the
 * assembly-wide CollectionBehavior setting makes these tests run one at a time and each test
 * starts its own window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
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
    /// The classic laser panel (Level1BaseControl) and its More forms, each driven from the main
    /// window on a simulated laser of the family.
    /// </summary>
    public class ClassicPanelTests
    {
        /// <summary>The laser's panel, from the main window, once its serial number shows.</summary>
        static Level1BaseControl OpenPanel(SimLaser sim, bool loggedIn, out Level0Form form) =>
            MainWindow.OpenPanel<Level1BaseControl>(sim, loggedIn, out form, p => Text(p, "lbSerialNumberWrite").Length > 0);

        /// <summary>After a Disconnect: the device shows as unknown and is not connected again.</summary>
        static void StaysUnknown(Level0Form form)
        {
            // The panel is first replaced by an unknown-laser control; the test waits only for
            // that to appear.
            Assert.True(Ui.WaitUntil(() => Ui.All<Level1UnknownLaserControl>(form).Any()));
            // The long pause gives any further connection attempt time to run, so the two checks
            // below would see a reconnected panel or a second unknown control if one appeared.
            Ui.Pump(4000);
            Assert.Single(Ui.All<Level1UnknownLaserControl>(form));
            Assert.Empty(Ui.All<Level1BaseControl>(form));
        }

        /// <summary>Clicks a check box or radio button as the mouse does (Click, then MouseClick).</summary>
        static void Toggle(ButtonBase box)
        {
            // OnClick is what flips Checked on an auto-checking box or radio button; raising
            // MouseClick as well means a handler wired to either event runs.
            Raise(box, "OnClick", EventArgs.Empty);
            MouseClick(box);
            // Gives queued UI work a moment to run before the caller starts waiting on the
            // simulator.
            Ui.Pump(100);
        }

        /// <summary>Each group of the form (a user control not inside another) lies inside its client area and covers no other.</summary>
        internal static void GroupsShow(Form form)
        {
            // Climbs the parent chain up to the form: a control is nested when any ancestor below
            // the form is a UserControl. For example, a TecControl placed inside another user
            // control is skipped, and only the outer one counts as a group.
            bool Nested(Control c) => c.Parent != form && (c.Parent is UserControl || Nested(c.Parent));
            // Each group's client area goes to screen coordinates and then back into the form's
            // client coordinates, so groups placed inside panels or tabs can be compared with one
            // another.
            var groups = Ui.All<UserControl>(form).Where(g => g.Visible && !Nested(g))
                .Select(g => form.RectangleToClient(g.RectangleToScreen(g.ClientRectangle))).ToList();
            Assert.All(groups, g => Assert.True(form.ClientRectangle.Contains(g), g.ToString()));
            // Every non-empty group intersects itself, so exactly one match means it overlaps no
            // other group. A visible group of zero width or height intersects nothing, itself
            // included, so it also fails this check.
            Assert.All(groups, g => Assert.Single(groups, o => o.IntersectsWith(g)));
        }

        [Fact]
        public void PanelShowsTheLaserItsReadoutLedsWavelengthAndMessages()
        {
            // The simulator is disposed only after the finally block has closed the window that
            // talks to it.
            using (var sim = SimLaser.Start("gen5"))
            {
                // Not logged in: the panel is checked as an ordinary user would see it.
                var panel = OpenPanel(sim, false, out Level0Form form);
                try
                {
                    // The laser type label shows the port the simulator listens on, not a type
                    // name.
                    Assert.Equal(sim.Port, Text(panel, "lbLaserTypeWrite"));
                    Assert.Equal("Samba\u2122", Text(panel, "lbLaserCommercialName"));
                    Assert.Equal("0532-05-01", Text(panel, "lbModelNumberWrite"));
                    Assert.Equal("50001", Text(panel, "lbSerialNumberWrite"));
                    Assert.Equal("1523.75 h", Text(panel, "tbOperatingHours"));
                    // The wavelength is read from the panel's field rather than from a label.
                    Assert.Equal("532 nm", F<string>(panel, "laserWaveLength"));

                    // Shining at 1.5 A: (1.5 - 0.8) * 150 mW, with the laser-on LED lit.
                    sim.Set("phase", "on");
                    var laserOn = F<PictureBox>(panel, "laserOnLed");
                    // The LED check compares image references, so it holds only when the panel
                    // assigns its own _led2 object, not a copy.
                    Assert.True(Ui.WaitUntil(() => Text(panel, "tbLaserPower") == "105.0 mW" && laserOn.Image == F<object>(panel, "_led2")));

                    sim.Set("ilk", "0");
                    Assert.True(Ui.WaitUntil(() => Text(panel, "tbMessage").Contains("Interlock open")));
                    // Assert.Same again checks the exact image object held in the panel's _ledRed
                    // field.
                    Assert.Same(F<object>(panel, "_ledRed"), F<PictureBox>(panel, "ledInterlock").Image);
                    // The interlock is closed again first; otherwise its message would stay and
                    // the exact "TEC 2 fault" comparison below could not pass.
                    sim.Set("ilk", "1");
                    sim.Set("tec2f", "3");
                    Assert.True(Ui.WaitUntil(() => Text(panel, "tbMessage").Trim() == "TEC 2 fault"));
                    Assert.Same(F<object>(panel, "_led4"), F<PictureBox>(panel, "errorLed").Image);
                }
                finally
                {
                    // Closing in finally keeps a failed assertion from leaving the main window
                    // open for the next test.
                    CloseAll(form);
                }
            }
        }

        [Fact]
        public void LaserOnRestartsTheAutostartOffSwitchesOffAndClearFaultClears()
        {
            using (var sim = SimLaser.Start("gen5"))
            {
                // Autostart is set before the panel opens, so the panel reads it while connecting.
                sim.Set("as", "1");
                var panel = OpenPanel(sim, false, out Level0Form form);
                try
                {
                    // Waits for the panel's laser object to report autostart on, so the Laser On
                    // click below takes the autostart path.
                    Assert.True(Ui.WaitUntil(() => panel.Laser.AutoStart));
                    Click(panel, "btnLaserOn");
                    // With autostart on, Laser On has to reach the simulator as a restart command.
                    Assert.True(Ui.WaitUntil(() => sim.Received("restart")));
                    Assert.True(Ui.WaitUntil(() => sim.Get("phase") != "off"));
                    Click(panel, "btnLaserOff");
                    Assert.True(Ui.WaitUntil(() => sim.Get("phase") == "off"));

                    // First throws if the button is missing, so a renamed control fails here
                    // rather than at the visibility check.
                    var clear = Ui.All<Button>(panel).First(b => b.Name == "btnClearFault");
                    // The Clear Fault button shows only while a fault is present; the profile
                    // starts with none.
                    Assert.False(clear.Visible);
                    sim.Set("lfault", "2");
                    Assert.True(Ui.WaitUntil(() => clear.Visible && Text(panel, "tbMessage").Contains("Laser fault")));
                    clear.PerformClick();
                    Assert.True(Ui.WaitUntil(() => !clear.Visible && Text(panel, "tbMessage") == ""));
                    // The fault is cleared in the simulator itself, not only in the panel's
                    // message box.
                    Assert.Equal("0", sim.Get("lfault"));
                }
                finally
                {
                    CloseAll(form);
                }
            }
        }

        [Fact]
        public void ModeMenuOffersTheLasersModesAndTheCurrentControlSendsOnlyValidValues()
        {
            using (var sim = SimLaser.Start("gen5"))
            {
                var panel = OpenPanel(sim, false, out Level0Form form);
                var seen = new List<string>();
                // The returned timer answers each message box and records its text in seen; it
                // must be stopped in finally or it would keep running into later tests.
                var boxes = AnswerModals(seen);
                try
                {
                    var menu = ModeMenu(panel);
                    // Only available items are compared, so modes this laser lacks drop out; the
                    // order of the menu items is part of the check.
                    Assert.Equal(new[] { "Current mode", "Power mode" },
                                 menu.Cast<ToolStripItem>().Where(i => i.Available).Select(i => i.Name));
                    menu["Power mode"].PerformClick();
                    // In this test "1" in the om setting follows the power-mode choice and "0" the
                    // current-mode choice.
                    Assert.True(Ui.WaitUntil(() => sim.Get("om") == "1"));
                    Assert.True(Ui.All<PowerModeControl>(panel).Single().Visible);
                    Assert.Equal("Constant Power Mode", Text(panel, "pnlModeWrapper"));

                    menu["Current mode"].PerformClick();
                    Assert.True(Ui.WaitUntil(() => sim.Get("om") == "0"));
                    var current = Ui.All<CurrentModeControl>(panel).Single(c => c.Visible);
                    var box = Ui.All<TextBox>(current).First(t => t.Name == "tbCurrent");
                    Enter(box, "0.5");
                    // The set command must be paired with its read-back query, and the box is then
                    // rewritten with two decimals, so "0.5" shows as "0.50".
                    Assert.True(Ui.WaitUntil(() => sim.SetAndReadBack("slc 0.5", "glc?") && box.Text == "0.50"));
                    Assert.Equal("0.5", sim.Get("lc"));

                    // The slc commands sent so far are counted, so the last assertion can show
                    // that neither rejected entry sent a new one.
                    int count = sim.ReceivedCommands().Count(c => c.StartsWith("slc"));
                    Enter(box, "9");          // above the laser's maximum current, 3 A
                    Enter(box, "");
                    // Each rejected entry raises its own message box: the out-of-range value
                    // first, then the empty text.
                    Assert.True(Ui.WaitUntil(() => seen.Count == 2));
                    Assert.Contains("is not a valid set-point value", seen[0]);
                    Assert.Contains("is not a valid floating point number", seen[1]);
                    Assert.Equal(count, sim.ReceivedCommands().Count(c => c.StartsWith("slc")));
                }
                finally
                {
                    boxes.Stop();
                    CloseAll(form);
                }
            }
        }

        [Fact]
        public void MoreFormSetsTecsModesAndAutostartAndShowsLedsFaultsAndMeasuredValues()
        {
            using (var sim = SimLaser.Start("gen5"))
            {
                // Logged in, as some controls checked below are changed on the More form.
                var panel = OpenPanel(sim, true, out Level0Form form);
                try
                {
                    var more = More<Level2BaseForm>(panel);
                    // A gen5 laser gets the Gen4Gen5Form variant of the More form.
                    Assert.IsType<Gen4Gen5Form>(more);

                    // Index 1 is the second TecControl, matched with the tec2 settings of the
                    // simulator.
                    var tec2 = Ui.All<TecControl>(more)[1];
                    Toggle(Ui.All<CheckBox>(tec2).First(c => c.Name == "cbEnabled"));
                    // The profile starts with TEC 2 enabled and running, so one toggle each turns
                    // it off.
                    Assert.True(Ui.WaitUntil(() => sim.Get("tec2es") == "0"));
                    Toggle(Ui.All<CheckBox>(tec2).First(c => c.Name == "cbRunning"));
                    Assert.True(Ui.WaitUntil(() => sim.Get("tec2rs") == "0"));
                    // Setting Value directly fires the control's value-changed handling without
                    // typing.
                    Ui.All<NumericUpDown>(tec2).Single().Value = 31.5m;
                    Assert.True(Ui.WaitUntil(() => sim.SetAndReadBack("stec2t 31.5", "gtec2t?")));
                    Assert.Equal("31.5", sim.Get("tec2t"));

                    var power = Ui.All<RadioButton>(Ui.All<PowerModeLevel2Control>(more).Single()).Single();
                    Toggle(power);
                    // Choosing power mode must send ecp and then query gom? to read the mode back.
                    Assert.True(Ui.WaitUntil(() => sim.SetAndReadBack("ecp", "gom?")));
                    Assert.Equal("1", sim.Get("om"));
                    // After the read-back has settled, the radio button must still be checked, so
                    // the reply did not reset it.
                    Ui.Pump(300);
                    Assert.True(power.Checked);

                    var autostart = Ui.All<AutostartControl>(more).Single();
                    // Looks the box up by name on each call, so the lookups see the controls as
                    // they stand at that moment.
                    CheckBox Box(string name) => Ui.All<CheckBox>(autostart).First(c => c.Name == name);
                    Toggle(Box("cbAutoStart"));
                    // Direct input is only enabled once autostart is on, so the test waits for
                    // both before toggling it.
                    Assert.True(Ui.WaitUntil(() => sim.Get("as") == "1" && Box("cbDirectInput").Enabled));
                    Toggle(Box("cbDirectInput"));
                    Assert.True(Ui.WaitUntil(() => sim.Get("5vdis") == "1"));
                    Toggle(Box("cbKeySwitch"));
                    Assert.True(Ui.WaitUntil(() => sim.Get("kses") == "1"));
                    Enter(Ui.All<TextBox>(autostart).First(t => t.Name == "warmupCurrentField"), "1.25");
                    Enter(Ui.All<TextBox>(autostart).First(t => t.Name == "warmupTimeField"), "3");
                    // Both fields have to arrive in the simulator; the wait covers them being sent
                    // one after the other.
                    Assert.True(Ui.WaitUntil(() => sim.Get("awuc") == "1.25" && sim.Get("wud") == "3"));
                    Click(autostart, "btnRestart");
                    Assert.True(Ui.WaitUntil(() => sim.Received("restart")) && Ui.WaitUntil(() => sim.Get("phase") != "off"));
                    Click(autostart, "abortButton");
                    // Abort must stop a running restart, leaving the simulator's phase at
                    // "aborted".
                    Assert.True(Ui.WaitUntil(() => sim.Get("phase") == "aborted"));

                    sim.Set("kses", "0");
                    sim.Set("phase", "on");
                    var leds = Ui.All<LedStatusControl>(more).Single();
                    // The LED control keeps its own _led2 image, and the check again compares
                    // references.
                    Assert.True(Ui.WaitUntil(() => Ui.All<PictureBox>(leds).First(b => b.Name == "ledLaserOn").Image == F<object>(leds, "_led2")));
                    // The measured values are shown with two decimals and a unit, such as "1.80
                    // V".
                    Assert.True(Ui.WaitUntil(() => Ui.All<Label>(Ui.All<MeasuredControl>(more).Single()).Any(c => c.Text == "1.80 V")));

                    var faults = Ui.All<FaultStatusControl>(more).Single();
                    sim.Set("tec3f", "4");
                    Assert.True(Ui.WaitUntil(() => Text(faults, "tbFaultStatus").Contains("TEC 3 fault")));
                    Click(faults, "btnClearFault");
                    // Once the fault is cleared the fault box shows "System OK!" instead of an
                    // empty text.
                    Assert.True(Ui.WaitUntil(() => Text(faults, "tbFaultStatus") == "System OK!"));
                    Assert.Equal("0", sim.Get("tec3f"));
                }
                finally
                {
                    CloseAll(form);
                }
            }
        }

        [Fact]
        public void TorMoreFormShowsEveryGroup()
        {
            using (var sim = SimLaser.Start("tor"))
            {
                var panel = OpenPanel(sim, true, out Level0Form form);
                try
                {
                    // Logged in, every group of the Tor More form has to fit the window and
                    // overlap no other.
                    GroupsShow(More<TorForm>(panel));
                }
                finally
                {
                    CloseAll(form);
                }
            }
        }

        [Fact]
        public void OdinMoreFormSetsTheWavelengthWithinTheLasersTable()
        {
            using (var sim = SimLaser.Start("odin"))
            {
                var panel = OpenPanel(sim, false, out Level0Form form);
                try
                {
                    var more = More<Level2BaseForm>(panel);
                    // An odin laser gets the OdinForm variant, the one with a wavelength control.
                    Assert.IsType<OdinForm>(more);
                    var control = Ui.All<WavelenghtControl>(more).Single();
                    Assert.True(control.Visible);
                    // The bounds shown come from the laser's wavelength table: 1030 to 1064 for
                    // this profile.
                    Assert.Equal("1030", Text(control, "lblMinWaveLength"));
                    Assert.Equal("1064", Text(control, "lblMaxWaveLength"));
                    var box = Ui.All<TextBox>(control).First(t => t.Name == "tbWaveLength");
                    // The wavelength is shown with three decimals, so the laser's 1064 reads
                    // "1064.000".
                    Assert.True(Ui.WaitUntil(() => box.Text == "1064.000"));
                    Enter(box, "1040.5");
                    Assert.True(Ui.WaitUntil(() => sim.Get("wl") == "1040.5" && box.Text == "1040.500"));
                }
                finally
                {
                    CloseAll(form);
                }
            }
        }

        [Fact]
        public void MoreFileMenuLogsInSavesAndLoadsCommandFilesLogsOutDisconnectsAndExits()
        {
            using (var sim = SimLaser.Start("gen5b"))
            {
                var panel = OpenPanel(sim, false, out Level0Form form);
                var seen = new List<string>();
                // Starts null so the finally block can stop whichever timer is running, or none if
                // the test failed before the first one.
                Timer answer = null;
                try
                {
                    var more = More<Level2BaseForm>(panel);
                    var save = MenuItem(more, "saveCMDToolStripMenuItem");
                    // Saving command files is hidden until the user logs in.
                    Assert.False(save.Available);
                    // This timer also answers the login prompt with a password.
                    answer = AnswerModals(seen, password: "1960");
                    Menu(more, "loginToolStripMenuItem");
                    Assert.True(save.Available);
                    // Login shows exactly one message box, the caution notice.
                    Assert.Contains("CAUTION!", seen.Single());
                    answer.Stop();

                    // The file written for this Rumba head runs on it again, line for line.
                    string saved = TempFile("rumba.txt");
                    // With a path given, the timer answers the file dialog with it.
                    answer = AnswerModals(seen, saved);
                    Menu(more, "saveCMDToolStripMenuItem");
                    answer.Stop();
                    Assert.Contains("smlc 3", File.ReadAllLines(saved));
                    // The value is changed first so that loading the file has to set it back to 3
                    // for the wait below to pass.
                    sim.Set("mlc", "2");
                    answer = AnswerModals(seen, saved);
                    Menu(more, "loadCMDToolStripMenuItem");
                    Assert.True(Ui.WaitUntil(() => sim.Get("mlc") == "3" && sim.Get("cn") == "rumba"));
                    answer.Stop();
                    // Still one message: saving and loading a good file raised no message box.
                    Assert.Single(seen);

                    string bad = TempFile("bad.txt");
                    File.WriteAllLines(bad, new[] { "slc 0.75", "xyz 1" });
                    answer = AnswerModals(seen, bad);
                    Menu(more, "loadCMDToolStripMenuItem");
                    // The bad file raises a second message box that names the unknown command and
                    // its line.
                    Assert.True(Ui.WaitUntil(() => seen.Count == 2));
                    answer.Stop();
                    Assert.Contains("Unknown command", seen[1]);
                    Assert.Contains("xyz 1", seen[1]);
                    // Even the valid first line is not sent, so the whole file is checked before
                    // any command goes out.
                    Assert.DoesNotContain("slc 0.75", sim.ReceivedCommands());

                    Menu(more, "logoutToolStripMenuItem");
                    // Logging out hides saving again.
                    Assert.False(save.Available);
                    Menu(more, "exitToolStripMenuItem");
                    Assert.True(Ui.WaitUntil(() => more.IsDisposed));
                    // The closed More form leaves the link as it was, and Disconnect leaves the
                    // device as an unknown that is not found again.
                    Ui.Pump(3000);
                    // Exiting the More form must not dispose the panel.
                    Assert.False(panel.IsDisposed);

                    // A fresh More form is opened only to use its Disconnect item.
                    Menu(More<Level2BaseForm>(panel), "disconnectToolStripMenuItem");
                    // Disconnect disposes the panel and closes every More form.
                    Assert.True(Ui.WaitUntil(() => panel.IsDisposed && !Application.OpenForms.OfType<Level2BaseForm>().Any()));
                    StaysUnknown(form);
                }
                finally
                {
                    answer?.Stop();
                    CloseAll(form);
                }
            }
        }

        [Fact]
        public void SaveCmdWritesTheTecSetPointsNotTheReadings()
        {
            using (var sim = SimLaser.Start("gen5"))
            {
                sim.Set("tec3rs", "0");     // TEC3 stops and cools to 25 °C; its set point stays 35 °C
                var panel = OpenPanel(sim, true, out Level0Form form);
                Timer answer = null;
                try
                {
                    // GetTecs()[2] is the third TEC; the wait makes sure its reading has fallen to
                    // 25 °C before saving.
                    Assert.True(Ui.WaitUntil(() => panel.Laser.GetTecs()[2].Temp == 25f));
                    string saved = TempFile("samba.txt");
                    answer = AnswerModals(new List<string>(), saved);
                    Menu(More<Level2BaseForm>(panel), "saveCMDToolStripMenuItem");
                    // The file holds the set point, 35, and not the reading of 25.
                    Assert.Contains("stec3t 35", File.ReadAllLines(saved));
                }
                finally
                {
                    answer?.Stop();
                    CloseAll(form);
                }
            }
        }

        [Fact]
        public void ToolsRefreshRateSwitchesThePollingBetweenFastAndDefault()
        {
            using (var sim = SimLaser.Start("gen5"))
            {
                var panel = OpenPanel(sim, true, out Level0Form form);
                try
                {
                    var more = More<Level2BaseForm>(panel);
                    Menu(more, "fastToolStripMenuItem");
                    // The active rate's menu item is disabled, so choosing it again does nothing.
                    Assert.False(MenuItem(more, "fastToolStripMenuItem").Enabled);
                    // ra? polls are counted before and after a timed pause to measure the polling
                    // rate.
                    int before = sim.ReceivedCommands().Count(c => c == "ra?");
                    Ui.Pump(1000);
                    // The range allows for timer jitter: 5 to 11 polls within one second counts as
                    // fast.
                    Assert.InRange(sim.ReceivedCommands().Count(c => c == "ra?") - before, 5, 11);

                    Menu(more, "defaultToolStripMenuItem");
                    Assert.True(MenuItem(more, "fastToolStripMenuItem").Enabled);
                    before = sim.ReceivedCommands().Count(c => c == "ra?");
                    Ui.Pump(2500);
                    // At the default rate a 2.5 second pause must give only 1 or 2 polls.
                    Assert.InRange(sim.ReceivedCommands().Count(c => c == "ra?") - before, 1, 2);
                }
                finally
                {
                    CloseAll(form);
                }
            }
        }

        [Fact]
        public void BaudChoiceSwitchesTheLaserAndTheHostPortTogether()
        {
            using (var sim = SimLaser.Start("gen5"))
            {
                var panel = OpenPanel(sim, true, out Level0Form form);
                try
                {
                    var baud = Ui.All<ComboBox>(panel).First(c => c.Name == "cmbBaud");
                    Assert.True(baud.Visible);
                    // The panel starts at 115200 baud, the first value checked here.
                    Assert.Equal("115200", baud.SelectedItem.ToString());
                    // Index 0 in this list is 19200 baud.
                    baud.SelectedIndex = 0;
                    // Checked at once without waiting: the laser and the host port are both
                    // switched while the selection change is handled.
                    Assert.Equal("19200", sim.Get("baud"));
                    Assert.Equal(19200, panel.Laser.BaudRate);

                    // The same panel keeps reading the laser, now at 19200 baud.
                    sim.Set("tec1f", "3");
                    Assert.True(Ui.WaitUntil(() => Text(panel, "tbMessage").Contains("TEC 1 fault")));
                    // After the pause the same panel must still be the only one, so the baud
                    // change did not make it drop and reconnect.
                    Ui.Pump(2500);
                    Assert.False(panel.IsDisposed);
                    Assert.Same(panel, Ui.All<Level1BaseControl>(form).Single());

                    FormDriver.Click(panel, "btnDisconnect");
                    StaysUnknown(form);
                }
                finally
                {
                    CloseAll(form);
                }
            }
        }

        [Fact]
        public void Gen4PanelReadsTheSerialNumberThoughItHasNoModelCommand()
        {
            using (var sim = SimLaser.Start("gen4"))
            {
                var panel = OpenPanel(sim, false, out Level0Form form);
                try
                {
                    Assert.Equal("40001", Text(panel, "lbSerialNumberWrite"));
                    // A gen4 laser has no model command, so the model field shows "N/A" while the
                    // serial number is still read.
                    Assert.Equal("N/A", Text(panel, "lbModelNumberWrite"));
                }
                finally
                {
                    CloseAll(form);
                }
            }
        }

        [Fact]
        public void AutostartListShowsUnknownWhenTheReadAllReplyDoesNotFitTheLaser()
        {
            // A laser identified as a Gen5b (Rumba) that answers the Gen5 read-all layout, as one
            // connected by hand as the wrong type does: its autostart state stays unknown.
            string profile = Path.Combine(Path.GetTempPath(), "gen5-as-gen5b.txt");
            // The gen5 profile is copied with its gfv? and glm? replies changed, which per the
            // test's comment makes the laser identify as a Gen5b while its read-all reply keeps
            // the Gen5 layout.
            File.WriteAllText(profile, File.ReadAllText(Path.Combine(SimLaser.RepoRoot, "stubs", "laser-sim", "profiles", "gen5.txt"))
                .Replace("gfv? 5.123", "gfv? 5.0123").Replace("glm? 0532-05-01", "glm? 1064-05-01"));
            // Start is given a profile file path here instead of a profile name.
            using (var sim = SimLaser.Start(profile))
            {
                var panel = OpenPanel(sim, false, out Level0Form form);
                try
                {
                    var list = Ui.All<ListBox>(More<Level2BaseForm>(panel)).First(l => l.Name == "lbAutostartState");
                    // Written as "Unknown".Equals(...) so a null SelectedItem gives false while
                    // waiting instead of throwing.
                    Assert.True(Ui.WaitUntil(() => "Unknown".Equals(list.SelectedItem)));
                }
                finally
                {
                    CloseAll(form);
                }
            }
        }

        [Fact]
        public void TorModeMenuOffersReprateAndBurstButNoConstantPowerAndSendsTheRate()
        {
            using (var sim = SimLaser.Start("tor"))
            {
                var panel = OpenPanel(sim, false, out Level0Form form);
                try
                {
                    var menu = ModeMenu(panel);
                    Assert.Equal(new[] { "Current mode", "Reprate mode", "Burst mode" },
                                 menu.Cast<ToolStripItem>().Where(i => i.Available).Select(i => i.Name));
                    // Tor lasers have no constant power mode, and the laser power label is hidden
                    // as well.
                    Assert.False(F<Label>(panel, "lblLaserPower").Visible);
                    menu["Reprate mode"].PerformClick();
                    // Reprate mode reaches the simulator as "2" in its om setting.
                    Assert.True(Ui.WaitUntil(() => sim.Get("om") == "2"));
                    var box = Ui.All<TextBox>(Ui.All<ReprateModeControl>(panel).Single(c => c.Visible)).First(t => t.Name == "tbSetRepRate");
                    Enter(box, "20000");
                    // The rate must be sent with slf and read back with glf? before the value is
                    // checked.
                    Assert.True(Ui.WaitUntil(() => sim.SetAndReadBack("slf 20000", "glf?") && sim.Get("lf") == "20000"));
                }
                finally
                {
                    CloseAll(form);
                }
            }
        }

        [Fact]
        public void MultilineTec2ReadsItsSetpointBackWhenTheMdplSubLaserChangesMode()
        {
            using (var sim = SimLaser.Start("multiline"))
            {
                var panel = OpenPanel(sim, true, out Level0Form form);
                try
                {
                    var tabs = Ui.All<TabControl>(More<Level2BaseForm>(panel)).First(t => t.Name == "laserTab");
                    // The second tab holds the second sub-laser of the multiline laser.
                    tabs.SelectedIndex = 1;
                    Toggle(Ui.All<RadioButton>(tabs.TabPages[1]).First(r => r.Text.StartsWith("Constant Curr")));
                    // Switching that sub-laser to constant current must be followed by a read-back
                    // of the TEC 2 set point.
                    Assert.True(Ui.WaitUntil(() => sim.SetAndReadBack("2ecc", "gtec2t?")));
                }
                finally
                {
                    CloseAll(form);
                }
            }
        }
    }
}
