/*
 * Drives a laser controller over a serial text protocol, where each command is a short mnemonic
 * followed by space-separated arguments. BuildDictionary maps CommandId values to those mnemonics,
 * and the SendCommand overloads turn an id, or a raw line, into a CommandResponse for the serial
 * handler. At setup the device is asked for the token names of its "ra?" and "rasp?" replies, and
 * the Parse methods use those names to key the values in later replies. SaveCommand writes
 * settings as a command script in the same syntax that RunCommandsFromFile replays line by line.
 */
using System;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;
using static System.String;
using System.Collections.Generic;
using System.IO;

namespace belvoRix.Logic.Lasers
{
    public abstract class LysaLaser : Laser
    {
        /// <summary>
        /// Token names from the "ranames?" reply, in reply order, so that token i of a later "ra?"
        /// reply belongs to entry i.
        /// </summary>
        protected List<string> _readAllIndexToNameMap;
        /// <summary>
        /// Token names from the "raspnames?" reply, in order and with any ".N" suffix kept, because
        /// the suffix gives how many reply tokens that name takes.
        /// </summary>
        protected List<string> _readAllSetpointsIndexToNameMap;
        /// <summary>
        /// Latest "ra?" values keyed by token name; the key set comes from the names reply and the
        /// values are overwritten in place on each read.
        /// </summary>
        protected Dictionary<string, string> _readAllResult;
        /// <summary>
        /// Latest "rasp?" values keyed by name without its ".N" suffix; a multi-token entry holds
        /// its tokens joined by single spaces.
        /// </summary>
        protected Dictionary<string, string> _readAllSetpointsResult;
        /// <summary>
        /// Returns the live dictionary that the Parse methods change in place, not a snapshot; only
        /// the setter takes valueLock.
        /// </summary>
        public Dictionary<string, string> ReadAllResult
        {
            get { return _readAllResult; }
            private set { lock (valueLock) _readAllResult = value; }
        }
        public Dictionary<string, string> ReadAllSetpointsResult
        {
            get { return _readAllSetpointsResult; }
            private set { lock (valueLock) _readAllSetpointsResult = value; }
        }
        /// <summary>
        /// Reads the "interlock_open" token of the last read-all; only the exact text "1" counts as
        /// open, so the "0" fallback, an empty value or any other text gives false.
        /// </summary>
        public override bool InterlockOpen
        {
            get { return ReadAllResultValueOrFallback("interlock_open", "0") == "1"; }
            protected set { }
        }
        /// <summary>
        /// Defaults to armed while no "armed" key exists, since the fallback is "1". Once the names
        /// reply has seeded the key with "" and before the first "ra?" reply arrives, the value is
        /// "" and this returns false.
        /// </summary>
        public override bool Armed
        {
            get { return ReadAllResultValueOrFallback("armed", "1") == "1"; }
        }

        private object _addLock;
        private object _tecLock = new object();

        /// <summary>
        /// Fixes the power, current and calibration limits for this laser family and creates the
        /// empty name lists and result dictionaries, so the Parse methods and the getters never
        /// meet null collections.
        /// </summary>
        public LysaLaser(LaserType laserType) : base(laserType, 5)
        {
            MaxLaserPower = 3000;
            MaxLaserCalibrationPower = 3000;
            MinLaserCurrent = 0;
            MaxLaserCurrent = 5000;
            IsMilliAmpere = false;
            _addLock = new System.Object();
            LdCalibrated = true;
            _readAllIndexToNameMap = new List<string>();
            _readAllSetpointsIndexToNameMap = new List<string>();
            _readAllResult = new Dictionary<string, string>();
            _readAllSetpointsResult = new Dictionary<string, string>();
        }

        /// <summary>
        /// User commands register with both CommandInfo flags false; admin and internal commands
        /// below set both flags true.
        /// </summary>
        protected void RegisterUserCommand(CommandId commandId, string name, string info)
        {
            cmdDict.Add(commandId, new CommandInfo(name, info, false, false));
        }

        /// <summary>
        /// Registers the mnemonic with its help text under commandId; SendCommand can only send ids
        /// registered here or by the other Register methods.
        /// </summary>
        protected void RegisterAdminCommand(CommandId commandId, string name, string info, bool needsUpdateSetpoints = false)
        {
            cmdDict.Add(commandId, new CommandInfo(name, info, true, true));
        }

