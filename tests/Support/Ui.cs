using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace Tests.Support
{
    /// <summary>Helpers for driving the program's windows from tests.</summary>
    public static class Ui
    {
        /// <summary>Pumps the message loop until the condition holds or the time is up.</summary>
        public static bool WaitUntil(Func<bool> condition, int timeoutMs = 10000)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < timeoutMs)
            {
                Application.DoEvents();
                if (condition()) return true;
                System.Threading.Thread.Sleep(20);
            }
            Application.DoEvents();
            return condition();
        }

        /// <summary>Lets the message loop run for a while.</summary>
        public static void Pump(int ms) => WaitUntil(() => false, ms);

        /// <summary>All controls below root (depth first) of the given type.</summary>
        public static T[] All<T>(Control root) where T : Control =>
            root.Controls.Cast<Control>().SelectMany(c => (c is T t ? new[] { t } : new T[0]).Concat(All<T>(c))).ToArray();

        /// <summary>The control named name below root, or null.</summary>
        public static T Find<T>(Control root, string name) where T : Control =>
            All<T>(root).FirstOrDefault(c => c.Name == name);

        /// <summary>The text of the control named name below root.</summary>
        public static string Text(Control root, string name) => Find<Control>(root, name).Text;

        /// <summary>Runs open and returns the window of type T it shows (not one that an earlier test left open).</summary>
        public static T Opened<T>(Action open) where T : Form
        {
            var shown = Application.OpenForms.OfType<T>().Where(f => f.Visible).ToList();
            open();
            T found = null;
            Xunit.Assert.True(WaitUntil(() => (found = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && !shown.Contains(f))) != null), typeof(T).Name);
            return found;
        }

        /// <summary>A path in the tests' temporary folder, with no file there yet.</summary>
        public static string TempFile(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "belvoRixTests");
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            File.Delete(path);
            return path;
        }

        /// <summary>
        /// Writes the program's port exclusion file (selraTo.config.xml) in the working directory so
        /// that no run opens /dev/ttyS* (it may be the machine's console).
        /// </summary>
        public static void ExcludeConsolePorts() => ExcludePorts(new string[0]);

        /// <summary>
        /// Excludes /dev/ttyS* and every other serial port but the simulators' (/dev/ttyUSB0..199,
        /// /dev/ttyACM* and what the system lists, also simulators other tests start meanwhile),
        /// so that a run scans only these.
        /// </summary>
        public static void ExcludeAllPortsBut(params SimLaser[] sims) =>
            ExcludePorts(Enumerable.Range(0, 200).Select(i => "/dev/ttyUSB" + i).Concat(Directory.GetFiles("/dev", "ttyACM*"))
                .Concat(SerialPort.GetPortNames().Where(p => !p.StartsWith("/dev/ttyS"))).Distinct()
                .Where(p => sims.All(s => s.Port != p)));

        static void ExcludePorts(IEnumerable<string> others)
        {
            var ports = string.Concat(Enumerable.Range(0, 32).Select(i => "/dev/ttyS" + i).Concat(others).Select(p => "<port>" + p + "</port>"));
            File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "selraTo.config.xml"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><root><config><ports>" + ports + "</ports></config></root>");
        }
    }
}
