/*
 * Drives one laser channel of a multiline unit over a serial command protocol. The constructor
 * fixes the current and power limits and tags every command name with the channel index.
 * BuildDictionary shapes the command table, and the parse methods turn space-separated device
 * replies into state properties. When the serial queue is empty, the communication timer queues
 * modulated-power and calibration-current queries before the base polling runs. TEC calls are
 * mapped onto unnumbered TEC commands, and SaveCommand writes the current settings out as a
 * command file with percent-sign comment lines.
 */
using System;
using System.Collections.Generic;

namespace belvoRix.Logic.Lasers
{
    public class MultilineMLD : Laser
    {
        /// <summary>
        /// The parent laser is kept in parent, and index becomes both Id and a prefix on every
        /// command name.
        /// </summary>
        public MultilineMLD(Laser p, int index)
            : base(new LaserType(LaserPlatform.Multiline, LaserHead.MLD), 4)
        {
            Id = index;

            MaxLaserPower = 500.0f;
            MaxLaserCalibrationPower = 500.0f;

            parent = p;

            MinLaserCurrent = 0.2f;
            MaxLaserCurrent = 500.0f;

            IsMilliAmpere = true;

            // This copies MaxLaserCurrent after it has been set, so LaserModMlth starts at 500;
            // swapping the two assignments would copy whatever value MaxLaserCurrent held before.
            LaserModMlth = MaxLaserCurrent;

            // This runs after the base constructor, so every entry already in cmdDict gets the
            // index prepended to its name, changing the CommandInfo objects in place; with index
            // 2, sla becomes 2sla and gla? becomes 2gla?.
            foreach (KeyValuePair<CommandId, CommandInfo> p2 in cmdDict)
            {
                p2.Value.Name = index.ToString() + p2.Value.Name;
            }
        }

        protected override void ParseReadAllResponse(string resp)
        {
            // Splitting on single spaces means a doubled space produces an empty field and changes
            // the field count.
            string[] res = resp.Split(' ');
            // A reply without exactly six fields is ignored and no property changes. For 120.5
            // 80.0 1 2 0 3, the current and power strings go to their parsers, Shining becomes
            // true, mode 2 selects modulation, LaserFault becomes 0 and ModulationSettings becomes
            // 3.
            if (res.Length == 6)
            {
                ParseReadLaserCurrentResponse(res[(int)ReadAllOffset.LASER_CURRENT]);
                ParseReadLaserPowerResponse(res[(int)ReadAllOffset.LASER_POWER]);

                int shining;
                // Each integer field is applied only when it parses, so a garbled field keeps its
                // previous value while the other fields still update; only a value of exactly 1
                // counts as shining.
                if (int.TryParse(res[(int)ReadAllOffset.LASER_ENABLED], out shining))
                    Shining = shining == 1;

                ParseGetOperationModeResonse(res[(int)ReadAllOffset.LASER_OP_MODE]);

                int fault = 0;
                if (int.TryParse(res[(int)ReadAllOffset.LASER_FAULT], out fault))
                    LaserFault = fault;

                int settings;
                if (int.TryParse(res[(int)ReadAllOffset.MOD_SETTINGS], out settings))
                    ModulationSettings = settings;
            }
        }

        protected override void ParseReadAllSetPointsResponse(string resp)
        {
            string[] res = resp.Split(' ');
            // Only a three-field reply is used: flags first, then the current set point, then the
            // power set point.
            if (res.Length == 3)
            {
                int flags;
                // The TryParse result is not checked, so a non-numeric flags field yields 0 and
                // clears both AutoStart and Cdrh.
                int.TryParse(res[(int)ReadAllSetPointsOffset.FLAGS], out flags);

                // Bit 0x02 drives AutoStart and bit 0x04 drives Cdrh; flags 6 sets both, while
                // flags 2 sets only AutoStart. Other bits are not read here.
                AutoStart = (flags & 0x02) != 0;
                Cdrh = (flags & 0x04) != 0;

                ParseGetLaserCurrentResponse(res[(int)ReadAllSetPointsOffset.LASER_CURRENT_SETPOINT]);
                ParseGetLaserPowerResponse(res[(int)ReadAllSetPointsOffset.LASER_POWER_SETPOINT]);
            }
        }