        /// <summary>
        /// Same as an admin command but with empty help text.
        /// </summary>
        protected void RegisterInternalCommand(CommandId commandId, string name, bool needsUpdateSetpoints = false)
        {
            cmdDict.Add(commandId, new CommandInfo(name, "", true, true));
        }

        protected override void BuildDictionary()
        {
            // Clearing first means a repeated build starts from an empty table, so the Add calls
            // below do not meet ids that are already present.
            cmdDict.Clear();

            // "?" is sent like any other entry; it is registered without help text.
            RegisterInternalCommand(CommandId.AreYouThere, "?");

            RegisterAdminCommand(CommandId.DisableAutostart, "da", "Disable autostart.", true);
            RegisterAdminCommand(CommandId.EnableAutostart, "ea", "Enable autostart.", true);
            RegisterAdminCommand(CommandId.SetAutostartState, "@cobas", "Enable/disable autostart.");
            RegisterAdminCommand(CommandId.GetAutostartState, "gas?", "Get autostart enable state.");
            RegisterAdminCommand(CommandId.GetKeySwitchState, "gkss?", "Get key switch state.");
            RegisterAdminCommand(CommandId.GetKeySwitchState2, "@cobasks?", "Get key switch state.");
            RegisterAdminCommand(CommandId.DisableKeySwitch, "dks", "Disable key switch.");
            RegisterAdminCommand(CommandId.EnableKeySwitch, "eks", "Enable key switch.", true);
            RegisterAdminCommand(CommandId.SetKeySwitchEnableState, "@cobasky", "Enable/disable key switch.", true);
            RegisterAdminCommand(CommandId.GetKeySwitchEnableState, "gkses?", "Get key switch enable state.");
            RegisterAdminCommand(CommandId.GetKeySwitchEnableState2, "@cobasky?", "Get key switch enable state.");
            RegisterAdminCommand(CommandId.Disable5VDirectInputStart, "d5vdis", "Disable 5V direct input start.");
            RegisterAdminCommand(CommandId.Enable5VDirectInputStart, "e5vdis", "Enable 5V direct input start.");
            RegisterAdminCommand(CommandId.SetAutostartMode, "sam", "Set autostart mode.");
            RegisterAdminCommand(CommandId.GetAutostartMode, "gam?", "Get autostart mode.");
            RegisterAdminCommand(CommandId.SetAutostartPower, "sap", "Set autostart power.");
            RegisterAdminCommand(CommandId.GetAutostartPower, "gap?", "Get autostart power.");
            RegisterAdminCommand(CommandId.GetOperatingMode, "gom?", "Get operating mode.");
            RegisterAdminCommand(CommandId.GetAutostartProgramState, "@cobast?", "Get autostart program state.");
            RegisterAdminCommand(CommandId.SetCmdName, "scn", "Set Command Name.", true);
            RegisterAdminCommand(CommandId.GetCmdName, "gcn?", "Get Command Name.");
            RegisterAdminCommand(CommandId.GetOperatingFault, "gof?", "Get operating fault.");
            RegisterAdminCommand(CommandId.GetOperatingSeconds, "gos?", "Get operating seconds.");
            RegisterAdminCommand(CommandId.ClearOperatingHours, "coh", "Clear operating hours.");
            RegisterAdminCommand(CommandId.ReadInterlockState, "rils?", "Read interlock state.");
            RegisterAdminCommand(CommandId.GetLedStatus, "gls?", "Get LED status as 4 integers.");
            RegisterAdminCommand(CommandId.GetFirmwareVersion, "gfv?", "Get firmware version.");
            RegisterAdminCommand(CommandId.GetFirmwareDate, "gfd?", "Get firmware date.");
            RegisterAdminCommand(CommandId.GetFirmwareBuildDate, "gfbd?", "Get firmware build date.");
            RegisterAdminCommand(CommandId.GetLaserModel, "glm?", "Get laser model number.");
            RegisterAdminCommand(CommandId.SetTecTimeout, "stto", "Set TEC regulation timeout.");
            RegisterAdminCommand(CommandId.GetTecTimeout, "gtto?", "Get TEC regulation timeout.");
            RegisterAdminCommand(CommandId.GetTecDeltaTemp, "gtdt?", "Get TEC delta temperature.");
            RegisterAdminCommand(CommandId.SetTecDeltaTemp, "stdt", "Set TEC delta temperature.");
            // "ra?" returns one space-separated line whose tokens are named by the "ranames?"
            // reply registered next.
            RegisterAdminCommand(CommandId.ReadAll, "ra?", "Read all.");
            RegisterAdminCommand(CommandId.GetReadAllNames, "ranames?", "Get what each ra-response token corresponds to.");
            // "rasp?" tokens are named by "raspnames?", where a name such as "x.3" stands for
            // three consecutive tokens.
            RegisterAdminCommand(CommandId.ReadAllSetPoints, "rasp?", "Read all set points.");
            RegisterAdminCommand(CommandId.GetReadAllSetPointsNames, "raspnames?", "Get what each rasp-response token corresponds to.");
            RegisterAdminCommand(CommandId.SetLaserPid, "slpid", "Set Laser PID Constants");
            RegisterAdminCommand(CommandId.GetLaserPid, "glpid?", "Get Laser PID Constants");
            RegisterAdminCommand(CommandId.SysRes, "SysRes", "Reset Target");
            RegisterAdminCommand(CommandId.SetSerialNumber, "slsn", "Set serial number");
            RegisterAdminCommand(CommandId.GetPidForTec1, "gpidtec1?", "Get PID parameters for TEC1.");
            RegisterAdminCommand(CommandId.GetPidForTec2, "gpidtec2?", "Get PID parameters for TEC2.");
            RegisterAdminCommand(CommandId.GetPidForTec3, "gpidtec3?", "Get PID parameters for TEC3.");
            RegisterAdminCommand(CommandId.GetPidForTec4, "gpidtec4?", "Get PID parameters for TEC4.");
            RegisterAdminCommand(CommandId.GetPidForTec5, "gpidtec5?", "Get PID parameters for TEC5.");
            RegisterAdminCommand(CommandId.SetPidForTec1, "spidtec1", "Set PID parameters for TEC1.");
            RegisterAdminCommand(CommandId.SetPidForTec2, "spidtec2", "Set PID parameters for TEC2.");
            RegisterAdminCommand(CommandId.SetPidForTec3, "spidtec3", "Set PID parameters for TEC3.");
            RegisterAdminCommand(CommandId.SetPidForTec4, "spidtec4", "Set PID parameters for TEC4.");
            RegisterAdminCommand(CommandId.SetPidForTec5, "spidtec5", "Set PID parameters for TEC5.");
            RegisterAdminCommand(CommandId.SetTec1Temperature, "stec1t", "Set TEC1 temperature.", true);
            RegisterAdminCommand(CommandId.SetTec2Temperature, "stec2t", "Set TEC2 temperature.", true);
            RegisterAdminCommand(CommandId.SetTec3Temperature, "stec3t", "Set TEC3 temperature.", true);
            RegisterAdminCommand(CommandId.SetTec4Temperature, "stec4t", "Set TEC4 temperature.", true);
            RegisterAdminCommand(CommandId.SetTec5Temperature, "stec5t", "Set TEC5 temperature.", true);
            RegisterAdminCommand(CommandId.GetTec1Temperature, "gtec1t?", "Get TEC1 temperature.");
            RegisterAdminCommand(CommandId.GetTec2Temperature, "gtec2t?", "Get TEC2 temperature.");
            RegisterAdminCommand(CommandId.GetTec3Temperature, "gtec3t?", "Get TEC3 temperature.");
            RegisterAdminCommand(CommandId.GetTec4Temperature, "gtec4t?", "Get TEC4 temperature.");
            RegisterAdminCommand(CommandId.GetTec5Temperature, "gtec5t?", "Get TEC5 temperature.");
            RegisterAdminCommand(CommandId.ReadTec1Temperature, "rtec1t?", "Read TEC1 temperature.");
            RegisterAdminCommand(CommandId.ReadTec2Temperature, "rtec2t?", "Read TEC2 temperature.");
            RegisterAdminCommand(CommandId.ReadTec3Temperature, "rtec3t?", "Read TEC3 temperature.");
            RegisterAdminCommand(CommandId.ReadTec4Temperature, "rtec4t?", "Read TEC4 temperature.");
            RegisterAdminCommand(CommandId.ReadTec5Temperature, "rtec5t?", "Read TEC5 temperature.");
            RegisterAdminCommand(CommandId.DisableTec1, "dtec1", "Disable TEC1.");
            RegisterAdminCommand(CommandId.DisableTec2, "dtec2", "Disable TEC2.");
            RegisterAdminCommand(CommandId.DisableTec3, "dtec3", "Disable TEC3.");
            RegisterAdminCommand(CommandId.DisableTec4, "dtec4", "Disable TEC4.");
            RegisterAdminCommand(CommandId.DisableTec5, "dtec5", "Disable TEC5.");
            RegisterAdminCommand(CommandId.EnableTec1, "etec1", "Enable TEC1.");
            RegisterAdminCommand(CommandId.EnableTec2, "etec2", "Enable TEC2.");
            RegisterAdminCommand(CommandId.EnableTec3, "etec3", "Enable TEC3.");
            RegisterAdminCommand(CommandId.EnableTec4, "etec4", "Enable TEC4.");
            RegisterAdminCommand(CommandId.EnableTec5, "etec5", "Enable TEC5.");
            RegisterAdminCommand(CommandId.GetTec1EnabledState, "gtec1es?", "Get TEC1 enable state.");
            RegisterAdminCommand(CommandId.GetTec2EnabledState, "gtec2es?", "Get TEC2 enable state.");
            RegisterAdminCommand(CommandId.GetTec3EnabledState, "gtec3es?", "Get TEC3 enable state.");
            RegisterAdminCommand(CommandId.GetTec4EnabledState, "gtec4es?", "Get TEC4 enable state.");
            RegisterAdminCommand(CommandId.GetTec5EnabledState, "gtec5es?", "Get TEC5 enable state.");
            RegisterAdminCommand(CommandId.RunTec1, "rtec1", "Run TEC1.");
            RegisterAdminCommand(CommandId.RunTec2, "rtec2", "Run TEC2.");
            RegisterAdminCommand(CommandId.RunTec3, "rtec3", "Run TEC3.");
            RegisterAdminCommand(CommandId.RunTec4, "rtec4", "Run TEC4.");
            RegisterAdminCommand(CommandId.RunTec5, "rtec5", "Run TEC5.");
            RegisterAdminCommand(CommandId.StopTec1, "stec1", "Stop TEC1.");
            RegisterAdminCommand(CommandId.StopTec2, "stec2", "Stop TEC2.");
            RegisterAdminCommand(CommandId.StopTec3, "stec3", "Stop TEC3.");
            RegisterAdminCommand(CommandId.StopTec4, "stec4", "Stop TEC4.");
            RegisterAdminCommand(CommandId.StopTec5, "stec5", "Stop TEC5.");
            RegisterAdminCommand(CommandId.GetTec1RunState, "gtec1rs?", "Get TEC1 run state.");
            RegisterAdminCommand(CommandId.GetTec2RunState, "gtec2rs?", "Get TEC2 run state.");
            RegisterAdminCommand(CommandId.GetTec3RunState, "gtec3rs?", "Get TEC3 run state.");
            RegisterAdminCommand(CommandId.GetTec4RunState, "gtec4rs?", "Get TEC4 run state.");
            RegisterAdminCommand(CommandId.GetTec5RunState, "gtec5rs?", "Get TEC5 run state.");
            RegisterAdminCommand(CommandId.ReadTec1Drive, "rtec1drv?", "Read TEC1 drive %.");
            RegisterAdminCommand(CommandId.ReadTec2Drive, "rtec2drv?", "Read TEC2 drive %.");
            RegisterAdminCommand(CommandId.ReadTec3Drive, "rtec3drv?", "Read TEC3 drive %.");
            RegisterAdminCommand(CommandId.ReadTec4Drive, "rtec4drv?", "Read TEC4 drive %.");
            RegisterAdminCommand(CommandId.ReadTec5Drive, "rtec5drv?", "Read TEC5 drive %.");
            RegisterAdminCommand(CommandId.SetTec1MaxDrive, "st1md", "Set TEC1 max drive (0-100%).");
            RegisterAdminCommand(CommandId.SetTec2MaxDrive, "st2md", "Set TEC2 max drive (0-100%).");
            RegisterAdminCommand(CommandId.SetTec3MaxDrive, "st3md", "Set TEC3 max drive (0-100%).");
            RegisterAdminCommand(CommandId.SetTec4MaxDrive, "st4md", "Set TEC4 max drive (0-100%).");
            RegisterAdminCommand(CommandId.SetTec5MaxDrive, "st5md", "Set TEC5 max drive (0-100%).");
            RegisterAdminCommand(CommandId.GetTec1MaxDrive, "gt1md?", "Get TEC1 max drive.");
            RegisterAdminCommand(CommandId.GetTec2MaxDrive, "gt2md?", "Get TEC2 max drive.");
            RegisterAdminCommand(CommandId.GetTec3MaxDrive, "gt3md?", "Get TEC3 max drive.");
            RegisterAdminCommand(CommandId.GetTec4MaxDrive, "gt4md?", "Get TEC4 max drive.");
            RegisterAdminCommand(CommandId.GetTec5MaxDrive, "gt5md?", "Get TEC5 max drive.");

            // Commands from here on go through RegisterUserCommand, so their CommandInfo flags are
            // false.
            RegisterUserCommand(CommandId.GetOperatingHours, "hrs?", "Get operating hours.");
            RegisterUserCommand(CommandId.ReadInterlockStateInv, "ilk?", "Read interlock state (inverted).");
            RegisterUserCommand(CommandId.GetAutostartState2, "@cobas?", "Get autostart enable state.");
            RegisterUserCommand(CommandId.GetLaserEnabledState, "l?", "Get laser ON/OFF state.");
            RegisterUserCommand(CommandId.LaserDiodeEnable, "l1", "Laser ON");
            RegisterUserCommand(CommandId.LaserDisable, "l0", "Laser OFF.");
            RegisterUserCommand(CommandId.GetLedStatus2, "leds?", "Get LED status as integer.");
            RegisterUserCommand(CommandId.GetErrorStatus, "f?", "Get error status.");
            RegisterUserCommand(CommandId.ClearFault, "cf", "Clear fault.");
            RegisterUserCommand(CommandId.GetSerialNumber, "sn?", "Get serial number");
            RegisterUserCommand(CommandId.ForcedAutostart, "@cob1", "Force laser into autostart mode.");
            RegisterUserCommand(CommandId.Abort, "abort", "Abort autostart sequence.");
            RegisterUserCommand(CommandId.Restart, "restart", "Restart autostart sequence.");
        }

