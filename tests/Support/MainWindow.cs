using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using belvoRix;
using belvoRix.GUI.Base;
using belvoRix.Infrastructure;
using Xunit;

namespace Tests.Support
{
    /// <summary>Drives belvoRix's main window (Level0Form), its laser panels and their More forms.</summary>
    public static class MainWindow
    {
        /// <summary>
        /// Starts the main window as Program.Main does, scanning only the simulators' ports;
        /// configExtra goes into the config file's config element.
        /// </summary>
        public static Level0Form OpenMain(Session session, string configExtra = "", params SimLaser[] sims)
        {
            Ui.ExcludeAllPortsBut(sims);
            string config = Path.Combine(Environment.CurrentDirectory, "selraTo.config.xml");
            File.WriteAllText(config, File.ReadAllText(config).Replace("</config>", configExtra + "</config>"));
            var form = new Level0Form(session);
            form.Show();
            Ui.Pump(300);
            return form;
        }

        /// <summary>
        /// Starts the main window on the simulator, logged in or not, and returns the laser's panel
        /// once ready holds for it (by default once its laser's serial number is read).
        /// </summary>
        public static T OpenPanel<T>(SimLaser sim, bool loggedIn, out Level0Form form, Func<T, bool> ready = null) where T : Level1BaseInterface
        {
            var session = new Session();
            if (loggedIn)
                typeof(Session).GetField("_isLoggedIn", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(session, true);
            form = OpenMain(session, "", sim);
            T panel = null;
            Level0Form main = form;
            Assert.True(Ui.WaitUntil(() => (panel = Ui.All<T>(main).FirstOrDefault()) != null
                                           && (ready ?? (p => p.Laser.SerialNumber.Length > 0))(panel), 20000), string.Join(" ", sim.ReceivedCommands()));
            return panel;
        }

        /// <summary>Closes every other window, then the main window.</summary>
        public static void CloseAll(Form form)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
                f.Close();
            form.Close();
            Ui.WaitUntil(() => form.IsDisposed);
        }

        /// <summary>Opens the panel's More form with its More button.</summary>
        public static T More<T>(Control panel, string button = "btnMore") where T : Form =>
            Ui.Opened<T>(() => FormDriver.Click(panel, button));

        /// <summary>The items of a classic panel's mode menu.</summary>
        public static ToolStripItemCollection ModeMenu(Level1BaseControl panel) => FormDriver.F<ContextMenuStrip>(panel, "contextMode").Items;

        /// <summary>The menu bar's item of that name, at any depth (Mono's Items.Find does not search submenus).</summary>
        public static ToolStripMenuItem MenuItem(Form form, string name) => Items(Ui.All<MenuStrip>(form)[0].Items).First(i => i.Name == name);

        static IEnumerable<ToolStripMenuItem> Items(ToolStripItemCollection items) =>
            items.OfType<ToolStripMenuItem>().SelectMany(i => new[] { i }.Concat(Items(i.DropDownItems)));

        public static void Menu(Form form, string name) => MenuItem(form, name).PerformClick();
    }
}