        /// <summary>
        /// Parses the operating mode response (cp, cc, or mod).
        /// </summary>
        /// <param name="resp">The response (0 = CC, 1 = CP, 2 = MOD).</param>
        public override void ParseGetOperationModeResonse(string resp)
        {
            int mode;
            // A failed parse leaves mode at 0 and so selects constant current. Each of 0, 1 and 2
            // sets exactly one of the three flags true and the other two false, and any other
            // number leaves all three as they were.
            int.TryParse(resp, out mode);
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
            // Returns at once if the timer has been stopped, so nothing is queued after that.
            if (!timerComm.Enabled) return;
            // Nothing is sent while earlier commands are still queued, which keeps the queue from
            // growing when the device answers more slowly than the timer ticks.
            if (serialHandler.QueueSize == 0)
            {
                // The two extra queries are queued only while GetValues is true, and always before
                // the base tick adds its own work.
                if (GetValues)
                {
                    SendCommand(CommandId.GetLaserModPower, "");
                    SendCommand(CommandId.GetCalibrateLdCurr, "");
                }

                base.timerComm_Tick(sender, e);
            }
        }

        /// <summary>
        /// These are the field positions in the read-all reply, numbered from 0 in declaration
        /// order; reordering the members changes which field each parser receives.
        /// </summary>
        private enum ReadAllOffset
        {
            LASER_CURRENT = 0,
            LASER_POWER,
            LASER_ENABLED,
            LASER_OP_MODE,
            LASER_FAULT,
            MOD_SETTINGS
        }

        /// <summary>
        /// These are the field positions in the set-point reply, also counted from 0 in declaration
        /// order.
        /// </summary>
        private enum ReadAllSetPointsOffset
        {
            FLAGS = 0,
            LASER_CURRENT_SETPOINT,
            LASER_POWER_SETPOINT
        }