        /// <summary>
        /// Asks for both name lists as soon as the serial handler is attached. ParseReadAllResponse
        /// and ParseReadAllSetPointsResponse index into those lists, so the name replies must be
        /// parsed before any "ra?" or "rasp?" reply.
        /// </summary>
        protected override void OnSetupWithSerialHandler()
        {
            SendCommand(CommandId.GetReadAllNames);
            SendCommand(CommandId.GetReadAllSetPointsNames);
        }

        protected override void ParseGetReadAllNamesResponse(string response)
        {
            // Both collections are cleared together so the list and the key set stay in step. A
            // names reply that repeats a name makes Dictionary.Add throw partway through the loop.
            _readAllIndexToNameMap.Clear();
            _readAllResult.Clear();
            // The reply is split on single spaces. For example "armed interlock_open" gives the
            // list [armed, interlock_open] and both keys seeded with "".
            foreach (string name in response.Split(' '))
            {
                _readAllIndexToNameMap.Add(name);
                _readAllResult.Add(name, "");
            }
        }

        protected override void ParseGetReadAllSetPointsNamesResponse(string response)
        {      
            // Same rebuild as the read-all names, except that each dictionary key drops the ".N"
            // suffix while the list keeps it.
            _readAllSetpointsIndexToNameMap.Clear();
            _readAllSetpointsResult.Clear();
            // For example "pid.3 temp" gives the list [pid.3, temp] and the keys "pid" and "temp";
            // a second name with the same base, such as "pid.2", makes Add throw.
            foreach (string name in response.Split(' '))
            {
                _readAllSetpointsIndexToNameMap.Add(name);
                _readAllSetpointsResult.Add(name.Split('.')[0], "");
            }
        }

