using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests.Support
{
    /// <summary>
    /// Drives the SelraTo and JalbeVex main windows as a user would: their private controls, key
    /// presses and clicks, and the modal windows (Mono's message box and file dialogs) they open.
    /// </summary>
    public static class FormDriver
    {
        /// <summary>The private field name of o (declared in its class or a base class).</summary>
        public static T F<T>(object o, string name)
        {
            for (var t = o.GetType(); ; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (f != null)
                    return (T)f.GetValue(o);
            }
        }

        public static void Raise(Control c, string method, EventArgs e) =>
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });

        /// <summary>Types the text into the box and presses Enter.</summary>
        public static void Enter(TextBox tb, string text)
        {
            tb.Text = text;
            Raise(tb, "OnKeyPress", new KeyPressEventArgs('\r'));
        }

        /// <summary>A user's click on a check box: it toggles, then Click is raised.</summary>
        public static void Click(CheckBox cb) => Raise(cb, "OnClick", EventArgs.Empty);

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
        public static void OnFileDialog(string path)
        {
            OnDialog("DialogForm", f =>
            {
                var dialog = F<CommonDialog>(f, "owner");
                F<ComboBox>(dialog, "fileNameComboBox").Text = path;
                F<Button>(dialog, "openSaveButton").PerformClick();
            });
        }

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

        /// <summary>Opens a tool window from its menu item and returns it (not one that an earlier test left open).</summary>
        public static T Open<T>(Form form, string menu) where T : Form
        {
            var shown = Application.OpenForms.OfType<T>().Where(f => f.Visible).ToList();
            F<ToolStripMenuItem>(form, menu).PerformClick();
            Application.DoEvents();
            return Application.OpenForms.OfType<T>().Single(f => f.Visible && !shown.Contains(f));
        }
    }
}
