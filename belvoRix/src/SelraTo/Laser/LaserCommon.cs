/*
 * Drives a laser controller over a serial link through a SerialHandler. Public methods turn
 * requests into CommandId values, AsString builds each wire string from the table filled by
 * BuildDictionary, and the handler sends it. Each reply comes back through ResponseReceived into
 * ProcessResponse, which dispatches on the CommandId carried with it. The parsed values go into
 * fields guarded by _valueLock or into Tec objects guarded by _tecs.SyncRoot, and then
 * LaserUpdatedEvent is raised. A 200 ms timer started by Connect polls "ra?" and "rnev?", sends a
 * batch of queries whenever _getValues is set, and asks for operating hours about every 20 s.
 * LoadCommand and SaveCommand move settings between files and the device in that same command
 * syntax.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Timers;

namespace SelraTo.Laser
{
    /// <summary>
    /// Base class for the laser drivers. A subclass passes its TEC count to the constructor and can
    /// override the virtual senders, parsers, BuildDictionary and the tick handler. Two locks guard
    /// the state: _valueLock covers the scalar fields and _tecs.SyncRoot covers the Tec objects.
    /// The timer thread, the reply thread and UI callers can all touch these fields at the same
    /// time.
    /// </summary>
    public abstract class LaserCommon
    {
        /// <summary>
        /// Set once in the constructor. Every outgoing command passes through its SendCommand, and
        /// its ResponseReceived event is the only way replies reach this class.
        /// </summary>
        protected SerialHandler serialHandler;

        // Event called when laser state (or temperatures) changes 
        public event EventHandler<LaserUpdatedEvent> LaserUpdatedEvent;

        // Time when next GOH (get operating hours) is to be sent.
        DateTime _timeOfNextGoh;

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread. As a result, timerComm_Tick
        /// can run at the same time as UI calls and reply processing, which is why the shared
        /// fields are read and written under locks.
        /// </summary>
        protected System.Timers.Timer timerComm;

        /// <summary>
        /// Full-refresh request flag. It starts true, so the first tick after Connect sends the
        /// whole query batch. Connect, GetSetPoints, the mode setters and LoadCommand set it again,
        /// and timerComm_Tick clears it just before sending the batch.
        /// </summary>
        private bool _getValues = true;

        /// <summary>
        /// Stays -1 until a "gsn?" reply is processed. A reply that does not parse as an integer
        /// writes 0, because int.TryParse assigns its out argument even when it fails.
        /// </summary>
        private int _serialNumber = -1;
        /// <summary>
        /// These three start as "Unknown" from the constructor. After that, each holds the raw
        /// reply text of "gfv?", "gfd?" or "gfbd?" without any parsing.
        /// </summary>
        private string _firmwareVersion = string.Empty;
        private string _firmwareDate = string.Empty;
        private string _firmwareBuildDate = string.Empty;

        // TEC temperature tolerance
        protected float _tecsDeltaTemperature = 0.2f;

        // LD PID parameters.
        protected string _maxLaserCurrent = "0";
        /// <summary>
        /// Raw reply tokens from "glpid?" are stored as text, not numbers. SaveCommand can then
        /// write back exactly what the device reported, with no float round trip.
        /// </summary>
        protected string _ldKp = "0";
        protected string _ldKi = "0";

        // LD max power
        protected string _maxLaserPower = "0";

        /// <summary>
        /// Maps every CommandId to its CommandInfo, including the wire name. AsString looks entries
        /// up by id for outgoing text, while FindKey scans the names linearly to go from text back
        /// to an id.
        /// </summary>
        protected static Dictionary<CommandId, CommandInfo> _cmdDict;

        // Strings for reporting status to user interface
        readonly string[] _strTecFault;
        /// <summary>
        /// Indexed by the laser fault nibble that ParseReadAllResponse extracts. _strTecFault above
        /// is indexed the same way by a TEC fault nibble.
        /// </summary>
        readonly string[] _strLaserFault;

        /// <summary>
        /// These are the inclusive bounds checked by SetCurrent and SetWarmUpCurrent. They are
        /// protected, so a subclass can narrow or widen them before any setter runs.
        /// </summary>
        protected float currentRangeMin = 0.25f;
        protected float currentRangeMax = 6.5f;
        /// <summary>
        /// Inclusive bounds checked by SetPower and SetCalibratePower. The matching public
        /// properties read them without a lock, since this class assigns them only in their
        /// initializers.
        /// </summary>
        protected float powerRangeMin = 0;
        protected float powerRangeMax = 3000;
        /// <summary>
        /// These two flags start in constant-power mode. Field 16 of each "ra?" reply updates them
        /// as a pair, so they always hold opposite values.
        /// </summary>
        protected bool constantCurrent = false;
        protected bool constantPower = true;
        protected string _cmdName = string.Empty;
        protected string _operatingHours = string.Empty;
        /// <summary>
        /// Written from field 15 of "ra?" only when that field parses to a value from 0 to 6. The
        /// public OperatingMode setter can also overwrite it locally.
        /// </summary>
        protected OperatingMode _opMode;
        /// <summary>
        /// The array length is fixed by the constructor. Its Tec instances are never replaced, so a
        /// reference returned by GetTecs keeps seeing later updates. Reads and writes of Tec
        /// members lock _tecs.SyncRoot, not _valueLock.
        /// </summary>
        protected Tec[] _tecs;
        protected float _laserCurrentSetPoint;
        protected float _laserPowerSetPoint;
        protected float _laserCurrent;
        protected float _laserPower;
        protected float _warmUpCurrent;
        protected float _warmUpTime;
        protected float _photoDiodeVolt;
        protected float _laserDiodeVolt;
        protected float _rmsVolt;
        protected float _rmsPercent;
        protected bool _cdrh;
        protected bool _autoStart;
        protected bool _laserEnabled;
        protected bool _directInput;
        /// <summary>
        /// Raw integer from field 14 of "ra?", passed to the UI without decoding.
        /// </summary>
        protected int _ledBits;
        /// <summary>
        /// Starts true. In this class it is written nowhere after the initializer, so it changes
        /// only if a subclass assigns it.
        /// </summary>
        protected bool _tecLdCalibrated = true;
        protected float _neVolt;
        /// <summary>
        /// Holds the laser fault nibble. It is taken from the packed fault word right after the
        /// per-TEC nibbles.
        /// </summary>
        protected int _laserFault;
        protected bool _ldCalibrated;

        /// <summary>
        /// Created at the very end of the constructor. Any code that runs earlier in construction,
        /// such as a BuildDictionary override, must not take this lock or touch a property that
        /// does.
        /// </summary>
        protected object _valueLock;

        // Board temperature, reported by lasers whose read-all holds it (Gen06_81).
        protected float boardTemp;

        // The members above under the names that Gen06_81Laser uses.
        protected Tec[] tecs { get { return _tecs; } }
        protected object valueLock { get { return _valueLock; } }
        protected static Dictionary<CommandId, CommandInfo> cmdDict { get { return _cmdDict; } }
        /// <summary>
        /// These protected accessors lock _valueLock just like the public properties, so subclass
        /// code gets the same consistency when it reads these string and float values.
        /// </summary>
        protected string MaxLaserCurrent { get { lock (_valueLock) { return _maxLaserCurrent; } } }
        protected string LdKp { get { lock (_valueLock) { return _ldKp; } } }
        protected string LdKi { get { lock (_valueLock) { return _ldKi; } } }
        protected string MaxLaserPower { get { lock (_valueLock) { return _maxLaserPower; } } }
        protected float TecsDeltaTemperature { get { lock (_valueLock) { return _tecsDeltaTemperature; } } }

        /// <summary>
        /// Construction follows this order: the Tec array, the reply subscription, the timer (not
        /// yet running), the command table, the fault text tables, and finally the lock object.
        /// Nothing is sent to the device until Connect opens the port and starts the timer.
        /// </summary>
        public LaserCommon(SerialHandler sh, int nTecs)
        {
            // One Tec per nTecs. Gen4Laser and Gen5Laser pass 4, which matches the fixed field
            // positions in the ReadAll parsers.
            _tecs = new Tec[nTecs];
            for (int i = 0; i < nTecs; i++)
            {
                _tecs[i] = new Tec();
            }

            serialHandler = sh;
            // Subscribing here means replies reach ProcessResponse as soon as the handler receives
            // data, whether the command came from the timer or from a direct call.
            serialHandler.ResponseReceived += SerialPort_DataReceived;
            // The first periodic operating-hours request is not due until 20 s after construction.
            _timeOfNextGoh = DateTime.Now.AddSeconds(20);

            // A new System.Timers.Timer is created disabled and with AutoReset on. It does nothing
            // until Connect sets Enabled, and after that it keeps firing until Disconnect clears
            // Enabled.
            timerComm = new System.Timers.Timer();
            // This 200 ms interval sets the polling rate of "ra?" and "rnev?" once Connect starts
            // the timer.
            timerComm.Interval = 200;
            // Every elapsed interval calls timerComm_Tick, which is virtual, so a subclass can
            // change the polling set.
            timerComm.Elapsed += timerComm_Tick;

            _firmwareVersion = "Unknown";
            _firmwareDate = "Unknown";
            _firmwareBuildDate = "Unknown";

            // _cmdDict is static, yet it is rebuilt by every constructor call. A second
            // LaserCommon replaces the table that all instances share.
            _cmdDict = new Dictionary<CommandId, CommandInfo>();
            // BuildDictionary is virtual and runs from this base constructor. An override
            // therefore executes before the derived class's constructor body and its field
            // initializers have taken effect.
            BuildDictionary();

            // There are nine texts for TEC fault nibbles 0 to 8. GetTecFault indexes this array
            // with the value the caller passes in.
            _strTecFault = new string[9];
            _strTecFault[0] = "None";
            _strTecFault[1] = "Upper rail";
            _strTecFault[2] = "Lower rail";
            _strTecFault[3] = "No convergence";
            _strTecFault[4] = "NTC bad conn";
            _strTecFault[5] = "NTC shorted";
            _strTecFault[6] = "Over-current";
            _strTecFault[7] = "Under-voltage";
            _strTecFault[8] = "Over-temp";

            // There are five texts for laser fault nibbles 0 to 4, read by GetLaserFault.
            _strLaserFault = new string[5];
            _strLaserFault[0] = "None";
            _strLaserFault[1] = "No convergence";
            _strLaserFault[2] = "Unstable";
            _strLaserFault[3] = "Interlock open";
            _strLaserFault[4] = "Current Clamp";

            // From this point the locking properties and parsers can run. Before it, _valueLock is
            // null.
            _valueLock = new object();
        }

        /// <summary>
        /// The setter changes only the local copy and sends nothing. The next "ra?" reply with a
        /// valid field 15 overwrites whatever was set here.
        /// </summary>
        public OperatingMode OperatingMode
        {
            get
            {
                lock (_valueLock)
                {
                    return _opMode;
                }
            }

            set
            {
                lock (_valueLock)
                {
                    _opMode = value;
                }
            }
        }

        /// <summary>
        /// A shallow copy is returned. The array is new, but its Tec objects are the same instances
        /// that responses keep updating.
        /// </summary>
        public Tec[] GetTecs()
        {
            // Holding SyncRoot orders the copy with the parsers that update the Tec members.
            // However, the returned elements keep changing afterward, because they are the same
            // shared objects.
            lock (_tecs.SyncRoot)
            {
                return (Tec[])_tecs.Clone();
            }
        }

        /// <summary>
        /// Reads -1 until the first "gsn?" reply arrives. The full refresh requests it on the first
        /// tick after Connect.
        /// </summary>
        public int SerialNumber
        {
            get 
            {
                lock (_valueLock)
                {
                    return _serialNumber;
                }
            }
        }

        public string FirmwareVersion
        {
            get 
            {
                lock (_valueLock)
                {
                    return _firmwareVersion;
                }
            }
        }

        public string FirmwareDate
        {
            get
            {
                lock (_valueLock)
                {
                    return _firmwareDate;
                }
            }
        }

        public string FirmwareBuildDate
        {
            get
            {
                lock (_valueLock)
                {
                    return _firmwareBuildDate;
                }
            }
        }

        /// <summary>
        /// Holds the reply to "gcn?". LoadCommand also sets it directly from the loaded file name
        /// before the device confirms it.
        /// </summary>
        public string CmdName
        {
            get
            {
                lock (_valueLock)
                {
                    return _cmdName;
                }
            }
        }

        /// <summary>
        /// Raw "goh?" reply text, empty until the first reply. It refreshes with each full refresh
        /// and then about every 20 s from the tick.
        /// </summary>
        public string OperatingHours
        {
            get
            {
                lock (_valueLock)
                {
                    return _operatingHours;
                }
            }
        }

        /// <summary>
        /// The array length is fixed at construction, so this value never changes for an instance.
        /// </summary>
        public int NumberOfTecs
        {
            get
            {
                lock (_valueLock)
                {
                    return _tecs.Length;
                }
            }
        }

        /// <summary>
        /// In this class it starts false and changes only when a reply tagged LaserDisable or
        /// LaserDiodeEnable is processed, whatever that reply's text says. It is not read back from
        /// the device.
        /// </summary>
        public bool LaserEnabled
        {
            get
            {
                lock (_valueLock)
                {
                    return _laserEnabled;
                }
            }
        }

        /// <summary>
        /// True only when the last "gcldct?" reply was exactly "1".
        /// </summary>
        public bool LdCalibrated
        {
            get
            {
                lock (_valueLock)
                {
                    return _ldCalibrated;
                }
            }
        }

        /// <summary>
        /// Bit 4 of the "rasp?" flag field sets this, and so does any "gas?" reply containing the
        /// character "1".
        /// </summary>
        public bool AutoStart
        {
            get
            {
                lock (_valueLock)
                {
                    return _autoStart;
                }
            }

            protected set
            {
                lock (_valueLock)
                {
                    _autoStart = value;
                }
            }
        }

        /// <summary>
        /// Bit 6 of the "rasp?" flag field, which changes after "e5vdis" or "d5vdis" is sent and a
        /// refresh follows.
        /// </summary>
        public bool DirectInput
        {
            get
            {
                lock (_valueLock)
                {
                    return _directInput;
                }
            }

            protected set
            {
                lock (_valueLock)
                {
                    _directInput = value;
                }
            }
        }

        /// <summary>
        /// Bit 5 of the "rasp?" flag field. SaveCommand writes it back as "eks" or "dks".
        /// </summary>
        public bool Cdrh
        {
            get
            {
                lock (_valueLock)
                {
                    return _cdrh;
                }
            }

            protected set
            {
                lock (_valueLock)
                {
                    _cdrh = value;
                }
            }
        }

        /// <summary>
        /// This is the requested current, from a "glc?" reply or field 17 of "rasp?". LaserCurrent,
        /// by contrast, is the measured value from "rlc?" or field 8 of "ra?".
        /// </summary>
        public float LaserCurrentSetPoint
        {
            get
            {
                lock (_valueLock)
                {
                    return _laserCurrentSetPoint;
                }
            }
        }

        /// <summary>
        /// Requested power, from a "glp?" reply or field 18 of "rasp?".
        /// </summary>
        public float LaserPowerSetPoint
        {
            get
            {
                lock (_valueLock)
                {
                    return _laserPowerSetPoint;
                }
            }
        }

        /// <summary>
        /// Measured current, refreshed on every tick through field 8 of the "ra?" reply.
        /// </summary>
        public float LaserCurrent
        {
            get
            {
                lock (_valueLock)
                {
                    return _laserCurrent;
                }
            }
        }

        /// <summary>
        /// Measured power, from field 9 of "ra?". The "rlp?" reply has no case in ProcessResponse.
        /// </summary>
        public float LaserPower
        {
            get
            {
                lock (_valueLock)
                {
                    return _laserPower;
                }
            }
        }

        /// <summary>
        /// Set by a "gawuc?" reply or field 19 of "rasp?".
        /// </summary>
        public float WarmUpCurrent
        {
            get
            {
                lock (_valueLock)
                {
                    return _warmUpCurrent;
                }
            }
        }

        /// <summary>
        /// Set by a "gwud?" reply or field 20 of "rasp?".
        /// </summary>
        public float WarmUpTime
        {
            get
            {
                lock (_valueLock)
                {
                    return _warmUpTime;
                }
            }
        }

        /// <summary>
        /// Field 13 of each "ra?" reply.
        /// </summary>
        public float PhotoDiodeVoltage
        {
            get
            {
                lock (_valueLock)
                {
                    return _photoDiodeVolt;
                }
            }
        }

        /// <summary>
        /// Field 10 of each "ra?" reply.
        /// </summary>
        public float LaserDiodeVoltage
        {
            get
            {
                lock (_valueLock)
                {
                    return _laserDiodeVolt;
                }
            }
        }

        /// <summary>
        /// Comes only from field 11 of "ra?". The ReadRmsVoltage case in ProcessResponse stores
        /// nothing.
        /// </summary>
        public float RmsVoltage
        {
            get
            {
                lock (_valueLock)
                {
                    return _rmsVolt;
                }
            }
        }

        /// <summary>
        /// Comes only from field 12 of "ra?". The ReadRmsPercent case in ProcessResponse stores
        /// nothing.
        /// </summary>
        public float RmsPercent
        {
            get
            {
                lock (_valueLock)
                {
                    return _rmsPercent;
                }
            }
        }

        /// <summary>
        /// Field 14 of "ra?". It becomes 0 when that field fails to parse.
        /// </summary>
        public int LedBits
        {
            get
            {
                lock (_valueLock)
                {
                    return _ledBits;
                }
            }

            protected set
            {
                lock (_valueLock)
                {
                    _ledBits = value;
                }
            }
        }

        public bool ConstantCurrent
        {
            get
            {
                lock (_valueLock)
                {
                    return constantCurrent;
                }
            }

            protected set
            {
                lock (_valueLock)
                {
                    constantCurrent = value;
                }
            }
        }

        public bool ConstantPower
        {
            get
            {
                lock (_valueLock)
                {
                    return constantPower;
                }
            }

            protected set
            {
                lock (_valueLock)
                {
                    constantPower = value;
                }
            }
        }

        /// <summary>
        /// Laser fault nibble from the packed word in field 17 of "ra?". GetLaserFault turns it
        /// into text.
        /// </summary>
        public int LaserFault
        {
            get
            {
                lock (_valueLock)
                {
                    return _laserFault;
                }
            }

            protected set
            {
                lock (_valueLock)
                {
                    _laserFault = value;
                }
            }
        }

        /// <summary>
        /// Refreshed from the "rnev?" request that timerComm_Tick sends on every tick.
        /// </summary>
        public float NeVolt
        {
            get
            {
                lock (_valueLock)
                {
                    return _neVolt;
                }
            }
        }

        public float BoardTemp
        {
            get
            {
                lock (_valueLock)
                {
                    return boardTemp;
                }
            }
        }

        /// <summary>
        /// These four range getters take no lock. In this class the fields they return are set only
        /// by their initializers.
        /// </summary>
        public float PowerRangeMin
        {
            get { return powerRangeMin; }
        }

        public float PowerRangeMax
        {
            get { return powerRangeMax; }
        }

        public float CurrentRangeMin
        {
            get { return currentRangeMin; }
        }

        public float CurrentRangeMax
        {
            get { return currentRangeMax; }
        }

        public bool TecLdCalibrated
        {
            get
            {
                lock (_valueLock)
                {
                    return _tecLdCalibrated;
                }
            }
        }

        /// <summary>
        /// Virtual, so a subclass can change what counts as connected. Connect uses it to decide
        /// whether to open the port.
        /// </summary>
        public virtual bool IsConnected()
        {
            return serialHandler.IsSerialPortOpen;
        }

        /// <summary>
        /// The value is checked against powerRangeMin and powerRangeMax, 0 to 3000 by default. An
        /// out-of-range value sends nothing and returns false. The number is formatted with en-US
        /// so a "." reaches the device.
        /// </summary>
        public virtual bool SetPower(float power)
        {
            // Both bounds are inclusive, so with the defaults 3000 is sent and 3000.1 is refused.
            if (power >= powerRangeMin && power <= powerRangeMax)
            {
                // For example, 1500.5f is formatted as "1500.5", and AsString then builds "slp
                // 1500.5" for the handler.
                SendCommand(CommandId.SetLaserPower,
                        power.ToString(new CultureInfo("en-US")));
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Sends "glp?". The value does not come back from this call. It arrives later through
        /// ProcessResponse in LaserPowerSetPoint.
        /// </summary>
        public virtual void GetPower()
        {
            SendCommand(CommandId.GetLaserPower, "");
        }

        /// <summary>
        /// Only currents from 0.25 to 6.5 by default are sent. Anything outside that range returns
        /// false.
        /// </summary>
        public virtual bool SetCurrent(float current)
        {
            // For example, 2.5f passes the 0.25 to 6.5 check and goes out as "slc 2.5", while 0.2f
            // returns false without sending.
            if (current >= currentRangeMin && current <= currentRangeMax)
            {
                SendCommand(CommandId.SetLaserCurrent,
                    current.ToString(new CultureInfo("en-US")));
                return true;
            }
            else
            {
                return false;
            }
        }

        public virtual void GetCurrent()
        {
            SendCommand(CommandId.GetLaserCurrent, "");
        }

        /// <summary>
        /// Uses the same current bounds as SetCurrent, but sends "sawuc". The stored WarmUpCurrent
        /// changes only after a "gawuc?" or "rasp?" reply.
        /// </summary>
        public virtual bool SetWarmUpCurrent(float current)
        {
            if (current >= currentRangeMin && current <= currentRangeMax)
            {
                SendCommand(CommandId.SetAutostartWarmUpCurrent,
                    current.ToString(new CultureInfo("en-US")));
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Sends "gawuc?". ProcessResponse parses the reply into WarmUpCurrent.
        /// </summary>
        public virtual void GetWarmUpCurrent()
        {
            SendCommand(CommandId.GetAutostartWarmUpCurrent, "");
        }

        /// <summary>
        /// Negative delays are refused. Zero is accepted.
        /// </summary>
        public virtual bool SetWarmUpDelay(float current)
        {
            // The value is sent as "swud" with en-US formatting, so 30 goes out as "swud 30".
            // There is no upper limit.
            if (current >= 0)
            {
                SendCommand(CommandId.SetWarmUpDelay, 
                    current.ToString(new CultureInfo("en-US")));
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Sends "lde". LaserEnabled turns true only once the reply to that command is processed.
        /// </summary>
        public virtual void SetLaserOn()
        {
            SendCommand(CommandId.LaserDiodeEnable, "");
        }

        /// <summary>
        /// Sends "ld". LaserEnabled turns false when its reply is processed.
        /// </summary>
        public virtual void SetLaserOff()
        {
            SendCommand(CommandId.LaserDisable, "");
        }

        /// <summary>
        /// Sends "gwud?". The reply is parsed into WarmUpTime.
        /// </summary>
        public virtual void GetWarmUpDelay()
        {
            SendCommand(CommandId.GetWarmUpDelay, "");
        }

        /// <summary>
        /// The enable and disable methods for TEC1 to TEC4 send "etecN" or "dtecN" with no
        /// argument. The Tec.Enabled flag updates on the next "rasp?" or "gtecNes?" reply, not
        /// here.
        /// </summary>
        public virtual void EnableTec1()
        {
            SendCommand(CommandId.EnableTec1, "");
        }

        public virtual void DisableTec1()
        {
            SendCommand(CommandId.DisableTec1, "");
        }

        public virtual void EnableTec2()
        {
            SendCommand(CommandId.EnableTec2, "");
        }

        public virtual void DisableTec2()
        {
            SendCommand(CommandId.DisableTec2, "");
        }

        public virtual void EnableTec3()
        {
            SendCommand(CommandId.EnableTec3, "");
        }

        public virtual void DisableTec3()
        {
            SendCommand(CommandId.DisableTec3, "");
        }

        public virtual void EnableTec4()
        {
            SendCommand(CommandId.EnableTec4, "");
        }

        public virtual void DisableTec4()
        {
            SendCommand(CommandId.DisableTec4, "");
        }

        /// <summary>
        /// Sends "gtec1es?". Any reply containing "1" marks TEC1 enabled, and any other reply marks
        /// it disabled.
        /// </summary>
        public virtual void GetTec1EnabledState()
        {
            SendCommand(CommandId.GetTec1EnabledState, "");
        }

        public virtual void GetTec2EnabledState()
        {
            SendCommand(CommandId.GetTec2EnabledState, "");
        }

        public virtual void GetTec3EnabledState()
        {
            SendCommand(CommandId.GetTec3EnabledState, "");
        }

        public virtual void GetTec4EnabledState()
        {
            SendCommand(CommandId.GetTec4EnabledState, "");
        }

        /// <summary>
        /// The run and stop methods send "rtecN" or "stecN". The Running flags follow the running
        /// bits in the next "ra?" fault word.
        /// </summary>
        public virtual void RunTec1()
        {
            SendCommand(CommandId.RunTec1, "");
        }

        public virtual void StopTec1()
        {
            SendCommand(CommandId.StopTec1, "");
        }

        public virtual void RunTec2()
        {
            SendCommand(CommandId.RunTec2, "");
        }

        public virtual void StopTec2()
        {
            SendCommand(CommandId.StopTec2, "");
        }

        public virtual void RunTec3()
        {
            SendCommand(CommandId.RunTec3, "");
        }

        public virtual void StopTec3()
        {
            SendCommand(CommandId.StopTec3, "");
        }

        public virtual void RunTec4()
        {
            SendCommand(CommandId.RunTec4, "");
        }

        public virtual void StopTec4()
        {
            SendCommand(CommandId.StopTec4, "");
        }

        /// <summary>
        /// The temperature string is passed through unchecked and unformatted, so the caller
        /// supplies the decimal point. For example, "25.0" goes out as "stec1t 25.0", and an empty
        /// string sends "stec1t" with no argument.
        /// </summary>
        public virtual void SetTec1Temp(string temp)
        {
            SendCommand(CommandId.SetTec1Temperature, temp);
        }

        /// <summary>
        /// Sends "gtec1t?". ParseGetTempResponse stores the reply in TEC1's SetPoint.
        /// </summary>
        public virtual void GetTec1Temp()
        {
            SendCommand(CommandId.GetTec1Temperature, "");
        }

        public virtual void SetTec2Temp(string temp)
        {
            SendCommand(CommandId.SetTec2Temperature, temp);
        }

        public virtual void GetTec2Temp()
        {
            SendCommand(CommandId.GetTec2Temperature, "");
        }

        public virtual void SetTec3Temp(string temp)
        {
            SendCommand(CommandId.SetTec3Temperature, temp);
        }

        public virtual void GetTec3Temp()
        {
            SendCommand(CommandId.GetTec3Temperature, "");
        }

        public virtual void SetTec4Temp(string temp)
        {
            SendCommand(CommandId.SetTec4Temperature, temp);
        }

        public virtual void GetTec4Temp()
        {
            SendCommand(CommandId.GetTec4Temperature, "");
        }

        /// <summary>
        /// Limited to the power range like SetPower, but sends "cwpv" with the value.
        /// </summary>
        public virtual bool SetCalibratePower(float power)
        {
            if (power >= powerRangeMin && power <= powerRangeMax)
            {
                SendCommand(CommandId.CalibrateWattsPerVolt, 
                    power.ToString(new CultureInfo("en-US")));
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Sends "restart" with no argument.
        /// </summary>
        public virtual void Restart()
        {
            SendCommand(CommandId.Restart, "");
        }

        /// <summary>
        /// Sends "abort" with no argument.
        /// </summary>
        public virtual void Abort()
        {
            SendCommand(CommandId.Abort, "");
        }

        /// <summary>
        /// Sends "scn" followed by the name. CmdName changes only when a later "gcn?" reply is
        /// processed.
        /// </summary>
        public virtual void SetCmdName(string cmdName)
        {
            SendCommand(CommandId.SetCmdName, cmdName);
        }

        /// <summary>
        /// Sends "ecp". The ConstantPower and ConstantCurrent flags follow field 16 of the next
        /// "ra?" reply.
        /// </summary>
        public virtual void EnterCpMode()
        {
            SendCommand(CommandId.EnterCpMode, "");
        }

        /// <summary>
        /// Sends "ecc". The local flags flip only after a later "ra?" reply reports the new mode.
        /// </summary>
        public virtual void EnterCcMode()
        {
            SendCommand(CommandId.EnterCcMode, "");
        }

        /// <summary>
        /// tec is zero-based. Values 0 to 3 map to TEC1 to TEC4, and any other value sends nothing
        /// and returns false.
        /// </summary>
        public virtual bool SetPidForTec(int tec, string pid)
        {
            // The pid text goes out unchanged after "spidtecN", so "12 0.5 3" for tec 0 becomes
            // "spidtec1 12 0.5 3".
            switch (tec)
            {
                case 0:
                    SendCommand(CommandId.SetPidForTec1, pid);
                    break;
                case 1:
                    SendCommand(CommandId.SetPidForTec2, pid);
                    break;
                case 2:
                    SendCommand(CommandId.SetPidForTec3, pid);
                    break;
                case 3:
                    SendCommand(CommandId.SetPidForTec4, pid);
                    break;
                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Uses the same zero-based mapping as SetPidForTec. The reply is parsed by
        /// ParseGetPidResponse into the matching Tec, and an index outside 0 to 3 returns false
        /// without sending.
        /// </summary>
        public virtual bool GetPidForTec(int tec)
        {
            switch (tec)
            {
                case 0:
                    SendCommand(CommandId.GetPidForTec1, "");
                    break;
                case 1:
                    SendCommand(CommandId.GetPidForTec2, "");
                    break;
                case 2:
                    SendCommand(CommandId.GetPidForTec3, "");
                    break;
                case 3:
                    SendCommand(CommandId.GetPidForTec4, "");
                    break;
                default:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Sends "siplc" with the value for any input. There is no range check, unlike the other
        /// current setters.
        /// </summary>
        public virtual void SetIPLogCurrent(float inext)
        {
            SendCommand(CommandId.SetIpLogCurrent, 
                inext.ToString(new CultureInfo("en-US")));
        }

        /// <summary>
        /// These setters request a full refresh so the UI picks up the device state after the
        /// change.
        /// </summary>
        public virtual void EnableAutoStart()
        {
            SendCommand(CommandId.EnableAutostart, "");
            // The flag is set after the command is handed to the handler. The refresh batch
            // therefore goes out on a later tick, after this command.
            lock (_valueLock)
            {
                _getValues = true;
            }
        }

        public virtual void DisableAutoStart()
        {
            SendCommand(CommandId.DisableAutostart, "");
            lock (_valueLock)
            {
                _getValues = true;
            }
        }

        /// <summary>
        /// Sends "eks". The resulting state shows up as Cdrh, from bit 5 of the next "rasp?" reply.
        /// </summary>
        public virtual void EnableKeySwitch()
        {
            SendCommand(CommandId.EnableKeySwitch, "");
            lock (_valueLock)
            {
                _getValues = true;
            }
        }

        public virtual void DisableKeySwitch()
        {
            SendCommand(CommandId.DisableKeySwitch, "");
            lock (_valueLock)
            {
                _getValues = true;
            }
        }

        /// <summary>
        /// Sends "e5vdis". The resulting state shows up as DirectInput, from bit 6 of the next
        /// "rasp?" reply.
        /// </summary>
        public virtual void Enable5VDirectInputStart()
        {
            SendCommand(CommandId.Enable5VDirectInputStart, "");
            lock (_valueLock)
            {
                _getValues = true;
            }
        }

        public virtual void Disable5VDirectInputStart()
        {
            SendCommand(CommandId.Disable5VDirectInputStart, "");
            lock (_valueLock)
            {
                _getValues = true;
            }
        }

        /// <summary>
        /// Sends "cf". The refresh that follows re-reads the fault word, so TEC and laser faults
        /// update on a later "ra?" reply.
        /// </summary>
        public virtual void ClearFault()
        {
            SendCommand(CommandId.ClearFault, "");
            lock (_valueLock)
            {
                _getValues = true;
            }
        }

        /// <summary>
        /// Setting true requests a full refresh on the next tick that sees no pending resends.
        /// Setting false cancels a refresh that has not yet been sent.
        /// </summary>
        public bool GetValues
        {
            get
            {
                lock (_valueLock)
                {
                    return _getValues;
                }
            }

            set
            {
                lock (_valueLock)
                {
                    _getValues = value;
                }
            }
        }

        /// <summary>
        /// This indexes the 5-entry table with the last reported laser fault nibble. It reads
        /// _laserFault without _valueLock.
        /// </summary>
        public string GetLaserFault()
        {
            // For example, a laser fault nibble of 3 returns "Interlock open".
            return _strLaserFault[_laserFault];
        }

        /// <summary>
        /// fault is expected to be a TEC fault nibble in 0 to 8.
        /// </summary>
        public string GetTecFault(int fault)
        {
            // Callers pass a Tec's Fault value. For example, 5 returns "NTC shorted" and 0 returns
            // "None".
            return _strTecFault[fault];
        }

        /// <summary>
        /// If the port is already open, this still re-enables the timer and requests a full
        /// refresh.
        /// </summary>
        public bool Connect(string serialPortName, int serialBaudRate)
        {
            bool connected = false;

            // When the port is already open, it is reused as is, and the name and baud rate passed
            // here are not applied.
            if (IsConnected())
            {
                // Already connected!
                connected = true;
            }
            else
            {
                // OpenSerialPort's result decides whether the timer is started below.
                connected = serialHandler.OpenSerialPort(serialPortName,
                                                    serialBaudRate);
            }

            // serialPort is now open -- start the
            // timer task for updating states.
            if (connected)
            {
                // Enabling the timer starts the 200 ms ticks. Because _getValues is also set, the
                // first tick sends the full query batch.
                timerComm.Enabled = true;
                // This sets the flag without _valueLock, unlike the other writers of _getValues.
                _getValues = true;
            }

            return connected;
        }

        /// <summary>
        /// Cached values are left as last reported and nothing is reset, so properties keep
        /// returning the old readings after disconnecting.
        /// </summary>
        public void Disconnect()
        {
            // Turn off serial port comm
            serialHandler.CloseSerialPort();

            // Turn off timer
            timerComm.Enabled = false;
        }


        // Helper function for sending command - not reported to listeners
        protected virtual void SendCommand(CommandId commandId, string arg)
        {
            // The CommandResponse carries the id with the wire text. The reply returns tagged with
            // that same id, which lets ProcessResponse pick the right parser.
            serialHandler.SendCommand(new CommandResponse(
                commandId, arg, AsString(commandId, arg)));
        }

        /// <summary>
        /// Convenience overload for commands with no argument, equivalent to passing "".
        /// </summary>
        protected void SendCommand(CommandId commandId)
        {
            SendCommand(commandId, "");
        }

        /// <summary>
        /// Entry point for a whole command line such as "slc 2.5". The line is parsed and rebuilt
        /// by SendCommand(object, string).
        /// </summary>
        public void SendCommand(string cmd)
        {
            // This issues a command with no sender(null) specified
            SendCommand(null, cmd);
        }

        /// <summary>
        /// The outgoing text is rebuilt from the dictionary name. If the key is not recognised,
        /// AsString returns "" and an empty command is queued with UnknownCommand.
        /// </summary>
        public virtual void SendCommand(object sender, string cmd)
        {
            // For example, "slc 2.5" splits into key "slc" and argument "2.5". FindKey maps the
            // key to SetLaserCurrent, and AsString rebuilds "slc 2.5". The sender travels inside
            // the CommandResponse to the listeners of LaserUpdatedEvent.
            string key;
            string args;
            ParseToKeyAndArgs(cmd, out key, out args);
            CommandId cmdId = FindKey(key);
            serialHandler.SendCommand(new CommandResponse(
                sender, cmdId, args, AsString(cmdId, args)));
        }

        /// <summary>
        /// Unlike SendCommand, the caller's text is sent exactly as given. The key is looked up
        /// only to tag the response for ProcessResponse.
        /// </summary>
        public virtual void SendRawCommand(object sender, string cmd)
        {
            // For example, "foo 1" is not in the table, so it is tagged UnknownCommand, yet the
            // text "foo 1" is still sent. ProcessResponse then stores nothing from the reply but
            // still raises LaserUpdatedEvent.
            string key;
            string args;
            ParseToKeyAndArgs(cmd, out key, out args);
            CommandId cmdId = FindKey(key);
            serialHandler.SendCommand(new CommandResponse(
                sender, cmdId, args, cmd));
        }

        /// <summary>
        /// Only trailing carriage returns are removed. The text before the first space becomes the
        /// key and everything after it is the argument, so "slc 2.5\r" gives the key "slc" and the
        /// argument "2.5".
        /// </summary>
        private void ParseToKeyAndArgs(string cmd, out string key, out string args)
        {
            // Leading spaces and line feeds are kept. As a result, " glc?" splits at position 0
            // into an empty key and the argument "glc?", and "slc  2.5" gives the argument " 2.5".
            string cmdTrimmed = cmd.TrimEnd('\r');

            // Find first whitespace after command if any.
            int pos = cmdTrimmed.IndexOf(' ');
            if (pos >= 0)
            {
                key = cmdTrimmed.Substring(0, pos);
                args = cmdTrimmed.Substring(pos + 1);
            }
            else
            {
                key = cmdTrimmed;
                args = "";
            }
        }


        // Returns set points to listerners
        public void GetSetPoints()
        {
            // Nothing is sent immediately. The refresh batch, including "rasp?", goes out on the
            // next tick that sees no pending resends.
            lock (_valueLock)
            {
                _getValues = true;
            }
        }

        /// <summary>
        /// The result is written to an out field while _valueLock is held. If parsing fails,
        /// defaultValue is stored rather than the previous value.
        /// </summary>
        protected void ParseFloatResponse(string resp, out float outVar, float defaultValue = 0)
        {
            // The out parameter lets any float field be the target. Because the assignment happens
            // inside the lock, readers using _valueLock never see the field mid-update.
            float tmp;
            lock (_valueLock)
            {
                if (float.TryParse(resp, System.Globalization.NumberStyles.Float,
                    new CultureInfo("en-US"), out tmp))
                {
                    outVar = tmp;
                }
                else
                {
                    outVar = defaultValue;
                }
            }
        }

        protected void ParseGetLaserCurrentResponse(string resp)
        {
            float laserCurr;
            // NumberStyles.Float with en-US accepts a sign, an exponent, a "." and surrounding
            // white space, so "2.50\r" parses as 2.5. "2,50" fails, and then the previous set
            // point stays.
            if (float.TryParse(resp, System.Globalization.NumberStyles.Float,
                new CultureInfo("en-US"), out laserCurr))
            {
                lock (_valueLock)
                {
                    _laserCurrentSetPoint = laserCurr;
                }
            }
        }

        protected void ParseGetWarmUpCurrentResponse(string resp)
        {
            float warmCurrent;
            // Same rule as the other parsers: a reply that fails to parse leaves WarmUpCurrent
            // unchanged.
            if (float.TryParse(resp, System.Globalization.NumberStyles.Float,
                new CultureInfo("en-US"), out warmCurrent))
            {
                lock (_valueLock)
                {
                    _warmUpCurrent = warmCurrent;
                }
            }
        }

        protected void ParseGetWarmUpTimeResponse(string resp)
        {
            float warmTime;
            // Stores the parsed value in WarmUpTime. A reply that does not parse leaves the old
            // value.
            if (float.TryParse(resp, System.Globalization.NumberStyles.Float,
                new CultureInfo("en-US"), out warmTime))
            {
                lock (_valueLock)
                {
                    _warmUpTime = warmTime;
                }
            }
        }

        protected void ParseGetDeltaTempResponse(string resp)
        {
            float tmp;
            // Used for field 21 of "rasp?". Unlike ParseFloatResponse, a parse failure here keeps
            // the old delta instead of resetting it to 0.2.
            if (float.TryParse(resp, System.Globalization.NumberStyles.Float,
                new CultureInfo("en-US"), out tmp))
            {
                lock (_valueLock)
                {
                    _tecsDeltaTemperature = tmp;
                }
            }
        }

        protected void ParseReadLaserCurrentResponse(string resp)
        {
            float laserCurrent;
            // Stores measured current from "rlc?" or field 8 of "ra?".
            if (float.TryParse(resp, System.Globalization.NumberStyles.Float,
                new CultureInfo("en-US"), out laserCurrent))
            {
                lock (_valueLock)
                {
                    _laserCurrent = laserCurrent;
                }
            }
        }

        private void ParseReadLaserDiodeVoltageResponse(string resp)
        {
            float laserDiode;
            // Stores field 10 of "ra?" in LaserDiodeVoltage.
            if (float.TryParse(resp, System.Globalization.NumberStyles.Float,
                new CultureInfo("en-US"), out laserDiode))
            {
                lock (_valueLock)
                {
                    _laserDiodeVolt = laserDiode;
                }
            }
        }

        private void ParseReadRmsVoltageResponse(string resp)
        {
            float rmsVolt;
            // Stores field 11 of "ra?" in RmsVoltage.
            if (float.TryParse(resp, System.Globalization.NumberStyles.Float,
                new CultureInfo("en-US"), out rmsVolt))
            {
                lock (_valueLock)
                {
                    _rmsVolt = rmsVolt;
                }
            }
        }

        private void ParseReadRmsPercentResponse(string resp)
        {
            float rmsPerc;
            // Stores field 12 of "ra?" in RmsPercent.
            if (float.TryParse(resp, System.Globalization.NumberStyles.Float,
                new CultureInfo("en-US"), out rmsPerc))
            {
                lock (_valueLock)
                {
                    _rmsPercent = rmsPerc;
                }
            }
        }

        protected void ParseReadPhotoDiodeVoltageResponse(string resp)
        {
            float PhotoDiode;
            // Stores field 13 of "ra?" in PhotoDiodeVoltage.
            if (float.TryParse(resp, System.Globalization.NumberStyles.Float,
                new CultureInfo("en-US"), out PhotoDiode))
            {
                lock (_valueLock)
                {
                    _photoDiodeVolt = PhotoDiode;
                }
            }
        }

        protected void ParseReadLaserPowerResponse(string resp)
        {
            float laserPower;
            // Stores measured power from field 9 of "ra?".
            if (float.TryParse(resp, System.Globalization.NumberStyles.Float,
                new CultureInfo("en-US"), out laserPower))
            {
                lock (_valueLock)
                {
                    _laserPower = laserPower;
                }
            }
        }

        protected void ParseGetLaserPowerResponse(string resp)
        {
            float laserPower;
            // Stores the power set point from "glp?" or field 18 of "rasp?".
            if (float.TryParse(resp, System.Globalization.NumberStyles.Float,
                new CultureInfo("en-US"), out laserPower))
            {
                lock (_valueLock)
                {
                    _laserPowerSetPoint = laserPower;
                }
            }
        }

        /// <summary>
        /// All three values must parse before anything is stored, so a Tec never ends up with a
        /// partial update. args must hold startIdx+2 entries, or indexing throws.
        /// </summary>
        protected void ParseGetPidResponse(string[] args, int startIdx, int tecIdx)
        {
            float kp;
            // A failure at any one of the three values leaves the previous Kp, Ki and Kd
            // untouched.
            if (!float.TryParse(args[startIdx],
                System.Globalization.NumberStyles.Float,
                new CultureInfo("en-US"), out kp))
            {
                return;
            }

            float ki;
            if (!float.TryParse(args[startIdx + 1],
                System.Globalization.NumberStyles.Float,
                new CultureInfo("en-US"), out ki))
            {
                return;
            }

            float kd;
            if (!float.TryParse(args[startIdx + 2],
                System.Globalization.NumberStyles.Float,
                new CultureInfo("en-US"), out kd))
            {
                return;
            }

            // The three values go to the Tec in a single PidData call under SyncRoot, so a GetTecs
            // reader never sees a mix of old and new gains.
            lock (_tecs.SyncRoot)
            {
                _tecs[tecIdx].PidData(kp, ki, kd);
            }
        }

        /// <summary>
        /// For example, the reply "12 0.5 3" yields the tokens "12", "0.5" and "3", which become Kp
        /// 12, Ki 0.5 and Kd 3 for the chosen TEC.
        /// </summary>
        private void ParseGetPidResponse(CommandResponse resp, int tecIdx)
        {
            // Limiting the split to 3 pieces means any text after the second space stays in the
            // third token. If that token then fails to parse as a float, the whole PID update is
            // skipped.
            string[] pidArgs = resp.Resp.Split(new char[] { ' ' }, 3);
            ParseGetPidResponse(pidArgs, 0, tecIdx);
        }

        /// <summary>
        /// The Tec is updated only when parsing succeeds. Otherwise the previous set point stays.
        /// </summary>
        protected void ParseGetTempResponse(string resp, int tecIdx)
        {
            float tempValue = 0;
            // The parse runs inside the lock, and only a successful result replaces SetPoint.
            lock (_tecs.SyncRoot)
            {
                if (float.TryParse(resp, System.Globalization.NumberStyles.Float,
                    new CultureInfo("en-US"), out tempValue))
                {
                    _tecs[tecIdx].SetPoint = tempValue;
                }
            }
        }

        /// <summary>
        /// Stores the measured temperature in Tec.Temp, from an "rtecNt?" reply or from fields 0 to
        /// 3 of "ra?".
        /// </summary>
        protected void ParseReadTempResponse(string resp, int tecIdx)
        {
            float tempValue;
            lock (_tecs.SyncRoot)
            {
                if (float.TryParse(resp, System.Globalization.NumberStyles.Float,
                    new CultureInfo("en-US"), out tempValue))
                {
                    _tecs[tecIdx].Temp = tempValue;
                }
            }
        }

        private void ParseReadNeVoltResponse(string resp)
        {
            float value;
            // Stores the "rnev?" reply in NeVolt. That request goes out on every tick.
            if (float.TryParse(resp, System.Globalization.NumberStyles.Float,
                    new CultureInfo("en-US"), out value))
            {
                lock (_valueLock)
                {
                    _neVolt = value;
                }
            }
        }

        /// <summary>
        /// Stores drive percentage in Tec.Drive, from an "rtecNdrv?" reply or from fields 4 to 7 of
        /// "ra?".
        /// </summary>
        protected void ParseReadDriveResponse(string resp, int tecIdx)
        {
            float driveValue;
            lock (_tecs.SyncRoot)
            {
                if (float.TryParse(resp, System.Globalization.NumberStyles.Float,
                    new CultureInfo("en-US"), out driveValue))
                {
                    _tecs[tecIdx].Drive = driveValue;
                }
            }
        }

        protected void ParseReadTecRunningResponse(string resp, int tecIdx)
        {
            lock (_tecs.SyncRoot)
            {
                // A reply such as "1" or "10" counts as running, while "0" does not.
                _tecs[tecIdx].Running = resp.Contains("1");
            }
        }

        /// <summary>
        /// Stores MaxDrive from a "gtNmd?" reply. Each full refresh requests these replies.
        /// </summary>
        private void ParseGetMaxDrive(string resp, int tecIdx)
        {
            float maxValue;
            lock (_tecs.SyncRoot)
            {
                if (float.TryParse(resp, System.Globalization.NumberStyles.Float,
                    new CultureInfo("en-US"), out maxValue))
                {
                    _tecs[tecIdx].MaxDrive = maxValue;
                }
            }
        }

        // The reply to "ra?" must hold exactly 18 space-separated fields, otherwise the
        // whole frame is dropped and no value is updated. The layout is 4 TEC
        // temperatures, 4 TEC drives, then current, power, LD voltage, RMS voltage, RMS
        // percent, photodiode voltage, LED bits, operating mode, CC/CP flag and a packed
        // fault word. The fixed indices 8 to 17 below assume 4 TECs.
        protected virtual void ParseReadAllResponse(string resp)
        {
            // The split is on single spaces, so two adjacent spaces create an empty field. That
            // raises the count past 18, and the frame is dropped.
            string[] respArgs = resp.Split(' ');
            if (respArgs.Length != 18)
            {
                return;
            }

            int ii;
            // The TEC temperatures sit in fields 0 to _tecs.Length-1. With fewer than
            // 4 TECs the drive fields would shift away from the fixed indices used
            // after them.
            for (ii = 0; ii < _tecs.Length; ii++)
            {
                // Each TEC is locked separately, so a reader between two iterations can see some
                // TECs with new temperatures and others with old ones.
                ParseReadTempResponse(respArgs[ii], ii);
            }

            for (ii = 0; ii < _tecs.Length; ii++)
            {
                // The drive fields follow the temperatures. With 4 TECs, TEC ii reads
                // field ii+4, so TEC1 reads field 4 and TEC4 reads field 7.
                ParseReadDriveResponse(respArgs[ii + _tecs.Length], ii);
            }

            // Fields 8 to 13 are parsed independently. A field that fails keeps only its own
            // previous value while the others still update.
            ParseReadLaserCurrentResponse(respArgs[8]);
            ParseReadLaserPowerResponse(respArgs[9]);
            ParseReadLaserDiodeVoltageResponse(respArgs[10]);
            ParseReadRmsVoltageResponse(respArgs[11]);
            ParseReadRmsPercentResponse(respArgs[12]);
            ParseReadPhotoDiodeVoltageResponse(respArgs[13]);

            lock(_valueLock)
            {
                // If the LED field fails to parse, TryParse writes 0 into _ledBits
                // rather than keeping the previous value.
                int.TryParse(respArgs[14], out _ledBits);
            }

            // For example, "7" or "-1" is rejected here, and OperatingMode keeps its last valid
            // value.
            int opMode;
            // Only values 0 to 6 are cast to OperatingMode. Anything else leaves the
            // previous mode in place.
            if (int.TryParse(respArgs[15], out opMode)
                && (opMode >= 0) && (opMode < 7))
            {
                lock (_valueLock)
                {
                    _opMode = (OperatingMode)opMode;
                }
            }

            // Field 16 selects the regulation mode: "0" means constant current and "1"
            // means constant power. Any other text leaves both flags unchanged, so
            // they never disagree.
            if (respArgs[16].Equals("0"))
            {
                lock (_valueLock)
                {
                    constantCurrent = true;
                    constantPower = false;
                }
            }
            else if (respArgs[16].Equals("1"))
            {
                lock (_valueLock)
                {
                    constantCurrent = false;
                    constantPower = true;
                }
            }
            int faults;
            // If the fault word fails to parse, the per-TEC faults, the laser fault
            // and the running flags all keep their previous values.
            if (!int.TryParse(respArgs[17], out faults))
            {
                return;
            }

            int f;
            lock (_tecs.SyncRoot)
            {
                // The fault word is unpacked from the low nibble upward. Each TEC
                // takes 4 bits, then the laser takes the next 4, and the bits above
                // that are per-TEC running flags. With 4 TECs, a value of 0x1F030
                // gives TEC2 fault 3, laser fault 0, and running flags 0x1F, so TECs 1
                // to 4 are running.
                for (ii = 0; ii < _tecs.Length; ii++)
                {
                    f = faults & 0x0F;
                    _tecs[ii].Fault = f;
                    faults = faults >> 4;
                }

                // With 4 TECs, 16 bits have been shifted off at this point, so this nibble is bits
                // 16 to 19 of the original word.
                f = faults & 0x0F;
                // This value indexes _strLaserFault in GetLaserFault, which holds 5
                // entries (0 to 4). A nibble can reach 15.
                _laserFault = f;
                faults = faults >> 4;

                for (ii = 0; ii < _tecs.Length; ii++)
                {
                    // The running flags are read after 4 bits per TEC plus 4 laser
                    // bits have been shifted off. That is bit 20+ii of the original
                    // word when there are 4 TECs.
                    _tecs[ii].Running = ((faults & (0x01 << ii)) != 0);
                }
            }
        }

        // The reply to "rasp?" must hold exactly 22 fields, otherwise the frame is
        // ignored. The layout is 4 TEC set points, one flag byte, 4×3 PID values, then
        // laser current and power set points, warm-up current, warm-up time and TEC delta.
        protected virtual void ParseReadAllSetPointsResponse(string resp)
        {
            // This uses the same single-space split as ParseReadAllResponse. An extra or missing
            // field drops the whole set-point frame.
            string[] respArgs = resp.Split(' ');
            if (respArgs.Length != 22)
            {
                return;
            }

            int ii;
            for (ii = 0;
                 ii < _tecs.Length;
                 ii++)
            {
                // Fields 0 to 3 hold the TEC set points. A field that fails to parse keeps that
                // TEC's previous SetPoint.
                ParseGetTempResponse(respArgs[ii], ii);
            }

            int val;
            // Bits 0 to 3 are the TEC1 to TEC4 enable flags. Bit 4 is autostart, bit 5
            // is CDRH (key switch) and bit 6 is direct input. If parsing fails, val is
            // 0 and every flag reads false.
            int.TryParse(respArgs[4], out val);

            lock (_tecs.SyncRoot)
            {
                // TECs 0 to 3 are indexed directly here, so this branch needs at least
                // 4 TECs.
                _tecs[0].Enabled = ((val & 0x01) != 0);
                _tecs[1].Enabled = ((val & 0x02) != 0);
                _tecs[2].Enabled = ((val & 0x04) != 0);
                _tecs[3].Enabled = ((val & 0x08) != 0);
            }
            // For example, a flag value of 53 (0x35) enables TEC1 and TEC3, turns autostart and
            // CDRH on, and leaves direct input off.
            lock (_valueLock)
            {
                _autoStart = ((val & 0x10) != 0);
                _cdrh = ((val & 0x20) != 0);
                _directInput = ((val & 0x40) != 0);
            }
            for (ii = 0;
                 ii < _tecs.Length;
                 ii++)
            {
                // Each TEC's PID triple starts at field 5+ii*3. TEC1 uses fields 5 to
                // 7 and TEC4 uses 14 to 16, which leaves 17 to 21 for the laser
                // values.
                ParseGetPidResponse(respArgs, 5 + ii * 3, ii);
            }

            // The delta is parsed first and then copied into every Tec, so each TEC's
            // tolerance matches the last value reported.
            ParseGetDeltaTempResponse(respArgs[21]);
            lock (_tecs.SyncRoot)
            {
                foreach (Tec tec in _tecs)
                {
                    tec.Delta = _tecsDeltaTemperature;
                }
            }

            // Fields 17 to 20 feed LaserCurrentSetPoint, LaserPowerSetPoint, WarmUpCurrent and
            // WarmUpTime. Each one keeps its old value when its field fails to parse.
            ParseGetLaserCurrentResponse(respArgs[17]);
            ParseGetLaserPowerResponse(respArgs[18]);
            ParseGetWarmUpCurrentResponse(respArgs[19]);
            ParseGetWarmUpTimeResponse(respArgs[20]);
        }

        /// <summary>
        /// This runs on whatever thread SerialHandler uses to raise ResponseReceived. It dispatches
        /// on the id the reply was tagged with when sent, not on the reply text. Ids without a case
        /// store nothing but still raise LaserUpdatedEvent.
        /// </summary>
        protected virtual void ProcessResponse(CommandResponse resp)
        {
            // Ignore syntax error!
            if (resp.Resp.StartsWith("Syntax error:"))
            {
                // Returning here also skips LaserUpdatedEvent, so listeners never see replies that
                // start with "Syntax error:".
                return;
            }

            switch (resp.CommandId)
            {
                // The reply content is not checked. Any processed reply to "ld" marks the laser
                // off.
                case CommandId.LaserDisable:
                    lock (_valueLock)
                    {
                        _laserEnabled = false;
                    }
                    break;

                case CommandId.LaserDiodeEnable:
                    lock (_valueLock)
                    {
                        _laserEnabled = true;
                    }
                    break;

                case CommandId.GetAutostartState:
                    lock (_valueLock)
                    {
                        // Any reply containing the character "1" counts as enabled, not only an
                        // exact "1".
                        _autoStart = resp.Resp.Contains("1");
                    }
                    break;

                // Stored as raw text, without parsing.
                case CommandId.GetOperatingHours:
                    lock (_valueLock)
                    {
                        _operatingHours = resp.Resp;
                    }
                    break;

                case CommandId.GetAutostartWarmUpCurrent:
                    ParseGetWarmUpCurrentResponse(resp.Resp);
                    break;

                case CommandId.GetWarmUpDelay:
                    ParseGetWarmUpTimeResponse(resp.Resp);
                    break;

                case CommandId.GetLaserCurrent:
                    ParseGetLaserCurrentResponse(resp.Resp);
                    break;

                case CommandId.ReadLaserCurrent:
                    ParseReadLaserCurrentResponse(resp.Resp);
                    break;

                // The four PID cases route to the text overload of ParseGetPidResponse with a
                // zero-based TEC index.
                case CommandId.GetPidForTec1:
                    ParseGetPidResponse(resp, 0);
                    break;

                case CommandId.GetPidForTec2:
                    ParseGetPidResponse(resp, 1);
                    break;

                case CommandId.GetPidForTec3:
                    ParseGetPidResponse(resp, 2);
                    break;

                case CommandId.GetPidForTec4:
                    ParseGetPidResponse(resp, 3);
                    break;

                case CommandId.GetTec1Temperature:
                    ParseGetTempResponse(resp.Resp, 0);
                    break;

                case CommandId.GetTec2Temperature:
                    ParseGetTempResponse(resp.Resp, 1);
                    break;

                case CommandId.GetTec3Temperature:
                    ParseGetTempResponse(resp.Resp, 2);
                    break;

                case CommandId.GetTec4Temperature:
                    ParseGetTempResponse(resp.Resp, 3);
                    break;

                case CommandId.ReadTec1Temperature:
                    ParseReadTempResponse(resp.Resp, 0);
                    break;

                case CommandId.ReadTec2Temperature:
                    ParseReadTempResponse(resp.Resp, 1);
                    break;

                case CommandId.ReadTec3Temperature:
                    ParseReadTempResponse(resp.Resp, 2);
                    break;

                case CommandId.ReadTec4Temperature:
                    ParseReadTempResponse(resp.Resp, 3);
                    break;

                // Any reply containing "1" marks the TEC enabled. For example, "1" sets it true
                // and "0" sets it false.
                case CommandId.GetTec1EnabledState:
                    lock (_tecs.SyncRoot)
                    {
                        _tecs[0].Enabled = resp.Resp.Contains("1");
                    }
                    break;

                case CommandId.GetTec2EnabledState:
                    lock (_tecs.SyncRoot)
                    {
                        _tecs[1].Enabled = resp.Resp.Contains("1");
                    }
                    break;

                case CommandId.GetTec3EnabledState:
                    lock (_tecs.SyncRoot)
                    {
                        _tecs[2].Enabled = resp.Resp.Contains("1");
                    }
                    break;

                case CommandId.GetTec4EnabledState:
                    lock (_tecs.SyncRoot)
                    {
                        _tecs[3].Enabled = resp.Resp.Contains("1");
                    }
                    break;

                case CommandId.ReadTec1Drive:
                    ParseReadDriveResponse(resp.Resp, 0);
                    break;

                case CommandId.ReadTec2Drive:
                    ParseReadDriveResponse(resp.Resp, 1);
                    break;

                case CommandId.ReadTec3Drive:
                    ParseReadDriveResponse(resp.Resp, 2);
                    break;

                case CommandId.ReadTec4Drive:
                    ParseReadDriveResponse(resp.Resp, 3);
                    break;

                case CommandId.GetTec1MaxDrive:
                    ParseGetMaxDrive(resp.Resp, 0);
                    break;

                case CommandId.GetTec2MaxDrive:
                    ParseGetMaxDrive(resp.Resp, 1);
                    break;

                case CommandId.GetTec3MaxDrive:
                    ParseGetMaxDrive(resp.Resp, 2);
                    break;

                case CommandId.GetTec4MaxDrive:
                    ParseGetMaxDrive(resp.Resp, 3);
                    break;

                case CommandId.GetTecDeltaTemp:
                    // A reply that fails to parse resets the delta to 0.2 instead of keeping the
                    // old value. The result is then pushed into every Tec.
                    ParseFloatResponse(resp.Resp, out _tecsDeltaTemperature, 0.2f);
                    lock (_tecs.SyncRoot)
                    {
                        foreach (Tec tec in _tecs)
                        {
                            tec.Delta = _tecsDeltaTemperature;
                        }
                    }
                    break;

                case CommandId.GetLaserPower:
                    ParseGetLaserPowerResponse(resp.Resp);
                    break;

                // The call is virtual, so a subclass with a different "ra?" layout parses the
                // frame with its own override.
                case CommandId.ReadAll:
                    ParseReadAllResponse(resp.Resp);
                    break;

                // Stored as the raw reply text. SaveCommand writes it back as "smlc" followed by
                // that text.
                case CommandId.GetMaxLaserCurrent:
                    lock (_valueLock)
                    {
                        _maxLaserCurrent = resp.Resp;
                    }
                    break;

                case CommandId.GetMaxLaserPower:
                    lock (_valueLock)
                    {
                        _maxLaserPower = resp.Resp;
                    }
                    break;

                // The call is virtual as well, for subclasses whose "rasp?" layout differs from
                // the 22-field one.
                case CommandId.ReadAllSetPoints:
                    ParseReadAllSetPointsResponse(resp.Resp);
                    break;

                case CommandId.GetSerialNumber:
                    lock (_valueLock)
                    {
                        // A reply that fails to parse writes 0, because int.TryParse assigns its
                        // out argument on failure.
                        int.TryParse(resp.Resp, out _serialNumber);
                    }
                    break;

                case CommandId.GetFirmwareVersion:
                    lock (_valueLock)
                    {
                        _firmwareVersion = resp.Resp;
                    }
                    break;

                case CommandId.GetFirmwareDate:
                    lock (_valueLock)
                    {
                        _firmwareDate = resp.Resp;
                    }
                    break;

                case CommandId.GetFirmwareBuildDate:
                    lock (_valueLock)
                    {
                        _firmwareBuildDate = resp.Resp;
                    }
                    break;

                case CommandId.ReadNeVolt:
                    ParseReadNeVoltResponse(resp.Resp);
                    break;

                case CommandId.GetCmdName:
                    lock(_valueLock)
                    {
                        _cmdName = resp.Resp;
                    }
                    break;

                case CommandId.GetCalibrateLdCurr:
                    lock (_valueLock)
                    {
                        // Unlike the enable-state checks, this requires the reply to be exactly
                        // "1".
                        _ldCalibrated = resp.Resp.Equals("1");
                    }
                    break;

                case CommandId.GetLaserPid:
                    // Kp and Ki are kept only when the reply has exactly two space-separated
                    // tokens, and they are stored as raw text. SaveCommand writes them back
                    // unchanged as "slpid".
                    if (resp.Resp.Split(' ').Length == 2)
                    {
                        string[] pidAry = resp.Resp.Split(' ');
                        lock (_valueLock)
                        {
                            _ldKp = pidAry[0];
                            _ldKi = pidAry[1];
                        }
                    }
                    break;

                // These set commands are listed with empty bodies. Their replies update no state,
                // but they still reach listeners through the event below.
                case CommandId.SetCmdName:
                    break;

                case CommandId.SetPidForTec1:
                    break;
                case CommandId.SetPidForTec2:
                    break;
                case CommandId.SetPidForTec3:
                    break;
                case CommandId.SetPidForTec4:
                    break;

                case CommandId.SetTec1Temperature:
                    break;
                case CommandId.SetTec2Temperature:
                    break;
                case CommandId.SetTec3Temperature:
                    break;
                case CommandId.SetTec4Temperature:
                    break;

                case CommandId.SetLaserPower:
                    break;

                case CommandId.SetTecTimeout:
                    break;
                case CommandId.GetTecTimeout:
                    break;
                case CommandId.SetTecDeltaTemp:
                    break;

                // The replies to "rrv?" and "rrp?" are not parsed. The RMS values come only from
                // the "ra?" frame.
                case CommandId.ReadRmsVoltage:
                    break;
                case CommandId.ReadRmsPercent:
                    break;
            }

            // Notify listeners...
            if (LaserUpdatedEvent != null)
            {
                // The sender argument is null. Listeners find the reply, and the sender given to
                // SendCommand(object, string), inside the CommandResponse wrapped by the event
                // args.
                LaserUpdatedEvent(null, new LaserUpdatedEvent(resp));
            } 
        }
 
        /// <summary>
        /// Every line is validated before anything is sent, so a file containing one unknown
        /// command sends nothing at all. Lines that are blank or start with "%" are skipped.
        /// </summary>
        public bool LoadCommand(string commandFilePath, out string message)
        {
            // Validated lines are collected here first, so sending starts only after the whole
            // file has been checked.
            List<string> cmdArray = new List<string>();

            // Exceptions from opening or reading the file are not caught here; they reach the
            // caller.
            using (StreamReader sr = new StreamReader(commandFilePath))
            {
                int lineNbr = 0;
                bool allValidCommands = true;
                while (!sr.EndOfStream)
                {
                    lineNbr++;
                    string line = sr.ReadLine();
                    // The line is trimmed at both ends, so indented commands and "%" comments are
                    // recognised, and the trimmed text is what gets sent.
                    string trimmed_line = line.Trim();

                    // Skip empty lines or comments, i.e. line starting with '%'.
                    if ((trimmed_line.Length == 0) || (trimmed_line[0] == '%'))
                    {
                        continue;
                    }

                    // Find first whitespace after command if any.
                    int pos = trimmed_line.IndexOf(' ');
                    string cmd;
                    // The key is the text before the first space, matching what ParseToKeyAndArgs
                    // does when the line is sent later.
                    if (pos >= 0)
                    {
                        cmd = trimmed_line.Substring(0, pos);
                        trimmed_line.Substring(pos + 1);
                    }
                    else
                    {
                        cmd = trimmed_line;
                    }

                    // Check that command is valid. If not, return with message.
                    if (FindKey(cmd) == CommandId.UnknownCommand)
                    {
                        // The line number is 1-based and counts blank and comment lines. The
                        // message shows the original untrimmed line and only the file name, not
                        // the full path.
                        message = string.Format(
                            "Unknown command.\n\nIn file: {0}\nAt line {1:D}\n\n{2}",
                            Path.GetFileName(commandFilePath), lineNbr, line);
                        // Nothing from this file has been sent yet when this return happens.
                        return false;
                    }

                    // If ok, save the command into the buffer.
                    cmdArray.Add(trimmed_line);
                }

                if (allValidCommands)
                {
                    // Send all commands in the buffer.
                    foreach(string cmd in cmdArray)
                    {
                        // These sends are issued in file order. The "scn" name command goes out
                        // last, after all the settings.
                        SendCommand(cmd);
                    }

                    // The local name drops the extension, but the name sent to the device keeps
                    // it. A later "gcn?" reply will then overwrite _cmdName with that full name.
                    _cmdName = Path.GetFileNameWithoutExtension(commandFilePath);
                    // For example, loading a file named "setup.txt" sends "scn setup.txt", while
                    // CmdName shows "setup" until a "gcn?" reply replaces it.
                    SendCommand(CommandId.SetCmdName,
                        Path.GetFileName(commandFilePath));

                    // Get new values from laser
                    _getValues = true;
                }
            }

            // An empty message signals success to the caller, matching SaveCommand.
            message = string.Empty;
            return true;
        }

        /// <summary>
        /// The file is written in the same command syntax that LoadCommand accepts, so a saved file
        /// can be loaded back. Any exception becomes the message text and a false return.
        /// </summary>
        public virtual bool SaveCommand(string commandFilePath, out string message)
        {
            // These locals hold a snapshot, so the file is written from values copied under the
            // lock instead of fields that replies may change mid-write.
            int serialNumber;
            string maxLaserCurrent;
            string maxLaserPower;
            string ldKp;
            string ldKi;
            float currentPercent;
            float powerPercent;
            float warmUpCurrent;
            float warmUpTime;
            float tecsDeltaTemperature;
            Tec[] tecs;
            bool cdrh;
            bool directInput;
            bool autoStart;

            try
            {
                // StreamWriter with a path creates the file or overwrites it. The using block
                // closes it even when a write throws.
                using (StreamWriter sw = new StreamWriter(commandFilePath))
                {
                    // Get a local copy of values.
                    lock (_valueLock)
                    {
                        // The values are copied under _valueLock in one block, so they all come
                        // from a single moment for fields guarded by that lock.
                        serialNumber = _serialNumber;
                        maxLaserCurrent = _maxLaserCurrent;
                        maxLaserPower = _maxLaserPower;
                        ldKp = _ldKp;
                        ldKi = _ldKi;
                        currentPercent = _laserCurrentSetPoint;
                        powerPercent = _laserPowerSetPoint;
                        warmUpCurrent = _warmUpCurrent;
                        warmUpTime = _warmUpTime;
                        tecsDeltaTemperature = _tecsDeltaTemperature;
                        // GetTecs then takes _tecs.SyncRoot while _valueLock is still held. Any
                        // other code that takes these two locks in the opposite order could
                        // deadlock against this.
                        tecs = GetTecs();
                        cdrh = _cdrh;
                        directInput = _directInput;
                        autoStart = _autoStart;
                    }

                    sw.WriteLine("%----------------------------------------------------------------");
                    sw.WriteLine("%");
                    sw.WriteLine("%  Laser Driver Settings");
                    sw.WriteLine("%");
                    // Writes -1 if no "gsn?" reply has been processed. Like every line starting
                    // with "%", LoadCommand skips it.
                    sw.WriteLine("%  Device Serial Number: {0}", serialNumber);
                    sw.WriteLine("%");
                    // DateTime.Now is formatted with the PC's current culture. This is safe only
                    // because the line is a comment that LoadCommand skips.
                    sw.WriteLine("%  Date: {0}", DateTime.Now);
                    sw.WriteLine("%");
                    sw.WriteLine("%----------------------------------------------------------------");

                    sw.WriteLine();
                    sw.WriteLine("% Set max laser diode current.");
                    // The raw "gmlc?" reply text is written. If no reply has arrived yet, the
                    // initial "0" is written, giving "smlc 0".
                    sw.WriteLine(string.Format(new CultureInfo("en-US"), "smlc {0}", maxLaserCurrent));

                    sw.WriteLine();
                    sw.WriteLine("% Laser PID settings.");
                    // Kp and Ki go out exactly as the device sent them, so "slpid 1.2 0.03"
                    // reloads the same text.
                    sw.WriteLine(string.Format(new CultureInfo("en-US"), "slpid {0} {1}", ldKp, ldKi));

                    sw.WriteLine();
                    sw.WriteLine("% Maximum laser power (mW).");
                    sw.WriteLine(string.Format(new CultureInfo("en-US"), "smlp {0}", maxLaserPower));

                    sw.WriteLine();
                    sw.WriteLine("% Laser Current Set Point (A).");
                    // Despite its name, currentPercent holds the current set point in amps. It is
                    // written with en-US, like the TEC values.
                    sw.WriteLine("slc {0}", currentPercent.ToString(new CultureInfo("en-US")));

                    sw.WriteLine();
                    sw.WriteLine("% Laser Power Set Point (mW).");
                    // The power set point in mW. For example, 1500 becomes "slp 1500".
                    sw.WriteLine("slp {0}", powerPercent.ToString(new CultureInfo("en-US")));

                    sw.WriteLine();
                    sw.WriteLine("% Laser Autostart Warm Up Current Set Point (A).");
                    sw.WriteLine("sawuc {0}", warmUpCurrent.ToString(new CultureInfo("en-US")));

                    sw.WriteLine();
                    sw.WriteLine("% Laser Warm Up Delay setting (s).");
                    sw.WriteLine("swud {0}", warmUpTime.ToString(new CultureInfo("en-US")));

                    sw.WriteLine();
                    sw.WriteLine("% TEC delta setting (C).");
                    // The en-US culture keeps a "." decimal separator, so the float parses on the
                    // device and on load whatever the PC locale is.
                    sw.WriteLine("stdt {0}", 
                        tecsDeltaTemperature.ToString(new CultureInfo("en-US")));

                    sw.WriteLine();
                    sw.WriteLine("% TEC PID Settings.");
                    // One line per TEC. A TEC with Kp 12, Ki 0.5 and Kd 3 writes "spidtec1 12 0.5
                    // 3", which LoadCommand sends unchanged.
                    for (int ii = 0; ii < tecs.Length; ii++)
                    {
                        sw.WriteLine("spidtec{0} {1} {2} {3}",
                            ii + 1,
                            tecs[ii].Kp.ToString(new CultureInfo("en-US")),
                            tecs[ii].Ki.ToString(new CultureInfo("en-US")),
                            tecs[ii].Kd.ToString(new CultureInfo("en-US")));
                    }

                    sw.WriteLine();
                    sw.WriteLine("% TEC Temperature Set Points (C).");
                    // For example, TEC2 with a set point of 25.5 writes "stec2t 25.5".
                    for (int ii = 0; ii < tecs.Length; ii++)
                    {
                        // Set points and max drive are formatted with en-US, so these lines
                        // carry a "." whatever the PC locale is.
                        sw.WriteLine("stec" +
                            (ii + 1) + "t {0}", tecs[ii].SetPoint.ToString(new CultureInfo("en-US")));
                    }

                    sw.WriteLine();
                    sw.WriteLine("% TEC Max Drive (%).");
                    for (int ii = 0; ii < tecs.Length; ii++)
                    {
                        // For example, TEC1 with a max drive of 80 writes "st1md 80".
                        sw.WriteLine("st" + (ii + 1) + "md {0}", tecs[ii].MaxDrive.ToString(new CultureInfo("en-US")));
                    }

                    sw.WriteLine();
                    sw.WriteLine("% TEC Enabled States.");
                    for (int ii = 0; ii < tecs.Length; ii++)
                    {
                        // This produces "etecN" or "dtecN", matching the EnableTecN and
                        // DisableTecN dictionary names.
                        sw.WriteLine("{0}tec" + (ii + 1), tecs[ii].Enabled ? "e" : "d");
                    }

                    sw.WriteLine();
                    sw.WriteLine("% CDRH (Key Switch) Enabled State (dks = disabled, eks = enabled).");
                    // Written in the same e/d form as the TEC lines, so loading the file restores
                    // the key-switch state with "eks" or "dks".
                    sw.WriteLine(cdrh ? "eks" : "dks");

                    sw.WriteLine();
                    sw.WriteLine("% Direct Input Enabled State (d5vdis = disabled, e5vdis = enabled).");
                    sw.WriteLine(directInput ? "e5vdis" : "d5vdis");

                    sw.WriteLine();
                    sw.WriteLine("% Autostart Enabled State (da = disabled, ea = enabled).");
                    sw.WriteLine(autoStart ? "ea" : "da");

                    sw.WriteLine();

                    sw.Close();
                }
            }
            catch (Exception e)
            {
                // Exceptions from creating or writing the file all end up here, returned as text
                // instead of being thrown.
                message = e.Message;
                return false;
            }

            message = string.Empty;
            return true;
        }

        // Return the binary CommandId from the textual command.
        public CommandId FindKey(string str)
        {
            // The scan uses case-sensitive ordinal equality, so "glc?" maps to GetLaserCurrent
            // while "GLC?" gives UnknownCommand. The first matching entry wins.
            CommandId key = CommandId.UnknownCommand;
            foreach (KeyValuePair<CommandId, CommandInfo> kvp in _cmdDict)
            {
                if (!kvp.Value.Name.Equals(str))
                {
                    continue;
                }

                key = kvp.Key;
                break;
            }
            return key;
        }

        // Build the textual command string from the command id and its
        // arguments. Returns an empty string for an unknown command.
        public string AsString(CommandId commandId, string args)
        {
            CommandInfo info;
            string strCommand;
            // For example, SetLaserCurrent with "2.5" returns "slc 2.5".
            if (_cmdDict.TryGetValue(commandId, out info))
            {
                strCommand = info.Name;
                // An empty argument adds no trailing space, so "glc?" is sent as "glc?" rather
                // than "glc? ".
                if (args.Length > 0)
                {
                    strCommand = strCommand + " " + args;
                }
            }
            else
            {
                strCommand = "";
            }
            return strCommand;
        }

        /// <summary>
        /// Each entry lists the wire name, a description and two flags. The last flag is read by
        /// NeedsAuth. Adding a duplicate CommandId throws, which is why BuildDictionary must run
        /// once per dictionary instance.
        /// </summary>
        protected virtual void BuildDictionary()
        {
            // Several ids share a meaning under different wire names, such as "ld", "l0" and
            // "@cob0". FindKey gives each name its own id, and ProcessResponse acts only on the
            // ids it has cases for, so a reply to "l0" leaves LaserEnabled unchanged.
            _cmdDict.Add(CommandId.AreYouThere,
                new CommandInfo("?", "Are you there. Returns OK", false, false));
            // This is the name SetLaserOff sends, and the reply processing for LaserDisable keys
            // off this id.
            _cmdDict.Add(CommandId.LaserDisable,
                new CommandInfo("ld", "Laser OFF.", true, true)); 
            _cmdDict.Add(CommandId.LaserDisable2,
                new CommandInfo("l0", "Laser OFF.", false, false));
            _cmdDict.Add(CommandId.LaserDisable3,
                new CommandInfo("@cob0", "Laser OFF.", false, false));
            _cmdDict.Add(CommandId.LaserEnable,
                new CommandInfo("le", "Laser enable.", true, true));
            _cmdDict.Add(CommandId.LaserDiodeEnable,
                new CommandInfo("lde", "Laser ON", true, true)); 
            _cmdDict.Add(CommandId.LaserDiodeEnable2,
                new CommandInfo("l1", "Laser ON", false, false));
            _cmdDict.Add(CommandId.DisableAutostart,
                new CommandInfo("da", "Disable autostart.", true, true));
            _cmdDict.Add(CommandId.EnableAutostart,
                new CommandInfo("ea", "Enable autostart.", true, true));
            _cmdDict.Add(CommandId.ForcedAutostart,
                new CommandInfo("@cob1", "Force laser into autostart mode.", false, false));
            _cmdDict.Add(CommandId.SetAutostartState,
                new CommandInfo("@cobas", "Enable/disable autostart.", false, false));
            _cmdDict.Add(CommandId.GetAutostartState2,
                new CommandInfo("@cobas?", "Get autostart enable state.", false, false)); 
            _cmdDict.Add(CommandId.GetAutostartState,
                new CommandInfo("gas?", "Get autostart enable state.", true, true));
            _cmdDict.Add(CommandId.SetWarmUpDelay,
                new CommandInfo("swud", "Set warm up delay.", true, true));
            _cmdDict.Add(CommandId.GetWarmUpDelay,
                new CommandInfo("gwud?", "Get warm up delay.", true, true));
            _cmdDict.Add(CommandId.Disable5VDirectInputStart,
                new CommandInfo("d5vdis", "Disable 5V direct input start.", true, true));
            _cmdDict.Add(CommandId.Enable5VDirectInputStart,
                new CommandInfo("e5vdis", "Enable 5V direct input start.", true, true));
            _cmdDict.Add(CommandId.EnableDisableDirectInput,
                new CommandInfo("@cobasdr", "Enable/disable direct control.", false, false)); 
            _cmdDict.Add(CommandId.GetDirectInputEnableState,
                new CommandInfo("gdies?", "Get direct input enable state.", true, true)); 
            _cmdDict.Add(CommandId.GetDirectInputEnableState2,
                new CommandInfo("@cobasdr?", "Get direct input enable state.", false, false)); 
            _cmdDict.Add(CommandId.SetAutostartWarmUpCurrent,
                new CommandInfo("sawuc", "Set autostart warm up current.", true, true)); 
            _cmdDict.Add(CommandId.GetAutostartWarmUpCurrent,
                new CommandInfo("gawuc?", "Get autostart warm up current.", true, true));
            _cmdDict.Add(CommandId.SetAutostartFinalCurrent,
                new CommandInfo("safc", "Set autostart final up current.", true, true));
            _cmdDict.Add(CommandId.GetAutostartFinalCurrent,
                new CommandInfo("gafc?", "Get autostart final current.", true, true));
            _cmdDict.Add(CommandId.GetKeySwitchState, 
                new CommandInfo("gkss?", "Get key switch state.", true, true));
            _cmdDict.Add(CommandId.GetKeySwitchState2,
                new CommandInfo("@cobasks?", "Get key switch state.", false, false));
            _cmdDict.Add(CommandId.DisableKeySwitch,
                new CommandInfo("dks", "Disable key switch.", true, true));
            _cmdDict.Add(CommandId.EnableKeySwitch,
                new CommandInfo("eks", "Enable key switch.", true, true));
            _cmdDict.Add(CommandId.SetKeySwitchEnableState,
                new CommandInfo("@cobasky", "Enable/disable key switch.", false, false));
            _cmdDict.Add(CommandId.GetKeySwitchEnableState, 
                new CommandInfo("gkses?", "Get key switch enable state.", true, true));
            _cmdDict.Add(CommandId.GetKeySwitchEnableState2,
                new CommandInfo("@cobasky?", "Get key switch enable state.", false, false));
            _cmdDict.Add(CommandId.SetAutostartMode,
                new CommandInfo("sam", "Set autostart mode.", true, true));
            _cmdDict.Add(CommandId.GetAutostartMode,
                new CommandInfo("gam?", "Get autostart mode.", true, true));
            _cmdDict.Add(CommandId.SetAutostartPower,
                new CommandInfo("sap", "Set autostart power.", true, true));
            _cmdDict.Add(CommandId.GetAutostartPower,
                new CommandInfo("gap?", "Get autostart power.", true, true));
            _cmdDict.Add(CommandId.GetOperatingMode,
                new CommandInfo("gom?", "Get operating mode.", true, true));
            _cmdDict.Add(CommandId.GetAutostartProgramState, 
                new CommandInfo("@cobast?", "Get autostart program state.", false, false));
            // Both flags are false here, so NeedsAuth reports false for "cf".
            _cmdDict.Add(CommandId.ClearFault,
                new CommandInfo("cf", "Clear fault.", false, false));
            _cmdDict.Add(CommandId.EnterCcMode,
                new CommandInfo("ecc", "Enter constant current mode.", true, true));
            _cmdDict.Add(CommandId.EnterCcMode2,
                new CommandInfo("ci", "Enter constant current mode.", false, true));
            _cmdDict.Add(CommandId.EnterCpMode,
                new CommandInfo("ecp", "Enter constant power mode.", true, true));
            _cmdDict.Add(CommandId.EnterCpMode2,
                new CommandInfo("cp", "Enter constant power mode.", false, true));
            _cmdDict.Add(CommandId.GetOperatingFault,
                new CommandInfo("gof?", "Get operating fault.", true, true));
            _cmdDict.Add(CommandId.GetErrorStatus, 
                new CommandInfo("f?", "Get error status.", false, false));
            _cmdDict.Add(CommandId.GetOperatingHours,
                new CommandInfo("goh?", "Get operating hours.", true, true));
            _cmdDict.Add(CommandId.GetOperatingHours2,
                new CommandInfo("hrs?", "Get operating hours.", false, false)); 
            _cmdDict.Add(CommandId.GetOperatingSeconds,
                new CommandInfo("gos?", "Get operating seconds.", true, true));
            _cmdDict.Add(CommandId.ClearOperatingHours,
                new CommandInfo("coh", "Clear operating hours.", true, true));
            // This entry's last flag is false, so NeedsAuth("slc 2") returns false, while "slp"
            // below has it true.
            _cmdDict.Add(CommandId.SetLaserCurrent,
                new CommandInfo("slc", "Set laser current (A).", false, false));
            _cmdDict.Add(CommandId.GetLaserCurrent,
                new CommandInfo("glc?", "Get laser current.", true, true));
            _cmdDict.Add(CommandId.ReadLaserCurrent,
                new CommandInfo("rlc?", "Read laser current.", true, true));
            _cmdDict.Add(CommandId.ReadLaserCurrent2,
                new CommandInfo("i?", "Read laser current.", false, false));
            _cmdDict.Add(CommandId.ReadInterlockState,
                new CommandInfo("rils?", "Read interlock state.", true, true));
            _cmdDict.Add(CommandId.ReadInterlockStateInv,
                new CommandInfo("ilk?", "Read interlock state (inverted).", false, false));
            _cmdDict.Add(CommandId.GetLaserEnableState,
                new CommandInfo("gles?", "Get laser ON/OFF state.", true, true));
            _cmdDict.Add(CommandId.GetLaserEnableState2,
                new CommandInfo("l?", "Get laser ON/OFF state.", false, false));
            _cmdDict.Add(CommandId.GetLedStatus,
                new CommandInfo("gls?", "Get LED status as 4 integers.", true, true));
            _cmdDict.Add(CommandId.GetLedStatus2,
                new CommandInfo("leds?", "Get LED status as integer.", false, false));
            _cmdDict.Add(CommandId.SetMaxLaserCurrent,
                new CommandInfo("smlc", "Set max laser current.", true, true));
            _cmdDict.Add(CommandId.GetMaxLaserCurrent, 
                new CommandInfo("gmlc?", "Get max laser current.", true, true));
            _cmdDict.Add(CommandId.SetMaxLaserPower,
                new CommandInfo("smlp", "Set max laser power.", true, true));
            _cmdDict.Add(CommandId.GetMaxLaserPower,
                new CommandInfo("gmlp?", "Get max laser power.", true, true));
            _cmdDict.Add(CommandId.GetPidForTec1,
                new CommandInfo("gpidtec1?", "Get PID parameters for TEC1.", true, true));
            _cmdDict.Add(CommandId.GetPidForTec2,
                new CommandInfo("gpidtec2?", "Get PID parameters for TEC2.", true, true));
            _cmdDict.Add(CommandId.GetPidForTec3,
                new CommandInfo("gpidtec3?", "Get PID parameters for TEC3.", true, true));
            _cmdDict.Add(CommandId.GetPidForTec4,
                new CommandInfo("gpidtec4?", "Get PID parameters for TEC4.", true, true));
            _cmdDict.Add(CommandId.SetPidForTec1,
                new CommandInfo("spidtec1", "Set PID parameters for TEC1.", true, true));
            _cmdDict.Add(CommandId.SetPidForTec2,
                new CommandInfo("spidtec2", "Set PID parameters for TEC2.", true, true));
            _cmdDict.Add(CommandId.SetPidForTec3,
                new CommandInfo("spidtec3", "Set PID parameters for TEC3.", true, true));
            _cmdDict.Add(CommandId.SetPidForTec4,
                new CommandInfo("spidtec4", "Set PID parameters for TEC4.", true, true));
            _cmdDict.Add(CommandId.SetTec1Temperature,
                new CommandInfo("stec1t", "Set TEC1 temperature.", true, true));
            _cmdDict.Add(CommandId.SetTec2Temperature,
                new CommandInfo("stec2t", "Set TEC2 temperature.", true, true));
            _cmdDict.Add(CommandId.SetTec3Temperature,
                new CommandInfo("stec3t", "Set TEC3 temperature.", true, true));
            _cmdDict.Add(CommandId.SetTec4Temperature,
                new CommandInfo("stec4t", "Set TEC4 temperature.", true, true));
            _cmdDict.Add(CommandId.GetTec1Temperature,
                new CommandInfo("gtec1t?", "Get TEC1 temperature.", true, true));
            _cmdDict.Add(CommandId.GetTec2Temperature,
                new CommandInfo("gtec2t?", "Get TEC2 temperature.", true, true));
            _cmdDict.Add(CommandId.GetTec3Temperature,
                new CommandInfo("gtec3t?", "Get TEC3 temperature.", true, true));
            _cmdDict.Add(CommandId.GetTec4Temperature,
                new CommandInfo("gtec4t?", "Get TEC4 temperature.", true, true));
            _cmdDict.Add(CommandId.ReadTec1Temperature,
                new CommandInfo("rtec1t?", "Read TEC1 temperature.", true, true));
            _cmdDict.Add(CommandId.ReadTec2Temperature,
                new CommandInfo("rtec2t?", "Read TEC2 temperature.", true, true));
            _cmdDict.Add(CommandId.ReadTec3Temperature,
                new CommandInfo("rtec3t?", "Read TEC3 temperature.", true, true));
            _cmdDict.Add(CommandId.ReadTec4Temperature,
                new CommandInfo("rtec4t?", "Read TEC4 temperature.", true, true));
            _cmdDict.Add(CommandId.SetLaserPower,
                new CommandInfo("slp", "Set laser power (mW).", true, true));
            _cmdDict.Add(CommandId.GetLaserPower,
                new CommandInfo("glp?", "Get laser power (mW).", true, true));
            _cmdDict.Add(CommandId.ReadLaserPower,
                new CommandInfo("rlp?", "Read laser power (mW).", true, true));
            _cmdDict.Add(CommandId.SetLaserPowerW,
                new CommandInfo("p", "Set laser power (W).", false, false));
            _cmdDict.Add(CommandId.GetLaserPowerW,
                new CommandInfo("p?", "Get laser power (W).", false, false));
            _cmdDict.Add(CommandId.ReadLaserPowerW,
                new CommandInfo("pa?", "Read laser power (W).", false, false));
            _cmdDict.Add(CommandId.SetLaserPowerW2,
                new CommandInfo("@cobasp", "Set laser power (W).", false, false));
            _cmdDict.Add(CommandId.GetLaserPowerW2,
                new CommandInfo("ps?", "Get laser power (W).", false, false));
            _cmdDict.Add(CommandId.GetSerialNumber,
                new CommandInfo("gsn?", "Get serial number", true, true)); 
            _cmdDict.Add(CommandId.GetSerialNumber2,
                new CommandInfo("sn?", "Get serial number", false, false));
            _cmdDict.Add(CommandId.DisableTec1,
                new CommandInfo("dtec1", "Disable TEC1.", true, true));
            _cmdDict.Add(CommandId.DisableTec2,
                new CommandInfo("dtec2", "Disable TEC2.", true, true));
            _cmdDict.Add(CommandId.DisableTec3,
                new CommandInfo("dtec3", "Disable TEC3.", true, true));
            _cmdDict.Add(CommandId.DisableTec4,
                new CommandInfo("dtec4", "Disable TEC4.", true, true));
            _cmdDict.Add(CommandId.EnableTec1,
                new CommandInfo("etec1", "Enable TEC1.", true, true));
            _cmdDict.Add(CommandId.EnableTec2,
                new CommandInfo("etec2", "Enable TEC2.", true, true));
            _cmdDict.Add(CommandId.EnableTec3,
                new CommandInfo("etec3", "Enable TEC3.", true, true));
            _cmdDict.Add(CommandId.EnableTec4,
                new CommandInfo("etec4", "Enable TEC4.", true, true));
            _cmdDict.Add(CommandId.GetTec1EnabledState,
                new CommandInfo("gtec1es?", "Get TEC1 enable state.", true, true));
            _cmdDict.Add(CommandId.GetTec2EnabledState,
                new CommandInfo("gtec2es?", "Get TEC2 enable state.", true, true));
            _cmdDict.Add(CommandId.GetTec3EnabledState,
                new CommandInfo("gtec3es?", "Get TEC3 enable state.", true, true));
            _cmdDict.Add(CommandId.GetTec4EnabledState,
                new CommandInfo("gtec4es?", "Get TEC4 enable state.", true, true));
            _cmdDict.Add(CommandId.RunTec1,
                new CommandInfo("rtec1", "Run TEC1.", true, true));
            _cmdDict.Add(CommandId.RunTec2,
                new CommandInfo("rtec2", "Run TEC2.", true, true));
            _cmdDict.Add(CommandId.RunTec3,
                new CommandInfo("rtec3", "Run TEC3.", true, true));
            _cmdDict.Add(CommandId.RunTec4,
                new CommandInfo("rtec4", "Run TEC4.", true, true));
            _cmdDict.Add(CommandId.StopTec1,
                new CommandInfo("stec1", "Stop TEC1.", true, true));
            _cmdDict.Add(CommandId.StopTec2,
                new CommandInfo("stec2", "Stop TEC2.", true, true));
            _cmdDict.Add(CommandId.StopTec3,
                new CommandInfo("stec3", "Stop TEC3.", true, true));
            _cmdDict.Add(CommandId.StopTec4,
                new CommandInfo("stec4", "Stop TEC4.", true, true));
            _cmdDict.Add(CommandId.RunStopTec2,
                new CommandInfo("xten", "Run/Stop TEC2.", false, true));
            _cmdDict.Add(CommandId.RunStopTec3,
                new CommandInfo("t2en", "Run/Stop TEC3.", false, true));
            _cmdDict.Add(CommandId.RunStopTec4,
                new CommandInfo("lten", "Run/Stop TEC4.", false, true));
            _cmdDict.Add(CommandId.GetTec1RunState,
                new CommandInfo("gtec1rs?", "Get TEC1 run state.", true, true));
            _cmdDict.Add(CommandId.GetTec2RunState,
                new CommandInfo("gtec2rs?", "Get TEC2 run state.", true, true));
            _cmdDict.Add(CommandId.GetTec3RunState,
                new CommandInfo("gtec3rs?", "Get TEC3 run state.", true, true));
            _cmdDict.Add(CommandId.GetTec4RunState,
                new CommandInfo("gtec4rs?", "Get TEC4 run state.", true, true));
            _cmdDict.Add(CommandId.ReadTec1Drive, 
                new CommandInfo("rtec1drv?", "Read TEC1 drive %.", true, true));
            _cmdDict.Add(CommandId.ReadTec2Drive,
                new CommandInfo("rtec2drv?", "Read TEC2 drive %.", true, true));
            _cmdDict.Add(CommandId.ReadTec3Drive,
                new CommandInfo("rtec3drv?", "Read TEC3 drive %.", true, true));
            _cmdDict.Add(CommandId.ReadTec4Drive,
                new CommandInfo("rtec4drv?", "Read TEC4 drive %.", true, true));
            _cmdDict.Add(CommandId.ReadLaserDiodeVoltage,
                new CommandInfo("rldv?", "Read laser diode voltage.", true, true));
            _cmdDict.Add(CommandId.ReadPhotoDiodeVoltage,
                new CommandInfo("rpdv?", "Read photo diode voltage.", true, true));
            _cmdDict.Add(CommandId.GetFirmwareVersion,
                new CommandInfo("gfv?", "Get firmware version.", true, true));
            _cmdDict.Add(CommandId.GetFirmwareDate,
                new CommandInfo("gfd?", "Get firmware date.", true, true));
            _cmdDict.Add(CommandId.GetFirmwareBuildDate,
                new CommandInfo("gfbd?", "Get firmware build date.", true, true));
            _cmdDict.Add(CommandId.GetFirmwareVersion2,
                new CommandInfo("ver?", "Get firmware version.", false, false));
            _cmdDict.Add(CommandId.SetCalPointWattVolt,
                new CommandInfo("scpwv", "Set calibration point W/V for light loop.", true, true));
            _cmdDict.Add(CommandId.GetCalPointWattVolt,
                new CommandInfo("gcpwv?", "Get calibration point W/V for light loop.", true, true));
            _cmdDict.Add(CommandId.CalibrateWattsPerVolt,
                new CommandInfo("cwpv", "Calibrate Watts per Volt.", true, true));
            _cmdDict.Add(CommandId.SetCalPointAmpsVolt,
                new CommandInfo("scpav", "Set calibration point A/V.", true, true));
            _cmdDict.Add(CommandId.GetCalPointAmpsVolt,
                new CommandInfo("gcpav?", "Get calibration point A/V.", true, true));
            _cmdDict.Add(CommandId.CalibrateAmpsPerVolt,
                new CommandInfo("capv", "Calibrate Amps per Volt.", true, true));
            _cmdDict.Add(CommandId.SetTec1MaxDrive,
                new CommandInfo("st1md", "Set TEC1 max drive (0-100%).", true, true));
            _cmdDict.Add(CommandId.SetTec2MaxDrive,
                new CommandInfo("st2md", "Set TEC2 max drive (0-100%).", true, true));
            _cmdDict.Add(CommandId.SetTec3MaxDrive,
                new CommandInfo("st3md", "Set TEC3 max drive (0-100%).", true, true));
            _cmdDict.Add(CommandId.SetTec4MaxDrive,
                new CommandInfo("st4md", "Set TEC4 max drive (0-100%).", true, true));
            _cmdDict.Add(CommandId.GetTec1MaxDrive,
                new CommandInfo("gt1md?", "Get TEC1 max drive.", true, true));
            _cmdDict.Add(CommandId.GetTec2MaxDrive,
                new CommandInfo("gt2md?", "Get TEC2 max drive.", true, true));
            _cmdDict.Add(CommandId.GetTec3MaxDrive,
                new CommandInfo("gt3md?", "Get TEC3 max drive.", true, true));
            _cmdDict.Add(CommandId.GetTec4MaxDrive,
                new CommandInfo("gt4md?", "Get TEC4 max drive.", true, true));
            _cmdDict.Add(CommandId.SetTecTimeout,
                new CommandInfo("stto", "Set TEC regulation timeout.", true, true));
            _cmdDict.Add(CommandId.GetTecTimeout,
                new CommandInfo("gtto?", "Get TEC regulation timeout.", true, true));
            _cmdDict.Add(CommandId.GetTecDeltaTemp,
                new CommandInfo("gtdt?", "Get TEC delta temperature.", true, true));
            _cmdDict.Add(CommandId.SetTecDeltaTemp,
                new CommandInfo("stdt", "Set TEC delta temperature.", true, true));
            _cmdDict.Add(CommandId.ReadRmsVoltage,
                new CommandInfo("rrv?", "Read RMS voltage.", true, true));
            _cmdDict.Add(CommandId.ReadRmsPercent,
                new CommandInfo("rrp?", "Read RMS percent.", true, true));
            _cmdDict.Add(CommandId.ReadNeVolt,
                new CommandInfo("rnev?", "Read noise eater monitor voltage.", true, true));
            _cmdDict.Add(CommandId.EnableS3,
                new CommandInfo("es3", "Enable S3 algorithm.", true, true));
            _cmdDict.Add(CommandId.DisableS3, 
                new CommandInfo("ds3", "Disable S3 algorithm.", true, true));
            _cmdDict.Add(CommandId.GetS3,
                new CommandInfo("gs3?", "Get S3 enabled status.", true, true));
            // The "ra?" command polled on every tick. Its 18-field reply feeds
            // ParseReadAllResponse.
            _cmdDict.Add(CommandId.ReadAll,
                new CommandInfo("ra?", "Read all.", true, true));
            // The set-point read sent by each full refresh. Its 22-field reply feeds
            // ParseReadAllSetPointsResponse.
            _cmdDict.Add(CommandId.ReadAllSetPoints,
                new CommandInfo("rasp?", "Read all set points.", true, true));
            _cmdDict.Add(CommandId.SetIpLogCurrent,
                new CommandInfo("siplc", "Set I-P Logging Current.", true, true));
            _cmdDict.Add(CommandId.Abort, 
                new CommandInfo("abort", "Abort autostart sequence.", true, true));
            _cmdDict.Add(CommandId.Restart, 
                new CommandInfo("restart", "Restart autostart sequence.", true, true));
            _cmdDict.Add(CommandId.SetLaserPid,
                new CommandInfo("slpid", "Set Laser PID Constants", true, true));
            _cmdDict.Add(CommandId.GetLaserPid,
                new CommandInfo("glpid?", "Get Laser PID Constants", true, true));
            _cmdDict.Add(CommandId.SysRes,
                new CommandInfo("SysRes", "Reset Target", true, true));
            _cmdDict.Add(CommandId.EnableDebugMessages, 
                new CommandInfo("edm", "Enable/disable debug messages", true, true));
            _cmdDict.Add(CommandId.TestCmd,
                new CommandInfo("test", "Test command.", true, true));
            _cmdDict.Add(CommandId.GetIo,
                new CommandInfo("io?", "Get some info.", true, true)); 
            _cmdDict.Add(CommandId.CalibrateLdCurr,
                new CommandInfo("cldct", "Calibrate Laser Diode Current.", true, true));
            _cmdDict.Add(CommandId.EnableCalibrateLdCurr,
                new CommandInfo("ecldct", "Enable Calibrate Laser Diode Current.", true, true));
            _cmdDict.Add(CommandId.GetCalibrateLdCurr,
                new CommandInfo("gcldct?", "Get Calibrate Laser Diode Current State.", true, true));
            _cmdDict.Add(CommandId.SetCmdName,
                new CommandInfo("scn", "Set Command Name.", true, true));
            _cmdDict.Add(CommandId.GetCmdName,
                new CommandInfo("gcn?", "Get Command Name.", true, true));
            _cmdDict.Add(CommandId.SpecialCommand,
                new CommandInfo(":", "Special Command.", true, true));
        }

        /// <summary>
        /// This returns false for any id missing from the table, and otherwise the NeedsAuth flag
        /// of its entry.
        /// </summary>
        public bool NeedsAuth(CommandId commandId)
        {
            CommandInfo commandInfo;
            return (_cmdDict.TryGetValue(commandId, out commandInfo) &&
                    commandInfo.NeedsAuth);
        }

        /// <summary>
        /// An unknown command maps to UnknownCommand. Unless that id is in the dictionary,
        /// NeedsAuth then returns false.
        /// </summary>
        public bool NeedsAuth(string cmd)
        {
            string key;
            string args;
            // For example, "slp 100" resolves to SetLaserPower and returns that entry's flag,
            // true, while text with an unknown key resolves to UnknownCommand.
            ParseToKeyAndArgs(cmd, out key, out args);
            CommandId cmdId = FindKey(key);
            return NeedsAuth(cmdId);
        }

        public ICollection<CommandInfo> GetCommandList()
        {
            // Returns the dictionary's value collection directly, with no copy.
            return _cmdDict.Values;
        }

        void SerialPort_DataReceived(object sender, SerialEvent e)
        {
            // This passes the reply straight to the virtual ProcessResponse on the thread that
            // raised the event.
            ProcessResponse(e.Response);
        }

        /// <summary>
        /// This runs every 200 ms on a thread-pool thread. Every value it updates goes through the
        /// locks, because UI code reads the same fields.
        /// </summary>
        protected virtual void timerComm_Tick(object sender, EventArgs e)
        {
            // A tick can already be queued when Disconnect disables the timer. This check stops
            // that late tick from sending commands.
            if(!timerComm.Enabled)
            {
                return;
            }

            // If a communication error has occurred then
            // don't send commands.
            bool getValues;
            lock(_valueLock)
            {
                // The flag is copied under the lock, and the decision below uses that copy.
                getValues = _getValues;
            }

            // The full refresh is sent only while no resends are pending, so a struggling link is
            // not flooded. _getValues stays true until a later tick can send it.
            if (getValues  && (serialHandler.Resends == 0))
            {
                // The flag is cleared before the batch is sent. A mode setter that runs during the
                // batch sets it again, so another full refresh follows on a later tick.
                lock (_valueLock)
                {
                    _getValues = false;
                }

                // Sends "?" ahead of the batch, followed by "rasp?", which fills most set points
                // and enable flags in one reply.
                SendCommand(CommandId.AreYouThere, "");
                SendCommand(CommandId.ReadAllSetPoints, "");
                SendCommand(CommandId.GetTec1MaxDrive, "");
                SendCommand(CommandId.GetTec2MaxDrive, "");
                SendCommand(CommandId.GetTec3MaxDrive, "");
                // Max-drive queries for TEC1 to TEC3 go out in each full refresh. TEC4's query
                // goes out only when there are more than three TECs.
                if (_tecs.Length > 3)
                {
                    SendCommand(CommandId.GetTec4MaxDrive, "");
                }
                SendCommand(CommandId.GetSerialNumber, "");
                SendCommand(CommandId.GetCmdName, "");
                SendCommand(CommandId.GetFirmwareVersion, "");
                SendCommand(CommandId.GetFirmwareDate, "");
                SendCommand(CommandId.GetFirmwareBuildDate, "");
                SendCommand(CommandId.GetOperatingHours, "");
                SendCommand(CommandId.GetCalibrateLdCurr, "");
                SendCommand(CommandId.GetMaxLaserCurrent, "");
                SendCommand(CommandId.GetLaserPid, "");
                SendCommand(CommandId.GetMaxLaserPower, "");

                // A full refresh already asks for "goh?", so the periodic request is pushed 20 s
                // further out.
                _timeOfNextGoh = DateTime.Now.AddSeconds(20);
            }

            // Note: This is not reported to registered 
            // receivers.
            SendCommand(CommandId.ReadAll, "");

            // For example, if the scheduled time has passed on a tick, the next request is set 20
            // s after that tick. The interval is therefore about 20 s, rounded up to the 200 ms
            // tick.
            if (DateTime.Now >= _timeOfNextGoh)
            {
                _timeOfNextGoh = DateTime.Now.AddSeconds(20);
                SendCommand(CommandId.GetOperatingHours, "");
            }

            // Not reported either.
            SendCommand(CommandId.ReadNeVolt , "");
        }
    }
}
