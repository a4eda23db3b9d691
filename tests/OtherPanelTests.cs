using System;
using System.IO;
using System.IO.Ports;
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
    /// The panels the main window picks by head besides the classic one: MLD, Multiline, TorXs and
    /// the TEC plate, each on its simulated laser, with their More forms.
    /// </summary>
    public class OtherPanelTests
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
        static T OpenPanel<T>(SimLaser sim, bool loggedIn, out Level0Form form) where T : Control
        {
            Ui.ExcludeConsolePorts();
            string config = Path.Combine(Environment.CurrentDirectory, "selraTo.config.xml");
            string others = string.Concat(SerialPort.GetPortNames()
                .Where(p => !p.StartsWith("/dev/ttyS") && p != sim.Port).Select(p => "<port>" + p + "</port>"));
            File.WriteAllText(config, File.ReadAllText(config).Replace("</ports>", others + "</ports>"));
            var session = new Session();
            if (loggedIn)
                typeof(Session).GetField("_isLoggedIn", Hidden).SetValue(session, true);
            form = new Level0Form(session);
            form.Show();
            T panel = null;
            Level0Form main = form;
            Assert.True(Ui.WaitUntil(() => (panel = Ui.All<T>(main).FirstOrDefault()) != null
                                           && Field<belvoRix.Logic.Lasers.Laser>(panel, "_laser").SerialNumber.Length > 0, 20000));
            return panel;
        }

        static void CloseAll(Level0Form form)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
                f.Close();
            form.Close();
            Ui.WaitUntil(() => form.IsDisposed);
        }

        static T More<T>(Control panel) where T : Form
        {
            Ui.Find<Button>(panel, "btnMore").PerformClick();
            T found = null;
            Assert.True(Ui.WaitUntil(() => (found = Application.OpenForms.OfType<T>().FirstOrDefault()) != null));
            return found;
        }

        static void Click(Control c) => typeof(Control).GetMethod("OnClick", Hidden).Invoke(c, new object[] { EventArgs.Empty });

        static bool Sent(SimLaser sim, string command) => sim.ReceivedCommands().Contains(command);

        [Fact]
        public void MldPanelSwitchesTheLaserClearsFaultsAndOpensItsForm()
        {
            using (var sim = SimLaser.Start("mld"))
            {
                var panel = OpenPanel<Level1MLDControl>(sim, false, out Level0Form form);
                var on = Ui.Find<Button>(panel, "btnLaserOn");
                var readout = Ui.Find<Control>(panel, "tbLaserPower");
                Assert.True(Ui.WaitUntil(() => readout.Text == "0.0 mW"));

                on.PerformClick();
                Assert.True(Ui.WaitUntil(() => !on.Enabled && readout.Text == "49.0 mW"), readout.Text);
                Assert.Equal("on", sim.Get("phase"));
                Ui.Find<Button>(panel, "btnLaserOff").PerformClick();
                Assert.True(Ui.WaitUntil(() => on.Enabled));
                Assert.Equal("off", sim.Get("phase"));

                var clear = Ui.Find<Button>(panel, "btnClearFault");
                sim.Set("tec1f", "3");
                Assert.True(Ui.WaitUntil(() => clear.Visible));
                clear.PerformClick();
                Assert.True(Ui.WaitUntil(() => !clear.Visible && Sent(sim, "cf")));

                var more = More<MLDForm>(panel);
                Assert.Single(Ui.All<TecControl>(more));
                // The base-plate slider only shows the laser's reading: a drag snaps back.
                var slider = Ui.All<MediaSlider.MediaSlider>(more).Single();
                Assert.True(Ui.WaitUntil(() => slider.Value == 28));
                typeof(Control).GetMethod("OnMouseDown", Hidden).Invoke(slider, new object[] { new MouseEventArgs(MouseButtons.Left, 1, slider.Width - 2, slider.Height / 2, 0) });
                typeof(Control).GetMethod("OnMouseUp", Hidden).Invoke(slider, new object[] { new MouseEventArgs(MouseButtons.Left, 1, slider.Width - 2, slider.Height / 2, 0) });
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
                Assert.True(Ui.WaitUntil(() => (rows = Ui.All<MultilineLevel1Control>(panel)).Length == 2));
                Assert.True(Ui.WaitUntil(() => Ui.Find<Label>(rows[0], "lblWavelength").Text.StartsWith("488")));

                Click(Ui.Find<CheckBox>(rows[0], "btnOn"));
                Assert.True(Ui.WaitUntil(() => sim.Get("1:phase") == "on"), "sub on");
                Ui.Find<Button>(panel, "btnLaserOff").PerformClick();
                Assert.True(Ui.WaitUntil(() => Sent(sim, "ld")), "off");

                var more = More<MultilineForm>(panel);
                Assert.Equal(4, Ui.All<TecControl>(more).Length);
                var tabs = Ui.Find<TabControl>(more, "laserTab");
                Assert.Equal(2, tabs.TabCount);
                Assert.IsType<MultilineMLDLevel2Form>(tabs.TabPages[0].Controls[0]);
                Assert.IsType<MultilineMDPLLevel2Form>(tabs.TabPages[1].Controls[0]);

                // Enabling the controller's autostart is read back from the controller's rasp?,
                // while the selected tab's sub-laser polls on its own.
                var autostart = Ui.Find<CheckBox>(Ui.All<AutostartControlMultiline>(more).Single(), "cbAutoStart");
                int before = sim.ReceivedCommands().Count(c => c == "rasp?");
                autostart.Checked = false;
                Click(autostart);
                Assert.True(Ui.WaitUntil(() => sim.Get("as") == "1"), "ea");
                Assert.True(Ui.WaitUntil(() => sim.ReceivedCommands().Count(c => c == "rasp?") > before), "rasp");
                Assert.True(autostart.Checked);

                // The DPL sub-laser's mode change reaches the controller's TEC rows.
                tabs.SelectedIndex = 1;
                var cc = Ui.All<RadioButton>(tabs.TabPages[1]).First(r => r.Text.StartsWith("Constant Curr"));
                typeof(Control).GetMethod("OnMouseClick", Hidden).Invoke(cc, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
                Assert.True(Ui.WaitUntil(() => Sent(sim, "2ecc")));
                Ui.Pump(500);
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
                var modes = Ui.All<OperationModesTorXsControl>(more).Single();
                Ui.Find<Button>(modes, "_laserOnButton").PerformClick();
                Assert.True(Ui.WaitUntil(() => sim.Get("phase") == "on"), "on");
                Ui.Find<Button>(modes, "_laserOffButton").PerformClick();
                Assert.True(Ui.WaitUntil(() => sim.Get("phase") == "off" && Sent(sim, "ld")), "off");

                sim.Set("as", "1");
                var laser = panel.Laser;
                Assert.True(Ui.WaitUntil(() => { laser.GetSetPoints(); return laser.AutoStart; }), "as");
                var on = Ui.Find<Button>(modes, "_laserOnButton");
                Assert.True(Ui.WaitUntil(() => on.Enabled), "on enabled");
                on.PerformClick();
                Assert.True(Ui.WaitUntil(() => Sent(sim, "restart")), "restart");
                Ui.Find<Button>(modes, "_laserOffButton").PerformClick();
                Assert.True(Ui.WaitUntil(() => Sent(sim, "abort")), "abort");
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
                Assert.True(Ui.WaitUntil(() => Field<Label>(panel, "lbSerialNumberWrite").Text == "SIM-TP-0001"));
                Assert.Equal("87.10 h", Field<Control>(panel, "tbOperatingHours").Text);
                Assert.Equal(4, Ui.All<TecControl>(panel).Single().Tec.Number);
                Assert.NotNull(Field<PictureBox>(panel, "powerOnLed").Image);

                // Logged in, the keep-alive clears a TEC fault and runs TEC4 again (on the
                // panel shown now: the scan may have connected the laser again meanwhile).
                sim.Set("tec4f", "2");
                Assert.True(Ui.WaitUntil(() =>
                {
                    foreach (var p in Ui.All<Level1TecPlateControl>(form))
                        Field<CheckBox>(p, "cbKeepAlive").Checked = true;
                    return Sent(sim, "cf") && sim.Get("tec4f") == "0";
                }), "keep alive");
                var sent = sim.ReceivedCommands();
                Assert.Contains("rtec4", sent.Skip(Array.LastIndexOf(sent, "cf")));
                Assert.True(Ui.WaitUntil(() => !Field<Control>(Ui.All<Level1TecPlateControl>(form).Last(), "btnClearFault").Visible), "cleared");

                CloseAll(form);
                Ui.Pump(1000);
            }
        }
    }
}
