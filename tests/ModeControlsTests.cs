/*
 * Tests the mode panels against a simulated laser. OnLaser connects a laser model of one platform
 * and head to a simulator profile. Each test then builds either a level-1 panel, hosted in a plain
 * window, or the More form from the registry's MVC factory. It drives the panel's controls through
 * FormDriver and waits until the simulator has seen the set command and its read-back query. Each
 * test creates its own simulator, serial handler, session and window, and OnLaser's finally block
 * tears the laser and port down even when an assertion fails.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using belvoRix;
using belvoRix.GUI;
using belvoRix.Infrastructure;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using Tests.Support;
using static Tests.Support.FormDriver;
using static Tests.Support.MainWindow;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The mode panels of the level-1 mode menu and of the More forms' operation modes, the TEC
    /// header and the DPL More form, each on a simulated laser that offers it.
    /// </summary>
    public class ModeControlsTests
    {
        /// <summary>
        /// Runs body with a laser of the given type connected to a simulator of the profile, as
        /// LaserList connects it (and waits for the first read-out), then tears both down.
        /// </summary>
        static void OnLaser(string profile, LaserPlatform platform, LaserHead head, Action<SimLaser, Laser> body)
        {
            Ui.ExcludeConsolePorts();
            var sim = SimLaser.Start(profile);
            var handler = new SerialHandler();
            Laser laser = null;
            try
            {
                // The port must open before the laser model is created and wired to the handler.
                // If this assertion fails, laser is still null and the finally block only closes
                // the handler and disposes the simulator.
                Assert.True(handler.OpenSerialPort(sim.Port, 115200));
                laser = Registry.Instance.MvcFactory.CreateLaserModelObject(new LaserType(platform, head));
                laser.SetupWith(handler);
                laser.Connect();
                // Connect only starts the exchange. The body therefore waits until a serial number
                // has been read and the message queue has drained, so panels are built from values
                // already read.
                Assert.True(Ui.WaitUntil(() => laser.SerialNumber != "" && laser.IsMessageQueueEmpty()));
                body(sim, laser);
            }
            finally
            {
                // The laser is disconnected before its handler's port closes. laser is null when
                // the port did not open or the model was not created.
                laser?.Disconnect();
                handler.CloseSerialPort();
                ((object)sim as IDisposable)?.Dispose();
            }
        }

        /// <summary>Shows a level-1 panel in a window, as Level0Form does.</summary>
        static Form Host(Control panel)
        {
            // Level-1 panels are shown in a bare form. The 200 ms pump lets the panel lay out
            // before a test looks for its controls.
            var form = new Form { Width = 700, Height = 260 };
            form.Controls.Add(panel);
            form.Show();
            Ui.Pump(200);
            return form;
        }

        /// <summary>Clicks the named item of the panel's mode menu.</summary>
        static void ChooseMode(Level1BaseControl panel, string item)
        {
            // item is the menu item's text. The click runs the same handler a user's choice would,
            // and the pump lets the mode panel swap in.
            ModeMenu(panel)[item].PerformClick();
            Ui.Pump(100);
        }

        /// <summary>
        /// Single throws when no visible control of type T, or more than one, lies below root. This
        /// also checks that a mode switch left exactly one such panel showing.
        /// </summary>
        static T Shown<T>(Control root) where T : Control => Ui.All<T>(root).Single(c => c.Visible);

        [Fact]
        public void BurstMode_OnTor_SendsTicksAndReadsThemBack()
        {
            OnLaser("tor", LaserPlatform.Gen5b, LaserHead.Tor, (sim, laser) =>
            {
                var panel = new Level1BaseControl(laser, new Session());
                var form = Host(panel);
                ChooseMode(panel, "Burst mode");
                // Choosing Burst mode must send ebm to the simulator before the burst panel is
                // inspected.
                Assert.True(Ui.WaitUntil(() => sim.Received("ebm")));

                var control = Shown<BurstModeControl>(panel);
                var ticksOn = Ui.Find<TextBox>(control, "tbTicksOn");
                Assert.False(Ui.Find<TextBox>(control, "tbHighCurrent").Visible);   // logged out
                Enter(ticksOn, "12");
                // Ticks are whole numbers, so the box reads 12 both as typed and as refilled from
                // the gtlon? reply. The wait therefore also needs SetAndReadBack to hold for stlon
                // 12 and gtlon?.
                Assert.True(Ui.WaitUntil(() => sim.SetAndReadBack("stlon 12", "gtlon?") && ticksOn.Text == "12"));
                form.Close();
            });
        }

        [Fact]
        public void ModulationMode_OnMdpl_SendsModulationCurrentAndReadsItBack()
        {
            OnLaser("mdpl", LaserPlatform.Gen6, LaserHead.MDPL, (sim, laser) =>
            {
                var panel = new Level1BaseControl(laser, new Session());
                var form = Host(panel);
                ChooseMode(panel, "Modulation mode");
                Assert.True(Ui.WaitUntil(() => sim.Received("em")));

                var control = Shown<ModulationModeControlMDPL>(panel);
                var current = Ui.Find<TextBox>(control, "tbModCurrent");
                Enter(current, "120");
                // The typed 120 becomes 120.0 only when the box is refilled with one decimal. The
                // text check therefore shows that the read-back value reached the panel.
                Assert.True(Ui.WaitUntil(() => sim.SetAndReadBack("smc 120", "gmc?") && current.Text == "120.0"));
                // In this level-1 panel the maximum low current box exists but stays hidden for a
                // session that has not logged in. The MDPL More form test below finds no such box
                // at all.
                Assert.False(Ui.Find<TextBox>(control, "tbMaxLowCurrent").Visible);
                form.Close();
            });
        }

        [Fact]
        public void ModulationMode_OnMld_SendsModulatedPower()
        {
            OnLaser("mld", LaserPlatform.Gen6, LaserHead.MLD, (sim, laser) =>
            {
                // MLD heads use their own level-1 control. Its modulation panel holds a single
                // text box, so the box is found by type rather than by name.
                var panel = new Level1MLDControl(laser, new Session());
                var form = Host(panel);
                ChooseMode(panel, "Modulation mode");

                var control = Shown<DigitalModulationModeControl>(panel);
                var power = Ui.All<TextBox>(control).Single();
                Enter(power, "20");
                Assert.True(Ui.WaitUntil(() => sim.SetAndReadBack("slmp 20", "glmp?") && power.Text == "20.0"));
                form.Close();
            });
        }

        [Fact]
        public void MoreForm_OfTor_HasBurstPanel_ThatEntersBurstModeAndSetsTicks()
        {
            OnLaser("tor", LaserPlatform.Gen5b, LaserHead.Tor, (sim, laser) =>
            {
                var session = new Session();
                // The factory builds the More form that fits the laser's type. For a Tor head that
                // form holds exactly one BurstModeLevel2Control.
                var form = Registry.Instance.MvcFactory.CreateLaserDetailControllerObject(laser, session);
                form.Show();
                Ui.Pump(200);

                var burst = Ui.All<BurstModeLevel2Control>(form).Single();
                var mode = Ui.Find<RadioButton>(burst, "rbBurst");
                // The radio button is driven through MouseClick. The wait needs both ebm at the
                // simulator and the button checked.
                MouseClick(mode);
                Assert.True(Ui.WaitUntil(() => sim.Received("ebm") && mode.Checked));

                var ticksOff = Ui.Find<TextBox>(burst, "tbTicksOff");
                Enter(ticksOff, "7");
                // stloff is checked the same way as stlon in the level-1 burst test: the set
                // command, its query, and the refilled text.
                Assert.True(Ui.WaitUntil(() => sim.SetAndReadBack("stloff 7", "gtloff?") && ticksOff.Text == "7"));
                form.Close();
            });
        }

        [Fact]
        public void MoreForm_OfMld_HasModulationPanel_ThatSetsModulatedPower()
        {
            OnLaser("mld", LaserPlatform.Gen6, LaserHead.MLD, (sim, laser) =>
            {
                var form = Registry.Instance.MvcFactory.CreateLaserDetailControllerObject(laser, new Session());
                form.Show();
                Ui.Pump(200);

                var modulation = Ui.All<ModulationModeLevel2Control>(form).Single();
                Assert.IsType<ModulationModeLevel2Control>(modulation);
                var power = Ui.Find<TextBox>(modulation, "tbModPower");
                Enter(power, "30");
                // As on the level-1 MLD panel, a typed 30 reads back as 30.0 after glmp?.
                Assert.True(Ui.WaitUntil(() => sim.SetAndReadBack("slmp 30", "glmp?") && power.Text == "30.0"));
                form.Close();
            });
        }

        [Fact]
        public void MoreForm_OfMdpl_HasMdplModulationPanel_ThatSetsTheLowCurrent()
        {
            OnLaser("mdpl", LaserPlatform.Gen6, LaserHead.MDPL, (sim, laser) =>
            {
                var form = Registry.Instance.MvcFactory.CreateLaserDetailControllerObject(laser, new Session());
                form.Show();
                Ui.Pump(200);

                var modulation = Ui.All<ModulationModeLevel2ControlMDPL>(form).Single();
                var current = Ui.Find<TextBox>(modulation, "tbModCurrent");
                // Before typing, the panel must show 100.0 and the model's LaserModMlth must be
                // 50, the values the mdpl profile starts with.
                Assert.True(Ui.WaitUntil(() => current.Text == "100.0" && laser.LaserModMlth == 50));
                var low = Ui.Find<TextBox>(modulation, "tbLowCurrent");
                Enter(low, "10");
                Assert.True(Ui.WaitUntil(() => sim.SetAndReadBack("slth 10", "glth?") && low.Text == "10.0"));
                Assert.Null(Ui.Find<TextBox>(modulation, "tbMaxLowCurrent"));   // logged out

                // A state id past the autostart list's end: a click on the list is taken back.
                sim.Set("asid", "12");
                // The laser model must have read the new state id before the list is touched.
                Assert.True(Ui.WaitUntil(() => laser.AutostartStateId == 12));
                var states = Ui.All<ListBox>(form).Single(l => l.Name == "lbAutostartState");
                // This picks whichever of the first two items is not selected, so the assignment
                // always changes the selection. Nothing is asserted afterwards; the form only has
                // to survive the change and close.
                states.SelectedIndex = states.SelectedIndex == 0 ? 1 : 0;
                form.Close();
            });
        }

        [Fact]
        public void MoreForm_OfDpl_IsTheDplForm_WithTecHeaderAndThreeTecs()
        {
            OnLaser("dpl", LaserPlatform.Gen6, LaserHead.DPL_06, (sim, laser) =>
            {
                var form = Registry.Instance.MvcFactory.CreateLaserDetailControllerObject(laser, new Session());
                // For a DPL_06 head the factory returns a DPLForm. The longer pump gives its TEC
                // rows time to be built.
                Assert.IsType<DPLForm>(form);
                form.Show();
                Ui.Pump(300);

                var tecs = Ui.All<TecSettingsControl>(form).Single();
                // The TEC list is the first flow panel under the TEC settings that holds a TEC row
                // or the header. The header must be its first child, and exactly three TecControl
                // rows must be among its children.
                var list = Ui.All<FlowLayoutPanel>(tecs).First(p => p.Controls.OfType<TecControl>().Any() || p.Controls.OfType<TecHeaderControl>().Any());
                Assert.IsType<TecHeaderControl>(list.Controls[0]);
                Assert.Equal(3, list.Controls.OfType<TecControl>().Count());
                Assert.Single(Ui.All<OperationModesControl>(form));
                Assert.Single(Ui.All<AutostartControl>(form));
                Assert.False(Ui.All<CMDControl>(form).Single().Visible);         // logged out
                form.Close();
            });
        }
    }
}