        protected override void ParseReadAllResponse(string response)
        {
            // Token i is stored under list entry i, so a reply with three tokens for [armed,
            // interlock_open, x] sets all three. Keys with no matching token keep their old value,
            // and a token beyond the list length goes past the end of the list.
            string[] readings = response.Split(' ');
            for (int i = 0; i < readings.Length; i++)
            {
                _readAllResult[_readAllIndexToNameMap[i]] = readings[i];
            }
        }

        protected override void ParseReadAllSetPointsResponse(string response)
        {
            // i walks the name list and j walks the reply tokens separately, because one name can
            // take several tokens.
            string[] setpoints = response.Split(' ');
            int i = 0, j = 0;
            // The loop runs once per dictionary key. Because each base name can be added only
            // once, this count equals the length of the name list.
            while (i < _readAllSetpointsResult.Count)
            {
                // A ".N" suffix means N tokens. With names [pid.3, temp] and reply "1 2 3 25",
                // "pid" becomes "1 2 3" and "temp" becomes "25". int.Parse throws if the text
                // after the dot is not a number.
                if (_readAllSetpointsIndexToNameMap[i].Contains("."))
                {
                    string name = _readAllSetpointsIndexToNameMap[i].Split('.')[0];
                    int count = int.Parse(_readAllSetpointsIndexToNameMap[i].Split('.')[1]);
                    // The entry is reset before appending so values from the previous reply are
                    // not carried into this one.
                    _readAllSetpointsResult[name] = "";
                    for (int k = 0; k < count; k++)
                        _readAllSetpointsResult[name] += (setpoints[j++] + ' ');
                    // Trim removes the space appended after the last token.
                    _readAllSetpointsResult[name] = _readAllSetpointsResult[name].Trim();
                }
                else
                {
                    // A plain name takes exactly one token.
                    _readAllSetpointsResult[_readAllSetpointsIndexToNameMap[i]] = setpoints[j++];
                }
                i++;
            }
        }

