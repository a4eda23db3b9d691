using System;
using System.Windows.Forms;

namespace JalbeVex.Gui
{
    static class Program
    {
        /// <summary>
        /// The JalbeVex program: its main window for the 06-81 laser.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm0681());
        }
    }
}
