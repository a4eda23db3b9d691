/*
 * Adapts the base laser driver to one indexed laser unit on a multiline platform. The constructor
 * sets this unit's limits and prefixes each command name it holds with the unit index.
 * BuildDictionary extends and trims the inherited command set. Each timer tick, when the serial
 * queue is empty, optionally queues four extra getters and then defers to the base polling.
 * Space-separated read-all replies are split and parsed by field position, and SaveCommand writes
 * the current settings back out as a replayable command script.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.IO;
using System.Globalization;

namespace belvoRix.Logic.Lasers
{
    /// <summary>
    /// One laser unit within a multiline platform, identified by the index given to the
    /// constructor; the parent laser is kept in parent.
    /// </summary>
    public class MultilineDPL : Laser
    {
        /// <summary>
        /// The base receives the Multiline/MDPL laser type and the value 4; power limits are in mW
        /// and current limits in mA.
        /// </summary>
        public MultilineDPL(Laser p, int index)
            : base(new LaserType(LaserPlatform.Multiline, LaserHead.MDPL), 4)
        {
            Id = index;
            parent = p;
            MaxLaserPower = 500f;
            MaxLaserCalibrationPower = 1000f;
            MinLaserCurrent = 0f;
            MaxLaserCurrent = 5000f;
            // Marks currents as milliampere values, matching the 0 to 5000 current range set just
            // above.
            IsMilliAmpere = true;

            // Only entries already in cmdDict at this point get prefixed, so a command added later
            // would keep its bare name.
            foreach (var item in cmdDict)
            {

                // The name is changed on the existing CommandInfo object, so index 2 turns "sla"
                // into "2sla"; the unit index is prepended, not appended.
                item.Value.Name = index.ToString() + item.Value.Name;
            }

        }
        /// <summary>
        /// Both accessors forward unchanged to the base; timerComm_Tick reads this flag to decide
        /// whether to queue the four extra getters.
        /// </summary>
        public override bool GetValues
        {
            get
            {
                return base.GetValues;
            }
            set
            {
                base.GetValues = value;
            }
        }
        /// <summary>
        /// Zero-based position of each field in the space-separated read-all reply; MOD_SETTINGS is
        /// 6, so a valid reply has exactly seven fields.
        /// </summary>
        private enum ReadAllOffset
        {
            LASER_PDIODE_V = 0,
            LASER_CURRENT,
            LASER_POWER,
            LASER_ON,
            LASER_OP_MODE,
            LASER_FAULT,
            MOD_SETTINGS
        }
        /// <summary>
        /// Field positions in the read-all-setpoints reply; LASER_WARMUP_CURR is 4, so a valid
        /// reply has exactly five fields.
        /// </summary>
        private enum ReadAllSetPointsOffset
        {
            FLAGS = 0,
            LASER_CURRENT_SETPOINT,
            LASER_POWER_SETPOINT,
            LASER_WARMUP_DELAY,
            LASER_WARMUP_CURR
        }

        protected override void ParseReadAllResponse(string resp)
        {
            // Splitting on single spaces turns a doubled or trailing space into an empty field,
            // which changes the count and makes the check below reject the reply.
            string[] responseParams = resp.Split(' ');
            // A reply with any other field count is ignored completely, and every property keeps
            // its previous value.
            if (responseParams.Length == (int)ReadAllOffset.MOD_SETTINGS + 1)
            {
                ParseReadPhotoDiodeVoltageResponse(responseParams[(int)ReadAllOffset.LASER_PDIODE_V]);
                ParseReadLaserCurrentResponse(responseParams[(int)ReadAllOffset.LASER_CURRENT]);
                ParseReadLaserPowerResponse(responseParams[(int)ReadAllOffset.LASER_POWER]);

                int ss = 0;
                // If the field is not an integer, Shining stays unchanged; only the value 1 sets
                // it true, and any other integer such as 0 or 2 sets it false.
                if (int.TryParse(responseParams[(int)ReadAllOffset.LASER_ON], out ss))
                    Shining = (ss == 1);

                ParseGetOperationModeResonse(responseParams[(int)ReadAllOffset.LASER_OP_MODE]);

                int errorValue = 0;
                // LaserFault is updated only when the field parses, so a malformed field leaves
                // the last fault code in place.
                if (int.TryParse(responseParams[(int)ReadAllOffset.LASER_FAULT], out errorValue))
                    LaserFault = errorValue;

                int modVal = 0;
                // ModulationSettings follows the same rule: it is written only on a successful
                // parse.
                if (int.TryParse(responseParams[(int)ReadAllOffset.MOD_SETTINGS], out modVal))
                   ModulationSettings = modVal;

            }
        }

        protected override void ParseReadAllSetPointsResponse(string resp)
        {
            string[] responseParams = resp.Split(' ');
            // Parsing runs only when the reply has exactly five fields; otherwise the setpoints
            // stay as they were.
            if (responseParams.Length == (int)ReadAllSetPointsOffset.LASER_WARMUP_CURR + 1)
            {
                int cdrhValue;
                // The parse result is not checked, so a malformed flags field leaves cdrhValue at
                // 0 and clears all three flags below.
                int.TryParse(responseParams[(int)ReadAllSetPointsOffset.FLAGS], out cdrhValue);
                // Bits 4, 5 and 6 of the flags word are read; for example 48 (32 + 16) gives
                // AutoStart true, Cdrh true and DirectInput false.
                AutoStart = ((cdrhValue & 16) != 0);
                Cdrh = ((cdrhValue & 32) != 0);
                DirectInput = ((cdrhValue & 64) != 0);

                // The remaining fields go to the inherited Get* parsers, in the same order as
                // ReadAllSetPointsOffset.
                ParseGetLaserCurrentResponse(responseParams[(int)ReadAllSetPointsOffset.LASER_CURRENT_SETPOINT]);
                ParseGetLaserPowerResponse(responseParams[(int)ReadAllSetPointsOffset.LASER_POWER_SETPOINT]);
                ParseGetWarmUpTimeResponse(responseParams[(int)ReadAllSetPointsOffset.LASER_WARMUP_DELAY]);
                ParseGetWarmUpCurrentResponse(responseParams[(int)ReadAllSetPointsOffset.LASER_WARMUP_CURR]);
            }
        }
        /// <summary>
        /// Maps the mode number to exactly one of constant current (0), constant power (1) or
        /// modulation (2).
        /// </summary>
        public override void ParseGetOperationModeResonse(string resp)
        {
            int mode;
            // The return value is ignored, and a failed parse leaves mode at 0, so a garbled reply
            // selects constant-current mode.
            int.TryParse(resp, out mode);

            // A number other than 0, 1 or 2 matches no branch and leaves all three mode flags
            // unchanged.
            if (mode == 0)
            {
                ConstantCurrent = true;
                ConstantPower = false;
                Modulation = false;
            }
            else if (mode == 1)
            {
                ConstantCurrent = false;
                ConstantPower = true;
                Modulation = false;
            }
            else if (mode == 2)
            {
                ConstantCurrent = false;
                ConstantPower = false;
                Modulation = true;
            }


        }
        protected override void timerComm_Tick(object sender, EventArgs e)
        {
            // Returns early when a tick arrives while the timer is disabled, so no commands are
            // queued after polling stops.
            if (timerComm.Enabled == false)
            {
                return;
            }

            // New polling starts only when the serial queue has drained; otherwise the base tick
            // is skipped as well, so requests do not pile up behind a slow link.
            if (serialHandler.QueueSize == 0)
            {

                if (GetValues)
                {
                    // These four getters are queued before base.timerComm_Tick runs, so they come
                    // ahead of anything the base tick sends in the same cycle.
                    SendCommand(CommandId.GetCalibrateLdCurr, "");
                    SendCommand(CommandId.GetModulationCurrent, "");
                    SendCommand(CommandId.GetLowerThreshold, "");
                    SendCommand(CommandId.GetMaximumLowerThreshold, "");
                }
                base.timerComm_Tick(sender, e);
            }
        }
        /// <summary>
        /// Builds on the base command set: base entries are created first, then entries specific to
        /// this head are added, and finally some inherited ones are removed or re-flagged.
        /// </summary>
        protected override void BuildDictionary()
        {
            base.BuildDictionary();

            cmdDict.Add(CommandId.SetLaserActive, new CommandInfo("sla", "Set Laser Active, [1 Active, 0 Inactive]", false, false));
            cmdDict.Add(CommandId.GetLaserActive, new CommandInfo("gla?", "Get Laser Active, [1 Active, 0 Inactive]", false, false));
            cmdDict.Add(CommandId.EnterCpMode, new CommandInfo("ecp", "Enter constant power mode.", true, true, true));
            cmdDict.Add(CommandId.EnterCpMode2, new CommandInfo("cp", "Enter constant power mode.", false, false, true));

            cmdDict.Add(CommandId.SetWarmUpDelay, new CommandInfo("swud", "Set warm up delay.", true, true));
            cmdDict.Add(CommandId.GetWarmUpDelay, new CommandInfo("gwud?", "Get warm up delay.", true, true));
            cmdDict.Add(CommandId.SetAutostartWarmUpCurrent, new CommandInfo("sawuc", "Set autostart warm up current.", true, true));
            cmdDict.Add(CommandId.GetAutostartWarmUpCurrent, new CommandInfo("gawuc?", "Get autostart warm up current.", true, true));

            cmdDict.Add(CommandId.GetDac, new CommandInfo("gdac?", "Get laser drive (DAC) value.", true, true));
            cmdDict.Add(CommandId.SetPhotoDiodeDarkVal, new CommandInfo("spddv", "Set photo diode dark value.", true, true));
            cmdDict.Add(CommandId.GetPhotoDiodeDarkVal, new CommandInfo("gpddv?", "Get photo diode dark value.", true, true));


            cmdDict.Add(CommandId.Disable5VDirectInputStart, new CommandInfo("d5vdis", "Disable 5V direct input start.", true, true));
            cmdDict.Add(CommandId.Enable5VDirectInputStart, new CommandInfo("e5vdis", "Enable 5V direct input start.", true, true));
            cmdDict.Add(CommandId.EnableDisableDirectInput, new CommandInfo("@cobasdr", "Enable/disable direct control.", false, false));
            cmdDict.Add(CommandId.GetDirectInputEnableState, new CommandInfo("gdies?", "Get direct input enable state.", true, true));
            cmdDict.Add(CommandId.GetDirectInputEnableState2, new CommandInfo("@cobasdr?", "Get direct control enable state.", true, true));

            cmdDict.Add(CommandId.ReadAllJSON, new CommandInfo("rajson?", "Read all JSON", true, true));
            cmdDict.Add(CommandId.ReadAllSetPointsJSON, new CommandInfo("raspjson?", "Read all setpoints JSON", true, true));

            cmdDict.Add(CommandId.GetRemoteOnDetect, new CommandInfo("grod?", "Get remote on detect.", true, true));

            cmdDict.Add(CommandId.ReadDCSEN, new CommandInfo(":dcsen?", "Read laser diode current.", true, true));
            cmdDict.Add(CommandId.ReadPWRMON, new CommandInfo(":pwrmon?", "Read laser output power.", true, true));
            cmdDict.Add(CommandId.ReadREMON, new CommandInfo(":remon?", "Read REMON.", true, true));
            cmdDict.Add(CommandId.WriteACLEV, new CommandInfo(":aclev", "Read aclev.", true, true));

            cmdDict.Add(CommandId.GetLaserModel, new CommandInfo("glm?", "Get laser model", false, false));
            cmdDict.Add(CommandId.SetLaserModel, new CommandInfo("slm", "Set laser model", true, true));
            cmdDict.Add(CommandId.EnterModMode, new CommandInfo("em", "Enter modulation mode.", false, false));
            cmdDict.Add(CommandId.SetModulationCurrent, new CommandInfo("smc", "Set a modulation current (mA).", false, false));
            cmdDict.Add(CommandId.GetModulationCurrent, new CommandInfo("gmc?", "Gets the modulation current (mA).", false, false));
            cmdDict.Add(CommandId.SetLowerThreasold, new CommandInfo("slth", "Set a lower threashold (mA).", false, false));
            cmdDict.Add(CommandId.GetLowerThreshold, new CommandInfo("glth?", "Gets the lower threashold (mA).", false, false));
            cmdDict.Add(CommandId.SetMaximumLowerThreshold, new CommandInfo("smlth", "Set a maximum lower threashold (mA).", false, false));
            cmdDict.Add(CommandId.GetMaximumLowerThreshold, new CommandInfo("gmlth?", "Gets the maximum lower threashold (mA).", false, false));
            cmdDict.Add(CommandId.SetAnalogModulationEnabledState, new CommandInfo("sames", "Set analog modulation to enable/disable", false, false));
            cmdDict.Add(CommandId.GetAnalogModulationEnabledState, new CommandInfo("games?", "Get analog modulation state (enabled/disabled)", false, false));
            cmdDict.Add(CommandId.SetDigitalModulationEnabledState, new CommandInfo("sdmes", "Set digilat modulation to enable/disable", false, false));
            cmdDict.Add(CommandId.GetDigitalModulationEnabledState, new CommandInfo("gdmes?", "Get digial modulation state (enabled/disabled)", false, false));
            cmdDict.Add(CommandId.SetLaserWaveLength, new CommandInfo("slw", "Set the wavelength of the laser.", true, true));
            cmdDict.Add(CommandId.GetLaserWaveLength, new CommandInfo("glw?", "Get the wavelength of the laser.", false, false));
            cmdDict.Add(CommandId.GetSwModulation, new CommandInfo("gswm?", "Get Internal Modulation state.", false, false,false));
            cmdDict.Add(CommandId.SetSwModulation, new CommandInfo("eswm", "Set Internal Modulation state.", false, false,false));
            cmdDict.Add(CommandId.GetSwModulationPeriod, new CommandInfo("gswmp?", "Get Internal Modulation period time (ms).", false, false, false));
            cmdDict.Add(CommandId.SetSwModulationPeriod, new CommandInfo("sswmp", "Set Internal Modulation period time (ms).", false, false, false));
            cmdDict.Add(CommandId.GetSwModulationOn, new CommandInfo("gswmo?", "Get Internal Modulation on time (ms).", false, false, false));
            cmdDict.Add(CommandId.SetSwModulationOn, new CommandInfo("sswmo", "Set Internal Modulation on time (ms).", false, false, false));
            cmdDict.Add(CommandId.GetSwModulationOnDelay, new CommandInfo("gswmod?", "Get Internal Modulation on time delay (ms).", false, false, false));
            cmdDict.Add(CommandId.SetSwModulationOnDelay, new CommandInfo("sswmod", "Set Internal Modulation on time delay (ms).", false, false, false));
            
            // Removing these inherited commands makes them unavailable through this unit's command
            // dictionary.
            cmdDict.Remove(CommandId.AreYouThere);
            cmdDict.Remove(CommandId.LaserDisable3);
            cmdDict.Remove(CommandId.GetKeySwitchState2);

            cmdDict.Remove(CommandId.GetErrorStatus);
            cmdDict.Remove(CommandId.GetOperatingMode);
            cmdDict.Remove(CommandId.GetOperatingFault);
            cmdDict.Remove(CommandId.ClearFault);

            // Unlike the removals around it, these two current commands stay available but are
            // flagged with SecretHelp.
            cmdDict[CommandId.SetLaserCurrent].SecretHelp = true;
            cmdDict[CommandId.GetLaserCurrent].SecretHelp = true;

            // More inherited commands are dropped, including the firmware version and date
            // queries.
            cmdDict.Remove(CommandId.SpecialCommand);
            cmdDict.Remove(CommandId.Abort);
            cmdDict.Remove(CommandId.Restart);
            cmdDict.Remove(CommandId.GetFirmwareVersion);
            cmdDict.Remove(CommandId.GetFirmwareDate);
            cmdDict.Remove(CommandId.GetFirmwareBuildDate);

            cmdDict.Remove(CommandId.SetIpLogCurrent);


        }

        /// <summary>
        /// Writes the current settings as a script of set commands, with '%' comment lines between
        /// sections. On success it returns true with an empty message. On any exception it returns
        /// false and passes the exception text back in message.
        /// </summary>
        public override bool SaveCommand(string commandFilePath, out string message)
        {

            try
            {
                // This StreamWriter constructor overwrites an existing file at the path.
                using (System.IO.StreamWriter sr = new System.IO.StreamWriter(commandFilePath))
                {
                    // GetTecs is called once, and each TEC loop below writes one line per array
                    // element, so the script has as many TEC lines as the array holds.
                    Tec[] tecs = GetTecs();
                    sr.WriteLine("%----------------------------------------------------------------");
                    sr.WriteLine("%");
                    sr.WriteLine("%  Laser Driver Settings");
                    sr.WriteLine("%");
                    // The header lines are formatted with the current culture; only the command
                    // lines use en-US, so that they use a dot as the decimal separator.
                    sr.WriteLine("%  Device Serial Number: {0}", SerialNumber);
                    sr.WriteLine("%");
                    sr.WriteLine("%  Date: {0}", DateTime.Now);
                    sr.WriteLine("%");
                    sr.WriteLine("%----------------------------------------------------------------");
                    sr.WriteLine();

                    sr.WriteLine("% Set max laser diode current.");
                    // These values are formatted with en-US, like the TEC values below, so a
                    // fractional value is written with a dot on a comma-decimal system too.
                    sr.WriteLine(string.Format(new CultureInfo("en-US"), "smlc {0}", MaxLaserCurrent));
                    sr.WriteLine();

                    sr.WriteLine("% Laser PID settings.");
                    // The proportional and integral gains share one line, in that order, after the
                    // slpid command.
                    sr.WriteLine(string.Format(new CultureInfo("en-US"), "slpid {0} {1}", LdKp, LdKi));
                    sr.WriteLine();

                    sr.WriteLine("% Maximum laser power (mW).");
                    sr.WriteLine(string.Format(new CultureInfo("en-US"), "smlp {0}", MaxLaserPower));
                    sr.WriteLine();

                    sr.WriteLine("% Laser Current Set Point (mA).");
                    sr.WriteLine(string.Format(new CultureInfo("en-US"), "slc {0}", LaserCurrentSetPoint));
                    sr.WriteLine();

                    sr.WriteLine("% Laser Power Set Point (mW).");
                    sr.WriteLine(string.Format(new CultureInfo("en-US"), "slp {0}", LaserPowerSetPoint));
                    sr.WriteLine();

                    sr.WriteLine("% Laser Autostart Warm Up Current Set Point (mA).");
                    sr.WriteLine(string.Format(new CultureInfo("en-US"), "sawuc {0}", WarmUpCurrent));
                    sr.WriteLine();

                    sr.WriteLine("% Laser Warm Up Delay setting (s).");
                    sr.WriteLine(string.Format(new CultureInfo("en-US"), "swud {0}", WarmUpTime));
                    sr.WriteLine();

                    sr.WriteLine("% TEC delta setting (C).");
                    // stdt takes a single delta shared by all TECs, not one value per TEC.
                    sr.WriteLine("stdt {0}", TecsDeltaTemperature.ToString(new CultureInfo("en-US")));
                    sr.WriteLine();

                    sr.WriteLine("% TEC PID Settings.");
                    for (int i = 0; i < tecs.Length; ++i)
                    {
                        // TEC numbers in command names start at 1, so index 0 writes "spidtec1 Kp
                        // Ki Kd".
                        sr.WriteLine("spidtec{0} {1} {2} {3}", i + 1, tecs[i].Kp.ToString(new CultureInfo("en-US")),
                            tecs[i].Ki.ToString(new CultureInfo("en-US")), tecs[i].Kd.ToString(new CultureInfo("en-US")));
                    }
                    sr.WriteLine();

                    sr.WriteLine("% TEC Temperature Set Points (C).");
                    for (int i = 0; i < tecs.Length; ++i)
                    {
                        // The TEC number is part of the command name, so with index 1 and SetPoint
                        // 25.5 the line is "stec2t 25.5".
                        sr.WriteLine(string.Format(new CultureInfo("en-US"), "stec" + (i + 1).ToString() + "t {0}", tecs[i].SetPoint));
                    }
                    sr.WriteLine();

                    sr.WriteLine("% TEC Max Drive (%).");
                    for (int i = 0; i < tecs.Length; ++i)
                    {
                        // The TEC number sits inside the name, so index 0 with MaxDrive 80 gives
                        // "st1md 80".
                        sr.WriteLine(string.Format(new CultureInfo("en-US"), "st" + (i + 1).ToString() + "md {0}", tecs[i].MaxDrive));
                    }
                    sr.WriteLine();

                    sr.WriteLine("% TEC Enabled States.");
                    for (int i = 0; i < tecs.Length; ++i)
                    {
                        // The letter is prefixed to the name: an enabled first TEC writes "etec1",
                        // a disabled one "dtec1".
                        sr.WriteLine("{0}tec" + (i + 1).ToString(), (tecs[i].Enabled == true) ? "e" : "d");
                    }
                    sr.WriteLine();

                    sr.WriteLine("% CDRH (Key Switch) Enabled State (dks = disabled, eks = enabled).");
                    // The Cdrh flag is saved through the key-switch commands eks and dks.
                    sr.WriteLine(Cdrh == true ? "eks" : "dks");
                    sr.WriteLine();

                    sr.WriteLine("% Autostart Enabled State (da = disabled, ea = enabled).");
                    sr.WriteLine(AutoStart == true ? "ea" : "da");
                    sr.WriteLine();
                    sr.Close();
                }

            }
            catch (System.Exception exception)
            {
                // The file may be partly written when this path is taken; only the message reports
                // the failure.
                message = exception.Message;
                return false;
            }
            // The message is set on both paths because it is an out parameter.
            message = string.Empty;
            return true;
        }
    }


}