        protected override void ParseGetOperatingFaultResponse(string response)
        {
            // Only the exact text "no fault" means no fault; any other reply must have the form
            // "code: message".
            if (response == @"no fault")
            {
                // NO FAULT
                Fault = Fault.None();
            }
            else
            {
                // For example "12: over temperature" gives code 12 and message "over temperature",
                // passed as both text arguments of Fault. Text after a second colon is dropped,
                // because only words[1] is used. A reply with no colon or a non-numeric code makes
                // this method throw.
                string[] words = response.Split(':');
                int faultCode = int.Parse(words[0].Trim());
                string message = words[1].Trim();
                Fault = new Fault(faultCode, message, message);
            }
        }

        /// <summary>
        /// Returns the fallback only when the key is absent, which is the case before any names
        /// reply. After that reply every key exists, so an unread value comes back as "" and not as
        /// the fallback.
        /// </summary>
        protected string ReadAllResultValueOrFallback(string key, string fallbackValue)
        {
            if (_readAllResult.ContainsKey(key))
                return _readAllResult[key];
            else
                return fallbackValue;
        }

        public override void EnableAutoStart()
        {
            // Sends the line "ea " (the name, a space and the empty arguments), then sets
            // GetValues.
            SendCommand(CommandId.EnableAutostart, "");
            GetValues = true;
        }

