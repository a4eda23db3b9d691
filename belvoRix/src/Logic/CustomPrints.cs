/*
 * Writes timestamped lines to a trace log file that is opened on demand and replaced once it is
 * over twelve hours old. handleListener(true) must come first, because it installs the file
 * listener and switches on OutputLogging, which drops everything until then. handleListener(false)
 * writes an end marker, disposes the listener and switches logging off again. Warning writes
 * regardless of that switch, to whatever Trace listeners are present.
 */
using System;
using System.Diagnostics;
using belvoRix.Logic.Lasers;

namespace belvoRix.Logic
{
    static class CustomPrints
    {
        public static string LogFileName { get => logFileName; private set => logFileName = value;  }

        private static bool BotherPrint = false;
        private static DateTime LogStarted;
        private static string logFileName = string.Empty;
        private static TextWriterTraceListener ActiveListener;

        public static void OutputLogging(string toWrite, Laser laser = null)
        {
            if (BotherPrint)
            {
                // Lines for a laser with a non-empty serial number get an extra "S/N:" column
                // padded to 15 characters, so entries line up; otherwise the plain timestamp
                // format is used.
                if (laser != null && toWrite != null && !string.IsNullOrEmpty(laser.SerialNumber))
                {
                    Trace.WriteLine(DateTime.Now.ToString("s") + " ; " + ("S/N: " + laser.SerialNumber).PadRight(15) + " ; " + toWrite);
                    Trace.Flush();
                }
                else if (toWrite != null)
                {
                    writeStringFormat(toWrite);
                }
                else
                {
                    writeStringFormat("Error: Trying to print null.");
                }

                // The age check runs after the write, so the line that crosses the limit still
                // goes to the old file.
                checkTime();
            }
        }

        public static void Warning(string message)
        {
            Trace.WriteLine(DateTime.Now.ToString("s") + " WARNING: " + message);
            Trace.Flush();
        }

        public static void handleListener(bool loggedIn)
        {
            if (loggedIn)
            {
                AddListener();
                writeStringFormat("***** TRACE STARTED *****");
            }
            else
            {
                writeStringFormat("***** TRACE ENDED *****");
                RemoveListener();
            }
        }

        private static void writeStringFormat(string toWrite)
        {
            Trace.WriteLine(DateTime.Now.ToString("s") + " " + toWrite);
            Trace.Flush();
        }

        private static void checkTime()
        {
            if ((DateTime.Now - LogStarted).TotalHours > 12)
            {

                writeStringFormat("***** Log file MAX age has been reached, opening new log file *****");
                RemoveListener();
                AddListener();
            }
        }

        private static void AddListener()
        {
            BotherPrint = true;
            LogStarted = DateTime.Now;
            // Colons and dashes are replaced because colons are not allowed in Windows file names,
            // e.g. 2020-01-02T03:04:05 becomes selraTo.2020_01_02T03_04_05.log.
            LogFileName = ("selraTo." + LogStarted.ToString("s") + ".log").ToString().Replace("-", "_").Replace(":", "_");
            ActiveListener = new TextWriterTraceListener(LogFileName, "myListener");
            // Clearing removes every other listener, including the default one, so while logging
            // is on, trace output goes only to this file.
            Trace.Listeners.Clear();
            Trace.Listeners.Add(ActiveListener);
        }

        private static void RemoveListener()
        {
            Trace.Listeners.Remove("myListener");
            if (ActiveListener != null)
            {
                ActiveListener.Dispose();
            }

            BotherPrint = false;
        }
    }
}