        protected override void BuildDictionary()
        {
            // The base table is built first, so the additions below sit beside its entries and the
            // removals and edits further down act on them.
            base.BuildDictionary();

            cmdDict.Add(CommandId.SetLaserActive, new CommandInfo("sla", "Set Laser Active, [1 Active, 0 Inactive]", false, false));
            cmdDict.Add(CommandId.GetLaserActive, new CommandInfo("gla?", "Get Laser Active, [1 Active, 0 Inactive]", false, false));
            cmdDict.Add(CommandId.EnterModMode, new CommandInfo("em", "Enter modulation mode.", false, false));
            cmdDict.Add(CommandId.GetLaserModPower, new CommandInfo("glmp?", "Get laser modulated power (mW).", false, true));

			cmdDict.Add(CommandId.SetDigitalModulationEnabledState, new CommandInfo("sdmes", "Set digital modulation enabled state.", false,false));
			cmdDict.Add(CommandId.GetDigitalModulationEnabledState, new CommandInfo("gdmes?", "Get digital modulation enabled state.", false, false));
            cmdDict.Add(CommandId.SetAnalogModulationEnabledState, new CommandInfo("sames", "Set analog modulation enabled state.", false, false));
            cmdDict.Add(CommandId.GetAnalogModulationEnabledState, new CommandInfo("games?", "Get analog modulation enabled state.", false, false));


            // Setup configurable responses
            cmdDict.Add(CommandId.GetRemoteOnDetect, new CommandInfo("grod?", "Get remote on detect.", true, true));
            cmdDict.Add(CommandId.SetAcLevAmod1, new CommandInfo("sala", "Set ACLEV for analog modulation.", true, true));
            cmdDict.Add(CommandId.GetAcLevAmod1, new CommandInfo("gala?", "Get ACLEV for analog modulation.", true, true));
            cmdDict.Add(CommandId.GetDac, new CommandInfo("gdac?", "Get laser drive (DAC) value.", true, true));
            cmdDict.Add(CommandId.SetPhotoDiodeDarkVal, new CommandInfo("spddv", "Set photo diode dark value.", true, true));
            cmdDict.Add(CommandId.GetPhotoDiodeDarkVal, new CommandInfo("gpddv?", "Get photo diode dark value.", true, true));
            cmdDict.Add(CommandId.ReadDCSEN, new CommandInfo(":dcsen?", "Read DCSEN.", true, true));
            cmdDict.Add(CommandId.ReadPWRMON, new CommandInfo(":pwrmon?", "Read PWRMON.", true, true));
            cmdDict.Add(CommandId.ReadREMON, new CommandInfo(":remon?", "Read REMON.", true, true));
            cmdDict.Add(CommandId.WriteACLEV, new CommandInfo(":aclev", "Set ACLEV.", true, true));
            // Two constant-power commands are registered: ecp under EnterCpMode and cp under
            // EnterCpMode2, both with a fifth argument of true.
            cmdDict.Add(CommandId.EnterCpMode, new CommandInfo("ecp", "Enter constant power mode.", true, true, true));
            cmdDict.Add(CommandId.EnterCpMode2, new CommandInfo("cp", "Enter constant power mode.", false, false, true));
            cmdDict.Add(CommandId.GetLaserModel, new CommandInfo("glm?", "Get laser model", false, true));
            cmdDict.Add(CommandId.SetLaserModel, new CommandInfo("slm", "Set laser model", true, true));
            cmdDict.Add(CommandId.CalibrateHighPower, new CommandInfo("chp", "Calibrate high power", true, true));
            cmdDict.Add(CommandId.CalibrateLowPower, new CommandInfo("clp", "Calibrate low power", true, true));
            cmdDict.Add(CommandId.SetLaserWaveLength, new CommandInfo("slw", "Set the wavelength of the laser.", true, true));
            cmdDict.Add(CommandId.GetLaserWaveLength, new CommandInfo("glw?", "Get the wavelength of the laser.", false, false));


            cmdDict.Add(CommandId.SetModulationCurrent, new CommandInfo("smc", "Set a modulation current (mA).", false, false));
            cmdDict.Add(CommandId.GetModulationCurrent, new CommandInfo("gmc?", "Gets the modulation current (mA).", false, false));
            cmdDict.Add(CommandId.SetLowerThreasold, new CommandInfo("slth", "Set a lower threashold (mA).", false, false));
            cmdDict.Add(CommandId.GetLowerThreshold, new CommandInfo("glth?", "Gets the lower threashold (mA).", false, false));

            cmdDict.Add(CommandId.GetSwModulation, new CommandInfo("gswm?", "Get Internal Modulation state.", false, false, false));
            cmdDict.Add(CommandId.SetSwModulation, new CommandInfo("eswm", "Set Internal Modulation state.", false, false, false));
            cmdDict.Add(CommandId.GetSwModulationPeriod, new CommandInfo("gswmp?", "Get Internal Modulation period time (ms).", false, false, false));
            cmdDict.Add(CommandId.SetSwModulationPeriod, new CommandInfo("sswmp", "Set Internal Modulation period time (ms).", false, false, false));
            cmdDict.Add(CommandId.GetSwModulationOn, new CommandInfo("gswmo?", "Get Internal Modulation on time (ms).", false, false, false));
            cmdDict.Add(CommandId.SetSwModulationOn, new CommandInfo("sswmo", "Set Internal Modulation on time (ms).", false, false, false));
            cmdDict.Add(CommandId.GetSwModulationOnDelay, new CommandInfo("gswmod?", "Get Internal Modulation on time delay (ms).", false, false, false));
            cmdDict.Add(CommandId.SetSwModulationOnDelay, new CommandInfo("sswmod", "Set Internal Modulation on time delay (ms).", false, false, false));


            // Commands that the base table provides but this channel does not expose are removed,
            // so lookups by these ids find no entry afterwards.
            cmdDict.Remove(CommandId.AreYouThere);
            cmdDict.Remove(CommandId.LaserDisable3);
            cmdDict.Remove(CommandId.GetKeySwitchState2);
            cmdDict.Remove(CommandId.GetErrorStatus);
            cmdDict.Remove(CommandId.GetOperatingMode);
            cmdDict.Remove(CommandId.GetOperatingFault);
            cmdDict.Remove(CommandId.ClearFault);
            cmdDict.Remove(CommandId.Abort);
            cmdDict.Remove(CommandId.Restart);
            // SecretHelp is set true on both current commands here, but the edits further down set
            // it back to false for SetLaserCurrent only.
            cmdDict[CommandId.SetLaserCurrent].SecretHelp = true;
            cmdDict[CommandId.GetLaserCurrent].SecretHelp = true;
            cmdDict.Remove(CommandId.SpecialCommand);
            cmdDict.Remove(CommandId.SetCalPointWattVolt);
            cmdDict.Remove(CommandId.GetCalPointWattVolt);
            cmdDict.Remove(CommandId.CalibrateWattsPerVolt);
            cmdDict.Remove(CommandId.SetCalPointAmpsVolt);
            cmdDict.Remove(CommandId.GetCalPointAmpsVolt);
            cmdDict.Remove(CommandId.CalibrateAmpsPerVolt);
            cmdDict.Remove(CommandId.GetFirmwareVersion);
            cmdDict.Remove(CommandId.GetFirmwareDate);
            cmdDict.Remove(CommandId.GetFirmwareBuildDate);

            // These edits run after the removals, so SetLaserCurrent ends with SecretHelp false
            // while GetLaserCurrent keeps true. EnterCpMode here is the ecp entry added above, and
            // EnterCcMode comes from the base table.
            cmdDict[CommandId.SetLaserCurrent].Info = "Set laser current (mA).";
            cmdDict[CommandId.SetLaserCurrent].NeedsAuth = false;
            cmdDict[CommandId.SetLaserCurrent].SecretHelp = false;
            cmdDict[CommandId.SetLaserPower].Info = "Set laser power (mW).";
            cmdDict[CommandId.SetLaserPower].NeedsAuth = false;
            cmdDict[CommandId.SetLaserPower].SecretHelp = false;
            cmdDict[CommandId.GetLaserPower].Info = "Get laser power (mW).";
            cmdDict[CommandId.GetLaserPower].NeedsAuth = false;
            cmdDict[CommandId.GetLaserPower].SecretHelp = false;
            cmdDict[CommandId.EnterCpMode].NeedsAuth = false;
            cmdDict[CommandId.EnterCpMode].SecretHelp = false;
            cmdDict[CommandId.EnterCcMode].NeedsAuth = false;
            cmdDict[CommandId.EnterCcMode].SecretHelp = false;
            cmdDict.Remove(CommandId.SetIpLogCurrent);

        }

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
        /// The Tec1 methods send the unnumbered TEC commands, so TEC 1 is the TEC this class
        /// addresses through its own commands.
        /// </summary>
        public override void EnableTec1()
        {
            SendCommand(CommandId.EnableTec, "");
        }