        public override void DisableAutoStart()
        {
            // Sends "da " and sets GetValues, mirroring EnableAutoStart.
            SendCommand(CommandId.DisableAutostart, "");
            GetValues = true;
        }

        /// <summary>
        /// Sends the line exactly as given, tagged UnknownCommand, with no dictionary lookup. The
        /// line may therefore use mnemonics that BuildDictionary never registered, and it may carry
        /// its own arguments.
        /// </summary>
        public override bool SendCommand(string commandLine)
        {
            //  Send The command
            return serialHandler.SendCommand(new CommandResponse(this, CommandId.UnknownCommand, "", commandLine));
        }
        /// <summary>
        /// Returns "" for an id not in cmdDict, and SendCommand treats "" as "not registered".
        /// </summary>
        private string ResolveCommandName(CommandId commandId)
        {
            CommandInfo cmdInfo;
            return cmdDict.TryGetValue(commandId, out cmdInfo) ? cmdInfo.Name : "";
        }

        /// <summary>
        /// Returns false without sending for an unregistered id. Otherwise the line is the
        /// mnemonic, a space and the arguments, for example SetTec1Temperature with "25.5" gives
        /// "stec1t 25.5". The id and arguments also travel in the CommandResponse.
        /// </summary>
        public override bool SendCommand(CommandId commandId, string commandArgs)
        {
            //  Validate against dictionary
            string cmdString = ResolveCommandName(commandId);
            if (cmdString == "") return false;
            return serialHandler.SendCommand(new CommandResponse(this, commandId, commandArgs, cmdString + " " + commandArgs));
        }

