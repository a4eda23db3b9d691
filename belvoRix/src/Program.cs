/*
 * Starts the Windows Forms application with Level0Form and the session from Registry.Instance,
 * after hooking a handler for exceptions that nothing catches.
 */
using System;
using System.Windows.Forms;

using belvoRix;
using belvoRix.Logic;
using belvoRix.Infrastructure;

namespace belvoRix
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            AppDomain currentDomain = AppDomain.CurrentDomain;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            currentDomain.UnhandledException += new UnhandledExceptionEventHandler(MyHandler);
            Application.Run(new Level0Form(Registry.Instance.Session));
        }

        static void MyHandler(object sender, UnhandledExceptionEventArgs args)
        {
            try
            {
                Exception e = (Exception)args.ExceptionObject;
                // Logging is switched on only around this one entry, so the exception goes into a
                // newly opened log file whose name the dialog then shows.
                CustomPrints.handleListener(true);
                CustomPrints.OutputLogging(e.ToString());
                CustomPrints.handleListener(false);
                MessageDialogue msg = new MessageDialogue("Unhandled exception!", "A unhandled exception has occured and the application is forced to shut down to avoid undefined behaviour. A log file was created.\n\n " + CustomPrints.LogFileName, System.Drawing.SystemIcons.Error, 10000);
                msg.ShowDialog();
            }
            finally
            {
                // Exit is in finally, so the application is told to close even if the logging or
                // the dialog throws.
                Application.Exit();
            }
        }
    }
}