        public override void DisableTec1()
        {
            SendCommand(CommandId.DisableTec, "");
        }

        public override void GetTec1EnabledState()
        {
            SendCommand(CommandId.GetTecEnabledState, "");
        }

        public override void RunTec1()
        {
            SendCommand(CommandId.RunTec, "");
        }

        public override void StopTec1()
        {
            SendCommand(CommandId.StopTec, "");
        }

        public override void SetTecTemperatureSetpoint(int tecNumber, string temp)
        {
            // TEC 1 uses this channel's own command, with temp passed through unchanged as the
            // argument; any other number is left to the base implementation.
            if (tecNumber == 1)
            {
                SendCommand(CommandId.SetTecTemperature, temp);
            }
            else
            {
                base.SetTecTemperatureSetpoint(tecNumber, temp);
            }
        }
    
        public override void GetTecTemperatureSetpoint(int tecNumber)
	    {
            // This follows the same split as the setter: TEC 1 is queried directly, and other
            // numbers go to the base.
            if (tecNumber == 1)
            {
                SendCommand(CommandId.GetTecTemperature, "");
            }
            else
            {
                base.GetTecTemperatureSetpoint(tecNumber);
            }
        }

        public override bool SetPidForTec(int tec, string pid)
        {
            // The PID methods accept only TEC 0, whereas the set-point methods use 1. Any other
            // number sends nothing and returns false, so callers can tell the request was refused.
            if (tec == 0)
            {
                SendCommand(CommandId.SetPidForTec, pid);
            }
            else
            {
                return false;
            }
            return true;
        }