        public override bool RunCommandsFromFile(string commandFilePath, out string message)
        {
            message = string.Empty;
            // A missing or unreadable file throws from the StreamReader constructor, and this
            // method does not catch it, unlike SaveCommand.
            using (StreamReader sr = new StreamReader(commandFilePath))
            {
                var lineCount = 0;
                while (!sr.EndOfStream)
                {
                    // The counter rises before blank and comment lines are skipped, so the line
                    // number in a failure message matches the physical line in the file.
                    lineCount++;
                    var commandLine = sr.ReadLine();
                    commandLine = commandLine.Trim();
                    if (commandLine.Length == 0)
                        continue;
                    // Lines starting with '%' are skipped, which is the comment syntax that
                    // SaveCommand writes.
                    if (commandLine[0] == '%') // Comment
                        continue;

                    // Stops at the first line the serial handler rejects. Lines sent before it are
                    // not undone, and the command name step below is not reached.
                    if (SendCommand(commandLine) == false)
                    {
                        message = "Failed to send command at line " + lineCount + ": " + commandLine;
                        return false;
                    }
                }

                //  This seems weird but files saved and loaded from the GUI don't have a set command name...
                cmdName = Path.GetFileNameWithoutExtension(commandFilePath);
                // After a full replay the file name without its extension is sent quoted; for
                // example ".../blue.txt" sends scn "\"blue\"" as the argument, so the line is scn
                // "blue".
                SendCommand(CommandId.SetCmdName, "\"" + cmdName + "\"");

                GetValues = true;
            }
            return true;
        }

