/*
 * Runs one laser over a serial line: the laser's last reported values sit in fields behind a lock,
 * method calls become text commands through a table that maps command ids to wire names, and
 * replies are parsed back into those fields. SetupWith must come first: it attaches the
 * SerialHandler, whose ResponseReceived event drives ProcessResponse, and it builds the poll timer
 * in a disabled state; Connect then starts the timer and runs a first poll. Each timer tick calls
 * GetValuesFromLaser, which queues a read-all and, while the GetValues flag is set, a burst of
 * settings and identity queries, plus an operating-hours query about every 20 seconds.
 * ProcessResponse drops replies tagged with another laser's id, stores what it can parse and
 * passes every remaining reply to the LaserUpdatedEvent listeners. Subclasses supply the read-all
 * parsers, extend BuildDictionary and map autostart state names or ids to stereotypes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Globalization;
using belvoRix.Logic.Lasers.Support;

namespace belvoRix.Logic.Lasers
{
    /// <summary>
    /// Values read from the laser live in protected fields. The public properties take valueLock
    /// for most reads and writes, while the TEC array is guarded by its own SyncRoot.
    /// </summary>
    public abstract class Laser
    {
        #region Events
        /// <summary>
        /// Raised through OnLaserUpdated after every reply that carries this laser's id,
        /// syntax-error replies included; Disconnect removes all subscribers at once.
        /// </summary>
        public event EventHandler<LaserUpdatedEvent> LaserUpdatedEvent = null;
        /// <summary>
        /// Raised only from LaserLoggedInOut, which passes its flag through unchanged.
        /// </summary>
        public event EventHandler<LaserLogInOutEvent> LaserLogInOutEvent = null;
        #endregion

        #region Members
        /// <summary>
        /// Assigned by SetupWith; nearly every command path dereferences it, so SetupWith must run
        /// before any of them.
        /// </summary>
        protected SerialHandler serialHandler;
        /// <summary>
        /// Time after which the next poll also queries operating hours. Each time it is reached it
        /// is pushed 20 seconds ahead, and each settings burst pushes it ahead too.
        /// </summary>
        protected DateTime timeOfNextGoh;
        /// <summary>
        /// Poll timer whose Elapsed handler runs FetchValuesFromDevice. It is created disabled in
        /// SetupWith and enabled by Connect or StartPeriodicRefresh.
        /// </summary>
        protected System.Timers.Timer timerComm;

        /// <summary>
        /// Maps each command id to its wire name and flags. FindKey, AsString, NeedsAuth,
        /// NeedsUpdateSetPoints and SupportsCommand all read it, and AsString yields an empty
        /// string for an id that is not in it.
        /// </summary>
        protected Dictionary<CommandId, CommandInfo> cmdDict;

        /// <summary>
        /// One Tec per controller. The constructor numbers them from 1, but the array is indexed
        /// from 0, so the TEC numbered N sits at index N-1; parsers write into it under
        /// tecs.SyncRoot.
        /// </summary>
        protected Tec[] tecs;            

        #region Already in lasers object

        #region Read values
        protected float laserCurrentSetPoint;          //RLC - RL
        protected float laserPowerSetPoint;            //RLP - RP
        protected float laserCurrent;                  //I?  - RI
        protected float laserPower;                    //RL P- PA
        protected float warmUpCurrent;                 //AMA?
        protected float warmUpTime;                    //MWU?
        protected float photoDiodeVolt;                //RPDV?
        protected float laserDiodeVolt;                //RLDV?
        protected float rmsVolt;                       //SMD? returns value in Vrms
        protected float rmsPercent;                    //SMD? returns value in Vrms and percentage

		protected float ldKp;
		protected float ldKi;

		protected float minLaserPower;                 //LMIP?
		protected float laserRepetitionRate;           //SLPP?
		protected float laserRepetitionRateSetPoint;   //SLPS?
		protected float laserRepetitionRateMax;        //SLPF?
		protected float laserRepetitionRateMin;        //SBPF?
		protected int numberOfTicksLaserOn;            //SLPB?
		protected int numberOfTicksLaserOnMin;         //SLPA?
		protected int numberOfTicksLaserOff;           //SLPL?
		protected int numberOfTicksLaserOffMin;        //SLPD?
		protected float lowLaserCurrent;               //CLSC?
		protected float highLaserCurrent;              //CLMC?
        protected bool cdrh;                 //CDRH?  - Returns CDRH flag
        protected bool autoStart;            //GAS?   - OK AS? -Returns autostart enable state
        protected bool forcedAutostart;      //ForcedAutostart
        /// <summary>
        /// Written from replies to the enabled-state queries, and set directly by replies to
        /// laser-on, laser-off, restart and abort.
        /// </summary>
        private bool _shining;               //GLES?  - L? -Returns laser enable state
        protected bool directInput;            //GKSS?  - KS?  GSBKSK?
        protected int ledBits;                //GLS?   -  LEDS?
        protected bool keySwitchState;       //GKSS?  - KSS?  GSBKSK?
        private bool _shutterOpen;           //GSSO?  - SSO? Returns shutter state
        private bool _shutterEnabled;        //GCSSP? - SSP? Returns shutter present state
		
        protected bool constantCurrent;      //AOM?   - CP?  ACC?
        protected bool constantRepetitionRate;
        protected bool burstMode;
        protected bool externalTriggerMode;

        protected float currentBaseLevel;
        protected float currentPulse;
        protected float neVolt;
        protected int laserFault;             // OK   //GOF?   - Returns laser fault code

        protected bool ldCalibrated;

        protected float basePlateTemp;
        protected float boardTemp;        
        #endregion
        #endregion // Already in laser class Read Vals

        #region Laser model
        #region modulation section
        //Laser Modulation constants
        protected float modPowerRangeMin;
        protected float laserModPower;

        protected int modbm;
        protected bool mod50ohm;
        protected bool modulation;

        protected float externalTriggerCurrent;
        protected int externalTriggerPwm;
        protected float modCurrent;
        protected float modLth;
        protected float modMlth;
        #endregion
        #endregion // Laser model

        // Members introduced to help polling
		protected bool getValues = true;
		/// <summary>
		/// Written by GetLaserActive replies, which accept only an exact "0" or "1".
		/// </summary>
		protected bool laserActive = true;
        protected string serialNumber = string.Empty;
        protected string laserModel = string.Empty;
        private string firmwareVersion = string.Empty;
        private string firmwareDate = string.Empty;
        private string firmwareBuildDate = string.Empty;
        /// <summary>
        /// Copied into every Tec's Delta when a delta-temperature reply arrives; 0.2 is also what
        /// an unparsable reply stores.
        /// </summary>
        protected float tecsDeltaTemperature = 0.2f; // 0.2 degrees inside on target by default
        /// <summary>
        /// Defaults for the range checks in SetCurrent, SetPower and the calibration setters, kept
        /// until the laser reports its own maxima through the max-current and max-power queries.
        /// </summary>
        protected float maxLaserCurrent = 6.5f;
        protected float maxLaserPower = 3000;
        protected float minLaserCurrent = 0.25f;
        protected float maxLaserCalibrationPower = 3000f;
		/// <summary>
		/// Upper bounds for SetNumberOfTicksLaserOn/Off; the matching lower bounds stay 0 unless
		/// something sets them.
		/// </summary>
		protected int numberOfTicksLaserOnMax = 1000;
		protected int numberOfTicksLaserOffMax = 1000;

        //Polling members
        protected int pollInterval = 600;
        /// <summary>
        /// Set through SetFastRefresRate, which also moves the poll period to 100 ms or 2000 ms.
        /// </summary>
        protected bool pollFast;

        //Lock object
        protected object valueLock;

        /// <summary>
        /// The laser's id. Outgoing commands carry it, ProcessResponse drops replies whose SenderId
        /// differs, and StartPeriodicRefresh scales its wait by it.
        /// </summary>
        protected int _laserIndex;
        protected bool _multilineLaser;
        /// <summary>
        /// Starts open. InterlockClosed reads and writes this same field inverted.
        /// </summary>
        protected bool _interlockOpen = true;

		protected int _laserWaveLength;
		protected bool swModulation;
		protected int swModulationPeriod;
		protected int swModulationOn;
		protected int swModulationOnDelay;

        protected bool constantPower = true;

        // things that should really be specfics of synotia laser
        protected string cmdName = string.Empty;
        /// <summary>
        /// Text form of the operating hours with two decimals, for example "123.46".
        /// </summary>
        protected string operatingHours = string.Empty;
        protected bool tecLdCalibrated = true;
        
        /// <summary>
        /// Exposed through the Parent property.
        /// </summary>
        protected Laser parent = null;
        protected const char tm = (char)8482; // ™
        #endregion

        #region class implementation
        /// <summary>
        /// Builds the TEC array, sets the identity strings to "Unknown" and fills the command
        /// table. Every Tec exists from here on, so the TEC parsers never meet a null entry.
        /// </summary>
        public Laser(LaserType laserType, int numTecs)
        {         
            this.Driver = laserType.Platform;
            this.Head = laserType.Head;
            this.Type = laserType;
            // For example, numTecs 2 gives tecs[0].Number 1 and tecs[1].Number 2.
            tecs = new Tec[numTecs];
            for (int i = 0; i < numTecs; i++)
            {
                tecs[i] = new Tec();
                tecs[i].Number = i + 1;
            }
            Runmodes = new List<Runmode>();
            firmwareVersion = "Unknown";
            firmwareDate = "Unknown";
            firmwareBuildDate = "Unknown";
            laserModel = "Unknown";
            cmdDict = new Dictionary<CommandId, CommandInfo>();
            // BuildDictionary is virtual and runs inside this constructor, so a subclass override
            // runs before that subclass's own constructor body, and also before valueLock and the
            // stereotype maps below are created.
            BuildDictionary();

            valueLock = new object();
            // Starts with no fault. AutostartStateName, ClearFault and fault-query replies replace
            // it later.
            _fault = Fault.None();
            // Both maps start empty and are filled by MapAutostartStateToStereotype;
            // AutostartStateName accepts only names placed in the string map.
            _autostartStateToStereotype = new Dictionary<string, AutostartStateStereotype>();
            AutostartStateIdToStereotypeMap = new Dictionary<int, AutostartStateStereotype>();
        }

        /// <summary>
        /// Grows only through RegisterRunmode.
        /// </summary>
        public List<Runmode> Runmodes { get; private set; }

        public string FirmwareHeadVersion { get; protected set; }

        /// <summary>
        /// The head's enum description with a trademark sign appended, or an empty string for an
        /// unknown head. ModelName, Name and ShortName derive from it unless overridden.
        /// </summary>
        public virtual string CommercialName
        {
            get
            {
                if (Head == LaserHead.Unknown)
                {
                    return "";
                }
                return LaserType.GetEnumDescription(Head) + "™";
            }
        }

        /// <summary>
        /// Turns a TEC fault code into a long and a short text; for example, 4 gives "NTC Open
        /// Circuit" and "NTC oc". Codes 8 and 9 share the short text "Ov Temp". Any code outside 0
        /// to 9 yields a Fault with code -1, so the reported number is not kept.
        /// </summary>
        protected virtual Fault TecFaultFromCode(int faultCode)
        {
            switch (faultCode)
            {
                case 0:
                    return new Fault(faultCode, "None", "None");
                case 1:
                    return new Fault(faultCode, "Upper Rail", "U Rail");
                case 2:
                    return new Fault(faultCode, "Lower Rail", "L Rail");
                case 3:
                    return new Fault(faultCode, "No Convergence", "No conv");
                case 4:
                    return new Fault(faultCode, "NTC Open Circuit", "NTC oc");
                case 5:
                    return new Fault(faultCode, "NTC Shorted", "NTC sc");
                case 6:
                    return new Fault(faultCode, "Over Current", "Ov Curr");
                case 7:
                    return new Fault(faultCode, "Under Voltage", "Un Volt");
                case 8:
                    return new Fault(faultCode, "Driver Over Temp", "Ov Temp");
                case 9:
                    return new Fault(faultCode, "Board Over Temp", "Ov Temp");
                default:
                    return new Fault(-1, "Unknown", "Unknown");
            }
        }

        /// <summary>
        /// Must run before Connect, IsConnected, any SendCommand, setBaud or the refresh methods,
        /// all of which use serialHandler or timerComm.
        /// </summary>
        public virtual void SetupWith(SerialHandler sh, bool runInitCommands = true)
        {
            serialHandler = sh;
            // Replies enter the class here: the handler's ResponseReceived calls
            // OnResponseReceived, which calls ProcessResponse.
            serialHandler.ResponseReceived += OnResponseReceived;

            // The first operating-hours query comes no earlier than 20 seconds after setup, unless
            // a settings burst has already sent one.
            timeOfNextGoh = DateTime.Now.AddSeconds(20);
            
            // The timer stays off until Connect or StartPeriodicRefresh. Its interval is the
            // current PollInterval, 600 ms unless SetFastRefresRate has changed it.
            timerComm = new System.Timers.Timer();
            timerComm.Enabled = false;
            timerComm.Interval = (double)PollInterval;
            timerComm.Elapsed += new System.Timers.ElapsedEventHandler(timerComm_Tick);
            
            // Hook for subclasses. It is called last, so serialHandler and timerComm are already
            // in place.
            OnSetupWithSerialHandler();
        }
        
        protected virtual void OnSetupWithSerialHandler()
        {
            
        }

        /// <summary>
        /// Adds without checking for duplicates; the list keeps the order of registration.
        /// </summary>
        protected void RegisterRunmode(Runmode runmode)
        {
            Runmodes.Add(runmode);
        }

        public virtual bool AnalogModulationEnabled
        {
            // Bit 1 of ModulationSettings. For example, 3 makes both analog and digital enabled,
            // and 2 makes only analog enabled.
            get { return (ModulationSettings & 2) > 0; }
        }

        public virtual bool DigitalModulationEnabled
        {
            // Bit 0 of ModulationSettings; for example, 1 gives digital enabled and analog
            // disabled.
            get { return (ModulationSettings & 1) > 0; }
        }

        public bool IsMilliAmpere { get; set; }

        public bool IsMessageQueueEmpty()
        {
            // setBaud and the refresh helpers use the handler's queue size to wait for pending
            // commands.
            return (serialHandler.QueueSize == 0);
        }

        #region Multiline
        public Laser Parent
        {
            get { return parent; }
            set { parent = value; }
        }
        /// <summary>
        /// Sub-lasers of a multiline laser, keyed by id, or null for a single laser.
        /// GetValuesFromLaser polls each entry, and GetCopyOfProps reads from one when a property
        /// name begins with a digit.
        /// </summary>
        protected IDictionary<int, Laser> _mlLasers = null;
        public IDictionary<int, Laser> getMultilineLasers()
        {
            // Returns the live dictionary, or null when there are no sub-lasers.
            return this._mlLasers;
        }
        #endregion

        #region USB
        public bool IsUSB { get; set; }
        public int BaudRate { get; set; }
        public void setBaud(int value)
        {
            // Any other rate returns without doing anything, and nothing tells the caller.
            if (value == 19200 || value == 115200)
            { // This is the only ones supported by the laser
                if (serialHandler != null)
                {
                    // Polling pauses and the queue drains first, so that no command goes out at the
                    // old speed after the laser has switched; the host port follows the laser's reply.
                    StopPeriodicRefresh();
                    // Waits at most 20 × 50 ms = 1 s for the queue to drain, then goes on even if
                    // commands remain.
                    for (int i = 0; i < 20 && !IsMessageQueueEmpty(); i++)
                        System.Threading.Thread.Sleep(50);
                    // This text goes to the handler as written, not through the command table, and
                    // the call blocks until the reply arrives.
                    string reply = serialHandler.SendCommandAndWaitForResponse("sb " + value.ToString());
                    // Only a non-empty reply that is not a syntax error switches the host port and
                    // BaudRate; otherwise both keep the old rate.
                    if (reply.Length > 0 && !reply.StartsWith("Syntax error:"))
                    {
                        serialHandler.BaudRate = value;
                        BaudRate = value;
                    }
                    // Polling restarts whether or not the rate changed.
                    StartPeriodicRefresh();
                }
            }
        }
        #endregion

        #region Language Id's
        public LaserPlatform Driver { get; private set; }
        public LaserHead Head { get; private set; }
        public LaserType Type { get; private set; }


        #endregion

        #region Id

        public int Id
        {
            get { return _laserIndex; }
            // Written under valueLock and read without it; outgoing commands and reply filtering
            // both use this value.
            protected set { lock (valueLock) { _laserIndex = value; } }
        }


        #endregion

        #region Interlock States
        public virtual bool InterlockClosed
        {
            get { return !InterlockOpen; }
            // Writes the inverse into InterlockOpen, so the two always read as opposites.
            protected set { InterlockOpen = !value; }
        }

        public virtual bool InterlockOpen
        {
            get { return _interlockOpen; }
            protected set { _interlockOpen = value; }
        }
        #endregion

        #region Handle Wavelength, Sw modulation and External trigger

        public int LaserWaveLength
        {
            get { return _laserWaveLength; }
            // Filled by laser-wavelength replies that parse as integers.
            protected set { lock (valueLock) { _laserWaveLength = value; } }

        }

        public bool SoftwareModulation
        {
            get { return swModulation; }
            // Set from software-modulation replies; any '1' in the reply counts as on.
            protected set { lock (valueLock) { swModulation = value; } }
        }

        public int SoftwareModulationPeriod
        {
            get { return swModulationPeriod; }
            // Cached period; SetSoftwareModulationOn and SetSoftwareModulationOnDelay check
            // against it.
            protected set { lock (valueLock) { swModulationPeriod = value; } }
        }

        public int SoftwareModulationOn
        {
            get { return swModulationOn; }
            // Cached on-time; SetSoftwareModulationPeriod and SetSoftwareModulationOnDelay check
            // against it.
            protected set { lock (valueLock) { swModulationOn = value; } }
        }

        public int SoftwareModulationOnDelay
        {
            get { return swModulationOnDelay; }
            protected set { lock (valueLock) { swModulationOnDelay = value; } }
        }
        //External

        public float LaserExternalTriggerCurrent
        {
            get { return externalTriggerCurrent; }
            protected set { lock (valueLock) { externalTriggerCurrent = value; } }
        }

        public int LaserExternalTriggerPwm
        {
            get { return externalTriggerPwm; }
            protected set { lock (valueLock) { externalTriggerPwm = value; } }
        }

        #endregion

        #region Handle dinamically change of polling interval

        public int PollInterval
        {
            get { return pollInterval; }
            // Changes only through ChangePeriodRefresh, which also copies the value into
            // timerComm.Interval.
            private set { lock (valueLock) { pollInterval = value; } }
        }

        public bool PollFast
        {
            get { return pollFast; }
            // Records the last SetFastRefresRate choice; the timer interval is set separately.
            private set{lock (valueLock){pollFast = value;}}
        }

        /// <summary>
        /// When true, the next GetValuesFromLaser sends the settings and identity burst and clears
        /// the flag before it starts. Connect, SetCmdName, GetSetPoints and the commands that
        /// change settings all set it.
        /// </summary>
        public virtual bool GetValues
        {
            get
            {
                lock(valueLock) {return getValues;}
            }
            set
            {
                lock (valueLock) {getValues = value;}
            }
        }

        #endregion

        #region StateId and State name
        protected int _autostartStateId = -1;
        
        /// <summary>
        /// Stays -1 until a state id is set. Armed treats a negative id as "no state reported", and
        /// the id map is then looked up with -1.
        /// </summary>
        public int AutostartStateId
        {
        	get { lock(valueLock) {return _autostartStateId;} }
        	set { lock(valueLock) {_autostartStateId = value;} }
        }
        
        
        private Fault _fault;
        protected string _autostartStateName = "";

        public string AutostartStateName
        {
            get { return _autostartStateName; }
            // The name must be a key of the string map; otherwise the setter throws and keeps the
            // old name. A name that maps to fault puts a placeholder Fault with code -1 in place
            // and queues a fault query, whose reply then replaces the placeholder through
            // ParseGetOperatingFaultResponse.
            set
            {
            lock (valueLock) {
                if (!_autostartStateToStereotype.ContainsKey(value))
                {
                    throw new Exception("Unknown state");
                }
                _autostartStateName = value;
                // AutostartStateStereotype reads the name just stored, and it tries the name map
                // before the id map.
                if (AutostartStateStereotype == AutostartStateStereotype.fault)
                {
                    Fault = new Fault(-1, "Unknown fault", "unknown");
                    SendCommand(CommandId.GetOperatingFault);
                }
            }
            }
        }
        #endregion

        #region Laser info

        public float MaxLaserPower
        {
            // Upper bound for SetPower. It starts at 3000 and is replaced by max-power replies.
            get { lock (valueLock) { return maxLaserPower; } }
            protected set { lock (valueLock) { maxLaserPower = value; } }

        }

        public float MinLaserPower
        {
            // Stays 0 unless a subclass sets it, so SetPower and the calibration setters accept 0
            // by default.
            get { lock (valueLock) { return minLaserPower; } }
            protected set { lock (valueLock) { minLaserPower = value; } }
        }

        public float MinLaserCurrent
        {
            // Lower bound for every current setter; 0.25 by default.
            get { lock (valueLock) { return minLaserCurrent; } }
            protected set { lock (valueLock) { minLaserCurrent = value; } }
        }

        public float MaxLaserCurrent
        {
            get { lock (valueLock) { return maxLaserCurrent; } }
            // Upper bound for every current setter. It starts at 6.5 and is replaced by
            // max-current replies.
            protected set { lock (valueLock) { maxLaserCurrent = value; } }

        }

        public float MaxLaserCalibrationPower
        {
            // Upper bound for the three power calibration setters, separate from MaxLaserPower.
            get { lock (valueLock) { return maxLaserCalibrationPower; } }
            protected set { lock (valueLock) { maxLaserCalibrationPower = value; } }
        }

        public Tec[] GetTecs()
        {
            // Returns the shared array itself, not a copy, and the lock covers only the return. A
            // caller that reads several TEC fields together should hold tecs.SyncRoot while doing
            // so.
            lock (tecs.SyncRoot) {return tecs;}
        }

        public Tec GetTec(int tecNumber)
        {
            // tecNumber is a zero-based index here, so 0 is the TEC numbered 1; an index out of
            // range throws IndexOutOfRangeException.
            lock (tecs.SyncRoot) { return tecs[tecNumber]; }
        }

        public string SerialNumber
        {
            get { lock (valueLock) {return serialNumber;} }
            protected set { lock (valueLock) { serialNumber = value; } }
        }

        public string Model
        {
            get { lock (valueLock) {return laserModel;} }
            protected set { lock (valueLock) { laserModel = value; } }
        }

        public string FirmwareVersion
        {
            get { lock (valueLock) { return firmwareVersion; } }
            protected set { lock (valueLock) { firmwareVersion = value; } }
        }

        public string FirmwareDate
        {
            get { lock (valueLock) {return firmwareDate;}}
            protected set { lock (valueLock) { firmwareDate = value; } }
        }

        public string FirmwareBuildDate
        {
            get { lock (valueLock) { return firmwareBuildDate; } }
            protected set { lock (valueLock) { firmwareBuildDate = value; } }
        }

        public string CmdName
        {
            get { lock (valueLock) {return cmdName;} }
            protected set { lock (valueLock) { cmdName = value; } }
        }

        public string OperatingHours
        {
            get { lock (valueLock) { return operatingHours; } }
            protected set { lock (valueLock) { operatingHours = value; } }
        }


        public int NumberOfTecs
        {
            get
            {
                // Fixed at construction by numTecs.
                lock (valueLock) {return tecs.Length;}
            }
        }
        #endregion
       #region Autostart states

        public virtual bool Armed
        {
        	// With a state id, Armed is true unless the stereotype is off, laserShutDown or
        	// laserShutDownIdle, so an unknown stereotype counts as armed; it is also true
        	// whenever Shining. For example, id 2 mapped to off with the laser dark gives false,
        	// while an unmapped id 2 gives true. Without a state id, only Shining decides.
        	get
        	{
                if (AutostartStateId >= 0)
                {
                    AutostartStateStereotype autostartState = AutostartStateStereotype;

                    return (
                        (autostartState != AutostartStateStereotype.off) &&
                        (autostartState != AutostartStateStereotype.laserShutDown) &&
                        (autostartState != AutostartStateStereotype.laserShutDownIdle)) ||
                        Shining;
                }
                else
                {
                    return Shining;
                }
            }
        }

        #endregion

        #region Simple values
        public bool  Shining
        {
        	// The getter reads without the lock, while the public setter locks. ProcessResponse
        	// updates it from replies.
        	get {return _shining;}
        	set {lock (valueLock) {_shining = value;}}
        }

        public bool ShutterEnabled
        {
        	get {lock (valueLock) {return _shutterEnabled;}}
        	protected set {lock (valueLock) {_shutterEnabled = value;}}
        }
        
        public bool ShutterOpen
        {
        	get {lock (valueLock) {return _shutterOpen;}}
        	protected set {lock (valueLock) {_shutterOpen = value;}}
        }

        public bool LaserActive
        {
            get { lock (valueLock) { return laserActive; } }
            protected set { lock (valueLock) { laserActive = value; } }
        }
        public bool LdCalibrated
        {
            get { lock (valueLock) { return ldCalibrated; } }
            protected set { lock (valueLock) { ldCalibrated = value; } }
        }

        public virtual bool AutoStart
        {
            // Cached flag from autostart-state replies. Setting it changes only the cache;
            // AutostartEnabled is the property that sends the enable and disable commands.
            get { lock (valueLock) { return autoStart; } }
            set { lock (valueLock) { autoStart = value; } }
        }

        public bool ForcedAutoStart
        {
            get { lock (valueLock) { return forcedAutostart; } }
            set { lock (valueLock) { forcedAutostart = value; } }
        }

        public virtual bool DirectInput
        {
            // Cache only; RemoteEnabled sends the 5 V direct-input commands.
            get { lock (valueLock) { return directInput; } }
            set { lock (valueLock) { directInput = value; } }
        }

        public virtual bool Cdrh
        {
            get { lock (valueLock) { return cdrh; } }
            set { lock (valueLock) { cdrh = value; } }
        }

        public virtual bool KeySwitchState
        {
            // Cache only; KeySwitchEnabled sends the key-switch commands.
            get { lock (valueLock) { return keySwitchState; } }
            set { lock (valueLock) { keySwitchState = value; } }
        }
        #endregion

        #region Double values
        public float LaserCurrentSetPoint
        {
            // The commanded current, filled by laser-current get replies; the measured value is
            // LaserCurrent.
            get { lock (valueLock) {return laserCurrentSetPoint; } }
            protected set { lock (valueLock) { laserCurrentSetPoint = value; } }
        }

        public float LaserPowerSetPoint
        {
            // The commanded power, filled by GetLaserPower replies.
            get { lock (valueLock) { return laserPowerSetPoint; } }
            protected set { lock (valueLock) { laserPowerSetPoint = value; } }
        }

        public float LaserCurrent
        {
            // The measured current, filled by read-laser-current replies.
            get { lock (valueLock) { return laserCurrent; } }
            protected set { lock (valueLock) { laserCurrent = value; } }
        }

        public float LaserPower
        {
            // The measured power, written by ParseReadLaserPowerResponse; GetILogData returns it.
            get { lock (valueLock) { return laserPower; } }
            protected set { lock (valueLock) { laserPower = value; } }
        }

        public float WarmUpCurrent
        {
            get { lock (valueLock) { return warmUpCurrent; } }
            protected set { lock (valueLock) { warmUpCurrent = value; } }
        }

        public float WarmUpTime
        {
            get { lock (valueLock) { return warmUpTime; } }
            protected set { lock (valueLock) { warmUpTime = value; } }
        }

        public float PhotoDiodeVoltage
        {
            get { lock (valueLock) { return photoDiodeVolt; } }
            protected set { lock (valueLock) { photoDiodeVolt = value; } }
        }

        public float LaserDiodeVoltage
        {
            // Shares the field laserDiodeVolt with LaserDiodeVolt further down.
            get { lock (valueLock) { return laserDiodeVolt; } }
            protected set { lock (valueLock) { laserDiodeVolt = value; } }
        }

        public float RmsVoltage
        {
            get { lock (valueLock) { return rmsVolt; } }
            protected set { lock (valueLock) { rmsVolt = value; } }
        }

        public float RmsPercent
        {
            get { lock (valueLock) { return rmsPercent; } }
            protected set { lock (valueLock) { rmsPercent = value; } }
        }
        #endregion

		#region int values
		public int LedBits
		{
			get { lock(valueLock) { return ledBits; } }
			protected set { lock(valueLock) { ledBits = value; } }
		}
		#endregion

		#region Mode selection

		public bool ConstantCurrent{
			get { lock(valueLock) { return constantCurrent; } }
			protected set { lock(valueLock) { constantCurrent = value; } }
		}
		#endregion

		#region Read values, just started
		public bool ConstantPower
		{
			get { lock(valueLock) { return constantPower; } }
			protected set { lock(valueLock) { constantPower = value; } }
		}

		public bool ConstantRepetitionRate{
			get { lock(valueLock) { return constantRepetitionRate; } }
			protected set { lock(valueLock) { constantRepetitionRate = value; } }
		}

		public bool BurstMode{
			get { lock(valueLock) { return burstMode; } }
			protected set { lock(valueLock) { burstMode = value; } }
		}
	

		public bool ExternalTriggerMode{
			get { lock(valueLock) { return externalTriggerMode; } }
			protected set { lock(valueLock) { externalTriggerMode = value; } }
		}
		//Faults
		public int LaserFault
		{
			get {lock(valueLock) { return laserFault; }}
			protected set {lock(valueLock) { laserFault = value; }}
		}
		#endregion

        #region Handle faults
        public Fault Fault
        {
            // Replaced as a whole, never changed in place, by AutostartStateName, ClearFault and
            // fault-query replies. The getter reads without the lock.
            get { return _fault; }
            protected set { lock (valueLock) { _fault = value; } }
        }
        
        public float NeVolt
        {
            get { lock(valueLock) { return neVolt; } }
            protected set { lock(valueLock) { neVolt = value; } }
        }
        #endregion


        #region Read values from laser
        public bool TecLdCalibrated
        {
            // True by default until a subclass changes it.
            get { lock(valueLock) { return tecLdCalibrated; } }
            protected set { lock(valueLock) { tecLdCalibrated = value; } }
        }
		#endregion

        #region Laser Modulation section
        //Used for QA GUI to handle modbm
        public int ModulationSettings
        {
            // Bit field that AnalogModulationEnabled (bit 1) and DigitalModulationEnabled (bit 0)
            // test. The public setter changes only the cache.
            get { lock (valueLock) { return modbm; } }
            set { lock (valueLock) { modbm = value; } }
        }

        public float LaserModPower
        {
            // Filled by mod-power replies; an unparsable reply stores 0.2.
            get { lock (valueLock) { return laserModPower; } }
            protected set { lock (valueLock) { laserModPower = value; } }
        }

        public float BasePlateTemp
        {
            get { lock (valueLock) { return basePlateTemp; } }
            protected set { lock (valueLock) { basePlateTemp = value; } }
        }

        public float BoardTemp
        {
            get { lock (valueLock) { return boardTemp; } }
            protected set { lock (valueLock) { boardTemp = value; } }
        }
        
        public bool Analog50Ohm
        {
            get { lock (valueLock) { return mod50ohm; } }
            // Set together with Analog1kOhm from the low-impedance reply, so the two are always
            // opposite after a reply.
            protected set { lock (valueLock) { mod50ohm = value; } }
        }
        
        public bool Analog1kOhm
        {
            get { lock (valueLock) { return mod1kohm; } }
            protected set { lock (valueLock) { mod1kohm = value; } }
        }

        /// <summary>
        /// Defaults to true, while mod50ohm starts false.
        /// </summary>
        protected bool mod1kohm = true;
        public bool Modulation
        {
        	get { lock (valueLock) { return modulation; } }
        	protected set { lock (valueLock) { modulation = value; } }
        }

        public float ModPowerRangeMax
        {
            get { lock (valueLock) { return modPowerRangeMax; } }
            protected set { lock (valueLock) { modPowerRangeMax = value; } }
        }
        /// <summary>
        /// Default upper bound for SetLaserModPower (500); the lower bound modPowerRangeMin starts
        /// at 0.
        /// </summary>
        protected float modPowerRangeMax = 500;
        public float ModPowerRangeMin
        {
            get { lock (valueLock) { return modPowerRangeMin; } }
            protected set { lock (valueLock) { modPowerRangeMin = value; } }
        }
        
        public float LaserModCurrent
        {
            get { lock (valueLock) { return modCurrent; } }
            protected set { lock (valueLock) { modCurrent = value; } }
        }
        
        public float LaserModLth
        {
            get { lock (valueLock) { return modLth; } }
            // The cached lower threshold. SetLaserModCurrent refuses currents below it, and
            // replies that do not parse store 0.2.
            protected set { lock (valueLock) { modLth = value; } }
        }
        
        public float LaserModMlth
        {
            get { lock (valueLock) { return modMlth; } }
            // The public setter changes only the cache. It is the upper bound
            // SetLaserModLowerThreashold checks against.
            set { lock (valueLock) { modMlth = value; } }
        }

        public float LdKi
        {
            get { lock(valueLock) { return ldKi; } }
            protected set { lock(valueLock) { ldKi = value; } }
        }
        
        public float LdKp
        {
            get { lock(valueLock) { return ldKp; } }
            protected set { lock(valueLock) { ldKp = value; } }
        }
        
        public float TecsDeltaTemperature
        {
            get { lock(valueLock) { return tecsDeltaTemperature; } }
            protected set {lock(valueLock) { tecsDeltaTemperature = value; } }
        }
        
        public float LaserDiodeVolt
        {
            get { lock(valueLock) { return laserDiodeVolt; } }
            // Same field as LaserDiodeVoltage, so either property sees a write through the other.
            protected set { lock(valueLock) { laserDiodeVolt = value; } }
        }
        
        public float LaserRepetitionRate
        {
            get { lock(valueLock) { return laserRepetitionRate; } }
            protected set { lock(valueLock) { laserRepetitionRate = value; } }
        }
        
        public float LaserRepetitionRateSetPoint
        {
            get { lock(valueLock) { return laserRepetitionRateSetPoint; } }
            protected set { lock(valueLock) { laserRepetitionRateSetPoint = value; } }
        }
        
        public float LaserRepetitionRateMax
        {
            get { lock(valueLock) { return laserRepetitionRateMax; } }
            // Filled by max-repetition-rate replies; the upper bound for SetLaserRepetitionRate
            // and the repetition-rate calibrations.
            protected set { lock(valueLock) { laserRepetitionRateMax = value; } }
        }
        
        public float LaserRepetitionRateMin
        {
            get { lock(valueLock) { return laserRepetitionRateMin; } }
            // Written only through its protected setter; while it stays 0, rates from 0 upward
            // pass the lower check.
            protected set { lock(valueLock) { laserRepetitionRateMin = value; } }
        }
        
        public int NumberOfTicksLaserOn
        {
            get { lock(valueLock) { return numberOfTicksLaserOn; } }
            protected set { lock(valueLock) { numberOfTicksLaserOn = value; } }
        }
        
        public int NumberOfTicksLaserOnMax
        {
            get { lock(valueLock) { return numberOfTicksLaserOnMax; } }
            protected set { lock(valueLock) { numberOfTicksLaserOnMax = value; } }
        }
        
        public int NumberOfTicksLaserOnMin
        {
            get { lock(valueLock) { return numberOfTicksLaserOnMin; } }
            protected set { lock(valueLock) { numberOfTicksLaserOnMin = value; } }
        }
        
        public int NumberOfTicksLaserOff
        {
            get { lock(valueLock) { return numberOfTicksLaserOff; } }
            protected set { lock(valueLock) { numberOfTicksLaserOff = value; } }
        }
        
        public int NumberOfTicksLaserOffMax
        {
            get { lock(valueLock) { return numberOfTicksLaserOffMax; } }
            protected set { lock(valueLock) { numberOfTicksLaserOffMax = value; } }
        }
        
        public int NumberOfTicksLaserOffMin
        {
            get { lock(valueLock) { return numberOfTicksLaserOffMin; } }
            protected set { lock(valueLock) { numberOfTicksLaserOffMin = value; } }
        }

        public float LowLaserCurrent
        {
            get { lock(valueLock) { return lowLaserCurrent; } }
            protected set { lock(valueLock) { lowLaserCurrent = value; } }
        }
        
        public float HighLaserCurrent
        {
            get { lock(valueLock) { return highLaserCurrent; } }
            protected set { lock(valueLock) { highLaserCurrent = value; } }
        }

        public float CurrentBaseLevel
        {
            get { lock (valueLock) { return currentBaseLevel; } }
            protected set { lock (valueLock) { currentBaseLevel = value; } }
        }

        public float CurrentPulse
        {
            get { lock (valueLock) { return currentPulse; } }
            protected set { lock (valueLock) { currentPulse = value; } }
        }

        #endregion// Laser Modulation section

		public void TurnOn()
		{
			// With autostart on, sends the prioritized restart; otherwise it sends the plain
			// laser-on. Neither waits for the reply.
			if (AutoStart) Restart();
			else SetLaserOn();
		}

		public void TurnOff()
		{
			
			// Always sends laser-off, whether or not autostart is on.
			SetLaserOff();
		}
        #endregion // class implementation

        #region Autostart state to stereotype mapping.
        /// <summary>
        /// Filled by the AutostartStateStereotype overload of MapAutostartStateToStereotype;
        /// AutostartStateName may take only its keys.
        /// </summary>
        private Dictionary<string, AutostartStateStereotype> _autostartStateToStereotype;
        /// <summary>
        /// Public id map; HasMappedAutostartStateStereotypes is true once it holds any entry.
        /// </summary>
        public Dictionary<int, AutostartStateStereotype> AutostartStateIdToStereotypeMap;

        public bool HasMappedAutostartStateStereotypes
        {
            get { return AutostartStateIdToStereotypeMap.Count > 0; }
        }

        public virtual AutostartStateStereotype AutostartStateStereotype
        {
            get
            {
                // The name lookup comes first, then the id lookup, then unknown. For example, name
                // "" unmapped and id 5 mapped to fault gives fault.
                AutostartStateStereotype stereotype = AutostartStateStereotype.unknown;
                bool knownState = _autostartStateToStereotype.TryGetValue(AutostartStateName, out stereotype);
                if (knownState)
                {
                    return stereotype;
                }

                knownState = AutostartStateIdToStereotypeMap.TryGetValue(AutostartStateId, out stereotype);
                if (knownState)
                {
                    return stereotype;
                }

                return AutostartStateStereotype.unknown;
            }
        }

        protected void MapAutostartStateToStereotype(string stateName, AutostartStateStereotype stereotype)
        {
            // Dictionary.Add throws on a repeated key, so each name can be mapped only once.
            _autostartStateToStereotype.Add(stateName, stereotype);
        }

        protected void MapAutostartStateToStereotype(int stateId, AutostartStateStereotype stereotype)
        {
            // The same rule applies to ids.
            AutostartStateIdToStereotypeMap.Add(stateId, stereotype);
        }
        #endregion
        
		// Connect controls to laser object
		#region Connect
		public virtual bool IsConnected()
		{
			// SendCommand and SendCommandPrioritized return false without sending when this is
			// false.
			return serialHandler.IsSerialPortOpen;
		}
		// Laser commands

        public virtual bool SetPower(float power)
        {
            // The range is inclusive. The result reports only that the value passed the check, not
            // whether the send succeeded. The en-US culture keeps the decimal point: 12.5 goes out
            // as "slp 12.5" with the base table, whatever the machine's culture.
            if (power >= MinLaserPower && power <= MaxLaserPower)
            {
                SendCommand(CommandId.SetLaserPower, power.ToString(new CultureInfo("en-US")));
                
                
                return true;
            }
            else
            {
                return false;
            }
        }

        
		/// <summary>
		/// Initiate a request for the power from the laser to update laserPower.
		/// </summary>
		public virtual void GetPower()
		{
			// The reply is handled as GetLaserPower and lands in LaserPowerSetPoint, not in
			// LaserPower.
			SendCommand(CommandId.GetLaserPower, "");
		}
        
        /// <summary>
        /// Tells laser to send all operational settings
        /// </summary>
        public virtual void ReadAll()
        {
        	// The reply goes to the subclass's ParseReadAllResponse.
        	SendCommand(CommandId.ReadAll, "");
        }


        /// <summary>
        /// Sets the laser current with call SLC. Values are from MinLaserCurrent to MaxLaserCurrent
        /// </summary>
        /// <param name="current">Commanded laser current in Amperes.</param>
        public virtual bool SetCurrent(float current)
        {
            // With the defaults, 0.25 to 6.5 passes; 7.0 returns false and nothing is sent.
            if (current >= MinLaserCurrent && current <= MaxLaserCurrent)
            {
                SendCommand(CommandId.SetLaserCurrent, current.ToString(new CultureInfo("en-US")));
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Initiate a request for laser current. The commanded laser current should appear in laserCurrentSetPoint. 
        /// Meaured laser current appears in laserCurrent.
        /// </summary>
        public virtual void GetCurrent()
        {
            // The reply lands in LaserCurrentSetPoint; the measured current comes from
            // read-laser-current replies.
            SendCommand(CommandId.GetLaserCurrent, "");
        }

		public virtual bool SetLaserRepetitionRate(float rate){
			// Both bounds come from cached values. Until a max-rate reply arrives, the upper bound
			// is 0, so only 0 passes.
			if (rate >= LaserRepetitionRateMin && rate <= LaserRepetitionRateMax) {
				SendCommand(CommandId.SetLaserRepetitionRate, rate.ToString(new CultureInfo("en-US")));
				return true;
			} else {
				return false;
			}
		}
		public virtual void GetLaserRepetitionRate(){
			SendCommand(CommandId.GetLaserRepetitionRate, "");
		}
		public virtual void GetMaxLaserRepetitionRate (){
			SendCommand(CommandId.GetMaxLaserRepetitionRate, "");
		}

        /// <summary>
        /// Sets the warm-up current used in Autostart Mode. Should be from MinLaserCurrent to MaxLaserCurrent
        /// </summary>
        /// <param name="current">Commanded laser warm-up current in Amperes.</param>
        public virtual bool SetWarmUpCurrent(float current)
        {
            // Same inclusive current range as SetCurrent.
            if (current >= MinLaserCurrent && current <= MaxLaserCurrent)
            {
                SendCommand(CommandId.SetAutostartWarmUpCurrent, current.ToString(new CultureInfo("en-US")));
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Initiate a request for laser warm-up current. 
        /// </summary>
        public virtual void GetWarmUpCurrent()
        {
            SendCommand(CommandId.GetAutostartWarmUpCurrent, "");
        }
        public virtual bool SetWarmUpDelay(int current)
        {
            // Any non-negative value passes; there is no upper bound.
            if (current >= 0)
            {
                SendCommand(CommandId.SetWarmUpDelay, current.ToString(new CultureInfo("en-US")));
                return true;
            }
            else
            {
                return false;
            }


        }

        public virtual void SetLaserOn()
        {
            // Its reply sets Shining to true without reading the reply text.
            SendCommand(CommandId.LaserDiodeEnable, "");
        }

        public virtual void SetLaserOff()
        {
            // Its reply sets Shining to false without reading the reply text.
            SendCommand(CommandId.LaserDisable, "");
        }
        /// <summary>
        /// Initiate a request for laser warm-up delay. 
        /// </summary>
        public virtual void GetWarmUpDelay()
        {
            SendCommand(CommandId.GetWarmUpDelay, "");
        }      
      
        public virtual void EnableTec1()
        {
            // The per-TEC enable and disable methods send fixed command ids with no check against
            // NumberOfTecs.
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
        
        public virtual void EnableTec5()
        {
            SendCommand(CommandId.EnableTec5, "");
        }
        public virtual void DisableTec5()
        {
            SendCommand(CommandId.DisableTec5, "");
        }        
        
        public virtual void GetTec1EnabledState()
        {
            // The reply sets tecs[0].Enabled to true when it contains a '1'; TEC N's reply lands
            // at index N-1.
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
        public virtual void GetTec5EnabledState()
        {
            SendCommand(CommandId.GetTec5EnabledState, "");
        }        

        public virtual void RunTec()
        {
            // RunTec and StopTec, and their numbered forms, send without arguments and are not
            // handled by ProcessResponse, so listeners get the raw reply.
            SendCommand(CommandId.RunTec, "");
        }

        public virtual void StopTec()
        {
            SendCommand(CommandId.StopTec, "");
        }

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

        public virtual void RunTec5()
        {
            SendCommand(CommandId.RunTec5, "");
        }

        public virtual void StopTec5()
        {
            SendCommand(CommandId.StopTec5, "");
        }

        public virtual void GetTecTemperatureSetpoint(int tecNumber)
        {
            // tecNumber is 1-based here (1 to 5), and any other number sends nothing. The reply
            // lands in tecs[tecNumber-1].SetPoint.
            switch (tecNumber)
            {
                case 1:
                    SendCommand(CommandId.GetTec1Temperature, "");
                    break;
                case 2:
                    SendCommand(CommandId.GetTec2Temperature, "");
                    break;
                case 3:
                    SendCommand(CommandId.GetTec3Temperature, "");
                    break;
                case 4:
                    SendCommand(CommandId.GetTec4Temperature, "");
                    break;
                case 5:
                    SendCommand(CommandId.GetTec5Temperature, "");
                    break;
                default:
                    break;
            }
        }

        public virtual void SetTecTemperatureSetpoint(int tecNumber, string temperature)
        {
            // Also 1-based. The temperature text is sent as given, and the reply to any of these
            // set commands makes the next poll re-read the settings.
            switch (tecNumber)
            {
                case 1:
                    SendCommand(CommandId.SetTec1Temperature, temperature);
                    break;
                case 2:
                    SendCommand(CommandId.SetTec2Temperature, temperature);
                    break;
                case 3:
                    SendCommand(CommandId.SetTec3Temperature, temperature);
                    break;
                case 4:
                    SendCommand(CommandId.SetTec4Temperature, temperature);
                    break;
                case 5:
                    SendCommand(CommandId.SetTec5Temperature, temperature);
                    break;
                default:
                    break;
            }
        }

        public virtual bool SetCalibratePower(float power)
        {
            // The upper bound is MaxLaserCalibrationPower (3000 by default), not MaxLaserPower.
            if (power >= MinLaserPower && power <= MaxLaserCalibrationPower)
            {
                SendCommand(CommandId.CalibrateWattsPerVolt, power.ToString(new CultureInfo("en-US")));
                return true;
            }
            else
            {
                return false;
            }
        }
        public virtual bool SetCalibrateLowPower(float power){
        	if (power >= MinLaserPower && power <= MaxLaserCalibrationPower){
        		SendCommand(CommandId.CalibrateLowPower, power.ToString(new CultureInfo("en-US")));
                return true;
            }else{
                return false;
            }
        }
        public virtual bool SetCalibrateHighPower(float power){
			if (power >= MinLaserPower && power <= MaxLaserCalibrationPower){
				SendCommand(CommandId.CalibrateHighPower, power.ToString(new CultureInfo("en-US")));
				return true;
			}else{
				return false;
			}
        }
		public virtual bool SetCalibrateHighRepetitionRate(float hz){
			// Uses the same cached repetition-rate bounds as SetLaserRepetitionRate.
			if (hz >= LaserRepetitionRateMin && hz <= LaserRepetitionRateMax){
				SendCommand(CommandId.CalibrateHighRepetitionRate, hz.ToString(new CultureInfo("en-US")));
				return true;
			}else{
				return false;
			}
		}
		public virtual bool SetCalibrateLowRepetitionRate(float hz){
			if (hz >= LaserRepetitionRateMin && hz <= LaserRepetitionRateMax){
				SendCommand(CommandId.CalibrateLowRepetitionRate, hz.ToString(new CultureInfo("en-US")));
				return true;
			}else{
				return false;
			}
		}
		public virtual void GetCalibrationPointHzPerVolt(){
			SendCommand(CommandId.GetCalibrationPointHzPerVolt, "");
		}

        /// <summary>
        /// Starts the autostrt sequence
        /// </summary>
        public virtual void Restart()
        {
            // Sent through the handler's prioritized method. Its reply sets Shining to true
            // without reading the text.
            SendCommandPrioritized(CommandId.Restart, "");
        }

        /// <summary>
        /// Aborts the autostrt sequence
        /// </summary>
        public virtual void Abort()
        {
            // Prioritized like Restart; its reply sets Shining to false.
            SendCommandPrioritized(CommandId.Abort, "");
        }

        /// <summary>
        /// Set command name (used by GUI when a preset file is executed). 
        /// </summary>
        /// <param name="cmdName">Name to store as the command name.</param>
        public virtual void SetCmdName(string cmdName)
        {
            // The flag makes the next poll read back the command name.
            SendCommand(CommandId.SetCmdName, cmdName);
            GetValues = true;
        }

        /// <summary>
        /// Get operation mode of the laser
        /// </summary>
        public virtual void GetAutostartMode()
        {
            SendCommand(CommandId.GetAutostartMode, "");
        }

        public virtual void GetOperatingMode()
        {
            SendCommand(CommandId.GetOperatingMode, "");
        }

        /// <summary>
        /// Enter constant power mode.
        /// P-ON ON -- Enters constant power mode. Same as "SLP 0".
        /// P-ON OFF - switches laser off.
        /// </summary>
        public virtual void EnterCpMode()
        {
            // A mode change alters what the laser reports, so the next poll re-reads the settings.
            SendCommandPrioritized(CommandId.EnterCpMode, "");
            GetValues = true;
        }

		/// <summary>
		/// Enter constant current mode. Alternative commands are 'ecc' and 'ci'.
		/// </summary>
		public virtual void EnterCcMode()
		{
			SendCommandPrioritized(CommandId.EnterCcMode, "");
			GetValues = true;
		}

		public virtual void EnterConstantRepetitionRate(){
			SendCommandPrioritized(CommandId.EnterConstantRepetitionRate, "");
			GetValues = true;
		}

		public virtual void EnterBurstMode(){
			SendCommandPrioritized(CommandId.EnterBurstMode, "");
			GetValues = true;
		}

		/// <summary>
        /// Assign a single PID to both TECs.
        /// </summary>
        /// <param name="pid">Input format (P-ON 580 ph0 pi0 pd0)</param>
        public virtual void SetPidForTec(string pid)
        {
            // The PID text is sent as given; the reply to the matching get lands in tecs[0].
            SendCommand(CommandId.SetPidForTec, pid);
        }

        /// <summary>
        /// Get PID values. Result is populated in a tec
        /// </summary>
        public virtual void GetPidForTec()
        {
            SendCommand(CommandId.GetPidForTec, "");
        }

        /// <summary>
        /// Assign a single PID to the selected tec
        /// </summary>
        /// <param name="tec">Tec number to set pid</param>
        /// <param name="pid">Input format (P-ON 580 ph0 pi0 pd0)</param>
        public virtual bool SetPidForTec(int tec, string pid)
        {
            // tec is zero-based here (0 is TEC1), unlike the temperature setpoint methods. Any
            // value outside 0 to 4 returns false and sends nothing; true means only that a command
            // was handed to SendCommand.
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
                case 4:
                    SendCommand(CommandId.SetPidForTec5, pid);
                    break;
                default:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Get PID values for Tec. Result is populated in a tec
        /// </summary>
        /// <param name="tec">Which tec number to get</param>
        public virtual bool GetPidForTec(int tec)
        {
            // Same zero-based mapping; the reply fills tecs[tec] through ParseGetPidResponse.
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
                case 4:
                    SendCommand(CommandId.GetPidForTec5, "");
                    break;
                default:
                    return false;
            }

            return true;
        }

        public virtual void SetIPLogCurrent(float inext)
        {
            // Formatted with en-US, with no range check.
            SendCommand(CommandId.SetIpLogCurrent, inext.ToString(new CultureInfo("en-US")));
        }

        public virtual void EnableAutoStart()
        {
            // The next poll re-reads the settings, so AutoStart is updated from the laser, not set
            // here.
            SendCommand(CommandId.EnableAutostart, "");
            GetValues = true;
        }

        public virtual void DisableAutoStart()
        {
            SendCommand(CommandId.DisableAutostart, "");
            GetValues = true;
        }

        public virtual void EnableKeySwitch()
        {
            SendCommand(CommandId.EnableKeySwitch, "");
            GetValues = true;
        }

        public virtual void GetLaserModelNumber()
        {
            SendCommand(CommandId.GetLaserModel, "");
        }

        public virtual void DisableKeySwitch()
        {
            SendCommand(CommandId.DisableKeySwitch, "");
            GetValues = true;
        }

        public virtual void Enable5VDirectInputStart()
        {
            SendCommand(CommandId.Enable5VDirectInputStart, "");
            GetValues = true;
        }

        public virtual void Disable5VDirectInputStart()
        {
            SendCommand(CommandId.Disable5VDirectInputStart, "");
            GetValues = true;
        }

        public virtual void ClearFault()
        {
            // Fault is cleared locally right away, without waiting for the reply; the ClearFault
            // reply clears it again in ProcessResponse.
            SendCommand(CommandId.ClearFault);
            GetValues = true;
            Fault = Fault.None();
        }

		public virtual void EnableTec()
		{
			this.SendCommand(CommandId.EnableTec, "");
		}

		public virtual void DisableTec()
		{
			this.SendCommand(CommandId.DisableTec, "");
		}

        public virtual void GetTecEnabledState()
        {
            SendCommand(CommandId.GetTecEnabledState, "");
        }
		public bool SetLaserModPower(float modPower)
		{
			// Inclusive range ModPowerRangeMin to ModPowerRangeMax, which is 0 to 500 by default.
			if (modPower >= ModPowerRangeMin && modPower <= ModPowerRangeMax)
			{
                SendCommand(CommandId.SetLaserModPower, modPower.ToString(new CultureInfo("en-US")));
				return true;
			}
			else
			{
				return false;
			}
		}
        
        public bool SetLaserModCurrent(float modCurrent)
        {
        	// The current must be non-negative and at least the cached lower threshold; with
        	// modLth 0.5, 0.4 is refused. The check is only as fresh as the last lower-threshold
        	// reply.
        	if (modCurrent >=0 && modCurrent >= modLth)
        	{
                SendCommand(CommandId.SetModulationCurrent, modCurrent.ToString(new CultureInfo("en-US")));
        		return true;
        	}
        	else
        	{
        		return false;
        	}
        }
        
		public void GetLaserModCurrent()
		{
			SendCommand(CommandId.GetModulationCurrent, "");
		}
        
        public bool SetLaserModLowerThreashold(float lth)
        {
        	// Accepts values from 0 up to the cached maximum lower threshold; while modMlth is 0,
        	// only 0 passes.
        	if ((lth >= 0) && (lth <= modMlth))
        	{
				SendCommand(CommandId.SetLowerThreasold, lth.ToString(new CultureInfo("en-US")));
        		return true;
        	}
        	else
        	{
        		return false;
        	}
        }
        
        public void GetLaserModLowerThreashold()
        {
			SendCommand(CommandId.GetLowerThreshold, "");
        }

        public bool SetLaserModMaximumLowerThreashold( float mlth )
		{
            if ((mlth >= 0))
			{
				// Any non-negative value passes.
				SendCommand(CommandId.SetMaximumLowerThreshold, mlth.ToString(new CultureInfo("en-US")));
				return true;
			}
			else
			{
				return false;
			}
		}

		public void	GetLaserModMaximumLowerThreashold( )
		{
			SendCommand(CommandId.GetMaximumLowerThreshold, "");
		}
        
        public void GetLaserModPower()
		{
            SendCommand(CommandId.GetLaserModPower, "");
		}
		
        public void EnterModMode()
        {
        	SendCommand(CommandId.EnterModMode, "");
        	GetValues = true;
        }

        public void SetDigitalModulationEnabledState(string state)
        {
			// The state text goes out as given; these modulation-state methods do no checking.
			SendCommand(CommandId.SetDigitalModulationEnabledState, state);
        }
        
        public void SetAnalogModulationEnabledState(string state)
        {
			SendCommand(CommandId.SetAnalogModulationEnabledState, state);
        }
        
        public void GetDigitalModulationEnabledState()
        {
			SendCommand(CommandId.GetDigitalModulationEnabledState, "");
        }
        
        public void GetAnalogModulationEnabledState()
        {
			SendCommand(CommandId.GetAnalogModulationEnabledState, "");
        }
        
        public void SetAnalogLowImpedanceState(string state)
        {
			SendCommand(CommandId.SetAnalogLowImpedanceState, state);
        }

		public void GetAnalogLowImpedanceState()
		{
			SendCommand(CommandId.GetAnalogLowImpedanceState, "");
		}
        
        public void EnterOnOffMode()
        {
        	SendCommand(CommandId.EnterOnOffMode, "");
        	// Like the other mode switches, it makes the next poll re-read the settings.
        	GetValues = true;
		}  
		
		 public void ExitOnOffMode()
		{
			SendCommand(CommandId.ExitOnOffMode, "");
			GetValues = true;
		}

		//Software Modulation

		public virtual bool SetSoftwareModulationPeriod(int p)
		{
			// The period must be at least the cached on-time: with SoftwareModulationOn 30, a
			// period of 20 is refused and 30 is accepted. These software-modulation setters return
			// SendCommand's result, while most range-checked setters above return true whatever
			// the send did.
			if (p >= 0 && p >= SoftwareModulationOn)
				return SendCommand(CommandId.SetSwModulationPeriod, "" + p);
			else
				return false;
		}
		public virtual bool SetSoftwareModulationOn(int p)
		{
			// The on-time must fit within the cached period.
			if (p >= 0 && p <= SoftwareModulationPeriod) return SendCommand(CommandId.SetSwModulationOn, "" + p);
			else return false;
		}
		public virtual bool SetSoftwareModulationOnDelay(int p)
		{
			// The delay must fit in the off part of the period: with period 100 and on-time 30, a
			// delay of 0 to 70 is accepted.
			if (p >= 0 && p <= SoftwareModulationPeriod - SoftwareModulationOn) return SendCommand(CommandId.SetSwModulationOnDelay, "" + p);
			else return false;
		}
		public virtual bool SetSoftwareModulationState(int p)
		{
			if (p >= 0) return SendCommand(CommandId.SetSwModulation, "" + p);
			else return false;
		}

		//External Trigger

		/// <summary>
		/// Enter the External Trigger Mode
		/// </summary>
		public virtual void EnterExternalTriggerMode()
		{
			SendCommand(CommandId.EnterExternalTriggerMode, "");
			GetValues = true;
		}

		public virtual bool SetExternalTriggerPwm(int pwm)
		{
			// The range 0 to 65535 fits an unsigned 16-bit value; the value is sent as decimal
			// text.
			if (pwm >= 0 && pwm <= 65535) return SendCommand(CommandId.SetExternalTriggerPwm, "" +pwm);
			else return false;
		}

		public virtual void GetExternalTriggerPwm()
		{
			SendCommand(CommandId.GetExternalTriggerPwm, "");
		}

		public virtual bool SetExternalTriggerCurr(float curr)
		{
			// Same inclusive range as SetCurrent.
			if (curr >= MinLaserCurrent && curr <= MaxLaserCurrent) return SendCommand(CommandId.SetExternalTriggerCurr, curr.ToString(new CultureInfo("en-US")));
			else return false;
		}

		public virtual void GetExternalTriggerCurr()
		{
			SendCommand(CommandId.GetExternalTriggerCurr, "");
		}

		public virtual void SetExternalTriggerDac(string dac)
		{
			SendCommand(CommandId.SetExternalTriggerDac, dac);
		}

		public virtual void GetExternalTriggerDac()
		{
			SendCommand(CommandId.GetExternalTriggerDac, "");
		}

		public virtual void GetSofwareModulationState()
		{
			SendCommand(CommandId.GetSwModulation, "");
		}

		public virtual void GetSoftwareModulationOn()
		{
			SendCommand(CommandId.GetSwModulationOn, "");

		}

		public virtual void GetSoftwareModulationPeriod()
		{
			SendCommand(CommandId.GetSwModulationPeriod, "");

		}

		public virtual void GetSoftwareModulationOnDelay()
		{
			SendCommand(CommandId.GetSwModulationOnDelay, "");
		}

		public virtual bool SetNumberOfTicksLaserOn(int ticks)
		{
			// With the defaults, the lower bound is 0 and the upper bound 1000.
			if (ticks >= NumberOfTicksLaserOnMin && ticks <= NumberOfTicksLaserOnMax){
				SendCommand(CommandId.SetNumberOfTicksLaserOn, ticks.ToString(new CultureInfo("en-US")));
				return true;
			}else {
				return false;
			}
		}
		public virtual void GetNumberOfTicksLaserOn()
		{
			SendCommand(CommandId.GetNumberOfTicksLaserOn);
		}
		public virtual bool SetNumberOfTicksLaserOff(int ticks)
		{
			// Same check for the off ticks; the value is sent through string concatenation, not
			// the en-US formatting used above.
			if (ticks >= NumberOfTicksLaserOffMin && ticks <= NumberOfTicksLaserOffMax){
				SendCommand(CommandId.SetNumberOfTicksLaserOff, "" +ticks);
				return true;
			}else{
				return false;
			}
		}
		public virtual void GetNumberOfTicksLaserOff()
		{
			SendCommand(CommandId.GetNumberOfTicksLaserOff);
		}
		public virtual bool SetLowLaserCurrent(float current){
			if ((current >= MinLaserCurrent) && (current <= MaxLaserCurrent)) {
				SendCommand(CommandId.SetLowLaserCurrent, current.ToString(new CultureInfo("en-US")));
				return true;
			}else {
				return false;
			}
		}
		public virtual void GetLowLaserCurrent()
		{
			SendCommand(CommandId.GetLowLaserCurrent);
		}

		public virtual bool SetHighLaserCurrent(float current)
		{
			if ((current >= MinLaserCurrent) && (current <= MaxLaserCurrent)) {
				SendCommand(CommandId.SetHighLaserCurrent, current.ToString(new CultureInfo("en-US")));
				return true;
			}else {
				return false;
			}
		}
		public virtual void GetHighLaserCurrent()
		{
			SendCommand(CommandId.GetHighLaserCurrent);
		}

		public virtual void SetWavelength (float wave) {
			// Formatted with en-US; the next poll re-reads the settings.
			SendCommand(CommandId.SetWavelength, wave.ToString(new CultureInfo("en-US")));
			GetValues = true;
		}

		public virtual void GetWavelength () {
			SendCommand(CommandId.GetWavelength, "");
		}
		public virtual void GetLaserWavelength()
		{
			SendCommand(CommandId.GetLaserWaveLength, "");
		}
		public virtual void SetLaserWavelength(int wave)
		{
			// Sends the integer wavelength without scheduling a settings re-read.
			SendCommand(CommandId.SetLaserWaveLength, wave.ToString(new CultureInfo("en-US")));
		}

		public virtual string GetWavelengthVector(int row, bool syncronous = false) {
            // In synchronous mode the call blocks for up to 1000 ms and returns the trimmed reply,
            // or "" for a syntax error. Otherwise it queues the command and returns "" at once;
            // ProcessResponse has no case for that reply, so only the listeners get it.
            if (syncronous)
            {
                return this.SendSynchronousCommand(AsString(CommandId.GetWavelengthVector, row.ToString()));
            }
            else
            {
                SendCommand(CommandId.GetWavelengthVector, row.ToString());
                return "";
            }            
        }

        /// <summary>
        /// Tries to open a connection to the laser.
        /// </summary>
        /// <returns>True if the operation was successful.</returns>
        public virtual bool Connect()
        {
            // The port must already be open through the handler. Connect enables the timer, forces
            // the settings burst and runs one poll right away on the calling thread.
            if (serialHandler.IsSerialPortOpen)
            {
            	timerComm.Enabled = true;
            	GetValues = true;
		        GetValuesFromLaser();
		        return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Close connection to the laser.
        /// </summary>
        public virtual void Disconnect()
        {
            // Stops polling and removes every LaserUpdatedEvent subscriber, so listeners must
            // subscribe again after a later Connect. The port is not closed here.
            timerComm.Enabled = false;
            LaserUpdatedEvent = null;
        }

		public virtual bool SendCommand(CommandId commandId) {
			return SendCommand(commandId, "");
		}
		public virtual bool SendCommand(CommandId commandId, string arg)
		{
			// Checks the connection first, so nothing is queued while the port is closed.
			if (!IsConnected()) {
				return false;
			}

			// The Id tag lets ProcessResponse route the reply back through SenderId. The method
			// returns false when the handler refuses the command.
			if (!serialHandler.SendCommand(new CommandResponse(commandId, arg, AsString(commandId, arg), Id))) {
				return false;
			};
			return true;
		}

		protected virtual bool SendCommandPrioritized(CommandId commandId, string arg)
		{
			if (!IsConnected()) {
				return false;
			}

			// Same as SendCommand, but through the handler's prioritized method.
			if (!serialHandler.SendCommandPrioritized(new CommandResponse(commandId, arg, AsString(commandId, arg), Id))) {
				return false;
			};
			return true;
		}
		public virtual bool SendCommand(string cmd) {
			// Resolves to the object/string overload below.
			return SendCommand(null, cmd);
		}

        /// <summary>
        /// Send laser active command "SLA" 
        /// </summary>
        /// <param name="laserActive">If true laser diode power will be used for power control else external photodiode signal will be used.</param>
		public void SetLaserActive(bool laserActive)
		{
			// The flag goes out as "1" or "0".
			SendCommand(CommandId.SetLaserActive, (laserActive ? "1" : "0"));
		}

		public bool GetLaserActive() {
			// Returns whether the query was handed to the handler, not the laser's state; the
			// reply lands in laserActive.
			return SendCommand(CommandId.GetLaserActive, "");
		}

		public virtual bool SendCommand(object sender, string cmd)
        {
            
            string key, args;
            // Does no connection check and passes no laser Id to the CommandResponse. A key
            // missing from the table gives UnknownCommand, and AsString then gives empty command
            // text.
            ParseToKeyAndArgs(cmd, out key, out args);
			CommandId commandId = FindKey(key);
			if (!serialHandler.SendCommand(new CommandResponse(sender, commandId, args, AsString(commandId, args)))) {
                return false;
            };
			return true;
		}

        /// <summary>
        /// Send all other commands that are not in list
        /// </summary>
        /// <param name="cmd"></param>
        public virtual bool SendRawCommand(object sender, string cmd)
        {
            
            string key, args;
            // The typed line goes out unchanged as the wire text, so commands missing from the
            // table are still sent. The looked-up id, possibly UnknownCommand, and the laser Id
            // travel with it for reply handling.
            ParseToKeyAndArgs(cmd, out key, out args);
            CommandId commandId = FindKey(key);
            if (!serialHandler.SendCommand(new CommandResponse(sender, commandId, args, cmd, Id)))
            {
                return false;
            };
            return true;
        }

        private void ParseToKeyAndArgs(string cmd, out string key, out string args)
        {
            string workstr = cmd;
            // Trailing carriage returns are dropped, then the line splits at the first space: "slp
            // 12.5\r" gives key "slp" and args "12.5", and "ra?" gives args "". Any later spaces
            // stay inside args.
            workstr = workstr.TrimEnd(new char[] { '\r' });
            int pos = workstr.IndexOf(' ');
            if (pos >= 0)
            {
                key = workstr.Substring(0, pos);
                args = workstr.Substring(pos + 1);
            }
            else
            {
                key = workstr;
                args = "";
            }
        }

        // Serial port commands
        protected void ParseGetCommandNameResponse(string resp)
        {
            // Stored exactly as received.
            CmdName = resp;
        }
        
        protected void GetOperatingHoursResponse(string resp)
        {
        	CultureInfo ci = CultureInfo.CreateSpecificCulture("en-US");
        	// For example, a reply of "123.4567" becomes "123.46", because "F" gives two decimals
        	// under en-US.
        	this.OperatingHours = Convert.ToDouble(resp, ci).ToString("F", CultureInfo.CreateSpecificCulture("en-US"));
        }

        protected void ParseFloatResponse(string resp, out float outVar, float defaultValue)
        {
            float val;
            // On failure the default is stored, so the previous value is lost, unlike the TryParse
            // helpers below, which keep it.
            bool succ = float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val);
            if (succ)
            {
                outVar = val;
            }
            else
            {
                outVar = defaultValue;
            }
        }

        public void ParseGetLaserCurrentResponse(string resp)
        {
            float val;
            bool succ = float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val);
            if (succ)
            {
            	// Only a parsable reply changes the value. The Parse*Response helpers below follow
            	// the same pattern: an unparsable reply leaves the old value in place.
            	LaserCurrentSetPoint = val;
            }
        }
        
        protected virtual void ParseGetOperatingFaultResponse(string response)
        {
            // "0" means no fault. Any other number becomes a Fault with that code and generic
            // text; TecFaultFromCode is not used for laser faults.
            switch (response.Trim())
            {
                case "0":
                    this.Fault = Fault.None();
                    break;
                default:
                    int faultcode = int.Parse(response);
                    this.Fault = new Fault(faultcode, "unknown fault", "unknown fault");
                    break;
            }
        }

        // Serial port commands
		protected void ParseGetWarmUpCurrentResponse(string resp)
        {
            float val;
            bool succ = float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val);
            if (succ)
            {
                this.WarmUpCurrent = val;
            }
        }
        

        protected void ParseGetWarmUpTimeResponse(string resp)
        {
            float val;
            bool succ = float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val);
            if (succ)
            {
                this.WarmUpTime = val;
            }
        }


        protected void ParseGetDeltaTempResponse(string resp)
		{
            float deltaTemperature;
            // An unparsable reply stores 0.2, and the value is then copied into every TEC's Delta
            // under the array lock.
            ParseFloatResponse(resp, out deltaTemperature, 0.2f);
			TecsDeltaTemperature = deltaTemperature;
            lock (tecs.SyncRoot)
            {
                foreach (Tec tec in tecs) { tec.Delta = TecsDeltaTemperature; }
            }
		}

        public void ParseReadLaserCurrentResponse(string resp)
        {
            float val;
            bool succ = float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val);
            if (succ)
            {
                this.LaserCurrent = val;
            }
        }
        

        protected void ParseReadLaserDiodeVoltageResponse(string resp)
        {
            float val;
            bool succ = float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val);
            if (succ)
            {
                this.LaserDiodeVolt = val;
            }
        }

        protected void ParseReadRmsVoltageResponse(string resp)
        {
            float val;
            bool succ = float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val);
            if (succ)
            {
                this.RmsVoltage = val;
            }
        }

        protected void ParseReadRmsPercentResponse(string resp)
        {
            float val;
            bool succ = float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val);
            if (succ)
            {
                this.RmsPercent = val;
            }
		}

        public void ParseReadPhotoDiodeVoltageResponse(string resp)
        {
            float val;
            bool succ = float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val);
            if (succ)
            {
                this.PhotoDiodeVoltage = val;
            }
        }

        public void ParseReadLaserPowerResponse(string resp)
        {
            float val;
            bool succ = float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val);
            if (succ)
            {
                this.LaserPower = val;
            }
        }

        public void ParseGetLaserPowerResponse(string resp)
        {
            float val;
            bool succ = float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val);
            if (succ)
            {
            	LaserPowerSetPoint = val;
            }
        }
        protected void ParseGetPidResponse(string[] args, int startIdx, int tecIdx)
        {
            float p;
            float i;
            float d;
            if (!float.TryParse(args[startIdx + 0], NumberStyles.Float, new CultureInfo("en-US"), out p)) {
                return; 
            }

            if (!float.TryParse(args[startIdx + 1], NumberStyles.Float, new CultureInfo("en-US"), out i))
            {
                return;
            }

            if (!float.TryParse(args[startIdx + 2], NumberStyles.Float, new CultureInfo("en-US"), out d))
            {
                return;
            }
            lock (tecs.SyncRoot) { tecs[tecIdx].PidData(p, i, d); }
        }
        
        
        protected void ParseGetPidResponse(CommandResponse resp, int tecIdx)
        {
            string[] inargs = resp.Resp.Split(new char[] { ' ' }, 3);
            ParseGetPidResponse(inargs, 0, tecIdx);
        }


        protected void ParseGetTempResponse(string resp, int tecIdx = 0)
        {
            float val = 0;
            lock (tecs.SyncRoot)
            {
                // The lock covers both the parse and the store.
                if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val))
                {
                    {
                        tecs[tecIdx].SetPoint = val;
                    }
                }
            }
        }

        protected void ParseReadTempResponse(string resp, int tecIdx = 0)
        {
            lock (tecs.SyncRoot)
            {
                float val;
                bool succ = float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val);
                if (succ)
                {
                    tecs[tecIdx].Temp = val;
                }
            }
        }

        protected void ParseReadTecEnabledResponse(string resp, int tecIdx)
        {
            lock (tecs.SyncRoot)
            {
                int val;
                bool succ = int.TryParse(resp, out val);
                if (succ)
                {
                    // Only exactly 1 counts as enabled, whereas the TEC enabled-state cases in
                    // ProcessResponse accept a '1' anywhere in the reply.
                    tecs[tecIdx].Enabled = val == 1 ? true : false;
                }
             }
        }

        // P-ONR1 0
        protected void ParseReadTecRunningResponse(string resp, int tecIdx = 0)
        {
            lock (tecs.SyncRoot)
            {
                int val;
                bool succ = int.TryParse(resp, out val);
                if (succ)
                {
                    tecs[tecIdx].Running = val == 1 ? true : false;
                }
            }
        }

        private void ParseReadNeVoltResponse(string resp)
        {
            float val;
            bool succ = float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val);
            if (succ)
            {
                this.NeVolt = val;
            }
        }

        protected void ParseReadDriveResponse(string resp, int tecIdx = 0)
        {
            lock (tecs.SyncRoot)
            {
                float val;
                bool succ = float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val);
                if (succ)
                {
                    tecs[tecIdx].Drive = val;
                }
            }
        }
        
        private void ParseGetMaxDriveResponse(string resp, int tecIdx)
        {
            lock (tecs.SyncRoot)
            {
                // An index outside the TEC array is ignored without a message.
                if (tecIdx < 0 || tecIdx >= tecs.Length) { return; }
                float val;
                bool succ = float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val);
                if (succ)
                {
                    tecs[tecIdx].MaxDrive = val;
                }
            }
        }

        private void ParseGetMaxLaserCurrentResponse(string resp)
        {
            float val;
            bool succ = float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val);
            if (succ)
            {
                this.MaxLaserCurrent = val;
            }
        }

        private void ParseGetMaxLaserPowerResponse(string resp)
        {
            float val;
            bool succ = float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val);
            if (succ)
            {
                this.MaxLaserPower = val;
            }
        }

        private void ParseGetLaserPidResponse(string resp)
        {
            // The reply needs exactly two space-separated fields: "1.5 0.3" gives ldKp 1.5 and
            // ldKi 0.3. A field that does not parse becomes 0, and a doubled space makes three
            // fields, so the reply is ignored.
            string[] args = resp.Split(new char[] { ' ' }, 2);
            if (resp.Split(new char[] { ' ' }).Length == 2)
            {
                lock (valueLock)
                {
                    // Writes straight into the fields through out, under valueLock.
                    ParseFloatResponse(args[0], out this.ldKp, 0f);
                    ParseFloatResponse(args[1], out this.ldKi, 0f);
                }
            }
        }

        protected virtual void ParseGetLaserRepetitionRateResponse(string resp)
        {
            float val;
            bool succ = float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val);
            if (succ)
            {
                this.LaserRepetitionRateSetPoint = val;
            }
        }

        protected virtual void ParseReadLaserRepetitionRateResponse(string resp)
        {
            float val;
            bool succ = float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val);
            if (succ)
            {
                this.LaserRepetitionRate = val;
            }
        }

        protected virtual void ParseGetMaxLaserRepetitionRateResponse(string resp)
        {
            float val;
            bool succ = float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val);
            if (succ)
            {
                this.LaserRepetitionRateMax = val;
            }
        }

        protected virtual void ParseGetNumberOfTicksLaserOnResponse(string resp)
        {
            int val;
            bool succ = int.TryParse(resp, out val);
            if (succ)
            {
                this.NumberOfTicksLaserOn = val;
            }
        }

        protected virtual void ParseGetNumberOfTicksLaserOffResponse(string resp)
        {
            int val;
            bool succ = int.TryParse(resp, out val);
            if (succ)
            {
                this.NumberOfTicksLaserOff = val;
            }
        }

        protected virtual void ParseGetLowLaserCurrentResponse(string resp)
        {
            float val;
            bool succ = float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val);
            if (succ)
            {
                this.LowLaserCurrent = val;
            }
        }

        protected virtual void ParseGetLaserWaveLenthResponse(string resp) 
        {
            int val;
            bool succ = int.TryParse(resp, out val);
            if (succ)
            {
                this.LaserWaveLength = val;
            }
        }

        protected virtual void ParseGetSoftwareModResponse(string resp)
        {
            // Any '1' in the reply counts as on.
            this.SoftwareModulation = (resp.Contains("1")) ? true : false;
        }

        protected virtual void ParseGetSoftwareModPeriodResponse(string resp)
        {
            int val;
            bool succ = int.TryParse(resp, out val);
            if (succ)
            {
                this.SoftwareModulationPeriod = val;
            }
        }

        protected virtual void ParseGetSoftwareModOnResponse(string resp)
        {
            int val;
            bool succ = int.TryParse(resp, out val);
            if (succ)
            {
                this.SoftwareModulationOn = val;
            }
        }

        protected virtual void ParseGetSoftwareModOnDelayResponse(string resp)
        {
            int val;
            bool succ = int.TryParse(resp, out val);
            if (succ)
            {
                this.SoftwareModulationOnDelay = val;
            }
        }

        protected virtual void ParseGetExternalTriggerPwmResponse(string resp)
        {
            int val;
            bool succ = int.TryParse(resp, out val);
            if (succ) LaserExternalTriggerPwm = val;
        }

        protected virtual void ParseGetExternalTriggerCurrentResponse(string resp)
        {
            float val;
            bool succ = float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val);
            if (succ) LaserExternalTriggerCurrent = val;
        }

        protected virtual void ParseGetHighLaserCurrentResponse(string resp)
        {
            float val;
            bool succ = float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val);
            if (succ) HighLaserCurrent = val;
        }

        protected virtual void ParseGetSerialNumberResponse(string resp)
        {
            // Stored as received, without trimming.
            SerialNumber = resp;
        }

        protected virtual void ParseGetLaserModelResponse(string resp)
        {
            Model = resp;
        }

        protected virtual void ParseGetCurrentBaseLevelResponse(string resp)
        {
            float val;
            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val))
            {
                CurrentBaseLevel = val;
            }
        }

        protected virtual void ParseGetPulseCurrentResponse(string resp)
        {
            float val;
            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val))
            {
                CurrentPulse = val;
            }
        }
        /// <summary>
        /// Empty hooks that ProcessResponse calls for the names replies; subclasses override them.
        /// </summary>
        protected virtual void ParseGetReadAllSetPointsNamesResponse(string resp)
        {

        }

        protected virtual void ParseGetReadAllNamesResponse(string resp)
        {

        }


        /// <summary>
        /// Called for GetOperatingMode replies; the base does nothing with them.
        /// </summary>
        public virtual void ParseGetOperationModeResonse(string resp)
        {

        }
        #region Members under the names the Lysa model (Lysa/Model/Laser.cs) overrides or calls
        /// <summary>The current unit flag under the Lysa name.</summary>
        public virtual bool PresentCurrentInMilliamperes
        {
            // Another name for IsMilliAmpere; both read and write the same flag.
            get { return IsMilliAmpere; }
            set { IsMilliAmpere = value; }
        }

        /// <summary>The classic lasers report power in mW.</summary>
        public virtual bool PresentPowerInMilliwatts { get; set; } = true;

        public virtual string ModelName
        {
            // Defaults to CommercialName; Name follows it and cannot be overridden.
            get { return CommercialName; }
        }

        public virtual string ShortModelName
        {
            // Defaults to ModelName; ShortName follows it.
            get { return ModelName; }
        }

        /// <summary>A name the user gave the laser; the classic lasers hold none.</summary>
        public virtual string CustomName
        {
            // Always empty in this base class.
            get { return string.Empty; }
        }

        public string Name
        {
            get { return ModelName; }
        }

        public string ShortName
        {
            get { return ShortModelName; }
        }

        public virtual bool AutostartEnabled
        {
            get { return AutoStart; }
            // The setter sends the enable or disable command. The getter shows the change only
            // after a later reply updates AutoStart.
            set { if (value) EnableAutoStart(); else DisableAutoStart(); }
        }

        /// <summary>Armed: the autostart sequence runs towards emission, or the laser shines.</summary>
        public virtual bool EmissionImminent
        {
            // Same result as Armed.
            get { return Armed; }
        }

        public virtual string StateName
        {
            // Same as AutostartStateName.
            get { return AutostartStateName; }
        }

        /// <summary>Remote start is the 5 V direct input.</summary>
        public virtual bool RemoteEnabled
        {
            // The getter reads the cached DirectInput; the setter sends the 5 V direct-input
            // command.
            get { return DirectInput; }
            set { if (value) Enable5VDirectInputStart(); else Disable5VDirectInputStart(); }
        }

        public virtual bool KeySwitchEnabled
        {
            get { return KeySwitchState; }
            // The getter reads the cached key-switch state; the setter sends the enable or disable
            // command.
            set { if (value) EnableKeySwitch(); else DisableKeySwitch(); }
        }

        /// <summary>
        /// Separate from the AutostartStateStereotype maps. It is filled by the StateStereotype
        /// overload below and read by StateStereotype, and through that by HasFault.
        /// </summary>
        private Dictionary<string, StateStereotype> _stateToStereotype = new Dictionary<string, StateStereotype>();

        protected void MapAutostartStateToStereotype(string stateName, StateStereotype stereotype)
        {
            // Add throws on a repeated name.
            _stateToStereotype.Add(stateName, stereotype);
        }

        /// <summary>The mapped stereotype of StateName; unknown when the name is not mapped.</summary>
        public StateStereotype StateStereotype
        {
            get
            {
                StateStereotype stereotype;
                // A null name is looked up as "", and an unmapped name gives unknown.
                return _stateToStereotype.TryGetValue(StateName ?? "", out stereotype) ? stereotype : StateStereotype.unknown;
            }
        }

        public virtual bool HasFault()
        {
            // True when the stored Fault reports a fault or the state name maps to the fault
            // stereotype.
            return Fault.IsFault || StateStereotype == StateStereotype.fault;
        }

        /// <summary>A command line is valid when the laser's dictionary knows its command.</summary>
        public virtual bool IsValidAliasCommand(string aliasCommand)
        {
            // Only the first word is checked: "slp 12.5" checks "slp". The match is
            // case-sensitive.
            return FindKey(aliasCommand.Split(' ')[0]) != CommandId.UnknownCommand;
        }

        public virtual bool SendAliasCommand(string commandString, object sender)
        {
            // The sender is not used; the line goes through SendCommand(string), so there is no
            // connection check.
            return SendCommand(commandString);
        }

        /// <summary>The status readout is the read-all reply.</summary>
        protected virtual void ParseStatusResponse(string response)
        {
            // Subclasses that override it replace the read-all parse for status.
            ParseReadAllResponse(response);
        }

        /// <summary>The settings readout is the read-all-setpoints reply.</summary>
        protected virtual void ParseSettingsResponse(string response)
        {
            ParseReadAllSetPointsResponse(response);
        }

        /// <summary>One poll of the laser; every timer tick runs it.</summary>
        public virtual void FetchValuesFromDevice()
        {
            // Every timer tick comes here.
            GetValuesFromLaser();
        }

        public virtual void LoadMacroFile(string commandFilePath, out string message)
        {
            // Uses RunCommandsFromFile's rules and message.
            RunCommandsFromFile(commandFilePath, out message);
        }

        /// <summary>The next poll includes the settings (GetValues).</summary>
        public bool IncludeSettingsOnNextValueFetch
        {
            // Reads and writes the GetValues flag.
            get { return GetValues; }
            set { GetValues = value; }
        }

        protected bool IncludeStaticInfoOnNextValueFetch { get; set; }

        public bool IsFetchingValuesFromDevice
        {
            // Reads and writes IsGettingValues, the flag GetValuesFromLaser holds while a poll is
            // sending.
            get { return IsGettingValues; }
            protected set { IsGettingValues = value; }
        }

        /// <summary>Set while the laser's stored settings are read out of it.</summary>
        public bool IsFetchingStorageFromDevice { get; protected set; }

        public void RequestSettingsFetch()
        {
            // Only sets GetValues; the read happens on the next poll.
            GetSetPoints();
        }

        /// <summary>
        /// A reply that breaks the layout this program knows is logged and left unparsed.
        /// </summary>
        protected bool CheckCompatibilityConstraint(bool constraint)
        {
            // Logs the model and firmware when the constraint fails, and returns the input so a
            // parser can stop on false.
            if (!constraint)
            {
                CustomPrints.OutputLogging("Reply does not match the layout of " + ModelName + " (firmware " + FirmwareVersion + ")", this);
            }
            return constraint;
        }

        /// <summary>"P I D" of the TEC at tecIdx.</summary>
        protected void ParsePidString(string pid, int tecIdx)
        {
            // Needs at least three fields; anything after the third is ignored.
            string[] args = pid.Split(' ');
            if (args.Length >= 3)
            {
                ParseGetPidResponse(args, 0, tecIdx);
            }
        }
        #endregion

        // For the abstract classes:
        protected abstract void ParseReadAllSetPointsResponse(string resp);
      
        /// <summary>
        /// Called for every ReadAll reply; ParseStatusResponse uses it too.
        /// </summary>
        protected abstract void ParseReadAllResponse(string resp);

        /// <summary>
        /// Each subclass defines how settings are saved to a file, and what message it returns.
        /// </summary>
        public abstract bool SaveCommand(string commandFilePath, out string message);


        // Process and parse response from laser.
        protected virtual void ProcessResponse(CommandResponse resp)
        {
            // Replies tagged with another laser's id are dropped before any listener sees them.
            if (resp.SenderId != Id) {
                return;
            }

            // Syntax errors skip parsing but still reach the listeners.
            if (resp.Resp.StartsWith("Syntax error:"))
            {
                OnLaserUpdated(resp);
                return;
            }

            CommandId commandId = resp.CommandId;
            switch (commandId)
            {
                case CommandId.ReadAll:
                    ParseReadAllResponse(resp.Resp);
    				break;

                case CommandId.ReadAllSetPoints:
                    ParseReadAllSetPointsResponse(resp.Resp);
                    break;                   
                    
                case CommandId.ClearFault:
                    Fault = Fault.None();
                    break;
                    
                case CommandId.GetOperatingFault:
                    ParseGetOperatingFaultResponse(resp.Resp.Trim());
                    break;
                
                case CommandId.GetCmdName:
                    ParseGetCommandNameResponse(resp.Resp);
                    break;
                
                case CommandId.GetOperatingHours:
                    GetOperatingHoursResponse(resp.Resp);
                    break;
                                
                case CommandId.GetLaserEnabledState:
                case CommandId.GetLaserEnabledState2:
                    // Any '1' in the reply counts as shining.
                    Shining = (resp.Resp.Contains("1")) ? true : false;
                    break;

                case CommandId.LaserDiodeEnable:
                // These replies set Shining without reading the reply text.
                case CommandId.Restart:
                    Shining = true;
                    break;

                case CommandId.LaserDisable:
                case CommandId.Abort:
                    Shining = false;
                    break;
                    
                case CommandId.GetLaserActive:
                    // Only an exact "0" or "1" changes the field, which is written here without
                    // valueLock.
                    if (resp.Resp == "0") {
                        laserActive = false;
                    } else if (resp.Resp == "1") {
                        laserActive = true;
                    }
                    break;
                
                case CommandId.GetAutostartState:
                    // Any '1' in the reply turns AutoStart on.
                    AutoStart = (resp.Resp.Contains("1")) ? true : false;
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
                    
                case CommandId.ReadPhotoDiodeVoltage:                    
                    ParseReadPhotoDiodeVoltageResponse(resp.Resp);
                    break;
                   
                
				// GetPidForTec and GetPidForTec1 both fill index 0; GetPidForTecN fills index N-1.
				case CommandId.GetPidForTec1:
				case CommandId.GetPidForTec:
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

                case CommandId.GetPidForTec5:
                    ParseGetPidResponse(resp, 4);
                    break;
                    
                case CommandId.GetTec1Temperature:
                // The unnumbered form and TEC1 both write the setpoint at index 0.
                case CommandId.GetTecTemperature:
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

                case CommandId.GetTec5Temperature:
                    ParseGetTempResponse(resp.Resp, 4);
                    break;
                
                    
                case CommandId.ReadTec1Temperature:
                // The unnumbered form and TEC1 both write the measured temperature at index 0.
                case CommandId.ReadTecTemperature:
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

                case CommandId.ReadTec5Temperature:
                    ParseReadTempResponse(resp.Resp, 4);
                    break;
                                
                case CommandId.GetTec1EnabledState:
                case CommandId.GetTecEnabledState:
                    // TEC N's enabled flag lands at index N-1; any '1' in the reply counts as
                    // enabled.
                    lock (tecs.SyncRoot) { tecs[0].Enabled = resp.Resp.Contains("1"); }
                    break;

                case CommandId.GetTec2EnabledState:
                    lock (tecs.SyncRoot) { tecs[1].Enabled = resp.Resp.Contains("1"); }
                    break;

                case CommandId.GetTec3EnabledState:
                    lock (tecs.SyncRoot) { tecs[2].Enabled = resp.Resp.Contains("1"); }
                    break;

                case CommandId.GetTec4EnabledState:
                    lock (tecs.SyncRoot) { tecs[3].Enabled = resp.Resp.Contains("1"); }
                    break;

                case CommandId.GetTec5EnabledState:
                    lock (tecs.SyncRoot) { tecs[4].Enabled = resp.Resp.Contains("1"); }
                    break;

                case CommandId.ReadTec1Drive:
                // Drive readings follow the same N to N-1 mapping.
                case CommandId.ReadTecDrive:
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

                case CommandId.ReadTec5Drive:
                    ParseReadDriveResponse(resp.Resp, 4);
                    break;
                    
                case CommandId.GetTec1MaxDrive:
                case CommandId.GetTecMaxDrive:
                    // Max drive goes through ParseGetMaxDriveResponse, which ignores indexes
                    // outside the array.
                    ParseGetMaxDriveResponse(resp.Resp, 0);
                    break;
                    
                case CommandId.GetTec2MaxDrive:
                    ParseGetMaxDriveResponse(resp.Resp, 1);
                    break;
                    
                case CommandId.GetTec3MaxDrive:
                    ParseGetMaxDriveResponse(resp.Resp, 2);
                    break;

                case CommandId.GetTec4MaxDrive:
                    ParseGetMaxDriveResponse(resp.Resp, 3);
                    break;

                case CommandId.GetTec5MaxDrive:
                    ParseGetMaxDriveResponse(resp.Resp, 4);
                    break;
                 
                    
                case CommandId.GetTecDeltaTemp:
                    ParseGetDeltaTempResponse(resp.Resp);
                    break;
                    
                
                case CommandId.GetLaserPower:
                    ParseGetLaserPowerResponse(resp.Resp);
                    break;

                case CommandId.GetCalibrateLdCurr:
                    // Only an exact "1" counts as calibrated.
                    LdCalibrated = resp.Resp.Equals("1");
                    break;

                case CommandId.GetLaserPid:
                    ParseGetLaserPidResponse(resp.Resp);
                    break;
                    
                case CommandId.GetMaxLaserCurrent:
                    ParseGetMaxLaserCurrentResponse(resp.Resp);
                    break;
                
                case CommandId.GetMaxLaserPower:
                    ParseGetMaxLaserPowerResponse(resp.Resp);
                    break;

                case CommandId.GetSerialNumber:
                case CommandId.GetSerialNumber2:
                case CommandId.GetSerialNumber3:
                    ParseGetSerialNumberResponse(resp.Resp);
                    break;
                    
                case CommandId.GetLaserModel:
                    ParseGetLaserModelResponse(resp.Resp);
                    break;
                    
                case CommandId.GetFirmwareVersion:
                    FirmwareVersion = resp.Resp;
                    break;
                    
                case CommandId.GetFirmwareDate:
                    FirmwareDate = resp.Resp;
                    break;
                    
                case CommandId.GetFirmwareBuildDate:
                    FirmwareBuildDate = resp.Resp;
                    break;
                    
                case CommandId.ReadNeVolt:
                    ParseReadNeVoltResponse(resp.Resp);
                    break;
                    
                case CommandId.GetLaserModPower:
                    // These four modulation values store 0.2 when a reply does not parse,
                    // replacing the old value.
                    ParseFloatResponse(resp.Resp, out laserModPower, 0.2f);
                    break;

                case CommandId.GetModulationCurrent:
                    ParseFloatResponse(resp.Resp, out modCurrent, 0.2f);
                    break;

                case CommandId.GetMaximumLowerThreshold:
                    ParseFloatResponse(resp.Resp, out modMlth, 0.2f);
                    break;

                case CommandId.GetLowerThreshold:
                    ParseFloatResponse(resp.Resp, out modLth, 0.2f);
                    break;
                
                case CommandId.GetAnalogLowImpedanceState:
                    // A '1' selects 50 Ω; anything else selects 1 kΩ.
                    if (resp.Resp.Contains("1")) {
                        Analog50Ohm=true;
                        Analog1kOhm=false;
                    } else {
                        Analog50Ohm=false;
                        Analog1kOhm=true;
                    }
                    break;

				case CommandId.GetMaxLaserRepetitionRate:
					ParseGetMaxLaserRepetitionRateResponse(resp.Resp);
					break;
				case CommandId.GetLaserRepetitionRate:
					ParseGetLaserRepetitionRateResponse(resp.Resp);
					break;
				case CommandId.GetNumberOfTicksLaserOn:
					ParseGetNumberOfTicksLaserOnResponse(resp.Resp);
					break;
				case CommandId.GetNumberOfTicksLaserOff:
					ParseGetNumberOfTicksLaserOffResponse(resp.Resp);
					break;
				case CommandId.GetLowLaserCurrent:
					ParseGetLowLaserCurrentResponse(resp.Resp);
					break;
				case CommandId.GetHighLaserCurrent:
					ParseGetHighLaserCurrentResponse(resp.Resp);
					break;
				case CommandId.GetOperatingMode:
					ParseGetOperationModeResonse(resp.Resp);
					break;
				case CommandId.GetLaserWaveLength:
					ParseGetLaserWaveLenthResponse(resp.Resp);
					break;
				case CommandId.GetExternalTriggerPwm:
					ParseGetExternalTriggerPwmResponse(resp.Resp);
					break;
				case CommandId.GetExternalTriggerCurr:
					ParseGetExternalTriggerCurrentResponse(resp.Resp);
					break;
				case CommandId.GetSwModulation:
					ParseGetSoftwareModResponse(resp.Resp);
					break;
				case CommandId.GetSwModulationPeriod:
					ParseGetSoftwareModPeriodResponse(resp.Resp);
					break;
				case CommandId.GetSwModulationOn:
					ParseGetSoftwareModOnResponse(resp.Resp);
					break;
				case CommandId.GetSwModulationOnDelay:
					ParseGetSoftwareModOnDelayResponse(resp.Resp);
					break;
				case CommandId.GetReadAllNames:
					ParseGetReadAllNamesResponse(resp.Resp);
					break;
				case CommandId.GetReadAllSetPointsNames:
					ParseGetReadAllSetPointsNamesResponse(resp.Resp);
					break;
				
                case CommandId.SetTec1Temperature:
			    case CommandId.SetTec2Temperature:
			    case CommandId.SetTec3Temperature:
			    case CommandId.SetTec4Temperature:
			    case CommandId.SetTec5Temperature:
			        // A reply to any TEC temperature set makes the next poll re-read the settings.
			        GetValues = true;
			        break;
				 
                default:
                    break;  
            }
            
            
            // Every reply for this laser reaches the listeners after the state is updated, so
            // handlers already see the new values.
            OnLaserUpdated(resp);
        }

        /// <summary>
        /// Tells the listeners of a response. Under Mono a control whose own handle is not ready (a
        /// window being built, a hidden control) does not ask for the windows' thread and would take
        /// the response on this serial thread, where .NET hands it to that thread: it is handed over
        /// here. The control of a closed window is passed over: under Mono its BeginInvoke throws (on
        /// .NET the update does nothing), which would keep the response from the listeners after it
        /// and from the command waiting for it.
        /// </summary>
        private void OnLaserUpdated(CommandResponse resp)
        {
            // With no subscribers, nothing is created or dispatched.
            if (LaserUpdatedEvent == null)
                return;
            var e = new LaserUpdatedEvent(resp);
            var forms = System.Windows.Forms.Application.OpenForms;
            // Each handler is dispatched on its own, so skipping one does not affect the others.
            foreach (EventHandler<LaserUpdatedEvent> handler in LaserUpdatedEvent.GetInvocationList())
            {
                var control = handler.Target as System.Windows.Forms.Control;
                if (control != null && control.IsDisposed)
                    continue;
                // A handler is called directly on this thread when its target is not a Control,
                // when that control reports InvokeRequired, or when there is no first open form
                // with a created handle. Otherwise it is queued with BeginInvoke on the first open
                // form's thread.
                if (control == null || control.InvokeRequired || forms.Count == 0 || !forms[0].IsHandleCreated)
                    handler(null, e);
                else
                    forms[0].BeginInvoke(handler, null, e);
            }
        }
        
        #region Interactive Logger implementation

		// The source of the ilog data (selected in the combo box)
		public virtual float GetILogData()
		{
			// Subclasses override this to log another value.
			return LaserPower;
		}
		// The unit displayed on the second row
		public virtual string GetILogUnit()
		{
			// Names the unit for the value from GetILogData.
			return "Power (mW)";
		}

		#endregion
        public virtual List<string> GetParameterLogParameters()
        {
            // MLD heads drop two names, then each TEC adds two. For example, a non-MLD head with 2
            // TECs gives 9 names, ending "Tec2Temp" and "Tec2Drive"; GetCopyOfProps reads these
            // names back.
            List<string> liste = new List<string>(new string[] {"LaserCurrent","LaserPower","LaserDiodeVoltage","RmsPercent","PhotoDiodeVoltage"});
            if (Head == LaserHead.MLD || Head == LaserHead.MLD_No_PD) {
                liste.Remove("LaserDiodeVoltage"); // Mld has no laser diode monitor
                liste.Remove("RmsPercent");
            }
            int i = 1;
            foreach (Tec one_tec in GetTecs()) {
                liste.Add("Tec" + i + "Temp");
                liste.Add("Tec" + i + "Drive");
                i++;
            }
            return liste;
        }
        public List<object> GetCopyOfProps(List<string> l)
        {
            // One entry per name, in order. Any failure puts null in that slot, so the result
            // lines up with the input list.
            List<object> list = new List<object>();
            foreach (string prop in l) {
                try {
                    object val = null;
                    int tec;

                    // Names starting with "Driver" or "Head" return the enum's description rather
                    // than a property value.
                    if (prop.Length >= 6 && prop.Substring(0, 6) == "Driver") {
                        val = LaserType.GetEnumDescription(Driver);
                    } else if (prop.Length >= 4 && prop.Substring(0, 4) == "Head") {
                        val = LaserType.GetEnumDescription(Head);
                    } else if (prop.Length >= 3 && prop.Substring(0, 3) == "Tec" && int.TryParse(prop.Substring(3,1), out tec)) {
                        int _tec = tec - 1;
                        // A TEC number beyond the array gives null without going through the
                        // catch.
                        if (_tec >= tecs.Length) {
                            list.Add(null);
                            continue;
                        }
                        switch (prop.Substring(4, prop.Length-4)) {
                            case "Enabled":
                                val = tecs[_tec].Enabled;
                                break;
                            case "Running":
                                val = tecs[_tec].Running;
                                break;
                            case "SetTemp":
                                val = tecs[_tec].SetPoint;
                                break;
                            case "Temp":
                                val = tecs[_tec].Temp;
                                break;
                            case "Fault":
                                val = tecs[_tec].Fault.Code;
                                break;
                            case "Drive":
                                val = tecs[_tec].Drive;
                                break;
                        }
                    } else {
                        int id;
                        // A leading digit on a laser with sub-laser entries reads the rest of the
                        // name from that sub-laser: "2LaserPower" reads _mlLasers[2].LaserPower.
                        // Otherwise the whole name must be a public property of Laser.
                        if (_mlLasers != null && int.TryParse(prop.Substring(0, 1), out id)) {
                            val = typeof(Laser).GetProperty(prop.Substring(1)).GetValue(_mlLasers[id], null);
                        } else {
                            val = typeof(Laser).GetProperty(prop).GetValue(this, null);
                        }
                    }
                    list.Add(val);
                } catch {
                    // A missing property, a missing sub-laser key or a bad TEC index all end here
                    // with null.
                    CustomPrints.OutputLogging("Could not read property " + prop, null);
                    list.Add(null);
                }
            }
            return list;
        }
        
        /// <summary>
        /// Send polling commands and check if polling commands are successful.
        /// </summary>
        bool IsGettingValues = false;

        /// <summary>Completes once the poll that is running (if any) has sent its commands.</summary>
        public async System.Threading.Tasks.Task WaitForIsFetchingValuesFromDevice()
        {
            // Checks every 50 ms, and returns at once when no poll is running.
            while (IsGettingValues)
                await System.Threading.Tasks.Task.Delay(50);
        }
    	/// <summary>
    	/// Runs on the timer's thread and from Connect. While IsGettingValues is set, a call
    	/// returns at once; every exit path clears the flag again.
    	/// </summary>
    	public void GetValuesFromLaser()
    	{
    		if (IsGettingValues) {
    			return;
    		}
    		IsGettingValues = true;
    		if (this.GetValues)
    		{
    			// The flag is cleared before sending, so a burst that ends early is not retried
    			// until something sets GetValues again.
    			this.GetValues = false;
                // A command this laser's dictionary lacks is skipped; only a failed send ends the burst.
                bool SendIfKnown(CommandId id) => !cmdDict.ContainsKey(id) || SendCommand(id);

                if (Driver != LaserPlatform.Multiline) {
                    // Multiline platforms skip the presence check.
                    if (!SendIfKnown(CommandId.AreYouThere)) {
                        IsGettingValues = false;
                        return;
                    }
                }

                // Synotia06 never gets the model request. For all other platforms a failure to
                // queue it ends this poll.
                if (Driver != LaserPlatform.Synotia06) {
                    if (!SendIfKnown(CommandId.GetLaserModel)) {
                        IsGettingValues = false;
                        return;
                    }
                }

    			// Burst order: set points, command name, serial number, firmware version, date and
    			// build date, then operating hours.
    			if (!SendIfKnown(CommandId.ReadAllSetPoints))
    			{
    				IsGettingValues = false;
    				return;
    			}

                if (!SendIfKnown(CommandId.GetCmdName))
                {
                    IsGettingValues = false;
                    return;
                }

                if (!SendIfKnown(CommandId.GetSerialNumber))
                {
                    IsGettingValues = false;
                    return;
                }

                if (!SendIfKnown(CommandId.GetFirmwareVersion))
                {
                    IsGettingValues = false;
                    return;
                }

                if (!SendIfKnown(CommandId.GetFirmwareDate))
                {
                    IsGettingValues = false;
                    return;
                }

                if (!SendIfKnown(CommandId.GetFirmwareBuildDate))
                {
                    IsGettingValues = false;
                    return;
                }
                
                if (!SendIfKnown(CommandId.GetOperatingHours))
                {
                    IsGettingValues = false;
                    return;
                }
                
    			// Neither this send nor the max-power send below is checked, and both go out even
    			// when the table lacks the command.
    			SendCommand(CommandId.GetMaxLaserCurrent);                

                if (!SendIfKnown(CommandId.GetLaserPid))
                {
                    IsGettingValues = false;
                    return;
                }              

                SendCommand(CommandId.GetMaxLaserPower);
                
                // The burst already asked for operating hours, so the periodic query is pushed
                // back 20 seconds.
                timeOfNextGoh = DateTime.Now.AddSeconds(20);
            }

            // Sent on every poll; a failure ends the poll before any sub-laser is asked.
            if (!SendCommand(CommandId.ReadAll, ""))
            {
                IsGettingValues = false;
                return;
            }

            if (_mlLasers != null) {
                // Each sub-laser gets a read-all and a laser-active query; the first failure ends
                // the poll.
                foreach (Laser laser in _mlLasers.Values) {
                    if (!laser.SendCommand(CommandId.ReadAll, "")) {
                        IsGettingValues = false;
                        return;
                    }
                    if (!laser.GetLaserActive()) {
                        IsGettingValues = false;
                        return;
                    }
                }
            }
            
            // Operating hours are polled once each time the 20-second mark passes.
            if (DateTime.Now >= timeOfNextGoh)
            {
                timeOfNextGoh = DateTime.Now.AddSeconds(20);

                if (!SendCommand(CommandId.GetOperatingHours, ""))
				{
    				IsGettingValues = false;
    				return;
    			}
            }
            
            IsGettingValues = false;
    	}

        /// <summary>
    	/// This function is used in particular when loading presets, to get new setpoints after the load 
    	/// </summary>
        public void GetSetPoints()
        {
            // Only sets the flag; the settings are read on the next poll.
            this.GetValues = true;
        }

        /// <summary>
        /// Get Port name of laser
        /// </summary>
        /// <returns>Port name of laser</returns>
        public string GetPortName()
        {
            // Returns null before SetupWith has run.
            if (serialHandler != null)
            {
                return serialHandler.PortName;
            }
            else
            {
                return null;
            }
        }

        public virtual bool RunCommandsFromFile(string commandFilePath, out string message)
        {
            List<string> cmdList = new List<string>();
            // Checks every line before any is sent. Blank lines and lines starting with '%' are
            // skipped, and each other line's first word must be in the command table unless the
            // head is Multiline. An unknown word returns false with a message naming the file and
            // the 1-based line number, skipped lines counted, and nothing is sent.
            using (StreamReader sr = new StreamReader(commandFilePath))
            {
                int lineNumber = 0;
                string commandLine;
                bool success = true;
                while (!sr.EndOfStream)
                {
                    lineNumber++;
                    commandLine = sr.ReadLine();
                    string filecmd = commandLine.Trim();
                    if (filecmd.Length < 1) continue;
                    if (filecmd[0] == '%') continue; //Just skip comments.
                    int pos = filecmd.IndexOf(' ');
                    string key;
                    string args;
                    if (pos >= 0)
                    {
                        key = filecmd.Substring(0, pos);
                        args = filecmd.Substring(pos + 1);
                    }
                    else
                    {
                        key = filecmd;
                    }
                    // Multiline heads accept every line without a lookup and later send it raw.
                    if (this.Head == LaserHead.Multiline) {
                        cmdList.Add(filecmd);
                        continue;
                    }
                    if (FindKey(key) == CommandId.UnknownCommand)
                    {
                        message = string.Format("Unknown command.\n\nIn file: {0}\nAt line {1:D}\n\n{2}", Path.GetFileName(commandFilePath), lineNumber, commandLine);
                        return false;
                    }
                    else
                    {
                        cmdList.Add(filecmd);
                    }
                }
                if (success) {
                    // If a send fails, the method returns false with an empty message, and the
                    // lines before it have already gone out.
                    foreach (string cmd in cmdList)
                    {
                        if (this.Head == LaserHead.Multiline) {
                            if (!SendRawCommand(null, cmd)) {
                                message = string.Empty;
                                return false;
                            }
                        } else {
                            if (!SendCommand(cmd))
                            {
                                message = string.Empty;
                                return false;
                            }
                        }
                    }
                    // For example, "blue.txt" sets cmdName to "blue". That name is sent to the
                    // laser, and the next poll re-reads the settings.
                    cmdName = Path.GetFileNameWithoutExtension(commandFilePath);
                    SendCommand(CommandId.SetCmdName, cmdName);
                    GetValues = true;
                }               
            }
            message = string.Empty;
            return true;
        }


        /// <summary>
        /// Get the CommandId from a command string
        /// </summary>
        /// <param name="str">Command without arguments</param>
        /// <returns>Command id</returns>
        public CommandId FindKey(string str)
        {
            // Linear scan with a case-sensitive exact match on the wire name; the first match in
            // enumeration order wins. With the base table, "ra?" gives ReadAll and "RA?" gives
            // UnknownCommand.
            CommandId key = CommandId.UnknownCommand;

            foreach (KeyValuePair<CommandId, CommandInfo> item in this.cmdDict)
            {
                if (item.Value.Name.Equals(str))
                {
                    key = item.Key;
                    break;
                }
            }
            return key;
        }

        public string AsString(CommandId commandId, string args)
        {
            string str;
            CommandInfo commandInfo;
            // With the base table, SetLaserPower with "12.5" gives "slp 12.5", and ReadAll with ""
            // gives "ra?" alone. An id missing from the table gives "".
            if (cmdDict.TryGetValue(commandId, out commandInfo)) {
                str = commandInfo.Name;
                if (args.Length > 0) {
                    str += " " + args;
                }
            } else {
                str = "";
            }
            return str;
        }

        protected virtual void BuildDictionary()
        {
        	// This is the base table. An override that calls it and then adds an id already added
        	// here would throw, since Dictionary.Add rejects repeated keys.
        	cmdDict.Add(CommandId.AreYouThere, new CommandInfo("?", "Are you there. Returns OK", false, false));
            cmdDict.Add(CommandId.LaserDisable, new CommandInfo("ld", "Laser OFF.", false, true));
            cmdDict.Add(CommandId.LaserDisable2, new CommandInfo("l0", "Laser OFF.", false, false));
            cmdDict.Add(CommandId.LaserDisable3, new CommandInfo("@cob0", "Laser OFF.", false, false));
            cmdDict.Add(CommandId.LaserEnable, new CommandInfo("le", "Laser enable.", false, true));
			cmdDict.Add(CommandId.LaserDiodeEnable, new CommandInfo("lde", "Laser ON", false, true));	
			cmdDict.Add(CommandId.LaserDiodeEnable2, new CommandInfo("l1", "Laser ON", false, false));

			// Autostart commands
			cmdDict.Add(CommandId.DisableAutostart, new CommandInfo("da", "Disable autostart.", true, true, true));
			cmdDict.Add(CommandId.EnableAutostart, new CommandInfo("ea", "Enable autostart.", true, true, true));
			cmdDict.Add(CommandId.ForcedAutostart, new CommandInfo("@cob1", "Force laser into autostart mode.", false, false));
			cmdDict.Add(CommandId.SetAutostartState, new CommandInfo("@cobas", "Enable/disable autostart.", true, true));
			cmdDict.Add(CommandId.GetAutostartState2, new CommandInfo("@cobas?", "Get autostart enable state.", false, false));
			cmdDict.Add(CommandId.GetAutostartState, new CommandInfo("gas?", "Get autostart enable state.", false, true));
			cmdDict.Add(CommandId.GetKeySwitchState, new CommandInfo("gkss?", "Get key switch state.", true, true));
			cmdDict.Add(CommandId.GetKeySwitchState2, new CommandInfo("@cobasks?", "Get key switch state.", false, false));
			cmdDict.Add(CommandId.DisableKeySwitch, new CommandInfo("dks", "Disable key switch.", true, true, true));
			cmdDict.Add(CommandId.EnableKeySwitch, new CommandInfo("eks", "Enable key switch.", true, true, true));
			cmdDict.Add(CommandId.SetKeySwitchEnableState, new CommandInfo("@cobasky", "Enable/disable key switch.", true, true, true));
			cmdDict.Add(CommandId.GetKeySwitchEnableState, new CommandInfo("gkses?", "Get key switch enable state.", true, true));
			cmdDict.Add(CommandId.GetKeySwitchEnableState2, new CommandInfo("@cobasky?", "Get key switch enable state.", true, true));
			cmdDict.Add(CommandId.SetAutostartMode, new CommandInfo("sam", "Set autostart mode.", true, true));
			cmdDict.Add(CommandId.GetAutostartMode, new CommandInfo("gam?", "Get autostart mode.", true, true));
			cmdDict.Add(CommandId.SetAutostartPower, new CommandInfo("sap", "Set autostart power.", true, true));
			cmdDict.Add(CommandId.GetAutostartPower, new CommandInfo("gap?", "Get autostart power.", true, true));
			cmdDict.Add(CommandId.GetOperatingMode, new CommandInfo("gom?", "Get operating mode.", false, false));
			cmdDict.Add(CommandId.GetAutostartProgramState, new CommandInfo("@cobast?", "Get autostart program state.", false, true));

            // Laser value commands
            cmdDict.Add(CommandId.ClearFault, new CommandInfo("cf", "Clear fault.", false, false, true));
            cmdDict.Add(CommandId.EnterCcMode, new CommandInfo("ecc", "Enter constant current mode.", true, true, true));
            cmdDict.Add(CommandId.EnterCcMode2, new CommandInfo("ci", "Enter constant current mode.", false, false, true));
            cmdDict.Add(CommandId.GetOperatingFault, new CommandInfo("gof?", "Get operating fault.", false, true));
            cmdDict.Add(CommandId.GetErrorStatus, new CommandInfo("f?", "Get error status.", false, false));
            cmdDict.Add(CommandId.GetOperatingHours, new CommandInfo("goh?", "Get operating hours.", true, true));
            cmdDict.Add(CommandId.GetOperatingHours2, new CommandInfo("hrs?", "Get operating hours.", false, false));
            cmdDict.Add(CommandId.GetOperatingSeconds, new CommandInfo("gos?", "Get operating seconds.", true, true));
            cmdDict.Add(CommandId.ClearOperatingHours, new CommandInfo("coh", "Clear operating hours.", true, true));
            cmdDict.Add(CommandId.SetLaserCurrent, new CommandInfo("slc", "Set laser current (A).", false, false, true));		
			cmdDict.Add(CommandId.GetLaserCurrent, new CommandInfo("glc?", "Get laser current.", false, false));
            cmdDict.Add(CommandId.ReadLaserCurrent, new CommandInfo("rlc?", "Read laser current.", true, true));
            cmdDict.Add(CommandId.ReadLaserCurrent2, new CommandInfo("i?", "Read laser current.", false, false));
            cmdDict.Add(CommandId.ReadInterlockState, new CommandInfo("rils?", "Read interlock state.", false, true));
            cmdDict.Add(CommandId.ReadInterlockStateInv, new CommandInfo("ilk?", "Read interlock state (inverted).", false, false));
            cmdDict.Add(CommandId.GetLaserEnabledState, new CommandInfo("gles?", "Get laser ON/OFF state.", true, true));
            cmdDict.Add(CommandId.GetLaserEnabledState2, new CommandInfo("l?", "Get laser ON/OFF state.", false, false));                   
            cmdDict.Add(CommandId.GetLedStatus, new CommandInfo("gls?", "Get LED status as 4 integers.", true, true));
            cmdDict.Add(CommandId.GetLedStatus2, new CommandInfo("leds?", "Get LED status as integer.", false, false));
            cmdDict.Add(CommandId.SetMaxLaserCurrent, new CommandInfo("smlc", "Set max laser current.", true, true, true));
            cmdDict.Add(CommandId.GetMaxLaserCurrent, new CommandInfo("gmlc?", "Get max laser current.", true, true));
            cmdDict.Add(CommandId.SetMaxLaserPower, new CommandInfo("smlp", "Set max laser power.", true, true, true));
            cmdDict.Add(CommandId.GetMaxLaserPower, new CommandInfo("gmlp?", "Get max laser power.", true, true));
            cmdDict.Add(CommandId.SetLaserPower, new CommandInfo("slp", "Set laser power (mW).", true, true, true));
			cmdDict.Add(CommandId.GetLaserPower, new CommandInfo("glp?", "Get laser power (mW).", true, true));
            cmdDict.Add(CommandId.ReadLaserPower, new CommandInfo("rlp?", "Read laser power (mW).", true, true));            
            cmdDict.Add(CommandId.SetLaserPowerW, new CommandInfo("p", "Set laser power (W).", false, false));
            cmdDict.Add(CommandId.GetLaserPowerW, new CommandInfo("p?", "Get laser power (W).", false, false));
            cmdDict.Add(CommandId.ReadLaserPowerW, new CommandInfo("pa?", "Read laser power (W).", false, false));
            cmdDict.Add(CommandId.SetLaserPowerW2, new CommandInfo("@cobasp", "Set laser power (W).", false, false));
            cmdDict.Add(CommandId.GetLaserPowerW2, new CommandInfo("ps?", "Get laser power (W).", false, false));
            cmdDict.Add(CommandId.ReadPhotoDiodeVoltage, new CommandInfo("rpdv?", "Read photo diode voltage.", true, true));
            cmdDict.Add(CommandId.GetFirmwareVersion, new CommandInfo("gfv?", "Get firmware version.", true, true));
            cmdDict.Add(CommandId.GetFirmwareDate, new CommandInfo("gfd?", "Get firmware date.", true, true));
            cmdDict.Add(CommandId.GetFirmwareBuildDate, new CommandInfo("gfbd?", "Get firmware build date.", true, true));

            cmdDict.Add(CommandId.SetCalPointWattVolt, new CommandInfo("scpwv", "Set calibration point W/V for light loop.", true, true));
            cmdDict.Add(CommandId.GetCalPointWattVolt, new CommandInfo("gcpwv?", "Get calibration point W/V for light loop.", true, true));
			cmdDict.Add(CommandId.CalibrateWattsPerVolt, new CommandInfo("cwpv", "Calibrate Watts per Volt.", true, true));
			cmdDict.Add(CommandId.SetCalPointAmpsVolt, new CommandInfo("scpav", "Set calibration point A/V.", true, true));
			cmdDict.Add(CommandId.GetCalPointAmpsVolt, new CommandInfo("gcpav?", "Get calibration point A/V.", true, true));
			cmdDict.Add(CommandId.CalibrateAmpsPerVolt, new CommandInfo("capv", "Calibrate Amps per Volt.", true, true));
            cmdDict.Add(CommandId.SetTecTimeout, new CommandInfo("stto", "Set TEC regulation timeout.", true, true));
            cmdDict.Add(CommandId.GetTecTimeout, new CommandInfo("gtto?", "Get TEC regulation timeout.", true, true));
			cmdDict.Add(CommandId.GetTecDeltaTemp, new CommandInfo("gtdt?", "Get TEC delta temperature.", true, true)); 
			cmdDict.Add(CommandId.SetTecDeltaTemp, new CommandInfo("stdt", "Set TEC delta temperature.", true, true)); 
            // The two polling reads; their replies go to the abstract read-all parsers.
            cmdDict.Add(CommandId.ReadAll, new CommandInfo("ra?", "Read all.", true, true));
            cmdDict.Add(CommandId.ReadAllSetPoints, new CommandInfo("rasp?", "Read all set points.", true, true));
            cmdDict.Add(CommandId.SetIpLogCurrent, new CommandInfo("siplc", "Set I-P Logging Current.", true, true));
            cmdDict.Add(CommandId.Abort, new CommandInfo("abort", "Abort autostart sequence.", false, false));
            cmdDict.Add(CommandId.Restart, new CommandInfo("restart", "Restart autostart sequence.", false, false));
            cmdDict.Add(CommandId.SetLaserPid, new CommandInfo("slpid", "Set Laser PID Constants", true, true));
            cmdDict.Add(CommandId.GetLaserPid, new CommandInfo("glpid?", "Get Laser PID Constants", true, true));
			cmdDict.Add(CommandId.SysRes, new CommandInfo("SysRes", "Reset Target", true, true));
			cmdDict.Add(CommandId.EnableDebugMessages, new CommandInfo("edm", "Enable/disable debug messages", true, true));
			cmdDict.Add(CommandId.CalibrateLdCurr, new CommandInfo("cldct", "Calibrate Laser Diode Current.", true, true));
            cmdDict.Add(CommandId.EnableCalibrateLdCurr, new CommandInfo("ecldct", "Enable Calibrate Laser Diode Current.", true, true));
			cmdDict.Add(CommandId.GetCalibrateLdCurr, new CommandInfo("gcldct?", "Get Calibrate Laser Diode Current State.", true, true));
            cmdDict.Add(CommandId.SetCmdName, new CommandInfo("scn", "Set Command Name.", true, true, true));
            cmdDict.Add(CommandId.GetCmdName, new CommandInfo("gcn?", "Get Command Name.", true, true));
            cmdDict.Add(CommandId.SpecialCommand, new CommandInfo(":", "Special Command.", true, true));
            cmdDict.Add(CommandId.GetSerialNumber3, new CommandInfo("glsn?", "Get serial number", true, true));
            cmdDict.Add(CommandId.GetSerialNumber, new CommandInfo("sn?", "Get serial number", false, false));
            cmdDict.Add(CommandId.GetSerialNumber2, new CommandInfo("gsn?", "Get serial number", false, true));
            cmdDict.Add(CommandId.SetSerialNumber, new CommandInfo("slsn", "Set serial number", true, true, false, CommandId.GetSerialNumber));       
        }
        
        /// <summary>
        ///  Get if the command needs authentification
        /// </summary>
        /// <param name="commandId">commandId of the command</param>
        /// <returns>true if yes</returns>
        public bool NeedsAuth(CommandId commandId)
        {
            // An id missing from the table counts as not needing authentication.
            CommandInfo ci;
            if(cmdDict.TryGetValue(commandId, out ci)) {
                return ci.NeedsAuth;
            } else {
                return false;
            }
        }
        
        /// <summary>
        ///  Get if the command needs authentification
        /// </summary>
        /// <param name="cmd">cmd of the full command</param>
        /// <returns>true if yes</returns>
        public bool NeedsAuth(string cmd)
        {
            // Only the first word of the line is looked up.
            string key, args;
            ParseToKeyAndArgs(cmd, out key, out args);
            CommandId commandId = FindKey(key);

            return NeedsAuth(commandId);
        }

        public bool NeedsUpdateSetPoints(CommandId commandId)
        {
            CommandInfo ci;
            // An id missing from the table never triggers a settings re-read.
            if (cmdDict.TryGetValue(commandId, out ci)) {
                return ci.ReadAllSetpoints;
            } else {
                return false;
            }
        }


        public void ActionsOnCommandSent(string cmd)
        {
            string key, args;
            ParseToKeyAndArgs(cmd, out key, out args);
            CommandId commandId = FindKey(key);

            // A flagged command makes the next poll re-read the settings.
            if (NeedsUpdateSetPoints(commandId))
            {
                GetSetPoints();
            }

            // Reply command:
            if (cmdDict.ContainsKey(commandId) && cmdDict[commandId].Reply != CommandId.UnknownCommand && cmdDict.ContainsKey(cmdDict[commandId].Reply)) {
                SendCommand(cmdDict[cmdDict[commandId].Reply].Name);
            }
        }

        /// <summary>
        /// Returns an array of commands with information on all the commands that can be sent to the laser.
        /// </summary>
        /// <returns></returns>
        public ICollection<CommandInfo> GetCommandList()
        {
            // Returns the table's live value collection.
            return cmdDict.Values;
        }

        public static string ConnectLaserGetDriverVersion(string portName, int baudRate)
        {
            // Uses its own temporary handler, waits up to 100 ms for the reply, then closes the
            // port; no laser object is involved.
            SerialHandler sh = new SerialHandler();

            if (sh.OpenSerialPort(portName, baudRate))
            {
                string resp = sh.SendCommandAndWaitForResponse("gfv?", 100);
                sh.CloseSerialPort();
                // A syntax error gives "", and a port that fails to open gives an empty string;
                // otherwise the reply comes back with trailing CR/LF removed.
                if (resp.StartsWith("Syntax error:"))
                {
                    return "";
                }
                else
                {
                    return resp.TrimEnd(new char[] { '\r', '\n' });
                }
            }
            else
            {
                return string.Empty;
            }
        }
		/// <summary>
		/// Sends a command and wait for the response
		/// </summary>
        /// <param name="command">The command to send</param>
		/// <returns>A string with the full response</returns>
		public string SendSynchronousCommand(string command, SerialHandler sh = null)
		{
			// Uses this laser's handler unless another is given, and waits up to 1000 ms. A reply
			// starting with "Syntax error:" gives "", and any other has trailing CR/LF removed.
			string response = string.Empty;
            if (sh == null)
            {
                response = this.serialHandler.SendCommandAndWaitForResponse(command, 1000);
            }
            else 
            {
                response = sh.SendCommandAndWaitForResponse(command, 1000);    
            }
            
			if (response.StartsWith("Syntax error:")) return "";
			else return response.TrimEnd(new char[] { '\r', '\n' });
		}



        public bool SupportsCommand(CommandId key)
        {
            // True only for ids present in the command table.
            return cmdDict.ContainsKey(key);
        }

        public virtual bool CommandAvailable(CommandId key, bool isLoggedIn)
        {
            // isLoggedIn is not used here; overrides may use it.
            return (SupportsCommand(key));
        }

        private void OnResponseReceived(object sender, SerialEvent e)
        {
            // Passes every reply the handler raises to ProcessResponse, which filters by laser id.
            ProcessResponse(e.Response);
        }

        public void LaserLoggedInOut(bool ena){
            // Sends the flag to subscribers, if there are any.
            if (LaserLogInOutEvent != null)
                LaserLogInOutEvent(null, new LaserLogInOutEvent(ena));
        }

        public void StopPeriodicRefresh() {
            // Disables the timer, then waits 100 ms once if commands are still queued; it does not
            // loop until the queue is empty.
            timerComm.Enabled = false;
            if (serialHandler.QueueSize > 0) {
                System.Threading.Thread.Sleep(100);
            }
        }
        public void StartPeriodicRefresh() {
            if (serialHandler.QueueSize > 0) {
                // The wait grows with the laser index: index 3 waits 300 ms when the queue is not
                // empty.
                System.Threading.Thread.Sleep(100 * _laserIndex);
            }
            timerComm.Enabled = true;
        }
        
        private void ChangePeriodRefresh(int timer)        {
            // The new interval applies to the running timer and is kept for a timer built later by
            // SetupWith.
            PollInterval = timer;
            timerComm.Interval = (double)PollInterval;
            
        }
        
        public void SetFastRefresRate(bool fast)
        {
            PollFast = fast;
            if (fast) {
                // Fast means 100 ms, otherwise 2000 ms; the 600 ms default cannot be restored
                // through this method.
                ChangePeriodRefresh(100);
            } else {
                ChangePeriodRefresh(2000);
            }
        }
        
        protected virtual void timerComm_Tick(object sender, EventArgs e)
        {
            // A System.Timers.Timer can still raise Elapsed just after Enabled turns false, so
            // such a late tick does nothing.
            if(timerComm.Enabled == false) {
                return;
            }
            FetchValuesFromDevice();
        }

        #endregion
    }

}
