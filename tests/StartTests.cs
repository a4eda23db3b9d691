/*
 * Runs the program's private Main through reflection and inspects the first visible main window
 * from a UI timer started beforehand. The timer reads the window's title, its visible menu items
 * and buttons, and whether the searching-lasers panel shows. It then closes that window, which
 * lets Main return. Afterwards the handler subscribed with MyHandler is removed from unhandled
 * exceptions.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using belvoRix;
using Tests.Support;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void ProgramMainOpensTheMainWindowWithItsMenusAndSearchingPanel()
        {
            Ui.ExcludeConsolePorts();
            string title = null;
            string[] menus = null, buttons = null;
            bool searching = false;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Until a visible Level0Form exists the tick does nothing and the timer keeps
                // running.
                var form = Application.OpenForms.OfType<Level0Form>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Stop();
                title = form.Text;
                menus = Ui.All<MenuStrip>(form).SelectMany(m => m.Items.Cast<ToolStripItem>()).Where(i => i.Visible).Select(i => i.Text).ToArray();
                buttons = Ui.All<Button>(form).Where(b => b.Visible).Select(b => b.Text).ToArray();
                searching = Ui.All<belvoRix.GUI.Level1SearchingLasersControl>(form).Any(c => c.Visible);
                form.Close();
            };
            timer.Start();
            MethodInfo main = typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            MethodInfo handler = typeof(Program).GetMethod("MyHandler", BindingFlags.NonPublic | BindingFlags.Static);
            try
            {
                main.Invoke(null, null);
            }
            finally
            {
                timer.Dispose();
                // A delegate built from the same static MyHandler method compares equal to one
                // made earlier from it, so this removes that subscription and later tests do not
                // run it.
                AppDomain.CurrentDomain.UnhandledException -= (UnhandledExceptionEventHandler)Delegate.CreateDelegate(typeof(UnhandledExceptionEventHandler), handler);
            }

            Assert.StartsWith("Synotia Monitor ", title);
            Assert.Equal(new[] { "File", "Help" }, menus);
            Assert.Contains("Add Laser", buttons);
            Assert.Contains("Port Settings", buttons);
            Assert.True(searching);
        }
    }
}
