/*
 * Runs the main window's port scan against simulated lasers and checks which panels appear, stay
 * and vanish. Panels finds the live level-1 panels whose laser reports a port, and Unknown finds
 * the unknown-device control whose label names it. AddLaser builds an Answer step that fills the
 * modal Add Laser dialog and presses a chosen button, so each click on the main window's Add Laser
 * button goes through it. The tests close the window and dispose their simulators in finally, and
 * scan-driven waits allow up to 20000 ms. The last test works on the port exclusion file directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using belvoRix;
using belvoRix.GUI;
using belvoRix.GUI.Base;
using belvoRix.Infrastructure;
using belvoRix.Logic;
using Tests.Support;
using static Tests.Support.FormDriver;
using static Tests.Support.MainWindow;
using static Tests.Support.Ui;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main window's port scan on simulated lasers: panels per laser, Add Laser, Port Settings
    /// exclusion, unknown devices and Disconnect; and the port exclusion file they rest on.
    /// </summary>
    public class PortScanTests
    {
        /// <summary>
        /// Private instance members, used to invoke the settings window's private click handler.
        /// </summary>
        const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// The IsDisposed filter drops panels that are already torn down but still found, so a
        /// count of 0 means that no live panel is left for the port.
        /// </summary>
        static Level1BaseInterface[] Panels(Form form, string port) =>
            Ui.All<Level1BaseInterface>(form).Where(p => p.Laser != null && p.Laser.GetPortName() == port && !p.IsDisposed).ToArray();

        /// <summary>
        /// The leading space makes the port the label's whole last word, so a port name that is
        /// only the tail of a longer one does not match.
        /// </summary>
        static Level1UnknownLaserControl Unknown(Form form, string port) =>
            Ui.All<Level1UnknownLaserControl>(form).FirstOrDefault(u => Ui.All<Label>(u).Any(l => l.Text.EndsWith(" " + port)));

        /// <summary>
        /// Returns false for any other modal window, so Answer keeps waiting for this dialog.
        /// Platform and head are cast to combo indices, so the enums' order must match the items'
        /// order; the baud rate is selected as a boxed int.
        /// </summary>
        static Func<Form, bool> AddLaser(string port, LaserPlatform platform, LaserHead head, string button = "btnConnect") => f =>
        {
            if (!(f is AddLaserForm)) return false;
            var ports = F<ComboBox>(f, "cbCOMPort");
            ports.SelectedItem = port;
            F<ComboBox>(f, "cbBaudRate").SelectedItem = 115200;
            F<ComboBox>(f, "cbConnectAsDriver").SelectedIndex = (int)platform;
            F<ComboBox>(f, "cbConnectAsHead").SelectedIndex = (int)head;
            F<Button>(f, button).PerformClick();
            return true;
        };

        [Fact]
        public void ScanShowsAPanelPerLaserAndRemovesItWhenTheLaserGoes()
        {
            var gen5 = SimLaser.Start("gen5");
            var mld = SimLaser.Start("mld");
            var form = OpenMain(Registry.Instance.Session, "", gen5, mld);
            try
            {
                // Both panels must appear; the first scan may take up to 20000 ms.
                Assert.True(Ui.WaitUntil(() => Panels(form, gen5.Port).Length == 1 && Panels(form, mld.Port).Length == 1, 20000));
                var panel = Panels(form, gen5.Port)[0];
                // The serial number and operating hours arrive asynchronously, so they are waited
                // for; the port, model number and commercial name are then checked at once.
                Assert.True(Ui.WaitUntil(() => Text(panel, "lbSerialNumberWrite") == "50001" && Text(panel, "tbOperatingHours") == "1523.75 h"));
                Assert.Equal(gen5.Port, Text(panel, "lbLaserTypeWrite"));
                Assert.Equal("0532-05-01", Text(panel, "lbModelNumberWrite"));
                Assert.Contains("Samba", Text(panel, "lbLaserCommercialName"));

                // A reply lost on the way costs only its command: the queue moves on after the
                // timeout, so the next scan's serial number check is answered and the laser stays.
                int scans = gen5.ReceivedCommands().Count(c => c == "sn?");
                // Waiting for one more sn? makes sure that a scan cycle is running before the
                // reply is dropped.
                Assert.True(Ui.WaitUntil(() => gen5.ReceivedCommands().Count(c => c == "sn?") > scans, 5000));
                // The wait until mute reads empty again marks the point after which the lost reply
                // has happened.
                gen5.Set("mute", "ra?");
                Assert.True(Ui.WaitUntil(() => gen5.Get("mute") == "", 5000));
                // The log length is taken here; after 5 s the very same panel instance must remain
                // (Same, not just one panel), and ra? must have been sent again since.
                int sent = gen5.ReceivedCommands().Length;
                Ui.Pump(5000);
                Assert.Same(panel, Panels(form, gen5.Port).Single());
                Assert.Contains("ra?", gen5.ReceivedCommands().Skip(sent));

                string mldPort = mld.Port;
                // The port name is saved before Dispose, and the variable is nulled so the finally
                // block does not dispose it twice.
                mld.Dispose();
                mld = null;
                Assert.True(Ui.WaitUntil(() => Panels(form, mldPort).Length == 0, 20000));
                Assert.Single(Panels(form, gen5.Port));

                gen5.Dispose();
                gen5 = null;
                // Once both lasers are gone, the group text reports that none is connected and no
                // panel is left.
                Assert.True(Ui.WaitUntil(() => F<Control>(form, "grpConnectedLasers").Text == "No laser is connected!", 20000));
                Assert.Empty(Ui.All<Level1BaseInterface>(form));
            }
            finally { CloseAll(form); mld?.Dispose(); gen5?.Dispose(); }
        }

        [Fact]
        public void AddLaserConnectsTheChosenTypeOnAListedPortOnlyOnce()
        {
            // The ambiguous simulator is first shown only as an unknown device.
            var sim = SimLaser.Start("ambiguous");
            var form = OpenMain(Registry.Instance.Session, "", sim);
            var status = F<Label>(form, "lbPortSettings");
            var add = F<Button>(form, "btnAddLaser");
            try
            {
                Assert.True(Ui.WaitUntil(() => Unknown(form, sim.Port) != null, 20000));

                // Connect with no driver chosen tells so and keeps the dialog open.
                string shown = null;
                // Connect keeps the dialog open, so the second step runs on that same dialog: it
                // reads the error label and presses Close.
                Answer(f => f is AddLaserForm && Press(f, "Connect"),
                       f => { shown = F<Label>(f, "lbAddLaser").Text; return Press(f, "Close"); });
                add.PerformClick();
                Assert.Equal("No chosen laser driver for connecting", shown);

                // Closing the filled dialog without connecting leaves the status empty and adds no
                // panel.
                Answer(AddLaser(sim.Port, LaserPlatform.Gen6, LaserHead.DPL_08, "buttonClose"));
                add.PerformClick();
                Assert.Equal("", status.Text);
                Assert.Empty(Panels(form, sim.Port));

                // A combination the device does not answer to is refused with the status text.
                Answer(AddLaser(sim.Port, LaserPlatform.Gen8, LaserHead.Samba));
                add.PerformClick();
                Assert.Equal("Laser is already connected or selected combination isn't available.", status.Text);

                // The matching pairing connects at 115200 bit/s and yields one panel.
                Answer(AddLaser(sim.Port, LaserPlatform.Gen6, LaserHead.DPL_08));
                add.PerformClick();
                Assert.StartsWith("Laser 08-DPL@Gen6 is connected with 115200 bit/s to port " + sim.Port, status.Text);
                Assert.True(Ui.WaitUntil(() => Panels(form, sim.Port).Length == 1));

                // Asking for the same laser again is refused with the same text as an unavailable
                // combination.
                Answer(AddLaser(sim.Port, LaserPlatform.Gen6, LaserHead.DPL_08));
                add.PerformClick();
                Assert.Equal("Laser is already connected or selected combination isn't available.", status.Text);
            }
            finally { CloseAll(form); sim.Dispose(); }
        }

        [Fact]
        public void ExcludingAPortDisconnectsItsLaserAndIncludingFindsItAgain()
        {
            var sim = SimLaser.Start("gen5");
            var form = OpenMain(Registry.Instance.Session, "", sim);
            var seen = new List<string>();
            try
            {
                Assert.True(Ui.WaitUntil(() => Panels(form, sim.Port).Length == 1, 20000));
                // The settings window is not modal, so it is read from the main window's field
                // instead of through Answer.
                F<Button>(form, "btnPortSettings").PerformClick();
                var settings = F<Form>(form, "PortSettingsAdvancedGUI");
                var available = F<ComboBox>(settings, "addPortIgnoreList");
                available.SelectedItem = sim.Port;
                // buttonAdd opens a confirmation box; Box notes its text and presses OK.
                Answer(Box(seen));
                F<Button>(settings, "buttonAdd").PerformClick();
                Assert.Equal(new[] { "The laser on " + sim.Port + " will be disconnected.\nPress OK to continue." }, seen);
                F<Button>(settings, "buttonClose").PerformClick();
                // Hiding the window hands the focus back to the main window (no window manager here).
                Raise(settings, "OnDeactivate", EventArgs.Empty);
                Assert.True(Ui.WaitUntil(() => Panels(form, sim.Port).Length == 0, 20000));
                Assert.Contains(sim.Port, F<Label>(form, "excludedPorts").Text);
                Assert.StartsWith("Excluded ports: ", F<Label>(form, "excludedPorts").Text);
                // The exclusion is written to the file, as a fresh PortSettingsFile reads it back.
                Assert.Contains(sim.Port, new PortSettingsFile().GetIgnoredPorts());

                // Reopening uses the same settings window object, so its field is read again for
                // the exclusion list.
                F<Button>(form, "btnPortSettings").PerformClick();
                var excluded = F<ComboBox>(settings, "portIgnoreList");
                // Invoking the private handler fills the exclusion list as a user's click on it
                // would.
                settings.GetType().GetMethod("portIgnoreList_Click", Hidden).Invoke(settings, new object[] { excluded, EventArgs.Empty });
                excluded.SelectedItem = sim.Port;
                F<Button>(settings, "buttonRemove").PerformClick();
                // Removal reaches the file at once; the scan must then find the laser again.
                Assert.DoesNotContain(sim.Port, new PortSettingsFile().GetIgnoredPorts());
                Assert.True(Ui.WaitUntil(() => Panels(form, sim.Port).Length == 1, 20000));
            }
            finally { CloseAll(form); sim.Dispose(); }
        }

        [Fact]
        public void AnAmbiguousDeviceIsShownAsUnknownAndConnectsAsTheChosenType()
        {
            var sim = SimLaser.Start("ambiguous");
            var form = OpenMain(Registry.Instance.Session, "", sim);
            try
            {
                Assert.True(Ui.WaitUntil(() => Unknown(form, sim.Port) != null, 20000));
                var unknown = Unknown(form, sim.Port);
                var types = Ui.All<ComboBox>(unknown)[0];
                // The unknown control's first combo box offers 08-DPL@Gen6 for this device.
                Assert.Equal("08-DPL@Gen6", types.Text);

                Ui.All<Button>(unknown).First(b => b.Text == "Connect").PerformClick();
                Assert.True(Ui.WaitUntil(() => Panels(form, sim.Port).Length == 1, 20000));
                Assert.Equal(LaserHead.DPL_08, Panels(form, sim.Port)[0].Laser.Head);
                // Connecting disposes the unknown control that the panel replaces.
                Assert.True(unknown.IsDisposed);
            }
            finally { CloseAll(form); sim.Dispose(); }
        }

        [Fact]
        public void DisconnectFromThePanelFreesThePortAndTheDeviceCanBeConnectedAgain()
        {
            var sim = SimLaser.Start("gen5");
            var form = OpenMain(Registry.Instance.Session, "", sim);
            var laserList = F<LaserList>(form, "laserList");
            try
            {
                Assert.True(Ui.WaitUntil(() => Panels(form, sim.Port).Length == 1, 20000));
                var laser = Panels(form, sim.Port)[0].Laser;
                Ui.Find<Button>(Panels(form, sim.Port)[0], "btnDisconnect").PerformClick();

                // Both conditions are checked in one wait: the port shows an unknown device again
                // and no panel is left.
                Assert.True(Ui.WaitUntil(() => Unknown(form, sim.Port) != null && Panels(form, sim.Port).Length == 0, 20000));
                // The laser leaves the list at once, but IsConnected may lag, so it is waited for
                // separately.
                Assert.False(laserList.ContainsLaser(laser));
                Assert.True(Ui.WaitUntil(() => !laser.IsConnected(), 5000));

                Ui.All<Button>(Unknown(form, sim.Port)).First(b => b.Text == "Connect").PerformClick();
                Assert.True(Ui.WaitUntil(() => Panels(form, sim.Port).Length == 1, 20000));
                // Connecting again from the unknown control gives the Samba head on this
                // simulator.
                Assert.Equal(LaserHead.Samba, Panels(form, sim.Port)[0].Laser.Head);
            }
            finally { CloseAll(form); sim.Dispose(); }
        }

        [Fact]
        public void ExcludedPortsPersistInTheConfigFile()
        {
            Ui.ExcludeConsolePorts();
            // The update setting is stored as true before the port is written and as false after,
            // through separate objects on the same file; the last assertion reads false, so
            // neither write overwrote the other.
            new UpdateSettingsFile().StoreSetting(true);
            var settings = new PortSettingsFile();
            settings.AddPortToXml("/dev/ttyUSB42");
            new UpdateSettingsFile().StoreSetting(false);

            Assert.Contains("/dev/ttyUSB42", new PortSettingsFile().GetIgnoredPorts());
            Assert.Contains("/dev/ttyS0", new PortSettingsFile().GetIgnoredPorts());

            // Removal goes through the earlier instance, and a new instance rereads the file to
            // check it.
            settings.RemovePortFromXml("/dev/ttyUSB42");
            var reread = new PortSettingsFile().GetIgnoredPorts();
            Assert.DoesNotContain("/dev/ttyUSB42", reread);
            Assert.Equal(32, reread.Count);
            // What the update setting wrote to the same file meanwhile stays.
            Assert.False(new UpdateSettingsFile().AutomaticUpdateEnabled);
        }
    }
}