        public override bool GetPidForTec(int tec)
        {
            if (tec == 0)
            {
                SendCommand(CommandId.GetPidForTec, "");
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes a command file of percent-sign comment lines followed by commands, and the
        /// StreamWriter replaces any file already at the path. Any exception, including one from
        /// opening the file or from an empty TEC array, is caught; its text is returned in message
        /// and the method returns false. Success returns true with an empty message.
        /// </summary>
        public override bool SaveCommand(string commandFilePath, out string message)
        {
            try
            {
                using (System.IO.StreamWriter file = new System.IO.StreamWriter(commandFilePath))
                {
                    // Only the first TEC is written, so GetTecs must return at least one entry, or
                    // the indexing throws and the save fails.
                    Tec[] l_tecs = GetTecs();

                    file.WriteLine("%----------------------------------------------------------------");
                    file.WriteLine("%");
                    file.WriteLine("%  Laser Driver Settings");
                    file.WriteLine("%");
                    file.WriteLine("%  Device Serial Number: {0}", SerialNumber);
                    file.WriteLine("%");
                    // The date goes through the writer's own culture formatting, not a fixed
                    // culture.
                    file.WriteLine("%  Date: {0}", DateTime.Now);
                    file.WriteLine("%");
                    file.WriteLine("%----------------------------------------------------------------");
                    file.WriteLine();
                    file.WriteLine("% Set max laser diode current.");
                    // These values are formatted with the invariant culture, so 0.5 is written
                    // rather than 0,5 whatever the current culture is.
                    file.WriteLine(String.Format(System.Globalization.CultureInfo.InvariantCulture, "smlc {0}", MaxLaserCurrent));
                    file.WriteLine();
                    file.WriteLine("% Laser PID settings.");
                    file.WriteLine(String.Format(System.Globalization.CultureInfo.InvariantCulture, "slpid {0} {1}", LdKp, LdKi));
                    file.WriteLine();
                    file.WriteLine("% Maximum laser power (mW).");
                    file.WriteLine(String.Format(System.Globalization.CultureInfo.InvariantCulture, "smlp {0}", MaxLaserPower));
                    file.WriteLine();
                    file.WriteLine("% Laser Current Set Point (mA).");
                    file.WriteLine(String.Format(System.Globalization.CultureInfo.InvariantCulture, "slc {0}", LaserCurrentSetPoint));
                    file.WriteLine();
                    file.WriteLine("% Laser Power Set Point (mW).");
                    file.WriteLine(String.Format(System.Globalization.CultureInfo.InvariantCulture, "slp {0}", LaserPowerSetPoint));
                    file.WriteLine();
                    file.WriteLine("% TEC delta setting (C).");
                    // The TEC values use the en-US culture, which also writes a dot as the decimal
                    // separator.
                    file.WriteLine("stdt {0}", TecsDeltaTemperature.ToString(new System.Globalization.CultureInfo("en-US")));
                    file.WriteLine();
                    file.WriteLine("% TEC PID Settings.");
                    file.WriteLine("spidtec {0} {1} {2}", l_tecs[0].Kp.ToString(new System.Globalization.CultureInfo("en-US")), l_tecs[0].Ki.ToString(new System.Globalization.CultureInfo("en-US")), l_tecs[0].Kd.ToString(new System.Globalization.CultureInfo("en-US")));
                    file.WriteLine();
                    file.WriteLine("% TEC Temperature Set Point (C).");
                    file.WriteLine(string.Format(new System.Globalization.CultureInfo("en-US"), "stect {0}", l_tecs[0].SetPoint));
                    file.WriteLine();
                    file.WriteLine("% TEC Max Drive (%).");
                    file.WriteLine(string.Format(new System.Globalization.CultureInfo("en-US"), "stmd {0}", l_tecs[0].MaxDrive));
                    file.WriteLine();
                    file.WriteLine("% TEC Enabled States.");
                    // Writes etec or dtec, depending on the first TEC's enabled state.
                    file.WriteLine("{0}tec", l_tecs[0].Enabled ? "e" : "d");
                    file.WriteLine();
                    file.WriteLine("% CDRH (Key Switch) Enabled State (dks = disabled, eks = enabled).");
                    file.WriteLine(Cdrh ? "eks" : "dks");
                    file.WriteLine();
                    file.WriteLine("% Autostart Enabled State (da = disabled, ea = enabled).");
                    file.WriteLine(AutoStart ? "ea" : "da");
                    file.WriteLine();
                    file.Close();
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return false;
            }
            message = String.Empty;
            return true;
        }
    }
}
