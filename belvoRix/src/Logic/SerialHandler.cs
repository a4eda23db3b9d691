using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Timers;
using System.Threading;
using System.Collections.Generic;

namespace belvoRix.Logic
{
    /// <summary>
    /// Sends one command at a time; the next queued command goes out only after a "\r\n"-terminated
    /// reply or a timeout.
    /// </summary>
    public class SerialHandler
    {
        const string cmdSep = "\r\n";
        SerialPort serialPort = null;

        public event EventHandler<SerialEvent> ResponseReceived;   // command response event handler
        public event EventHandler<SerialPortClosed> SerialPortClosed;

        object _serialLock = new object ();
        /// <summary>
        /// Reply timeout in milliseconds, used both by the timer and as the default wait.
        /// </summary>
        private int timeoutInterval = 2000;

        public SerialHandler ()
        {
            // create new linked list to push and pop commands
            _sendQ = new LinkedList<CommandResponse> ();
            _sendQLock = new object ();

            // create new serial port
            serialPort = new SerialPort ();

            // timer to detect if com port is still present
            timerComm = new System.Timers.Timer ();
            timerComm.Interval = timeoutInterval;
            timerComm.Elapsed += new System.Timers.ElapsedEventHandler (timerComm_Tick);
            timerComm.Stop ();

        }   

        public void Dispose ()
        {
            lock (_serialLock)
            {
                if (serialPort != null)
                    serialPort.Dispose ();
            }
        }

        public int QueueSize { get { lock (_serialLock) return _sendQ.Count; } }

        public bool IsSerialPortOpen { get { lock (_serialLock)  return serialPort.IsOpen; } }

        public string PortName { get { lock (_serialLock) return serialPort.PortName; } }

        /// <summary>Changes the speed of the open port, once the device on it has changed its own.</summary>
        public int BaudRate { set { lock (_serialLock) serialPort.BaudRate = value; } }

        public bool CloseSerialPort ()
        {
            try
            {
                lock (_serialLock)
                {
                    // The timer stops first so a late tick cannot signal a command that has
                    // already been cleared.
                    timerComm.Stop ();
                    _sendQ.Clear ();                                     // remove all commands
                
                    if (serialPort.IsOpen)                               // is port still open ?
                    {
                        serialPort.DiscardInBuffer ();
                        serialPort.DataReceived -= SerialPort_DataReceived; // remove handler
                    }
                    else
                        return true;
                }
                // Short pause outside the lock so a DataReceived callback still running can finish
                // before Close.
                Thread.Sleep (100);

                lock (_serialLock)
                {
                    if (serialPort.IsOpen)                               // is port still open ?
                        serialPort.Close ();                             // close it
                }
            }

            catch
            {
                return false;
            }
            return true;
        }

        public bool OpenSerialPort (String serialPortName, int serialBaudRate)
        {
            try
            {
                lock (_serialLock)
                {
                    if (serialPort.IsOpen)
                        return true;

                    // Drops any partial reply left over from an earlier session.
                    _response = "";

                    // set up serial port
                    serialPort.NewLine = "\r";
                    serialPort.PortName = serialPortName;
                    serialPort.BaudRate = serialBaudRate;

                    serialPort.Open ();
                    serialPort.DiscardInBuffer ();
                    serialPort.DataReceived += SerialPort_DataReceived;

                    // The mode-select string is sent before the flag is set; the first data event
                    // after this is read and discarded.
                    SendString("1"); // select mode

                    _modeSelectCommandSent = true;
                    // Started once the flag is set, so the reply to "1" cannot be taken for a command's.
                    StartMonoDataReceived(serialPort);
                }
            }

            catch (UnauthorizedAccessException)
            {
                CustomPrints.OutputLogging("SerialHandler: 'UnauthorizedAccessException'!", null);
                return false;
            }

            catch
            {
                return false;
            }

            Thread.Sleep (20);

            return true;
        }

