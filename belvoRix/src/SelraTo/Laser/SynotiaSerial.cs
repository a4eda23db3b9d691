/*
 * Runs a one-command-at-a-time request/response exchange over a serial port. SendCommand queues
 * commands and puts only the queue head on the wire. Received text is buffered and split at
 * "\r\n", and each complete line becomes the head's reply, which is dequeued, reported through
 * ResponseReceived and followed by sending the next command. A 200 ms timer resends the head when
 * no reply arrives within about five seconds. SendCommandAndWaitForResponse bypasses the queue by
 * swapping the DataReceived handler for a blocking read; _serialLock guards the port and
 * _sendQLock the queue.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Timers;

namespace SelraTo.Laser
{
    /// <summary>
    /// Carries a finished command whose Resp holds the reply line.
    /// </summary>
    public class SerialEvent : EventArgs
    {
        private CommandResponse reponse;
        public SerialEvent(CommandResponse resp)
        {
            reponse = resp;
        }

        public CommandResponse Response
        {
            get { return reponse; }
        }
    }


    public class SerialHandler
    {
        public event EventHandler<SerialEvent> ResponseReceived;
        readonly SerialPort serialPort;
        readonly object _sendQLock;
        readonly object _serialLock;

        private readonly Queue<CommandResponse> _sendQ;
        private int _cmdRespTimeout;
        private int _resends;
        private string _response;
        

        private readonly System.Timers.Timer timerComm;
        /// <summary>
        /// Counts 200 ms ticks since the last write; only SendString resets it, so a resend also
        /// restarts the wait.
        /// </summary>
        private int _ticksSinceLastResponse;

        public SerialHandler()
        {
            _sendQ = new Queue<CommandResponse>();
            _sendQLock = new object();
            serialPort = new SerialPort();
            serialPort.DataReceived += new SerialDataReceivedEventHandler(SerialPort_DataReceived);
            _serialLock = new object();
            timerComm = new System.Timers.Timer();
            timerComm.Interval = 200;
            timerComm.Elapsed += new ElapsedEventHandler(timerComm_Tick);
        }

        public bool IsSerialPortOpen
        {
            get
            {
                lock (_serialLock)
                {
                    return serialPort.IsOpen;
                }
            }
        }

        public int Resends
        {
            get { return _resends; }
        }

        /// <summary>
        /// Stops the resend timer and empties the queue before closing, so nothing is resent or
        /// sent next. Returns false if closing throws, and the timeout is zeroed either way.
        /// </summary>
        public bool CloseSerialPort()
        {
            try
            {
                timerComm.Enabled = false;
                lock (_sendQLock)
                {
                    _sendQ.Clear();
                }
                System.Threading.Thread.Sleep(500);
                lock (_serialLock)
                {
                    serialPort.Close();
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                    _cmdRespTimeout = 0;
            }
            return true;
        }
        

        public bool OpenSerialPort(string serialPortName, int serialBaudRate)
        {
            try
            {
                _response = "";
                lock (_serialLock)
                {
                    serialPort.NewLine = "\r";
                    serialPort.PortName = serialPortName;
                    serialPort.BaudRate = serialBaudRate;
                    serialPort.Open();
                    serialPort.DiscardInBuffer();
                    StartMonoDataReceived(serialPort);
                }
                _cmdRespTimeout = 0;
                _resends = 0;
                timerComm.Enabled = true;
            }
            catch
            {
                return false;
            }
            return true;
        }

        private void SendString(string str)
        {
            try
            {
                _ticksSinceLastResponse = 0;
                // 5000 / 200 gives 25 ticks, so the head is resent once more than 25 ticks, about
                // 5.2 s, pass without a reply.
                _cmdRespTimeout = 5000 / (int)timerComm.Interval;
                lock (_serialLock)
                {
                    serialPort.DiscardInBuffer();
                    serialPort.WriteLine(str);
                }
            }
            catch
            {
                // A failed write closes the port, which also clears the queue.
                CloseSerialPort();
            }
        }


        /// <summary>
        /// Does nothing if the port is closed. A command is written at once only when it becomes
        /// the sole queue entry; otherwise it waits until the replies before it have arrived.
        /// </summary>
        public void SendCommand(CommandResponse cmd)
        {
            lock(_serialLock)
            {
                if (!serialPort.IsOpen)
                    return;
            }

            lock(_sendQLock)
            {
                _sendQ.Enqueue(cmd);
            
                if (_sendQ.Count == 1)
                {
                    SendString(cmd.Sendstring);
                }
            }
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
            new System.Threading.Thread(() =>
            {
                while (true)
                {
                    int bytes;
                    // The reader stops when the port is closed, when BaseStream has changed
                    // because the port was reopened, or when reading the count throws.
                    try { bytes = port.IsOpen && port.BaseStream == stream ? port.BytesToRead : -1; }
                    catch (Exception) { bytes = -1; }
                    if (bytes < 0)
                        return;
                    if (bytes > 0)
                        raise(null);
                    System.Threading.Thread.Sleep(5);
                }
            }) { IsBackground = true }.Start();
        }

        private void  SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            string rec = string.Empty;
            lock (_serialLock)
            {
                if (!serialPort.IsOpen)
                    return;
 
                rec = serialPort.ReadExisting();
            }

            int idx = rec.IndexOfAny(new char[] { '\r', '\n' });
            
            // Text after the last "\r\n" stays in _response for the next event: with "OK\r\nTE"
            // buffered, "OK" is handled and "TE" is kept.
            _response += rec;
            while ((idx = _response.IndexOf("\r\n")) >= 0)
            {
                string txtrec = _response.Substring(0, idx);
                if (_response.Length > txtrec.Length + 2)
                    _response = _response.Substring(idx + 2);
                else
                    _response = "";
                
                txtrec = txtrec.Trim();
                
                // Lines that arrive while the queue is empty are discarded. The count is checked
                // again under the lock because CloseSerialPort may clear the queue from another
                // thread in between.
                if ((rec.Length > 0) && (_sendQ.Count > 0))
                {
                    // A reply disables the timeout until SendString arms it again for the next
                    // command, and it resets the resend count.
                    _cmdRespTimeout = 0;
                    _resends = 0;
                    // Store the response and notify that it has arrived
                    lock (_sendQLock)
                    {
                        if (_sendQ.Count == 0)
                            continue;
                        _sendQ.Peek().Resp = txtrec;
                        CommandResponse done = _sendQ.Dequeue();
                        // sendNext is taken before the event is raised. If a handler queues a
                        // command into the now empty queue, SendCommand has already written it,
                        // and this flag keeps it from being written twice. The lock is re-entrant,
                        // so handlers on this thread can call SendCommand.
                        bool sendNext = _sendQ.Count > 0;
                        if (ResponseReceived!=null)
                            ResponseReceived(null, new SerialEvent(done));

                        if (sendNext && _sendQ.Count > 0)
                            SendString(_sendQ.Peek().Sendstring);
                    }
                }
            }
        }

        private void Synchronous_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (!serialPort.IsOpen)
                return;
            // Keeps only the first chunk read, and the waiting loop stops as soon as it is
            // non-empty, so the returned reply can be partial.
            synchronousResponse = serialPort.ReadExisting();
        }


        private void timerComm_Tick(Object myObject, EventArgs myEventArgs)
        {
            // Elapsed can still fire after Enabled is cleared, so the flag is checked here.
            if (!timerComm.Enabled)
                return;


            _ticksSinceLastResponse++;
            // A zero timeout means no reply is awaited, as after open, after close or after a
            // reply.
            if ((_cmdRespTimeout > 0) && (_ticksSinceLastResponse > _cmdRespTimeout))
            {
                lock(_sendQLock)
                {
                    if (_sendQ.Count > 0)
                    {
                        SendString(_sendQ.Peek().Sendstring);
                        _resends++;
                    }
                }
            }
        }

        private bool timeout;
        private void SynchronSendReceiveTimeout(object sender, EventArgs e)
        {
            timeout = true;
        }

        private String synchronousResponse = "";
        /// <summary>
        /// Writes cmd directly, not through the queue, and polls every 10 ms until some text
        /// arrives or 5 s pass; returns an empty string on timeout. Handlers are removed with new
        /// delegates, which match the registered ones because delegates compare by target and
        /// method.
        /// </summary>
        public string SendCommandAndWaitForResponse(string cmd)
        {
            timeout = false;
            var timer = new System.Timers.Timer();
            timer.Interval = 5000;
            timer.Elapsed += new ElapsedEventHandler(SynchronSendReceiveTimeout);
            serialPort.DataReceived -= new SerialDataReceivedEventHandler(SerialPort_DataReceived);
            serialPort.DataReceived += new SerialDataReceivedEventHandler(Synchronous_DataReceived);
            synchronousResponse = string.Empty;
            try
            {
                lock (_serialLock)
                {
                    serialPort.DiscardInBuffer();
                    serialPort.WriteLine(cmd);
                }
                timer.Start();

                while (synchronousResponse == string.Empty && !timeout)
                    System.Threading.Thread.Sleep(10);
            }
            finally
            {
                // Restored in finally so the queued exchange resumes even if the write throws.
                serialPort.DataReceived -= new SerialDataReceivedEventHandler(Synchronous_DataReceived);
                serialPort.DataReceived += new SerialDataReceivedEventHandler(SerialPort_DataReceived);
                timer.Stop();
            }
            return synchronousResponse;
        }

    }
}
