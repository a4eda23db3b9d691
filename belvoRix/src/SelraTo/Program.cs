using System;
using System.Windows.Forms;

namespace SelraTo
{
    static class Program
    {
        /// <summary>
        /// The SelraTo program: its main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
