/*
 * Tracks a login flag that notifies subscribers, reads embedded resources and identifies a
 * connected laser over serial. Both connect methods open a SerialHandler and ask the firmware
 * version with a blocking request. On a matching reply they wrap the handler in the laser class
 * for that version. When the reply is missing or unmatched they close the port and return null.
 */
using System;
using System.IO;
using System.Reflection;
using SelraTo.Laser;

namespace SelraTo
{
    public class LoggedIn : EventArgs
    {
        private bool loggedIn;
        public LoggedIn(bool loggedin)
        {
            this.loggedIn = loggedin;
        }

        public bool Logged
        {
            get { return loggedIn; }
            set { loggedIn = value; }
        }
    }

    public class SelraTo
    {
        private bool _loggedIn;
        public event EventHandler<LoggedIn> LoggedInEvent;
        
        private readonly string getFirmwareVersion = "gfv?";

        public bool LoggedIn
        {
            get { return _loggedIn; }
            // Raises LoggedInEvent on every set, even when the value is unchanged, with null as
            // sender.
            set 
            {
                _loggedIn = value; 
                if (LoggedInEvent != null)
                    LoggedInEvent(null, new LoggedIn(_loggedIn));
            }
        }

        //------------------------------------------------------------------------------
        public Stream GetEmbeddedFile(string Name)
        {
            // GetManifestResourceStream returns null when no resource has this name.
            return Assembly.GetExecutingAssembly().GetManifestResourceStream(Name);
        }

        public LaserCommon ConnectLaser(string portName, int baudRate)
        {
            var serialHandler = new SerialHandler();
            var portOpen=serialHandler.OpenSerialPort(portName, baudRate);
            if (portOpen)
            {
                string ver = serialHandler.SendCommandAndWaitForResponse(getFirmwareVersion);

                int genNum=0;
                if (ver != string.Empty)
                {
                    // Only the first character is parsed, and a non-digit leaves genNum at 0. A
                    // reply starting "5" gives Gen5Laser; "3" or a non-digit gives Gen4Laser; "6"
                    // closes the port and returns null.
                    int.TryParse(ver[0].ToString(),out genNum);
                }
                else
                {
                    // No response from laser, so close port
                    serialHandler.CloseSerialPort();
                    return null;
                }
                
                if (genNum<=4)
                    return new Gen4Laser(serialHandler);
                if (genNum==5)
                    return new Gen5Laser(serialHandler);
                
                serialHandler.CloseSerialPort();
                return null;
            }
            return null;
        }

        /// <summary>
        /// Opens the port and asks the firmware version as ConnectLaser does; a generation 6 reply
        /// gives the 06-81 laser (3 TECs). Returns null otherwise, with the port closed.
        /// </summary>
        public LaserCommon ConnectLaser0681(string portName, int baudRate)
        {
            var serialHandler = new SerialHandler();
            if (!serialHandler.OpenSerialPort(portName, baudRate))
                return null;

            string ver = serialHandler.SendCommandAndWaitForResponse(getFirmwareVersion);
            // An empty reply does not start with "6", so a timeout also ends here with the port
            // closed.
            if (ver.StartsWith("6"))
                return new Gen06_81Laser(serialHandler);

            serialHandler.CloseSerialPort();
            return null;
        }
    }
}