        public override bool SaveCommand(string commandFilePath, out string message)        
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(commandFilePath))
                {
                    // The TEC array is read once and all four TEC loops below walk the same array,
                    // so every section lists the same TECs in the same order.
                    var tecs = GetTecs();

                    // The header is written as '%' lines so that RunCommandsFromFile skips it on
                    // replay.
                    sw.WriteLine("%----------------------------------------------------------------");
                    sw.WriteLine("%");
                    sw.WriteLine("%  Laser Driver Settings");
                    sw.WriteLine("%");
                    sw.WriteLine("%  Device Serial Number: {0}", SerialNumber);
                    sw.WriteLine("%");
                    sw.WriteLine("%  Date: {0}", DateTime.Now);
                    sw.WriteLine("%");
                    sw.WriteLine("%----------------------------------------------------------------");

                    sw.WriteLine();

                    sw.WriteLine("% Set max laser diode current.");
                    // Numbers are formatted with the en-US culture so decimals use '.', which
                    // keeps the script the same whatever the machine locale. Several mnemonics
                    // written here, such as smlc, smlp, slc, slp, sawuc and swud, are not in
                    // cmdDict, but replay still sends them because RunCommandsFromFile uses the
                    // raw-line SendCommand.
                    sw.WriteLine(string.Format(new System.Globalization.CultureInfo("en-US"), "smlc {0}",  MaxLaserCurrent));
                    sw.WriteLine();
                    sw.WriteLine("% Laser PID settings.");
                    sw.WriteLine(string.Format(new System.Globalization.CultureInfo("en-US"), "slpid {0} {1}", LdKp, LdKi));
                    sw.WriteLine();
                    sw.WriteLine("% Maximum laser power (mW).");
                    sw.WriteLine(string.Format(new System.Globalization.CultureInfo("en-US"), "smlp {0}",  MaxLaserPower));
                    sw.WriteLine();
                    sw.WriteLine("% Laser Current Set Point (mA).");
                    sw.WriteLine(string.Format(new System.Globalization.CultureInfo("en-US"), "slc {0}", LaserCurrentSetPoint));
                    sw.WriteLine();
                    sw.WriteLine("% Laser Power Set Point (mW).");
                    sw.WriteLine(string.Format(new System.Globalization.CultureInfo("en-US"), "slp {0}", LaserPowerSetPoint));
                    sw.WriteLine();
                    sw.WriteLine("% Laser Autostart Warm Up Current Set Point (mA).");
                    sw.WriteLine(string.Format(new System.Globalization.CultureInfo("en-US"), "sawuc {0}", WarmUpCurrent));
                    sw.WriteLine();
                    sw.WriteLine("% Laser Warm Up Delay setting (s).");
                    sw.WriteLine(string.Format(new System.Globalization.CultureInfo("en-US"), "swud {0}", WarmUpTime));
                    sw.WriteLine();
                    sw.WriteLine("% TEC delta setting (C).");
                    // Here the culture is applied through ToString rather than string.Format, with
                    // the same '.' decimal result.
                    sw.WriteLine("stdt {0}", TecsDeltaTemperature.ToString(new System.Globalization.CultureInfo("en-US")));

                    sw.WriteLine();
                    sw.WriteLine("% TEC PID Settings.");
                    for (int num = 0; num < tecs.Length; num++)
                    {
                        // TEC numbers in the file start at 1, so tecs[0] is written as "spidtec1
                        // Kp Ki Kd".
                        sw.WriteLine("spidtec{0} {1} {2} {3}", num + 1,
                            tecs[num].Kp.ToString(new System.Globalization.CultureInfo("en-US")),
                            tecs[num].Ki.ToString(new System.Globalization.CultureInfo("en-US")),
                            tecs[num].Kd.ToString(new System.Globalization.CultureInfo("en-US")));
                    }

                    sw.WriteLine();
                    sw.WriteLine("% TEC Temperature Set Points (C).");
                    for (int num = 0; num < tecs.Length; num++)
                    {
                        // For example tecs[2] with set point 21.5 is written as "stec3t 21.5".
                        sw.WriteLine(string.Format(new System.Globalization.CultureInfo("en-US"), "stec" + (num + 1) + "t {0}", tecs[num].SetPoint));
                    }

                    sw.WriteLine();
                    sw.WriteLine("% TEC Max Drive (%).");
                    for (int num = 0; num < tecs.Length; num++)
                    {
                        // For example tecs[0] with max drive 80 is written as "st1md 80".
                        sw.WriteLine(string.Format(new System.Globalization.CultureInfo("en-US"), "st" + (num + 1) + "md {0}", tecs[num].MaxDrive));
                    }

                    sw.WriteLine();
                    sw.WriteLine("% TEC Enabled States.");
                    for (int num = 0; num < tecs.Length; num++)
                    {
                        // The prefix picks enable or disable: a disabled tecs[1] is written as
                        // "dtec2" and an enabled one as "etec2".
                        sw.WriteLine("{0}tec" + (num + 1), tecs[num].Enabled ? "e" : "d");
                    }
                    
                    sw.WriteLine();
                    sw.WriteLine("% CDRH (Key Switch) Enabled State (dks = disabled, eks = enabled).");
                    // Written last, after the TEC settings, so on replay the key switch and
                    // autostart states are applied after the other settings.
                    sw.WriteLine(Cdrh ? "eks" : "dks");
                    sw.WriteLine();
                    sw.WriteLine("% Autostart Enabled State (da = disabled, ea = enabled).");
                    sw.WriteLine(AutoStart ? "ea" : "da");
                    sw.WriteLine();

                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                // Any exception from opening or writing the file is returned as its message with
                // false instead of being thrown; a file opened before the failure may be left
                // partly written.
                message = ex.Message;
                return false;
            }
            message = string.Empty;
            return true;
        }
    }
}
