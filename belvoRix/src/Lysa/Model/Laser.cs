/*
 * Presents a serial-connected laser as a string cache of device properties, keyed by command path
 * text. Getters read the cache. On a miss they queue a Get command and return a fallback at once,
 * and the reply handler later writes the parsed text into the cache. Setup asks for the names of
 * the status and settings fields, so later delimited readouts can be stored field by field under
 * those names. A timer that Connect enables fires timerComm_Tick and a login keepalive at each
 * poll interval. Memory readout lines are gathered into a list that SaveCommand writes out, and
 * LoadMacroFile replays such a file line by line as raw commands.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Infrastructure;
using System.Text.RegularExpressions;
using System.Timers;
using System.Threading;

namespace belvoRix.Lysa.Model
{
    /// <summary>
    /// Abstract device model that adds the property cache, command queueing and reply parsing on
    /// top of the base laser; subclasses add run modes through AddRunmode and may override
    /// OnLaserCommandResponse and RefreshLoginSession.
    /// </summary>
    public abstract class Laser : belvoRix.Logic.Lasers.Laser
    {
        /// <summary>
        /// Stores the units (prefix) fetched form the device for current value strings.
        /// </summary>
        public belvoRix.Infrastructure.Current.Unit CurrentUnit;

        /// <summary>
        /// Stores the units (prefix) fetched form the device for power value strings.
        /// </summary>
        public belvoRix.Infrastructure.Power.Unit PowerUnit;

        /// <summary>
        /// Stores the units (prefix) fetched form the device for frequency value strings.
        /// </summary>
        public belvoRix.Infrastructure.Frequency.Unit FrequencyUnit;

        /// <summary>
        /// Lowercased status field names in device order: entry i names the i-th field of a status
        /// values reply. ParseStatusResponse depends on its length and order.
        /// </summary>
        protected List<string> _statusReadoutIndexToNameMap;
        /// <summary>
        /// Lowercased settings field names in device order, the counterpart of the status map for
        /// settings values replies.
        /// </summary>
        protected List<string> _settingsReadoutIndexToNameMap;
        /// <summary>
        /// Maps a path string, optionally followed by "__" and an argument, to the raw reply text.
        /// Entries are only ever added or overwritten, never removed.
        /// </summary>
        protected Dictionary<string, string> _devicePropertyCache;

        /// <summary>
        /// Follows CurrentUnit, which the unit-prefix reply sets. The setter ignores assignment, so
        /// callers cannot override what the device reports.
        /// </summary>
        public override bool PresentCurrentInMilliamperes
        {
            get { return CurrentUnit == belvoRix.Infrastructure.Current.Unit.mA; }
            set { }
        }

        /// <summary>
        /// Follows PowerUnit in the same way. Assignments are ignored.
        /// </summary>
        public override bool PresentPowerInMilliwatts
        {
            get { return PowerUnit == belvoRix.Infrastructure.Power.Unit.mW; }
            set { }
        }

        /// <summary>
        /// Set once a fault query has been queued for the current fault, so that each later status
        /// reply does not queue another. ClearFault resets it.
        /// </summary>
        protected bool FaultAcknowledged
        {
            get; set;
        }

        /// <summary>
        /// Removes a space, three digits, a space and "nm" (case-insensitive), then a fixed brand
        /// prefix. For example, "Model 488 nm" becomes "Model".
        /// </summary>
        public override string ShortModelName
        {
            get
            {
                return Regex.Replace(ModelName, @"\s[0-9]{3}\snm", "", RegexOptions.IgnoreCase).Replace("Synotia ", "");
            }
        }
        public override string ModelName
        {
            get
            {
                // Returns an empty string until the model name reply has been cached, because the
                // fallback is "". Any "(tm)" in the name is turned into the trademark sign.
                return Regex.Replace(GetDeviceProperty(CommandPath.system__model__name), @"\(tm\)", "™", RegexOptions.IgnoreCase);
            }
        }

        public override string CustomName
        {
            get
            {
                return GetDeviceProperty(CommandPath.system__custom__name);
            }
        }

        /// <summary>
        /// A list of the parameter log names (index corresponds to index of value as fetched from the device).
        /// </summary>
        public List<string> ParameterLogNames{
            get
            {
                return _statusReadoutIndexToNameMap;
            }

            // Replaces the very list that ParseStatusResponse uses for index-to-name mapping, so a
            // list of the wrong length makes status replies fail the count check.
            protected set
            {
                _statusReadoutIndexToNameMap = value;
            }
        }

        /// <summary>
        /// Filled by subclasses through AddRunmode. The lookups below scan it in insertion order.
        /// </summary>
        public List<Runmode> Runmodes { get; private set; }
        private WarmupRunmode _warmupRunmode;
        public WarmupRunmode WarmupRunmode
        {
            get
            {
                return _warmupRunmode;
            }
            protected set
            {
                _warmupRunmode = value;
            }
        }

        /// <summary>
        /// Builds the key the same way the reply handler does for "options" queries, for example
        /// the path string followed by "__options". On a miss it queues a Get and returns the
        /// fallback at once, without waiting. Every call made before the reply arrives queues
        /// another Get.
        /// </summary>
        public string GetDeviceProperty(CommandPath path, string arg="", string fallbackValue = "")
        {
            string contextString = path.ToPathString();

            if (!arg.IsEmpty())
            {
                contextString += "__" + arg;
            }

            if (_devicePropertyCache.ContainsKey(contextString))
            {
                return _devicePropertyCache[contextString];
            }
            else
            {
                // not in cache, fetch from device
                var command = new Command(CommandAction.Get, path, arg);
                SendCommand(command);
                return fallbackValue;
            }
        }

        /// <summary>
        /// Checks only the bare path key, never an argument-suffixed one, and never queues a fetch.
        /// </summary>
        public bool HasDeviceProperty(CommandPath context)
        {
            return _devicePropertyCache.ContainsKey(context.ToPathString());
        }

        /// <summary>
        /// Inserts or overwrites. The placeholder "" is replaced immediately, so callers only ever
        /// see the final value.
        /// </summary>
        protected void UpdateDevicePropertyCache(string contextString, string value)
        {
            string key = contextString;
            if (!_devicePropertyCache.ContainsKey(key))
                _devicePropertyCache.Add(key, "");
            _devicePropertyCache[key] = value;
        }

        /// <summary>
        /// The cache is written before the command is queued, so reads show the new value at once.
        /// The Set reply then writes the same argument text again.
        /// </summary>
        public void SetDeviceProperty(CommandPath path, string value)
        {
            UpdateDevicePropertyCache(path.ToPathString(), value);
            SendCommand(CommandAction.Set, path, value);
        }

        public override bool AutostartEnabled
        {
            get
            {
                return GetDeviceProperty(CommandPath.autostart__enabled).ToBool();
            }
            set
            {
                // The device is sent "1" or "0". The getter relies on the ToBool extension to read
                // that text back.
                SetDeviceProperty(CommandPath.autostart__enabled, value ? "1" : "0");
            }
        }

        public override bool InterlockOpen
        {
            get
            {
                // Falls back to "0", so the interlock reads as not open until the device has
                // answered.
                return GetDeviceProperty(CommandPath.interlock__state__inverted, "", "0") == "1";
            }

            protected set { }
        }

        public override bool EmissionImminent
        {
            get
            {
                // Falls back to "1", so emission reads as imminent until the device has answered.
                return GetDeviceProperty(CommandPath.emission__imminent, "", "1") == "1";
            }
        }

        public bool EmissionReady
        {
            get
            {
                // Falls back to "1", as EmissionImminent does, so it reads true until the device
                // has answered.
                return GetDeviceProperty(CommandPath.emission__ready, "", "1") == "1";
            }
        }


        public override string StateName
        {
            get
            {
                return GetDeviceProperty(CommandPath.state);
            }
        }

        public override bool RemoteEnabled
        {
            get
            {
                // With no fallback given, any text other than "1", including the empty miss value,
                // reads as false.
                return GetDeviceProperty(CommandPath.remote__enabled) == "1";
            }
            set
            {
                SetDeviceProperty(CommandPath.remote__enabled, value ? "1" : "0");
            }
        }

        public override bool KeySwitchEnabled
        {
            get
            {
                return GetDeviceProperty(CommandPath.keyswitch__enabled) == "1";
            }
            set
            {
                SetDeviceProperty(CommandPath.keyswitch__enabled, value ? "1" : "0");
            }
        }

        public bool Paused
        {
            get
            {
                // Reads false until the paused state has been cached. Setting it writes "1" or "0"
                // through the cache and queues a Set.
                return GetDeviceProperty(CommandPath.laser1__paused) == "1";
            }
            set
            {
                SetDeviceProperty(CommandPath.laser1__paused, value ? "1" : "0");
            }
        }

        public int WaveLength
        {
            get
            {
                // Holds 0 or the base default until a model number reply begins with four digits.
                return _laserWaveLength;
            }

            protected set
            {
                _laserWaveLength = value;
            }
        }

        /// <summary>
        /// Raised with the command path after every reply that is not an ERROR, once parsing and
        /// caching are done.
        /// </summary>
        public event GetCommandCompletedDelegate GetCommandCompletedEventHandler;
        public delegate void GetCommandCompletedDelegate(CommandPath commandContext);

        /// <summary>
        /// Raised for every typed command reply, including ERROR replies, after any caching.
        /// </summary>
        public event CommandResponseDelegate CommandResponseEventHandler;
        public delegate void CommandResponseDelegate(Command command);

        /// <summary>
        /// Raised for replies that carry no typed Command, passing only the reply text.
        /// </summary>
        public event RawCommandResponseDelegate RawCommandResponseEventHandler;
        public delegate void RawCommandResponseDelegate(string response);

        /// <summary>
        /// Raised once, when a memory readout line arrives without the \x1E marker.
        /// </summary>
        public event Action MemoryReadoutFinished;

        private object _tecLock = new object();

        /// <summary>
        /// These two sets remember SupportsCommand answers for the life of the object. A
        /// "permission denied" error moves a path from supported to unsupported.
        /// </summary>
        private HashSet<CommandPath> _supportedCommandsCache = new HashSet<CommandPath>();
        private HashSet<CommandPath> _unSupportedCommandsCache = new HashSet<CommandPath>();

        /// <summary>
        /// Creates one Tec per slot, numbered from 1, and subscribes to session logout so the
        /// device also gets a logout command.
        /// </summary>
        public Laser(LaserType laserType, int numTecs) :
            base(laserType, numTecs)
        {
            _addLock = new object();
            Runmodes = new List<Runmode>();

            _memoryReadoutList = new List<string>();
            _statusReadoutIndexToNameMap = new List<string>();
            _settingsReadoutIndexToNameMap = new List<string>();
            _devicePropertyCache = new Dictionary<string, string>();

            for (int i = 0; i < numTecs; ++i)
                tecs[i] = new Tec(i+1, this);

            Registry.Instance.Session.LoggedOut += OnLoggedOut;
        }

        /// <summary>
        /// Order matters. The response handler is attached before anything is sent, so no reply is
        /// missed. An initial full fetch runs, and then names requests are queued so later readouts
        /// can be mapped. The timer is created disabled; Connect starts it.
        /// </summary>
        public override void SetupWith(SerialHandler sh, bool runInitCommands = true)
        {
            serialHandler = sh;
            serialHandler.ResponseReceived += this.OnSerialPortResponseReceived;
            serialHandler.IsFetchingStorageFromDevice = () => this.IsFetchingStorageFromDevice;

            this.IncludeStaticInfoOnNextValueFetch = true;
            IncludeSettingsOnNextValueFetch = true;
            FetchValuesFromDevice();

            SendCommand(CommandAction.Get, CommandPath.status__names);
            SendCommand(CommandAction.Get, CommandPath.status__values);
            SendCommand(CommandAction.Get, CommandPath.settings__names);

            // Gives the queue up to about 100 polls of 10 ms to drain before setup continues. If
            // it is still not empty, setup goes on anyway.
            int wait = 1000;
            while (this.serialHandler.QueueSize > 0 && wait > 0)
            {
               Thread.Sleep(10);
               wait -= 10;
            }
            timeOfNextGoh = DateTime.Now;
            timerComm = new System.Timers.Timer();
            timerComm.Enabled = false;
            timerComm.Interval = this.PollInterval;
            // Both handlers hang on the same timer, so the keepalive is checked at every poll
            // interval.
            timerComm.Elapsed += new ElapsedEventHandler(timerComm_Tick);
            timerComm.Elapsed += new ElapsedEventHandler(RefreshLoginSession);
            OnSetupWithSerialHandler();
        }

        /// <summary>
        /// Starts at DateTime.MinValue, so the first tick after login sends a keepalive at once.
        /// </summary>
        DateTime _nextLoginKeepaliveTime;
        /// <summary>
        /// While logged in, re-sends the login with the stored password and the argument 121, at
        /// most once every 120 seconds. A poll at t=0 sends and sets the next time to t=120, and
        /// polls before t=120 send nothing.
        /// </summary>
        protected virtual void RefreshLoginSession(object sender, EventArgs e)
        {
            var now = DateTime.Now;
            if (Registry.Instance.Session.IsLoggedIn && now >= _nextLoginKeepaliveTime)
            {
                _nextLoginKeepaliveTime = now.AddSeconds(120.0);
                SendCommand(CommandAction.Do, CommandPath.login, Registry.Instance.Session.LoggedInPassword + " " + 121L.ToString());
            }
        }

        protected void AddRunmode(Runmode runmode)
        {
            Runmodes.Add(runmode);
        }

        /// <summary>
        /// Returns the first run mode whose name matches exactly (case-sensitive), or null.
        /// </summary>
        public Runmode Runmode(string name)
        {
            foreach (Runmode runmode in Runmodes)
            {
                if (runmode.Name == name)
                    return runmode;
            }
            return null;
        }

        /// <summary>
        /// Returns the first selected run mode, or null when none is selected.
        /// </summary>
        public Runmode CurrentRunmode()
        {
            foreach (Runmode runmode in Runmodes)
            {
                if (runmode.Selected)
                    return runmode;
            }
            return null;
        }

        /// <summary>
        /// Does nothing and returns false unless the port is already open. Otherwise it starts the
        /// poll timer and forces the next fetch to include static info and settings.
        /// </summary>
        public override bool Connect()
        {
            if (serialHandler.IsSerialPortOpen)
            {
                timerComm.Enabled = true;
                this.IncludeStaticInfoOnNextValueFetch = true;
                this.IncludeSettingsOnNextValueFetch = true;
                FetchValuesFromDevice();
                return true;
            }
            return false;
        }

        public override void Disconnect()
        {
            // Only stops polling. The serial handler and its response subscription stay in place.
            timerComm.Enabled = false;
        }

        private Object _addLock;

        /// <summary>
        /// The first check for a path blocks on a raw "?path" query. Only the exact reply "1"
        /// counts as supported. Any other reply, including an error text, is cached as unsupported,
        /// and that path is never queried again.
        /// </summary>
        public bool SupportsCommand(CommandPath commandPath)
        {
            if (_supportedCommandsCache.Contains(commandPath))
            {
                return true;
            }
            if (_unSupportedCommandsCache.Contains(commandPath))
            {
                return false;
            }

            string resp = SendRawCommandAndWaitForResponse("?" + commandPath.ToPathString());
            if(resp == "1")
            {
                _supportedCommandsCache.Add(commandPath);
                return true;
            }

            _unSupportedCommandsCache.Add(commandPath);
            return false;
        }

        protected override void BuildDictionary()
        {
            // Leaves cmdDict empty here, so ResolveCommandName returns "" for any id not added to
            // it elsewhere.
            cmdDict.Clear();
        }

        public override bool IsValidAliasCommand(string aliasCommand)
        {
            // "gfv?" appears twice. The set initializer calls HashSet.Add, which ignores the
            // duplicate rather than throwing.
            var commands = new HashSet<string>
            {
                "?",
                "gfv?",
                "l1",
                "l0",
                "l1r",
                "l0r",
                "l?",
                "rbtmp?",
                "abort",
                "restart",
                "ra?",
                "ranames?",
                "rasp?",
                "raspnames?",
                "ea",
                "da",
                "gas?",
                "@cobas",
                "@cobas?",
                "gom?",
                "@cob1",
                "@cob0",
                "eks",
                "dks",
                "gkses?",
                "@cobasks?",
                "d5vdis",
                "e5vdis",
                "@cobasdr?",
                "@cobasdr",
                "gof?",
                "cf",
                "f?",
                "rils?",
                "ilk?",
                "sartn",
                "gartn?",
                "ree",
                "gfv?",
                "ver?",
                "gfbd?",
                "hrs?",
                "@cobasoh",
                "coh",
                "gsn?",
                "sn?",
                "slsn",
                "glm?",
                "slm",
                "leds?",
                "cldct",
                "ecldct",
                "gcldct?",
                "scn",
                "gcn?",
                "cal1",
                "cal0",
                "sam",
                "gam?",
                "stec1t",
                "gtec1t?",
                "stec2t",
                "gtec2t?",
                "stec3t",
                "gtec3t?",
                "stec4t",
                "gtec4t?",
                "rtec4t?",
                "etec1",
                "dtec1",
                "gtec1es?",
                "spidtec1",
                "gpidtec1?",
                "rtec1t?",
                "st1md",
                "gt1md?",
                "rtec1",
                "stec1",
                "gtec1rs?",
                "rtec1drv?",
                "etec2",
                "dtec2",
                "gtec2es?",
                "spidtec2",
                "gpidtec2?",
                "rtec2t?",
                "st2md",
                "gt2md?",
                "rtec2",
                "stec2",
                "gtec2rs?",
                "rtec2drv?",
                "etec3",
                "dtec3",
                "gtec3es?",
                "spidtec3",
                "gpidtec3?",
                "rtec3t?",
                "st3md",
                "gt3md?",
                "rtec3",
                "stec3",
                "gtec3rs?",
                "rtec3drv?",
                "gtdt?",
                "stdt",
                "stto",
                "gtto?",
                "smlc",
                "gmlc?",
                "gmlp?",
                "smlp",
                "ecc",
                "ci",
                "slc",
                "glc?",
                "i?",
                "rlc?",
                "ecp",
                "cp",
                "p?",
                "p",
                "pa?",
                "clp",
                "chp",
                "glth?",
                "slth",
                "em",
                "salis",
                "galis?",
                "sames",
                "games?",
                "sdmes",
                "gdmes?",
                "gmc?",
                "smc",
                "scmdm",
                "gcmdm?",
                "scmam",
                "gcmam?",
                "epm",
                "slmp",
                "glmp?",
                "spmdm",
                "gpmdm?",
                "spmam",
                "gpmam?",
                "sb"
            };

            // Only the first space-separated token is checked, case-sensitively: "slc 100" passes
            // as "slc", but "SLC 100" does not.
            string commandToCheck = aliasCommand.Split(' ')[0];
            return commands.Contains(commandToCheck);
        }

        /// <summary>
        /// Replaces the whole map. Names are split on a space for the TorXe head and on '|'
        /// otherwise, then lowercased; for example "Temp|Power" becomes ["temp","power"].
        /// </summary>
        protected override void ParseGetReadAllNamesResponse(string response)
        {
            _statusReadoutIndexToNameMap.Clear();

            char delimiter = Head == LaserHead.TorXe ? ' ' : '|';
            foreach (string paramName in response.Split(delimiter))
            {
                _statusReadoutIndexToNameMap.Add(paramName.ToLower());
            }
        }

        protected override void ParseGetReadAllSetPointsNamesResponse(string response)
        {
            _settingsReadoutIndexToNameMap.Clear();

            // The delimiter is chosen as for status names. Settings values must later arrive split
            // the same way.
            char delimiter = Head == LaserHead.TorXe ? ' ' : '|';
            foreach (string paramName in response.Split(delimiter))
            {
                _settingsReadoutIndexToNameMap.Add(paramName.ToLower());
            }
        }

        /// <summary>
        /// A reply is stored only when its field count equals the number of names. Split always
        /// yields at least one part, so while the name map is still empty every status reply fails
        /// the check and is dropped.
        /// </summary>
        protected override void ParseStatusResponse(string response)
        {
            var delimiter = Head == LaserHead.TorXe ? ' ' : '|';
            var parts = response.Split(delimiter);
            if (!CheckCompatibilityConstraint(parts.Length == _statusReadoutIndexToNameMap.Count))
            {
                return;
            }

            for (int dataIndex = 0; dataIndex < parts.Length; ++dataIndex)
            {
                // Each field is cached under its lowercased name, overwriting the previous value
                // for that name.
                UpdateDevicePropertyCache(_statusReadoutIndexToNameMap[dataIndex], parts[dataIndex]);
            }
        }

        protected override void ParseReadAllResponse(string response)
        {
            ParseStatusResponse(response);
        }

        protected override void ParseReadAllSetPointsResponse(string response)
        {
            ParseSettingsResponse(response);
        }

        /// <summary>
        /// Applies the same count check as status, against the settings name map. With the TorXe
        /// space delimiter no field can contain a space, so only the single-part branch runs.
        /// </summary>
        protected override void ParseSettingsResponse(string response)
        {
            var delimiter = Head == LaserHead.TorXe ? ' ' : '|';
            var parts = response.Split(delimiter);
            if (!CheckCompatibilityConstraint(parts.Length == _settingsReadoutIndexToNameMap.Count))
            {
                return;
            }

            // splits setting readout wave values on whitespace
            // this is because some values are not single values, e.g. arbitrary wave
            // this does not support such waves, but will allow us to execute commands etc regardless
            for (int dataIndex = 0; dataIndex < parts.Length; ++dataIndex)
            {
                // Splitting on a space and rejoining with single spaces reproduces the field text
                // exactly, including repeated spaces, which become empty pieces. Multi-word values
                // such as wave definitions are therefore cached as the whole string.
                var valParts = parts[dataIndex].Split(' ');
                var partCount = valParts.Length;
                string contextString = _settingsReadoutIndexToNameMap[dataIndex];

                if (partCount > 1)
                {
                    string concVal = "";
                    for (int i = 0; i < partCount; i++)
                    {
                        if (i > 0)
                        {
                            concVal += " ";
                        }
                        concVal += valParts[i];
                    }

                    UpdateDevicePropertyCache(contextString, concVal);
                }
                else
                {
                    UpdateDevicePropertyCache(contextString, parts[dataIndex]);
                }
            }
        }

        /// <summary>
        /// Caches a single reply under the bare path. The split-and-rejoin reproduces the reply
        /// unchanged, for example "1 2  3" splits into ["1","2","","3"] and is rejoined as "1 2
        /// 3".
        /// </summary>
        protected void ParseAtomicResponse(CommandPath commandContext, string response)
        {
            var parts = response.Split(' ');
            var partCount = parts.Length;

            string contextString = commandContext.ToPathString();

            if (partCount == 1)
            {
                UpdateDevicePropertyCache(contextString, response);
                return;
            }

            if (partCount > 1)
            {
                string concVal = "";
                for (int i = 0; i < partCount; i++)
                {
                    if (i > 0)
                    {
                        concVal += " ";
                    }
                    concVal += parts[i];
                }

                UpdateDevicePropertyCache(contextString, concVal);
            }
        }

        /// <summary>
        /// Only the exact text "no fault" (the caller has already trimmed it) clears the fault. Any
        /// other text becomes a fault with code -1, using the reply as both of its strings.
        /// </summary>
        protected override void ParseGetOperatingFaultResponse(string response)
        {
            if (response == "no fault")
            {
                this.Fault = Fault.None();
            }
            else
            {
                this.Fault = new Fault(-1, response, response);
            }
        }

        /// <summary>
        /// Returns "" when the id has no entry.
        /// </summary>
        private string ResolveCommandName(CommandId commandId)
        {
            belvoRix.Logic.CommandInfo ci;
            if (cmdDict.TryGetValue(commandId, out ci))
                return ci.Name;
            else
                return "";
        }

        /// <summary>
        /// Sets the laser to the 'on' state (may fail if interlock is open).
        /// Depending on autostart settings this method will also turn on emission.
        /// When autostart is disabled use the laser's emission state to monitor
        /// that the laser did in fact enter a state of emission.
        /// </summary>
        public override void SetLaserOn()
        {
            // Read from the cache, so this reflects the last reply or the last SetDeviceProperty.
            // With autostart on it sends a plain start; otherwise it sends the fast start.
            var autostartEnabled = GetDeviceProperty(CommandPath.autostart__enabled).ToBool();
            if(autostartEnabled)
            {
                SendCommand(CommandAction.Do, CommandPath.start);
            }
            else
            {
                SendCommand(CommandAction.Do, CommandPath.start__fast);
            }
        }

        /// <summary>
        /// Sets the laser to the 'off' state and turns emission off (will also
        /// turn laser off when in paused state).
        /// </summary>
        public override void SetLaserOff()
        {
            SendCommand(CommandAction.Do, CommandPath.stop);
        }

        /// <summary>
        /// Clears the electronic fault state.
        /// </summary>
        public override void ClearFault()
        {
            // Resetting the flag lets the next faulted status reply queue a fresh fault query.
            // Fault itself is cleared only when the fault-clear reply arrives without an ERROR.
            SendCommand(CommandAction.Do, CommandPath.fault__clear);
            this.FaultAcknowledged = false;
        }

        public override void Restart()
        {
            SendCommand(CommandAction.Do, CommandPath.autostart__restart);
        }

        public override void Abort()
        {
            SendCommand(CommandAction.Do, CommandPath.abort);
        }

        /// <summary>
        /// The tec index is zero-based, so 0 to 4 map to tec1 to tec5. Any other index returns
        /// false without sending, and true only means the index was mapped, whatever the queue
        /// does.
        /// </summary>
        public override bool SetPidForTec(int tec, string pidString)
        {
            switch (tec)
            {
                case 0:
                    this.SendCommand(CommandAction.Set, CommandPath.tec1__pid, pidString);
                    break;
                case 1:
                    this.SendCommand(CommandAction.Set, CommandPath.tec2__pid, pidString);
                    break;
                case 2:
                    this.SendCommand(CommandAction.Set, CommandPath.tec3__pid, pidString);
                    break;
                case 3:
                    this.SendCommand(CommandAction.Set, CommandPath.tec4__pid, pidString);
                    break;
                case 4:
                    this.SendCommand(CommandAction.Set, CommandPath.tec5__pid, pidString);
                    break;
                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// This overload never sends anything and always returns false. Commands must go through
        /// the CommandAction/CommandPath overloads.
        /// </summary>
        public override bool SendCommand(CommandId commandId, string commandArgs)
        {
            return false;
        }

        public bool SendCommand(CommandAction action, CommandPath context, string args="", object sender=null)
        {
            return SendCommand(new Command(action, context, args, sender));
        }

        /// <summary>
        /// Rejects commands whose action or path is undefined. Every Set marks settings for the
        /// next fetch, so values the device corrects are read back. The return value is the queue's
        /// answer.
        /// </summary>
        public bool SendCommand(Command command)
        {
            if (command.Action == CommandAction.__undefined__ || command.Path == CommandPath.__undefined__)
            {
                return false;
            }

            if (command.Action == CommandAction.Set)
            {
                this.IncludeSettingsOnNextValueFetch = true;
            }

            return serialHandler.AddToCommandQueue(command);
        }

        /// <summary>
        /// Used to send setup commands to the device. Most of the time
        /// this should not be necessary as the response handling updates
        /// current information when values are fetched from the device.
        /// </summary>
        public string SendRawCommandAndWaitForResponse(string commandString)
        {
            // Blocks until the serial handler returns the reply text. SupportsCommand, the static
            // info fetch and LoadMacroFile all depend on getting the answer in-line.
            return serialHandler.SendRawCommand(commandString);
        }

        public override bool SendAliasCommand(string commandString, object sender)
        {
            // The full string goes to Command.AliasCommand and is queued without being checked
            // here; IsValidAliasCommand is a separate call.
            string[] parts = commandString.Split(' ');
            string cmd = parts[0];
            string arg = parts.Length > 1 ? parts[1] : "";

            Command rc = Command.AliasCommand(commandString, sender);
            return serialHandler.AddToCommandQueue(rc);
        }

        /// <summary>
        /// Typed Command replies go to the parsing handler. Anything else only raises the
        /// raw-response event.
        /// </summary>
        private void OnSerialPortResponseReceived(Object sender, SerialEvent e)
        {
            // Replies to raw command strings carry no Lysa command.
            var command = e.Response as Command;
            if (command != null)
                OnLaserCommandResponse(command);
            else
                OnLaserCommandResponse(e.Response.Resp);
        }

        protected virtual void OnLaserCommandResponse(Command command)
        {
            // An ERROR reply leaves the cache untouched and raises only
            // CommandResponseEventHandler. "Permission denied", in any case, also marks the path
            // unsupported for SupportsCommand.
            if (command.Resp.StartsWith("ERROR:"))
            {
                if (command.Resp.ToUpper().Contains("PERMISSION DENIED"))
                {
                    _unSupportedCommandsCache.Add(command.Path);
                    _supportedCommandsCache.Remove(command.Path);
                }

                if (CommandResponseEventHandler != null)
                {
                    CommandResponseEventHandler(command);
                }
                return;
            }

            // The fault is cleared locally only after the device accepted the clear command.
            if(command.Action == CommandAction.Do && command.Path == CommandPath.fault__clear)
            {
                this.Fault = Fault.None();
            }

            if (command.Action == CommandAction.Get)
            {
                switch(command.Path)
                {
                    case CommandPath.status__values:
                        ParseStatusResponse(command.Resp);
                        // A faulted status queues one fault query. It waits until ClearFault
                        // resets the flag before it can query again.
                        if(HasFault() && !this.FaultAcknowledged)
                        {
                            this.SendCommand(CommandAction.Get, CommandPath.fault);
                            this.FaultAcknowledged = true;
                        }
                        break;
                    case CommandPath.settings__values:
                        ParseSettingsResponse(command.Resp);
                        break;
                    case CommandPath.memory__data:
                        ParseMemoryReadoutResponse(command.Resp);
                        break;
                    case CommandPath.fault:
                        ParseGetOperatingFaultResponse(command.Resp.Trim());
                        break;
                    // The first four characters are read as the wavelength, for example "0488X"
                    // gives 488. Shorter or non-numeric model numbers leave WaveLength unchanged.
                    case CommandPath.system__model__number:
                        ParseAtomicResponse(command.Path, command.Resp);
                        var modelNumberString = GetDeviceProperty(CommandPath.system__model__number);
                        int waveLength;
                        if (modelNumberString.Length >= 4 && Int32.TryParse(modelNumberString.Substring(0, 4), out waveLength))
                            this.WaveLength = waveLength;
                        break;
                    // The unit prefixes are stored in fields, not in the cache. Any reply other
                    // than "MILLI" means A or W, and for frequency, "NOPREFIX" means Hz while any
                    // other reply means MHz.
                    case CommandPath.system__unitprefix__current:
                        this.CurrentUnit = command.Resp.ToUpper() == "MILLI" ? belvoRix.Infrastructure.Current.Unit.mA : belvoRix.Infrastructure.Current.Unit.A;
                        break;
                    case CommandPath.system__unitprefix__power:
                        this.PowerUnit = command.Resp.ToUpper() == "MILLI" ? belvoRix.Infrastructure.Power.Unit.mW : belvoRix.Infrastructure.Power.Unit.W;
                        break;
                    case CommandPath.system__unitprefix__frequency:
                        this.FrequencyUnit = command.Resp.ToUpper() == "NOPREFIX" ? belvoRix.Infrastructure.Frequency.Unit.Hz : belvoRix.Infrastructure.Frequency.Unit.MHz;
                        break;
                    case CommandPath.system__macro__name:
                        ParseAtomicResponse(command.Path, command.Resp);
                        break;
                    case CommandPath.laser1__hours:
                        // Hours are cached with two decimals and a '.' separator, whatever the
                        // local culture is.
                        ParseAtomicResponse(command.Path, command.Resp.ToFloat().ToString("0.00", new System.Globalization.CultureInfo("en-US")));
                        break;
                    case CommandPath.system__serial__number:
                        ParseGetSerialNumberResponse(command.Resp);
                        break;
                    case CommandPath.system__firmware__version:
                        // The firmware version is held in a property, not in the cache.
                        this.FirmwareVersion = command.Resp;
                        break;
                    case CommandPath.status__names:
                        ParseGetReadAllNamesResponse(command.Resp);
                        break;
                    case CommandPath.tecs__regulation__acceptable__delta:
                        ParseAtomicResponse(command.Path, command.Resp);
                        break;
                    case CommandPath.settings__names:
                        ParseGetReadAllSetPointsNamesResponse(command.Resp);
                        break;
                    case CommandPath.tec1__pid:
                        ParsePidString(command.Resp, 0);
                        break;
                    case CommandPath.tec2__pid:
                        ParsePidString(command.Resp, 1);
                        break;
                    case CommandPath.tec3__pid:
                        ParsePidString(command.Resp, 2);
                        break;
                    case CommandPath.tec4__pid:
                        ParsePidString(command.Resp, 3);
                        break;
                    case CommandPath.tec5__pid:
                        ParsePidString(command.Resp, 4);
                        break;
                    // These three paths cache an "options" reply under path plus "__options", the
                    // same key GetDeviceProperty(path, "options") builds. Their value replies go
                    // under the bare path.
                    case CommandPath.laser1__powermodulation__analog__modulator:
                        if(command.Arguments == "options")
                        {
                            this.UpdateDevicePropertyCache(command.Path.ToPathString() + "__" + command.Arguments, command.Resp);
                        } else
                        {
                            ParseAtomicResponse(command.Path, command.Resp);
                        }
                        break;
                    case CommandPath.laser1__burst__trigger__mode:
                        if (command.Arguments == "options")
                        {
                            this.UpdateDevicePropertyCache(command.Path.ToPathString() + "__" + command.Arguments, command.Resp);
                        }
                        else
                        {
                            ParseAtomicResponse(command.Path, command.Resp);
                        }
                        break;
                    case CommandPath.laser1__burst__trigger__source:
                        if (command.Arguments == "options")
                        {
                            this.UpdateDevicePropertyCache(command.Path.ToPathString() + "__" + command.Arguments, command.Resp);
                        }
                        else
                        {
                            ParseAtomicResponse(command.Path, command.Resp);
                        }
                        break;
                    default:
                        // Any other Get reply is cached under its bare path, which is how the
                        // generic property getters get filled.
                        ParseAtomicResponse(command.Path, command.Resp);
                        break;
                }
            } else if(command.Action == CommandAction.Set)
            {
                // The cache takes the argument text that was sent, not the reply text. Settings
                // are then refetched so the device's actual value replaces it.
                UpdateDevicePropertyCache(command.Path.ToPathString(), command.Arguments);
                this.IncludeSettingsOnNextValueFetch = true;
            }

            if (GetCommandCompletedEventHandler != null)
            {
                GetCommandCompletedEventHandler(command.Path);
            }
            if (CommandResponseEventHandler != null)
            {
                CommandResponseEventHandler(command);
            }
        }

        /// <summary>
        /// Readout lines with the \x1E marker removed, in arrival order. SaveCommand writes them
        /// out and StartFetchingStorageFromDevice empties the list.
        /// </summary>
        protected List<string> _memoryReadoutList;
        /// <summary>
        /// Only lines that start with digits count, and only while a storage fetch is running. The
        /// missing-marker check comes first, so even a "&lt;no data&gt;" line without \x1E ends the
        /// readout: it clears both flags, raises MemoryReadoutFinished and empties the send queue.
        /// </summary>
        private void ParseMemoryReadoutResponse(string response)
        {
            Regex numberedLine = new Regex(@"^\d+\s*(.*)$");
            Regex emptyLine = new Regex(@"^\d+\s*<no data>$");
            Match line = numberedLine.Match(response);
            Match endLine = emptyLine.Match(response);

            if (line.Success && this.IsFetchingStorageFromDevice)
            {
                string lineResponse = line.Groups[1].Value;

                if (!response.Contains("\x1E"))
                {
                    this.IsFetchingValuesFromDevice = false;
                    this.IsFetchingStorageFromDevice = false;
                    if (this.MemoryReadoutFinished != null)
                    {
                        this.MemoryReadoutFinished();
                    }
                    this.serialHandler.ClearSendQueue();
                    return;
                }

                if (endLine.Success)
                {
                    return;
                }

                if (!_memoryReadoutList.Contains(lineResponse))
                    _memoryReadoutList.Add(lineResponse.Replace("\x1E", ""));
            }
        }

        /// <summary>
        /// Forwards untyped replies to listeners and does nothing else.
        /// </summary>
        private void OnLaserCommandResponse(string response)
        {
            if (RawCommandResponseEventHandler != null)
            {
                RawCommandResponseEventHandler(response);
            }
        }

        /// <summary>
        /// Refuses while a value fetch is running. Setting IsFetchingValuesFromDevice here also
        /// makes FetchValuesFromDevice return at once until the readout ends.
        /// </summary>
        public bool StartFetchingStorageFromDevice()
        {
            if (this.IsFetchingValuesFromDevice)
            {
                return false;
            }

            this._memoryReadoutList.Clear();

            SendCommand(CommandAction.Get, CommandPath.memory__data);
            this.IsFetchingValuesFromDevice = true;
            this.IsFetchingStorageFromDevice = true;
            return true;
        }

        /// <summary>
        /// The flag stops overlapping calls. Each call runs at most one group: the settings group
        /// when flagged, otherwise operating hours once every 60 seconds, otherwise status values.
        /// A round right after a Set therefore fetches settings and skips status.
        /// </summary>
        public override void FetchValuesFromDevice()
        {
            if (this.IsFetchingValuesFromDevice)
            {
                return;
            }

            this.IsFetchingValuesFromDevice = true;

            HashSet<CommandPath> fetchList = new HashSet<CommandPath>();
            if (this.IncludeStaticInfoOnNextValueFetch)
            {
                this.IncludeStaticInfoOnNextValueFetch = false;
                // Static info is fetched synchronously by a raw query, apart from the queued fetch
                // list.
                this.FirmwareVersion = this.serialHandler.SendRawCommand("system:firmware:version?");
            }

            if (this.IncludeSettingsOnNextValueFetch)
            {
                this.IncludeSettingsOnNextValueFetch = false;

                // On the first call for each prefix path this blocks on a support query; after
                // that the answer comes from the cache.
                if(SupportsCommand(CommandPath.system__unitprefix__current))
                {
                    fetchList.Add(CommandPath.system__unitprefix__current);
                }

                if (SupportsCommand(CommandPath.system__unitprefix__power))
                {
                    fetchList.Add(CommandPath.system__unitprefix__power);
                }

                if(SupportsCommand(CommandPath.system__unitprefix__frequency))
                {
                    fetchList.Add(CommandPath.system__unitprefix__frequency);
                }

                fetchList.Add(CommandPath.settings__values);
                fetchList.Add(CommandPath.system__serial__number);
                fetchList.Add(CommandPath.system__model__name);
                fetchList.Add(CommandPath.system__model__number);
                fetchList.Add(CommandPath.system__custom__name);
                fetchList.Add(CommandPath.system__macro__name);
                fetchList.Add(CommandPath.tecs__regulation__acceptable__delta);
            }
            else if (DateTime.Now >= this.timeOfNextGoh)
            {
                this.timeOfNextGoh = DateTime.Now.AddSeconds(60.0);
                fetchList.Add(CommandPath.laser1__hours);
            } 
            else 
            {
                fetchList.Add(CommandPath.status__values);
            }

            // read all configured values
            foreach(var commandPath in fetchList)
            {
                this.SendCommand(CommandAction.Get, commandPath);
                // The 50 ms pause spaces queued Gets. The whole loop runs on the caller's thread.
                Thread.Sleep(50);
            }

            this.IsFetchingValuesFromDevice = false;
        }

        private void OnLoggedOut(Session session)
        {
            // Resetting the keepalive time means that after the next login the first tick sends a
            // keepalive straight away.
            SendCommand(CommandAction.Do, CommandPath.logout);
            _nextLoginKeepaliveTime = DateTime.Now;
        }

        /// <summary>
        /// Raising the fetch flag stops polling from adding commands during the replay. File and
        /// read exceptions are not caught here; the finally block still lowers the flag before they
        /// propagate.
        /// </summary>
        public override void LoadMacroFile(string commandFilePath, out string message)
        {
            this.IsFetchingValuesFromDevice = true;

            List<String> errors = new List<string>();
            message = string.Empty;
            try
            {
            using (StreamReader reader = new System.IO.StreamReader(commandFilePath))
            {
                int lineCount = 0;
                while (!reader.EndOfStream)
                {
                    ++lineCount;
                    string line = reader.ReadLine();
                    line = line.Trim();
                    line = line.Replace('\t', ' ');
                    // Tabs are replaced after trimming, so only interior tabs become spaces. Blank
                    // lines and lines starting with '#', '[', '/' or '%' are skipped, which covers
                    // SaveCommand's '%' header.
                    if (line.Length == 0 || line[0] == '#' || line[0] == '[' || line[0] == '/' || line[0] == '%')
                    {
                        continue;
                    }
                    // Lines that contain both '<' and '>' are skipped. Every other line is sent
                    // raw, and a reply starting with "ERROR" in any case is recorded with its
                    // 1-based line number.
                    if (!line.Contains('<') || !line.Contains('>'))
                    {
                        string response = this.SendRawCommandAndWaitForResponse(line);
                        System.Threading.Thread.Sleep(40);
                        if (response != null && response.ToUpper().StartsWith("ERROR"))
                        {
                            errors.Add("Invalid command at line " + lineCount + ":\n" + line);
                        }

                        System.Threading.Thread.Sleep(20);
                    }
                }

                // After replay, the file name without its extension is sent, in quotes, as the
                // macro name.
                this.cmdName = Path.GetFileNameWithoutExtension(commandFilePath);

                SendCommand(CommandAction.Set, CommandPath.system__macro__name, "\"" + this.cmdName + "\"");

                this.IncludeSettingsOnNextValueFetch = true;
            }
            }
            finally
            {
                this.IsFetchingValuesFromDevice = false;
            }

            // The message stays empty on success. Otherwise it lists one entry per failed line,
            // separated by newlines.
            if (errors.Count > 0)
            {
                message = String.Join("\n", errors);
            }

            this.IsFetchingValuesFromDevice = false;
            this.IncludeSettingsOnNextValueFetch = true;
        }

        /// <summary>
        /// Every header line starts with '%', so LoadMacroFile skips it on reload. Any exception,
        /// for example an unwritable path, returns false with its message.
        /// </summary>
        public override bool SaveCommand(string commandFilePath, out string errorMessage)
        {
            try
            {
                using (System.IO.StreamWriter file = new System.IO.StreamWriter(commandFilePath))
                {
                    file.WriteLine("%----------------------------------------------------------------");
                    file.WriteLine("%");
                    file.WriteLine("%  Laser Driver Settings");
                    file.WriteLine("%");
                    file.WriteLine("%  Date: {0}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    file.WriteLine("%");
                    file.WriteLine("%----------------------------------------------------------------");
                    file.WriteLine();

                    foreach (String line in _memoryReadoutList)
                    {
                        // Only the command name is lowercased, and the rest of the line is kept as
                        // is: "SLC 100" becomes "slc 100", and a line with no space gets a
                        // trailing space.
                        string[] parts = line.Split(new char[] { ' ' }, 2);
                        string cmdName = parts[0].ToLower();
                        string args = parts.Length > 1 ? parts[1] : "";
                        file.WriteLine(cmdName + " " + args);
                    }

                    file.Close();
                }
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return false;
            }

            errorMessage = string.Empty;
            return true;
        }
    }
}
