using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests.Support
{
    /// <summary>
    /// Drives the programs' windows as a user would: their private controls, key presses and
    /// clicks, and the modal windows (Mono's message box and file dialogs) they open.
    /// </summary>
    public static class FormDriver
    {
        /// <summary>The field name of o (declared in its class or a base class, private or not).</summary>
        public static T F<T>(object o, string name)
        {
            for (var t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null)
                    return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        public static void Raise(Control c, string method, EventArgs e) =>
            c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });

        /// <summary>Types the text into the box and presses Enter.</summary>
        public static void Enter(TextBox tb, string text)
        {
            tb.Text = text;
            Raise(tb, "OnKeyPress", new KeyPressEventArgs('\r'));
            Ui.Pump(200);
        }

        /// <summary>A user's click on a check box: it toggles, then Click is raised.</summary>
        public static void Click(CheckBox cb) => Raise(cb, "OnClick", EventArgs.Empty);

        /// <summary>Clicks the button named name below root.</summary>
        public static void Click(Control root, string name) => Ui.Find<Button>(root, name).PerformClick();

        /// <summary>Raises MouseClick (left button) on the control.</summary>
        public static void MouseClick(Control c) => Raise(c, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));

        /// <summary>Runs act on the next modal window whose type is named typeName, once it shows.</summary>
        public static void OnDialog(string typeName, Action<Form> act)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == typeName && x.Visible);
                if (f == null) return;
                timer.Stop();
                timer.Dispose();
                act(f);
            };
            timer.Start();
        }

        /// <summary>Closes the next message box and returns its text through the result.</summary>
        public static Func<string> OnMessageBox()
        {
            string text = null;
            OnDialog("MessageBoxForm", f => { text = F<string>(f, "msgbox_text"); f.Close(); });
            return () => text;
        }

        /// <summary>Enters the path in the next file dialog (Mono's) and accepts it.</summary>
        public static void OnFileDialog(string path) => OnDialog("DialogForm", f => FileDialog(f, path));

        static void FileDialog(Form f, string path)
        {
            // Mono's dialog opens in the last folder it used, else the desktop folder, and refuses
            // to save while that folder does not exist (as on a new machine).
            System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            var dialog = F<CommonDialog>(f, "owner");
            F<ComboBox>(dialog, "fileNameComboBox").Text = path;
            F<Button>(dialog, "openSaveButton").PerformClick();
        }

        /// <summary>
        /// From a UI timer, closes the message boxes that open from now on with OK (noting their
        /// text in seen), answers the next file dialog with path and the next login dialog with
        /// password, so that a modal window cannot block a test. Stop or dispose the timer after.
        /// </summary>
        public static Timer AnswerModals(List<string> seen, string path = null, string password = null)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToArray())
                {
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        seen.Add(F<string>(f, "msgbox_text"));
                        Ui.All<Button>(f).OrderBy(b => b.Text != "OK").First().PerformClick();
                    }
                    else if (path != null && f.GetType().Name == "DialogForm")
                    {
                        FileDialog(f, path);
                        path = null;
                    }
                    else if (password != null && f.GetType().Name == "LogInDlg")
                    {
                        Ui.Find<TextBox>(f, "tbPassword").Text = password;
                        Click(f, "btnOk");
                        password = null;
                    }
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Answers the modal windows that open next, one step each, from a UI timer; a step
        /// returns true once it is done with its window.
        /// </summary>
        public static void Answer(params Func<Form, bool>[] steps)
        {
            int next = 0;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (next < steps.Length && f.Visible && f.Modal && steps[next](f)) next++;
                if (next == steps.Length) timer.Stop();
            };
            timer.Start();
        }

        public static bool Press(Form f, string button)
        {
            Ui.All<Button>(f).First(b => b.Text == button).PerformClick();
            return true;
        }

        /// <summary>A step that notes the message box's text in seen and presses the button.</summary>
        public static Func<Form, bool> Box(List<string> seen, string button = "OK") => f =>
        {
            if (f.GetType().Name != "MessageBoxForm") return false;
            seen.Add(F<string>(f, "msgbox_text"));
            return Press(f, button);
        };

        /// <summary>File > Login with the password.</summary>
        public static void Login(Form form, string password)
        {
            OnDialog("LogInDlg", d =>
            {
                Ui.Find<TextBox>(d, "tbPassword").Text = password;
                Ui.Find<Button>(d, "btnOk").PerformClick();
            });
            F<ToolStripMenuItem>(form, "loginToolStripMenuItem").PerformClick();
        }

        /// <summary>Shows a new main window and sets the port in Tools > Options.</summary>
        public static T Start<T>(string port) where T : Form, new()
        {
            var form = new T();
            form.Show();
            Application.DoEvents();
            OnDialog("OptionsDlg", d =>
            {
                var dlg = (SelraTo.Gui.OptionsDlg)d;
                dlg.SerialPortName = port;
                dlg.SerialBaudRate = 115200;
                Ui.Find<Button>(d, "buttonOk").PerformClick();
            });
            F<ToolStripMenuItem>(form, "optionsToolStripMenuItem").PerformClick();
            return form;
        }

        /// <summary>Starts the program, logs in with the password (if any), connects it to the simulated laser and waits until it is filled.</summary>
        public static T Connect<T>(SimLaser sim, string password = null) where T : Form, new()
        {
            var form = Start<T>(sim.Port);
            if (password != null)
                Login(form, password);
            F<ToolStripMenuItem>(form, "connectToolStripMenuItem").PerformClick();
            Xunit.Assert.True(Ui.WaitUntil(() => F<NumericUpDown>(form, "nudTec2SetTemp").Value == 30
                                                 && F<TextBox>(form, "tbTec3Temp").Text == "35.00"));
            return form;
        }

        /// <summary>Opens a tool window from its menu item and returns it (not one that an earlier test left open).</summary>
        public static T Open<T>(Form form, string menu) where T : Form =>
            Ui.Opened<T>(() => F<ToolStripMenuItem>(form, menu).PerformClick());
    }
}
