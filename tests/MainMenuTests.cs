/*
 * Opens the belvoRix main window (Level0Form) through the MainWindow helpers and drives its menus.
 * Answer registers a callback that handles the dialogs that open next, and Menu clicks an item by
 * name. Message text is gathered through Box into a list so its order can be checked. The update
 * tests serve a stub page from a local HttpListener and pass its address in the settings text
 * given to OpenMain; CheckNow drives the whole dialog. Windows are closed with CloseAll in
 * finally, and private members are reached by reflection through F and the Hidden flags.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using belvoRix;
using belvoRix.GUI;
using belvoRix.GUI.Base;
using belvoRix.Infrastructure;
using belvoRix.Logic;
using Tests.Support;
using static Tests.Support.FormDriver;
using static Tests.Support.MainWindow;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main window's menus: login, developer log, Keep More open, About, Check for updates,
    /// Exit, and the handler for unhandled exceptions.
    /// </summary>
    public class MainMenuTests
    {
        /// <summary>
        /// Flags used to find the private static MyHandler on belvoRix.Program.
        /// </summary>
        const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>
        /// The assembly's informational version, which the About dialog, the window title and the
        /// up-to-date message are expected to contain.
        /// </summary>
        static readonly string Version = typeof(Level0Form).Assembly
            .GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;

        /// <summary>
        /// Stub update page four folders above the test output folder; the tests serve it as it is
        /// or with its version replaced.
        /// </summary>
        static readonly string StubPage = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory,
            "..", "..", "..", "..", "stubs", "update-page", "index.html"));

        /// <summary>
        /// Builds an Answer callback for the login dialog. It returns false for any other form;
        /// otherwise it fills tbPassword, presses button (OK by default) and returns what Press
        /// reports.
        /// </summary>
        static Func<Form, bool> Password(string password, string button = "OK") => f =>
        {
            if (!(f is LogInDlg)) return false;
            Ui.Find<TextBox>(f, "tbPassword").Text = password;
            return Press(f, button);
        };

        /// <summary>
        /// Logs in with the password the tests accept and collects any message boxes into seen.
        /// </summary>
        static void Login(Level0Form form, List<string> seen)
        {
            Answer(Password("1960"), Box(seen));
            Menu(form, "loginToolStripMenuItem");
        }

        [Fact]
        public void FileLoginShowsMoreAndToolsForTheRightPasswordOnly()
        {
            var session = new Session();
            var form = OpenMain(session);
            var seen = new List<string>();
            try
            {
                // A wrong password gives exactly one message, and the right password with Cancel
                // logs nothing in.
                Answer(Password("1234"), Box(seen));
                Menu(form, "loginToolStripMenuItem");
                Assert.Equal(new[] { "Incorrect password" }, seen);
                Answer(Password("1960", "Cancel"));
                Menu(form, "loginToolStripMenuItem");
                Assert.False(session.IsLoggedIn || MenuItem(form, "moreToolStripMenuItem").Visible);

                // After the correct login, seen[1] is the caution notice and seen[0] the earlier
                // refusal; More and Tools become visible and are hidden again on logout.
                Login(form, seen);
                Assert.StartsWith("CAUTION!", seen[1]);
                Assert.True(session.IsLoggedIn);
                Assert.True(MenuItem(form, "moreToolStripMenuItem").Visible && MenuItem(form, "toolsToolStripMenuItem").Visible);

                Menu(form, "logoutToolStripMenuItem");
                Assert.False(session.IsLoggedIn || MenuItem(form, "moreToolStripMenuItem").Visible || MenuItem(form, "toolsToolStripMenuItem").Visible);
            }
            finally { CloseAll(form); }
        }

        [Fact]
        public void DeveloperLoginWritesTheTraceLogUntilLogout()
        {
            var form = OpenMain(new Session());
            var seen = new List<string>();
            try
            {
                // The trace log has its own password: the main login password is refused there and
                // leaves the log's logout disabled.
                Login(form, seen);
                Answer(Password("1960"), Box(seen));
                Menu(form, "loginLogToolStripMenuItem");
                Assert.Equal("Incorrect password", seen.Last());
                Assert.False(MenuItem(form, "logoutLogToolStripMenuItem").Enabled);

                Answer(Password("1970"));
                Menu(form, "loginLogToolStripMenuItem");
                // The trace file sits in the working directory. Logout writes the end marker, so
                // both markers are read only after it.
                string log = Path.Combine(Environment.CurrentDirectory, CustomPrints.LogFileName);
                Assert.True(File.Exists(log));
                Menu(form, "logoutLogToolStripMenuItem");
                string text = File.ReadAllText(log);
                Assert.Contains("TRACE STARTED", text);
                Assert.Contains("TRACE ENDED", text);
                Assert.True(MenuItem(form, "loginLogToolStripMenuItem").Enabled);
            }
            finally { CloseAll(form); }
        }

        [Fact]
        public void KeepMoreOpenKeepsAPanelsMoreFormWhenItsLaserGoes()
        {
            // Two gen5 simulators give two panels, and each panel is matched to its simulator by
            // port name.
            var first = SimLaser.Start("gen5");
            var second = SimLaser.Start("gen5");
            var form = OpenMain(new Session(), "", first, second);
            try
            {
                Login(form, new List<string>());
                Level1BaseInterface[] panels = null;
                Assert.True(Ui.WaitUntil(() => (panels = Ui.All<Level1BaseInterface>(form)).Length == 2, 20000));
                var kept = More<Level2BaseForm>(panels.Single(p => p.Laser.GetPortName() == first.Port));
                var closed = More<Level2BaseForm>(panels.Single(p => p.Laser.GetPortName() == second.Port));

                // Keep More open is on when the first laser goes and off when the second goes, so
                // only the first panel's More form survives its panel.
                Menu(form, "keepMoreOpenToolStripMenuItem");
                first.Dispose();
                // The variables are cleared so finally does not dispose them again.
                first = null;
                Assert.True(Ui.WaitUntil(() => panels[0].IsDisposed || panels[1].IsDisposed, 20000));
                Menu(form, "keepMoreOpenToolStripMenuItem");
                second.Dispose();
                second = null;
                Assert.True(Ui.WaitUntil(() => Ui.All<Level1BaseInterface>(form).Length == 0, 20000));
                // A short pump lets pending closes run before the forms are checked. Closing the
                // kept form last must leave the main window open.
                Ui.Pump(200);

                Assert.True(!kept.IsDisposed && kept.Visible);
                Assert.True(closed.IsDisposed);
                kept.Close();
                Ui.Pump(500);
                Assert.True(!form.IsDisposed && form.Visible);
            }
            finally { CloseAll(form); first?.Dispose(); second?.Dispose(); }
        }

        [Fact]
        public void HelpAboutShowsTheNameAndVersion()
        {
            var form = OpenMain(new Session());
            string shown = null;
            try
            {
                // Collects the dialog title and every label's text into one string, then presses
                // OK.
                Answer(f =>
                {
                    if (!(f is AboutDlg)) return false;
                    shown = f.Text + " " + string.Join(" ", Ui.All<Label>(f).Select(l => l.Text));
                    return Press(f, "OK");
                });
                Menu(form, "aboutSelraToToolStripMenuItem");
                Assert.Contains("Synotia Monitor", shown);
                Assert.Contains(Version, shown);
                Assert.Contains(Version, form.Text);
            }
            finally { CloseAll(form); }
        }

        /// <summary>Serves page at a free local address; hits counts the requests.</summary>
        static HttpListener Serve(string page, out string url, int[] hits)
        {
            // The hits array is shared with the serving thread, which counts each request and
            // answers it with the same page in UTF-8. Disposing the listener makes GetContext
            // throw, and the catch ends the background thread.
            var listener = new HttpListener();
            url = "http://127.0.0.1:" + FreePort() + "/";
            listener.Prefixes.Add(url);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var context = listener.GetContext();
                        hits[0]++;
                        byte[] body = Encoding.UTF8.GetBytes(page);
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            return listener;
        }

        static int FreePort()
        {
            // Port 0 lets the system pick a free loopback port; the probe is stopped so the port
            // is free again for the caller.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>Runs Help > Check for updates > Check now; returns the status and the link shown.</summary>
        static string[] CheckNow(string url, Action<CheckForUpdatesForm> also = null)
        {
            // The settings text given to OpenMain points the update page at url.
            var form = OpenMain(new Session(), "<updatepage>" + url + "</updatepage>");
            string[] found = null;
            bool clicked = false;
            try
            {
                // The callback runs more than once. On the first call it applies also, presses
                // Check now and returns false, so later calls still reach it. While the status
                // reads "Checking..." it waits; then it records the status and the link (empty
                // when hidden) and closes.
                Answer(f =>
                {
                    if (!(f is CheckForUpdatesForm)) return false;
                    var status = Ui.Find<Label>(f, "lblStatus");
                    if (!clicked)
                    {
                        clicked = true;
                        also?.Invoke((CheckForUpdatesForm)f);
                        return !Press(f, "Check now");
                    }
                    if (status.Text == "Checking...") return false;
                    var link = Ui.Find<LinkLabel>(f, "lnkDownload");
                    found = new[] { status.Text, link.Visible ? link.Text : "" };
                    return Press(f, "Close");
                });
                Menu(form, "checkForUpdatesToolStripMenuItem");
                return found;
            }
            finally { CloseAll(form); }
        }

        [Fact]
        public void CheckForUpdatesReportsANewerVersionWithItsLink()
        {
            string url;
            using (Serve(File.ReadAllText(StubPage), out url, new int[1]))
            {
                string[] found = CheckNow(url);
                // The stub page's version is reported as new, with its download link shown.
                Assert.Equal("New version available (3.0.0.1):", found[0]);
                Assert.Equal("http://127.0.0.1:8000/SynotiaMonitor-3.0.0.1.zip", found[1]);
            }
        }

        [Fact]
        public void CheckForUpdatesReportsUpToDateForTheSameVersion()
        {
            string url;
            // With the page's version replaced by this build's version, the check reports up to
            // date and hides the link.
            using (Serve(File.ReadAllText(StubPage).Replace("3.0.0.1", Version), out url, new int[1]))
            {
                string[] found = CheckNow(url);
                Assert.Equal("Synotia Monitor " + Version + " is up to date.", found[0]);
                Assert.Equal("", found[1]);
            }
        }

        [Fact]
        public void CheckForUpdatesReportsAnUnreachablePage()
        {
            // A free port with nothing listening makes the request fail.
            string[] found = CheckNow("http://127.0.0.1:" + FreePort() + "/");
            Assert.StartsWith("The check failed: ", found[0]);
        }

        [Fact]
        public void AutomaticCheckIsStoredAndRunsAtStart()
        {
            string url;
            int[] hits = new int[1];
            using (Serve(File.ReadAllText(StubPage).Replace("3.0.0.1", Version), out url, hits))
            {
                // Ticking Automatic during the check stores the choice in the update settings
                // file.
                CheckNow(url, f => Ui.Find<CheckBox>(f, "cbAutomatic").Checked = true);
                Assert.True(new UpdateSettingsFile().AutomaticUpdateEnabled);
                // The counter is reset so only requests made at the new window's start count;
                // exactly one is expected.
                hits[0] = 0;

                var form = new Level0Form(new Session());
                form.Show();
                Assert.True(Ui.WaitUntil(() => hits[0] == 1));
                CloseAll(form);
            }
        }

        [Fact]
        public void FileExitClosesTheWindowAndStopsThePortScan()
        {
            var form = OpenMain(new Session());
            // laserList is a private field of the form; its scanningPorts flag shows the scan
            // running before Exit and stopped after.
            var laserList = F<object>(form, "laserList");
            Assert.True(Ui.WaitUntil(() => F<bool>(laserList, "scanningPorts")));

            Menu(form, "exitToolStripMenuItem");

            Assert.True(Ui.WaitUntil(() => form.IsDisposed));
            Assert.False(F<bool>(laserList, "scanningPorts"));
        }

        [Fact]
        public void UnhandledExceptionIsLoggedShownForTenSecondsThenTheProgramExits()
        {
            string title = null;
            // An extra window is opened to check that the handler ends the whole program and
            // closes it too.
            var other = new Form();
            other.Show();
            // Records the message dialog's title and reports it as handled.
            Answer(f =>
            {
                if (!(f is MessageDialogue)) return false;
                title = f.Text;
                return true;
            });
            var watch = Stopwatch.StartNew();
            // MyHandler is private, so it is called by reflection with the exception and the
            // terminating flag set.
            typeof(Level0Form).Assembly.GetType("belvoRix.Program").GetMethod("MyHandler", Hidden)
                .Invoke(null, new object[] { null, new UnhandledExceptionEventArgs(new InvalidOperationException("menu test failure"), true) });

            // The call returns only after the dialog has been shown for its ten seconds, allowed
            // here between 9.5 and 20 s; the exception text must also be in the log file.
            Assert.InRange(watch.ElapsedMilliseconds, 9500, 20000);
            Assert.Equal("Unhandled exception!", title);
            Assert.Contains("menu test failure", File.ReadAllText(CustomPrints.LogFileName));
            Assert.True(Ui.WaitUntil(() => other.IsDisposed));
        }
    }
}
