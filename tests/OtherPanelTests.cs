/*
 * Opens the level-1 panels of the non-classic heads on simulated lasers and drives them as a user
 * would, checking both what the panel shows and what the simulator received. Each test starts a
 * SimLaser of one kind and gets its panel and main window from OpenPanel. It then changes
 * simulator state with Set and waits with Ui.WaitUntil, since the panels update asynchronously.
 * The More forms are opened from the panel and checked for their groups and TEC controls. CloseAll
 * runs inside the simulator's using block, so the window is closed before the simulated port is
 * disposed.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using belvoRix;
using belvoRix.GUI;
using Tests.Support;
using static Tests.Support.FormDriver;
using static Tests.Support.MainWindow;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The panels the main window picks by head besides the classic one: MLD, Multiline, TorXs and
    /// the TEC plate, each on its simulated laser, with their More forms.
    /// </summary>
    public class OtherPanelTests
    {
        [Fact]
        public void MldPanelSwitchesTheLaserClearsFaultsAndOpensItsForm()
        {
            using (var sim = SimLaser.Start("mld"))
            {
                var panel = OpenPanel<Level1MLDControl>(sim, false, out Level0Form form);
                var on = Ui.Find<Button>(panel, "btnLaserOn");
                var readout = Ui.Find<Control>(panel, "tbLaserPower");
                // Waiting for the first reading means the On click acts on a panel that has
                // already been filled from the simulator.
                Assert.True(Ui.WaitUntil(() => readout.Text == "0.0 mW"));

                on.PerformClick();
                // When the laser is on, the On button turns disabled and the readout shows 49.0
                // mW; readout.Text is the failure message, so a timeout reports what the panel
                // showed instead.
                Assert.True(Ui.WaitUntil(() => !on.Enabled && readout.Text == "49.0 mW"), readout.Text);
                // The phase key shows that the command reached the simulator, not only that the
                // button state changed.
                Assert.Equal("on", sim.Get("phase"));
                Ui.Find<Button>(panel, "btnLaserOff").PerformClick();
                Assert.True(Ui.WaitUntil(() => on.Enabled));
                Assert.Equal("off", sim.Get("phase"));

                var clear = Ui.Find<Button>(panel, "btnClearFault");
                // A nonzero value on the simulator's tec1f key makes Clear Fault appear; the click
                // must then send cf and hide the button again.
                sim.Set("tec1f", "3");
                Assert.True(Ui.WaitUntil(() => clear.Visible));
                clear.PerformClick();
                Assert.True(Ui.WaitUntil(() => !clear.Visible && sim.Received("cf")));

                // Autostart state 3 (on/off modulation) shows the on/off-modulation control.
                sim.Set("asid", "3");
                // Any, not Single, because the panel may hold more than one OnOffModulationControl
                // and only a visible one counts.
                Assert.True(Ui.WaitUntil(() => Ui.All<OnOffModulationControl>(panel).Any(c => c.Visible)));

                var more = More<MLDForm>(panel);
                ClassicPanelTests.GroupsShow(more);
                Assert.Single(Ui.All<TecControl>(more));
                // The base-plate slider only shows the laser's reading: a drag snaps back.
                var slider = Ui.All<MediaSlider.MediaSlider>(more).Single();
                // The drag presses and releases near the right edge (Width - 2) at mid height,
                // which would move a normal slider far from 28. The value is checked again
                // straight after, with no wait.
                Assert.True(Ui.WaitUntil(() => slider.Value == 28));
                Raise(slider, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, slider.Width - 2, slider.Height / 2, 0));
                Raise(slider, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, slider.Width - 2, slider.Height / 2, 0));
                Assert.Equal(28f, slider.Value);
                CloseAll(form);
            }
        }

        [Fact]
        public void MultilinePanelHasARowPerSubLaserAndItsFormATabPerSubLaser()
        {
            using (var sim = SimLaser.Start("multiline"))
            {
                var panel = OpenPanel<Level1MultilineControl>(sim, true, out Level0Form form);
                MultilineLevel1Control[] rows = null;
                // rows is assigned inside the lambda, so the array from the poll that found two
                // rows is kept for the lines below.
                Assert.True(Ui.WaitUntil(() => (rows = Ui.All<MultilineLevel1Control>(panel)).Length == 2));
                Assert.True(Ui.WaitUntil(() => Ui.Find<Label>(rows[0], "lblWavelength").Text.StartsWith("488")));

                // Click toggles the check box and raises Click, as a user's click does; the first
                // sub-laser's state is read from the simulator key 1:phase.
                Click(Ui.Find<CheckBox>(rows[0], "btnOn"));
                Assert.True(Ui.WaitUntil(() => sim.Get("1:phase") == "on"), "sub on");
                // The panel's Off must send ld even while a sub-laser is on.
                Ui.Find<Button>(panel, "btnLaserOff").PerformClick();
                Assert.True(Ui.WaitUntil(() => sim.Received("ld")), "off");

                // A sub-laser's fault clears with the panel's Clear Fault.
                sim.Set("1:lfault", "3");
                var clear = Ui.Find<Button>(panel, "btnClearFault");
                Assert.True(Ui.WaitUntil(() => clear.Visible), "fault");
                clear.PerformClick();
                // Both conditions together: the simulator's fault is reset to 0 and the button is
                // hidden again after the readback.
                Assert.True(Ui.WaitUntil(() => sim.Get("1:lfault") == "0" && !clear.Visible), "cleared");

                var more = More<MultilineForm>(panel);
                // The form holds four TecControls but only two tabs, so the TEC rows are not one
                // per tab.
                Assert.Equal(4, Ui.All<TecControl>(more).Length);
                var tabs = Ui.Find<TabControl>(more, "laserTab");
                Assert.Equal(2, tabs.TabCount);
                // The tab order is fixed: the first page holds the MLD level-2 form and the second
                // holds the MDPL one.
                Assert.IsType<MultilineMLDLevel2Form>(tabs.TabPages[0].Controls[0]);
                Assert.IsType<MultilineMDPLLevel2Form>(tabs.TabPages[1].Controls[0]);

                // Enabling the controller's autostart is read back from the controller's rasp?,
                // while the selected tab's sub-laser polls on its own.
                var autostart = Ui.Find<CheckBox>(Ui.All<AutostartControlMultiline>(more).Single(), "cbAutoStart");
                // The count taken before the click lets the wait below prove that a new rasp? was
                // sent afterwards, not one from earlier polling.
                int before = sim.ReceivedCommands().Count(c => c == "rasp?");
                // Unchecking first means the toggling Click leaves the box checked. The wait for
                // as == 1 then shows that the enable arrived, and the wait on Checked shows that
                // the readback set the box again.
                autostart.Checked = false;
                Click(autostart);
                Assert.True(Ui.WaitUntil(() => sim.Get("as") == "1"), "ea");
                Assert.True(Ui.WaitUntil(() => sim.ReceivedCommands().Count(c => c == "rasp?") > before), "rasp");
                Assert.True(Ui.WaitUntil(() => autostart.Checked), "checked");

                // The DPL sub-laser's mode change reaches the controller's TEC rows.
                tabs.SelectedIndex = 1;
                // The radio button is found by its label prefix and hit with MouseClick, because
                // the form reacts to the mouse event; the simulator must then receive 2ecc.
                var cc = Ui.All<RadioButton>(tabs.TabPages[1]).First(r => r.Text.StartsWith("Constant Curr"));
                MouseClick(cc);
                Assert.True(Ui.WaitUntil(() => sim.Received("2ecc")));
                // Enter types 650 and presses Enter; the wait checks the warm-up set 2sawuc 650
                // against its query 2gawuc?.
                Enter(Ui.Find<TextBox>(tabs.TabPages[1], "tbWarmupCurrent"), "650");
                Assert.True(Ui.WaitUntil(() => sim.SetAndReadBack("2sawuc 650", "2gawuc?")), "warm-up");

                // Disable Single Tab lays out one page per sub-laser again.
                tabs.ContextMenu.MenuItems[0].PerformClick();
                Assert.Equal(2, tabs.TabCount);
                Ui.Pump(500);

                // The closed form's tabs no longer hear their sub-lasers.
                more.Close();
                // Reflection reads the private LaserUpdatedEvent delegate field of the logic
                // Laser. After Close, no handler on any sub-laser may target a disposed control,
                // or a later update would be sent to a disposed form.
                var field = typeof(belvoRix.Logic.Lasers.Laser).GetField("LaserUpdatedEvent", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                foreach (var line in panel.Laser.getMultilineLasers().Values)
                    Assert.DoesNotContain(((Delegate)field.GetValue(line)).GetInvocationList(), h => h.Target is Control c && c.IsDisposed);
                CloseAll(form);
            }
        }

        [Fact]
        public void TorXsFormTurnsOnAndAbortsWithAutostart()
        {
            using (var sim = SimLaser.Start("torxs"))
            {
                var panel = OpenPanel<Level1TorXsControl>(sim, true, out Level0Form form);
                var more = More<TorXsForm>(panel);
                ClassicPanelTests.GroupsShow(more);
                // The form has exactly one operation-modes control; its buttons are found by their
                // underscore field names.
                var modes = Ui.All<OperationModesTorXsControl>(more).Single();
                Ui.Find<Button>(modes, "_laserOnButton").PerformClick();
                Assert.True(Ui.WaitUntil(() => sim.Get("phase") == "on"), "on");
                Ui.Find<Button>(modes, "_laserOffButton").PerformClick();
                // Off must both return the simulator to phase off and send ld.
                Assert.True(Ui.WaitUntil(() => sim.Get("phase") == "off" && sim.Received("ld")), "off");

                sim.Set("as", "1");
                var laser = panel.Laser;
                // Each poll calls GetSetPoints before reading AutoStart, so the wait ends once the
                // laser object reports the simulator's as value.
                Assert.True(Ui.WaitUntil(() => { laser.GetSetPoints(); return laser.AutoStart; }), "as");
                var on = Ui.Find<Button>(modes, "_laserOnButton");
                // On must be enabled again after the previous Off before it is clicked.
                Assert.True(Ui.WaitUntil(() => on.Enabled), "on enabled");
                on.PerformClick();
                // With autostart set, On must send restart and Off must send abort.
                Assert.True(Ui.WaitUntil(() => sim.Received("restart")), "restart");
                Ui.Find<Button>(modes, "_laserOffButton").PerformClick();
                Assert.True(Ui.WaitUntil(() => sim.Received("abort")), "abort");
                // At least one ModulationModeLevel2Control in the form must be visible.
                Assert.Contains(Ui.All<ModulationModeLevel2Control>(more), c => c.Visible);
                CloseAll(form);
            }
        }

        [Fact]
        public void TecPlatePanelShowsTheLaserAndKeepsTec4AliveWhenLoggedIn()
        {
            using (var sim = SimLaser.Start("tecplate"))
            {
                var panel = OpenPanel<Level1TecPlateControl>(sim, true, out Level0Form form);
                // The serial number readout marks the point at which the panel has been filled;
                // the other readouts are checked without waiting.
                Assert.True(Ui.WaitUntil(() => F<Label>(panel, "lbSerialNumberWrite").Text == "40002"));
                Assert.Equal("N/A", F<Label>(panel, "lbModelNumberWrite").Text);   // a Gen4 head has no model command
                Assert.Equal("87.10 h", F<Control>(panel, "tbOperatingHours").Text);
                // The panel holds one TecControl, bound to TEC number 4.
                Assert.Equal(4, Ui.All<TecControl>(panel).Single().Tec.Number);
                // A non-null Image means the power LED has been drawn.
                Assert.NotNull(F<PictureBox>(panel, "powerOnLed").Image);

                // Logged in, the keep-alive clears a TEC fault and runs TEC4 again (on the
                // panel shown now: the scan may have connected the laser again meanwhile).
                sim.Set("tec4f", "2");
                // The box is checked again on every poll and on every tec-plate panel found, so a
                // panel that appears after the first poll is covered too.
                Assert.True(Ui.WaitUntil(() =>
                {
                    foreach (var p in Ui.All<Level1TecPlateControl>(form))
                        F<CheckBox>(p, "cbKeepAlive").Checked = true;
                    return sim.Received("cf") && sim.Get("tec4f") == "0";
                }), "keep alive");
                // The log is taken once; rtec4 must appear after the last cf, so TEC4 is run again
                // after the clear, not only before it.
                var sent = sim.ReceivedCommands();
                Assert.Contains("rtec4", sent.Skip(Array.LastIndexOf(sent, "cf")));
                // Last() takes the most recently added tec-plate panel.
                Assert.True(Ui.WaitUntil(() => !F<Control>(Ui.All<Level1TecPlateControl>(form).Last(), "btnClearFault").Visible), "cleared");

                CloseAll(form);
                // Pump(1000) after CloseAll lets pending UI work finish before the using block
                // disposes the simulator.
                Ui.Pump(1000);
            }
        }
    }
}