        private bool SendString (string str)
        {
            try
            {
                // Stale input is dropped so the reply can only belong to this command.
                serialPort.DiscardInBuffer ();
                serialPort.WriteLine (str);                 // send the command

                // Each send restarts the timeout window.
                timerComm.Start ();
                timerComm.Interval = timeoutInterval;
            }

            catch
            {
                SerialPortClosed?.Invoke(null, new SerialPortClosed(serialPort.PortName));

                return false;
            }

            return true;
        }

        public bool SendCommandPrioritized (CommandResponse cmd)
        {
            lock (_serialLock)
            {
                if (cmd.Sendstring.Length == 0)
                    return false;

                if (serialPort.IsOpen == false)
                    return false;

                // The head of the queue is already on the wire, so a prioritized command goes
                // second rather than first.
                if (_sendQ.Count > 0) // allow high prio cmd to be executed next 
                    _sendQ.AddAfter (_sendQ.First, cmd);
                else
                {
                    // An empty queue means nothing is in flight, so the command is sent now.
                    _sendQ.AddFirst (cmd);
                    SendString (cmd.Sendstring);
                }
            }
            return true;
        }

        public bool SendCommand (CommandResponse cmd)
        {
            lock (_serialLock)
            {
                if (cmd.Sendstring.Length == 0)
                    return false;

                if (IsSerialPortOpen == false)
                    return false;

                _sendQ.AddLast (cmd);
                // Only a command that becomes the sole entry is sent; otherwise it waits for the
                // reply path to send it.
                if (_sendQ.Count == 1)
                    SendString (cmd.Sendstring);
            }
            return true;
        }

        /// <summary>
        /// Mono never raises SerialPort.DataReceived: there a reader thread raises it whenever
        /// BytesToRead > 0, so the handlers subscribed to it run as on .NET. The reader ends when the
        /// port is closed or opened again (which starts a new reader).
        /// </summary>
        static void StartMonoDataReceived(SerialPort port)
        {
            if (Type.GetType("Mono.Runtime") == null)
                return;
            var raise = (Action<SerialDataReceivedEventArgs>)Delegate.CreateDelegate(typeof(Action<SerialDataReceivedEventArgs>), port, "OnDataReceived");
            System.IO.Stream stream = port.BaseStream;
            new Thread(() =>
            {
                while (true)
                {
                    int bytes;
                    try { bytes = port.IsOpen && port.BaseStream == stream ? port.BytesToRead : -1; }
                    catch (Exception) { bytes = -1; }
                    if (bytes < 0)
                        return;
                    // A handler that throws (e.g. a closed window's BeginInvoke, which Mono refuses)
                    // is logged, so the port keeps being read.
                    if (bytes > 0)
                        try { raise(null); } catch (Exception ex) { CustomPrints.OutputLogging(ex.ToString(), null); }
                    Thread.Sleep(5);
                }
            }) { IsBackground = true }.Start();
        }

        private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // This is the reply to the mode select and carries no queued command.
            if (_modeSelectCommandSent)
            {
                serialPort.ReadExisting();
                if (_sendQ.Count == 0)      // a queued command owns the timer
                    timerComm.Stop ();
                _modeSelectCommandSent = false;
                return;
            }

            CommandResponse cmd = null;          // use command object to signal response to caller
            string _datastr = string.Empty;


            lock (_serialLock)
            {

                if (serialPort.IsOpen == false)
                    return;

                try
                {
                    _datastr = serialPort.ReadExisting ();

                }

                catch
                {
                    return;
                }

                _response = _response + _datastr;

                // Data builds up across events until "\r\n" appears; anything after the separator
                // is discarded.
                int n = _response.IndexOf (cmdSep);
                if (n >= 0)                         // response ready ? 
                {
                    string thisResponse = _response.Substring (0, n);

                    _response = "";                // reset response for next cmd.
                    serialPort.DiscardInBuffer ();
                    thisResponse = thisResponse.Trim ();

                    if (_sendQ.Count > 0)          // send next queue object after receiving response
                    {
                        // The reply is matched to the queue head, the command in flight.
                        cmd = _sendQ.First.Value;
                        _sendQ.RemoveFirst ();
                        cmd.Resp = thisResponse;    // response received
                        timerComm.Stop ();         // stop communication timer
                    }
                    if (_sendQ.Count > 0)         // still commands waiting ?
                        SendString (_sendQ.First.Value.Sendstring); // send the next command in the queue
                }
            }
            // leave lock region

