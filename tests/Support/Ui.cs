using System;
using System.Diagnostics;
using System.IO;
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

        /// <summary>
        /// Writes the program's port exclusion file (selraTo.config.xml) in the working directory so
        /// that no run opens /dev/ttyS* (it may be the machine's console).
        /// </summary>
        public static void ExcludeConsolePorts()
        {
            var ports = string.Concat(Enumerable.Range(0, 32).Select(i => "<port>/dev/ttyS" + i + "</port>"));
            File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "selraTo.config.xml"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><root><config><ports>" + ports + "</ports></config></root>");
        }
    }
}