            // signal response event to calling thread if 
            if (cmd != null)
            {
                // Invoked outside the lock so handlers can call back into this class without
                // deadlocking.
                ResponseReceived?.Invoke(null, new SerialEvent(cmd));
                cmd.SignalResponse ();
            }
        }

        private void timerComm_Tick (object sender, EventArgs e)
        {
            lock (_serialLock)
            {
                // A timeout wakes the waiter without setting a reply, so it sees an empty result;
                // the command is dropped and the next one in the queue is sent.
                if (_sendQ.Count > 0)
                {
                    _sendQ.First.Value.SignalResponse ();
                    _sendQ.RemoveFirst ();
                }

                timerComm.Stop ();                  // disable timer
                if (_sendQ.Count > 0)
                    SendString (_sendQ.First.Value.Sendstring);
            }

            SerialPortClosed?.Invoke(null, new SerialPortClosed(serialPort.PortName));
        }

        // called within worker threads to wait for responses from device
        public string SendCommandAndWaitForResponse (string cmd)
        {
            return SendCommandAndWaitForResponse (cmd, timeoutInterval);
        }

        /// <summary>
        /// t is not used; the wait uses whatever timeout CommandResponse applies.
        /// </summary>
        public string SendCommandAndWaitForResponse (string cmd, double t)
        {
            // Semaphore with a maximum of 1, released once per reply or timeout.
            Semaphore _signal = new Semaphore (0, 1); // to be received from serialport's thread
            CommandResponse cmdResp = new CommandResponse (cmd, _signal);

            // Up to 3 attempts; after a failed or empty reply the command is taken out of the
            // queue before being sent again.
            for (int i = 0; i < 3; i++)
            {
                if (SendCommandPrioritized (cmdResp))
                {
                    string res = cmdResp.WaitForResponse ();
                    if (!string.IsNullOrEmpty (res))
                        return res.TrimEnd ('\r', '\n');
                }

                lock (_serialLock)
                {
                    // When it was the command on the wire, the next one in the queue is sent.
                    bool sent = _sendQ.Count > 0 && _sendQ.First.Value == cmdResp;
                    _sendQ.Remove (cmdResp);
                    if (sent && _sendQ.Count > 0)
                        SendString (_sendQ.First.Value.Sendstring);
                }
            }
            // An empty string means every attempt failed.
            return "";

        }

        private object _sendQLock;
        bool _modeSelectCommandSent = false;
        LinkedList<CommandResponse> _sendQ; // containing command and optional data
        string _response;
        System.Timers.Timer timerComm; // periodic timer

        /// <summary>
        /// Queues a command behind those already waiting (the Lysa model's name for SendCommand).
        /// </summary>
        public bool AddToCommandQueue(CommandResponse command)
        {
            return SendCommand(command);
        }

        /// <summary>
        /// Sends a command string ahead of the queue and waits for its reply ("" when none came).
        /// </summary>
        public string SendRawCommand(string commandString)
        {
            return SendCommandAndWaitForResponse(commandString);
        }

        /// <summary>
        /// Drops the queued commands that were not sent yet; the one on the wire keeps its reply.
        /// </summary>
        public void ClearSendQueue()
        {
            lock (_serialLock)
            {
                while (_sendQ.Count > 1)
                    _sendQ.RemoveLast();
            }
        }

        /// <summary>
        /// Set by the laser on this port: tells whether it is reading its stored settings out.
        /// </summary>
        public Func<bool> IsFetchingStorageFromDevice { get; set; }

    }


}
