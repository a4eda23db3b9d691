/*
 * Sends serial commands to a laser controller, turns its space-separated status and set-point
 * replies into properties, and writes its settings out as a command file that can be replayed. The
 * constructor fixes the current and power limits and maps the device's autostart codes onto common
 * stereotypes. The two bulk parsers split a reply by position and pass each field to a per-field
 * parser, with every TEC field going to index 0. The poll tick queues five extra queries ahead of
 * the base polling, and only while the serial queue is empty. BuildDictionary runs the base
 * version first because it then edits entries it does not add itself, and the mnemonics it
 * registers are the same ones SaveCommand writes.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace belvoRix.Logic.Lasers
{
    public class Gen6Laser : Laser
    {
        /// <summary>
        /// The second base argument is fixed at 1 for every instance of this class, whatever
        /// laserType is passed.
        /// </summary>
        public Gen6Laser(LaserType laserType)
            : base(laserType, 1)
        {
            // Both power limits are 500; SaveCommand writes MaxLaserPower out as the smlp value,
            // labelled in mW.
            MaxLaserPower = 500;
            MaxLaserCalibrationPower = 500;

            // The current range is 0 to 500, and SaveCommand writes MaxLaserCurrent as the smlc
            // line.
            MinLaserCurrent = 0;
            MaxLaserCurrent = 500;

            // Current values are handled in milliamperes, which matches the "(mA)" text given to
            // SetLaserCurrent in BuildDictionary.
            IsMilliAmpere = true;

            // Device codes 2, 3 and 4 all map to completed, which is the same range
            // ParseReadAllResponse treats as shining. Code 5 maps to fault and code 6 to aborted.
            MapAutostartStateToStereotype(0, AutostartStateStereotype.off);
            MapAutostartStateToStereotype(1, AutostartStateStereotype.wait_key);
            MapAutostartStateToStereotype(2, AutostartStateStereotype.completed);
            MapAutostartStateToStereotype(3, AutostartStateStereotype.completed);
            MapAutostartStateToStereotype(4, AutostartStateStereotype.completed);
            MapAutostartStateToStereotype(5, AutostartStateStereotype.fault);
            MapAutostartStateToStereotype(6, AutostartStateStereotype.aborted);
        }

        /// <summary>
        /// Gives the position of each field in the read-all reply, so field 6 of the split reply is
        /// the autostart code.
        /// </summary>
        private enum ReadAllOffset
        {
            BASEPLATE_TEMP = 0,
            BOARD_TEMP = 1,
            TEC_TEMP = 2,
            TEC_DRIVE = 3,
            LASER_CURRENT = 4,
            LASER_POWER = 5,
            AUTOSTART_MODE = 6,
            LASER_OP_MODE = 7,
            TEC_FAULT = 8,
            LASER_FAULT = 9,
            TEC_RUNNING = 10,
            MOD_SETTINGS = 11,
        }

        /// <summary>
        /// Gives the positions in the set-point reply. TEC_PID marks the first of three PID fields,
        /// so the next entry jumps from 2 to 5.
        /// </summary>
        private enum ReadAllSetPointsOffset
        {
            TEC_TEMP_SETPOINT = 0,
            FLAGS = 1,
            TEC_PID = 2,
            LASER_CURRENT_SETPOINT = 5,
            LASER_POWER_SETPOINT = 6,
            TEC_DELTA = 7,
        }

        protected override void ParseReadAllResponse(string resp)
        {
            // Split on a single space keeps empty entries, so a trailing space adds a thirteenth
            // field and the length check then drops the reply.
            string[] val = resp.Split(' ');

            // The read-all reply must have exactly twelve space-separated fields, one per
            // ReadAllOffset entry; any other count, including an empty reply or doubled spaces,
            // drops the whole reply and leaves every value unchanged.
            if (val.Length == 12)
            {
                // The two board temperatures are written straight into backing fields through out,
                // so no property setter runs for them.
                ParseFloatResponse(val[(int)(ReadAllOffset.BASEPLATE_TEMP)], out basePlateTemp, 0f);

                ParseFloatResponse(val[(int)(ReadAllOffset.BOARD_TEMP)], out boardTemp, 0f);

                // The trailing 0 selects the first TEC, the same one whose Fault is set from field
                // 8 below.
                ParseReadTempResponse(val[(int)(ReadAllOffset.TEC_TEMP)], 0);
                ParseReadDriveResponse(val[(int)(ReadAllOffset.TEC_DRIVE)], 0);

                ParseReadLaserCurrentResponse(val[(int)(ReadAllOffset.LASER_CURRENT)]);
                ParseReadLaserPowerResponse(val[(int)(ReadAllOffset.LASER_POWER)]);

                int modeId;

                // AutostartStateId changes only on a successful parse. For example "3" stores 3,
                // which the constructor mapped to completed.
                if (int.TryParse(val[(int)(ReadAllOffset.AUTOSTART_MODE)], out modeId))
                {
                    AutostartStateId = modeId;
                }

                // modeId stays at whatever TryParse left it when the field is not an integer,
                // which is 0, so an unreadable autostart field reads as not shining while
                // AutostartStateId keeps its previous value.
                if (modeId >= 2 && modeId <= 4)
                {
                    Shining = true;
                }
                else
                {
                    // Codes 0, 1, 5 and 6 and any other value end up here. For example a reply
                    // field of "5" (fault) clears Shining.
                    Shining = false;
                }

                // Field 7 goes through the same mode parser that is public below, so the three
                // mode flags are updated in the same way on both paths.
                ParseGetOperationModeResonse(val[(int)(ReadAllOffset.LASER_OP_MODE)]);

                // The local fault is reused for both fault fields. The TEC code is consumed inside
                // the lock before the laser code overwrites it.
                int fault = 0;

                // The TEC fault is written under valueLock, while the set-point parser guards tecs
                // with tecs.SyncRoot; the two paths use different locks.
                lock (valueLock)
                {
                    // A non-integer TEC fault field leaves tecs[0].Fault as it was.
                    if (int.TryParse(val[(int)(ReadAllOffset.TEC_FAULT)], out fault))
                    {
                        tecs[0].Fault = TecFaultFromCode(fault);
                    }
                }

                // The laser fault is stored as the raw integer, with no conversion such as the TEC
                // fault gets.
                if (int.TryParse(val[(int)(ReadAllOffset.LASER_FAULT)], out fault))
                {
                    LaserFault = fault;
                }

                ParseReadTecRunningResponse(val[(int)(ReadAllOffset.TEC_RUNNING)], 0);

                int mod = 0;

                // ModulationSettings also keeps the raw integer, and a non-integer field leaves
                // the old value.
                if (int.TryParse(val[(int)(ReadAllOffset.MOD_SETTINGS)], out mod))
                {
                    ModulationSettings = mod;
                }
            }
        }

        protected override void ParseReadAllSetPointsResponse(string resp)
        {
            // The same single-space split rules apply here, so any stray space changes the count
            // away from eight and the reply is ignored.
            string[] val = resp.Split(' ');

            // Indices 3 and 4 are never read directly here: the PID parser is handed the whole
            // array starting at TEC_PID, so it takes the three fields 2, 3 and 4, which is why the
            // reply is eight fields long.
            if (val.Length == 8)
            {
                // The TEC temperature set-point is parsed for TEC 0, and SaveCommand writes it
                // later as the stect line.
                ParseGetTempResponse(val[(int)(ReadAllSetPointsOffset.TEC_TEMP_SETPOINT)], 0);

                int flags;

                // The result of TryParse is ignored, so an unparsable flags field becomes 0 and
                // clears TEC enable, autostart and CDRH.
                int.TryParse(val[(int)(ReadAllSetPointsOffset.FLAGS)], out flags);

                // Only the TEC enable bit is written under the tecs lock. AutoStart and Cdrh below
                // are set without it.
                lock (tecs.SyncRoot)
                {
                    // Flag bits: 1 is TEC enabled, 2 is autostart, 4 is CDRH. For example flags 5
                    // gives TEC enabled, autostart off and CDRH on.
                    tecs[0].Enabled = ((flags & (1)) != 0);
                }

                AutoStart = ((flags & (2)) != 0);

                Cdrh = ((flags & (4)) != 0);

                // The parser receives the whole array and start index 2, plus TEC index 0, so it
                // reads the Kp, Ki and Kd fields in place.
                ParseGetPidResponse(val, (int)(ReadAllSetPointsOffset.TEC_PID), 0);

                // These are the Get parsers for set-points, separate from the Read parsers that
                // ParseReadAllResponse uses for measured current and power.
                ParseGetLaserCurrentResponse(val[(int)(ReadAllSetPointsOffset.LASER_CURRENT_SETPOINT)]);

                ParseGetLaserPowerResponse(val[(int)(ReadAllSetPointsOffset.LASER_POWER_SETPOINT)]);

                // The delta is a single value with no TEC index, and SaveCommand writes it as
                // TecsDeltaTemperature on the stdt line.
                ParseGetDeltaTempResponse(val[(int)(ReadAllSetPointsOffset.TEC_DELTA)]);
            }
        }

        public override void ParseGetOperationModeResonse(string resp)
        {
            int mode;

            // The TryParse result is not checked, so mode is 0 whenever the text is not an
            // integer.
            int.TryParse(resp, out mode);

            // Mode 0 is constant current, 1 constant power, 2 modulation. Any other value,
            // including an unparsable reply that TryParse turns into 0, leaves the flags as they
            // were, except that unparsable text selects constant current.
            if (mode == 0)
            {
                // Each recognised mode sets exactly one of the three flags. For example "1" leaves
                // only ConstantPower set.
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
            // A tick can still arrive after the timer was stopped, so the handler checks Enabled
            // again before it sends anything.
            if (!timerComm.Enabled)
            {
                return;
            }

            // Polling only starts when the serial queue is empty, so a slow device does not let
            // requests pile up; the extra queries are queued ahead of the base polling.
            if (serialHandler.QueueSize == 0)
            {
                // The extra queries are sent only while GetValues is set. The base tick runs
                // either way once the queue is empty.
                if (GetValues)
                {
                    // These five queries go out in this order before the base polling. Four of
                    // their ids are registered in BuildDictionary below.
                    SendCommand(CommandId.GetTecMaxDrive, "");
                    SendCommand(CommandId.GetLaserModel, "");
                    SendCommand(CommandId.GetAnalogLowImpedanceState, "");
                    SendCommand(CommandId.GetLaserModPower, "");
                    SendCommand(CommandId.GetCalibrateLdCurr, "");
                }

                base.timerComm_Tick(sender, e);
            }
        }

        /// <summary>
        /// The base command set is built first, then this laser adds its own commands and changes
        /// some existing entries. Add throws if an id is already present, so none of these ids may
        /// also be added by the base.
        /// </summary>
        protected override void BuildDictionary()
        {
            // The edits further down index SetLaserCurrent, GetSerialNumber and other ids that
            // this method never adds, so they rely on the base having added them first.
            base.BuildDictionary();

            // Additional commands for laser not available for other lasers.
            cmdDict.Add(CommandId.GetPidForTec, new CommandInfo("gpidtec?", "Get PID parameters for TEC.", true, true));
            // The TEC commands use the "tec" mnemonics that SaveCommand writes, such as spidtec,
            // stect, etec and dtec, so a saved file replays through these entries.
            cmdDict.Add(CommandId.SetPidForTec, new CommandInfo("spidtec", "Set PID parameters for TEC.", true, true));
            cmdDict.Add(CommandId.SetTecTemperature, new CommandInfo("stect", "Set TEC temperature.", true, true, true));
            cmdDict.Add(CommandId.GetTecTemperature, new CommandInfo("gtect?", "Get TEC temperature.", true, true));
            cmdDict.Add(CommandId.ReadTecTemperature, new CommandInfo("rtect?", "Read TEC temperature.", true, true));
            cmdDict.Add(CommandId.DisableTec, new CommandInfo("dtec", "Disable TEC.", true, true, true));
            cmdDict.Add(CommandId.EnableTec, new CommandInfo("etec", "Enable TEC.", true, true, true));
            cmdDict.Add(CommandId.GetTecEnabledState, new CommandInfo("gteces?", "Get TEC enable state.", true, true));
            cmdDict.Add(CommandId.RunTec, new CommandInfo("rtec", "Run TEC.", true, true, true));
            cmdDict.Add(CommandId.StopTec, new CommandInfo("stec", "Stop TEC.", true, true, true));
            cmdDict.Add(CommandId.GetTecRunState, new CommandInfo("gtecrs?", "Get TEC run state.", true, true));
            cmdDict.Add(CommandId.ReadTecDrive, new CommandInfo("rtecdrv?", "Read TEC drive %.", true, true));
            // GetTecMaxDrive is queried on every polling tick while GetValues is set, and stmd is
            // the line SaveCommand writes for max drive.
            cmdDict.Add(CommandId.GetTecMaxDrive, new CommandInfo("gtmd?", "Get TEC max drive.", true, true));
            cmdDict.Add(CommandId.SetTecMaxDrive, new CommandInfo("stmd", "Set TEC max drive.", true, true, true));
            cmdDict.Add(CommandId.ReadIpLogCurr1, new CommandInfo("ripl1?", "Read I/P Log current for channel 1.", true, true));
            cmdDict.Add(CommandId.ReadIpLogCurr2, new CommandInfo("ripl2?", "Read I/P Log current for channel 2.", true, true));
            cmdDict.Add(CommandId.TestCmd, new CommandInfo("test", "Test command.", true, true));
            cmdDict.Add(CommandId.GetIo, new CommandInfo("io?", "Get some info.", true, true));
            cmdDict.Add(CommandId.EnterModMode, new CommandInfo("em", "Enter modulation mode.", false, false));
            cmdDict.Add(CommandId.EnterOnOffMode, new CommandInfo("eoom", "Enter on/off modulation mode.", false, false, true));
            cmdDict.Add(CommandId.ExitOnOffMode, new CommandInfo("xoom", "Exit on/off modulation mode.", false, false, true));
            cmdDict.Add(CommandId.SetLaserModPower, new CommandInfo("slmp", "Set laser modulated power (mW).", false, false, true));
            // GetLaserModPower and GetAnalogLowImpedanceState are also queried from the polling
            // tick.
            cmdDict.Add(CommandId.GetLaserModPower, new CommandInfo("glmp?", "Get laser modulated power (mW).", false, false));
            cmdDict.Add(CommandId.ReadBoardTemp, new CommandInfo("rbtmp?", "Read board temperature.", true, true));
            cmdDict.Add(CommandId.ReadBasePlateTemp, new CommandInfo("rbpt?", "Read baseplate temperature.", false, false));
            cmdDict.Add(CommandId.SetModulationEnabledState, new CommandInfo("smes", "Set modulation enabled state.", true, true));
            cmdDict.Add(CommandId.GetModulationEnabledState, new CommandInfo("gmes?", "Get modulation enabled state.", true, true));
            cmdDict.Add(CommandId.SetDigitalModulationEnabledState, new CommandInfo("sdmes", "Set digital modulation enabled state.", false, false));
            cmdDict.Add(CommandId.GetDigitalModulationEnabledState, new CommandInfo("gdmes?", "Get digital modulation enabled state.", false, false));
            cmdDict.Add(CommandId.SetAnalogModulationEnabledState, new CommandInfo("sames", "Set analog modulation enabled state.", false, false));
            cmdDict.Add(CommandId.GetAnalogModulationEnabledState, new CommandInfo("games?", "Get analog modulation enabled state.", false, false));
            cmdDict.Add(CommandId.SetAnalogLowImpedanceState, new CommandInfo("salis", "Set analog low imedance state.", false, false));
            cmdDict.Add(CommandId.GetAnalogLowImpedanceState, new CommandInfo("galis?", "Get analog low impedance state.", false, false));
            cmdDict.Add(CommandId.GetRemoteOnDetect, new CommandInfo("grod?", "Get remote on detect.", true, true));
            cmdDict.Add(CommandId.ReadSpare, new CommandInfo("@rsp?", "Read spare.", true, true));
            cmdDict.Add(CommandId.Set10VCtr, new CommandInfo("s10vctr", "Set 10V control value.", true, true));
            cmdDict.Add(CommandId.Get10VCtr, new CommandInfo("g10vctr?", "Get 10V control value.", true, true));
            cmdDict.Add(CommandId.Set10VEna, new CommandInfo("s10vena", "Set 10V enabled state.", true, true));
            cmdDict.Add(CommandId.Get10VEna, new CommandInfo("g10vena?", "Get 10V enabled state.", true, true));
            cmdDict.Add(CommandId.Set2ChDrv, new CommandInfo("s2chdrv", "Set two channel drive.", true, true));
            cmdDict.Add(CommandId.Get2ChDrv, new CommandInfo("g2chdrv?", "Get two channel drive setting.", true, true));
            cmdDict.Add(CommandId.GetCcLim1, new CommandInfo("gcclim1?", "Get CCLIM 1.", true, true));
            cmdDict.Add(CommandId.GetCcLim2, new CommandInfo("gcclim2?", "Get CCLIM 2.", true, true));
            cmdDict.Add(CommandId.SetAcLevAmod1, new CommandInfo("sala1", "Set ACLEV for analog modulation on channel (one channel drive).", true, true));
            cmdDict.Add(CommandId.GetAcLevAmod1, new CommandInfo("gala1?", "Get ACLEV for analog modulation on channel (one channel drive).", true, true));
            cmdDict.Add(CommandId.SetAcLevAmod2, new CommandInfo("sala2", "Set ACLEV for analog modulation on channel (two channel drive).", true, true));
            cmdDict.Add(CommandId.GetAcLevAmod2, new CommandInfo("gala2?", "Get ACLEV for analog modulation on channel (two channel drive).", true, true));
            cmdDict.Add(CommandId.GetAcLevDmod, new CommandInfo("gald?", "Get ACLEV for digital modulation.", true, true));
            cmdDict.Add(CommandId.GetDac, new CommandInfo("gdac?", "Get laser drive (DAC) value.", true, true));
            cmdDict.Add(CommandId.SetPhotoDiodeDarkVal, new CommandInfo("spddv", "Set photo diode dark value.", true, true));
            cmdDict.Add(CommandId.GetPhotoDiodeDarkVal, new CommandInfo("gpddv?", "Get photo diode dark value.", true, true));
            // The entries whose mnemonics start with a colon form a separate group with their own
            // read and write commands.
            cmdDict.Add(CommandId.EnterTestMode, new CommandInfo(":etm", "Enter test mode.", true, true));
            cmdDict.Add(CommandId.ExitTestMode, new CommandInfo(":xtm", "Exit test mode.", true, true));
            cmdDict.Add(CommandId.ReadDCSEN, new CommandInfo(":dcsen?", "Read DCSEN.", true, true));
            cmdDict.Add(CommandId.ReadPWRMON, new CommandInfo(":pwrmon?", "Read PWRMON.", true, true));
            cmdDict.Add(CommandId.ReadHFDET, new CommandInfo(":hfdet?", "Read HFDET.", true, true));
            cmdDict.Add(CommandId.ReadREMON, new CommandInfo(":remon?", "Read REMON.", true, true));
            cmdDict.Add(CommandId.ReadBTMP, new CommandInfo(":btmp?", "Read BTMP.", true, true));
            cmdDict.Add(CommandId.Read5VIN, new CommandInfo(":5vin?", "Read 5V input.", true, true));
            cmdDict.Add(CommandId.ReadKEYINT, new CommandInfo(":keyint?", "Read Key/Interlock input.", true, true));
            cmdDict.Add(CommandId.ReadNTCTE, new CommandInfo(":ntcte?", "Read NTCTE.", true, true));
            cmdDict.Add(CommandId.ReadNTCSP, new CommandInfo(":ntcsp?", "Read NTCSP.", true, true));
            cmdDict.Add(CommandId.ReadNTCBP, new CommandInfo(":ntcbp?", "Read NTCBP.", true, true));
            cmdDict.Add(CommandId.ReadLDREM, new CommandInfo(":ldrem?", "Read LDREM.", true, true));
            cmdDict.Add(CommandId.ReadTECFAULT, new CommandInfo(":tecfault?", "Read TECFAULT.", true, true));
            cmdDict.Add(CommandId.Write10VENA, new CommandInfo(":10vena", "Set 10VENA.", true, true));
            cmdDict.Add(CommandId.WriteTECENA, new CommandInfo(":tecena", "Set TECENA.", true, true));
            cmdDict.Add(CommandId.WriteAMODDIS, new CommandInfo(":amoddis", "Set AMODDIS.", true, true));
            cmdDict.Add(CommandId.WriteAMOD50R, new CommandInfo(":amod50r", "Set AMOD50R.", true, true));
            cmdDict.Add(CommandId.WriteACLEV, new CommandInfo(":aclev", "Set ACLEV.", true, true));
            cmdDict.Add(CommandId.WriteCCLIM, new CommandInfo(":cclim", "Set CCLIM.", true, true));
            cmdDict.Add(CommandId.WriteBIAS, new CommandInfo(":bias", "Set BIAS.", true, true));
            cmdDict.Add(CommandId.Write10VCTR, new CommandInfo(":10vctr", "Set 10VCTR.", true, true));
            cmdDict.Add(CommandId.WriteTECCTRL, new CommandInfo(":tecctrl", "Set TECCTRL.", true, true));
            cmdDict.Add(CommandId.WriteSPARE, new CommandInfo(":spare", "Set SPARE.", true, true));
            // EnterCpMode is added here with three true flags, and its NeedsAuth and SecretHelp
            // are cleared again further down. The net result is that both are false.
            cmdDict.Add(CommandId.EnterCpMode, new CommandInfo("ecp", "Enter constant power mode.", true, true, true));
            // A second id maps the shorter "cp" mnemonic to the same constant power description.
            cmdDict.Add(CommandId.EnterCpMode2, new CommandInfo("cp", "Enter constant power mode.", false, false, true));
            // GetLaserModel is queried from the polling tick, so it has to be registered for the
            // tick's SendCommand call.
            cmdDict.Add(CommandId.GetLaserModel, new CommandInfo("glm?", "Get laser model", false, true));
            cmdDict.Add(CommandId.SetLaserModel, new CommandInfo("slm", "Set laser model", true, true));

            cmdDict.Add(CommandId.SetLaserToggleTimeout, new CommandInfo("sltto", "Set laser toggle timeout", true, true));

            // Modify some commands.
            cmdDict[CommandId.SetLaserCurrent].Info = "Set laser current (mA).";
            // Each edit sets the Info text to name the unit and clears NeedsAuth and SecretHelp on
            // an entry the base has already registered.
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

            // EnterCcMode, GetOperatingMode and GetSerialNumber are not added in this method, so
            // their flags are changed on the base entries.
            cmdDict[CommandId.EnterCcMode].NeedsAuth = false;
            cmdDict[CommandId.EnterCcMode].SecretHelp = false;

            cmdDict[CommandId.GetOperatingMode].NeedsAuth = false;
            cmdDict[CommandId.GetOperatingMode].SecretHelp = false;

            cmdDict[CommandId.GetSerialNumber].NeedsAuth = false;
            cmdDict[CommandId.GetSerialNumber].SecretHelp = false;

            // Additionals.
            if (Head == LaserHead.NLD_STM)
            {
                // The head-specific entries are added only when Head matches while this method
                // runs. Both checks are independent, and at most one of them can match a given
                // Head value.
                cmdDict.Add(CommandId.SetNtcCorrectionFactor, new CommandInfo("sntccf", "Set NTC correction factor.", true, true));
                cmdDict.Add(CommandId.GetNtcCorrectionFactor, new CommandInfo("gntccf?", "Get NTC correction factor.", true, true));
                cmdDict.Add(CommandId.SetCurrentCorrectionFactor, new CommandInfo("scmcf", "Set current correction factor.", true, true));
                cmdDict.Add(CommandId.GetCurrentCorrectionFactor, new CommandInfo("gcmcf?", "Get current correction factor.", true, true));
            }

            if (Head == LaserHead.MLD_No_PD)
            {
                // Only the MLD_No_PD head gets the high and low power calibration commands.
                cmdDict.Add(CommandId.CalibrateHighPower, new CommandInfo("chp", "Calibrate high power", true, true));
                cmdDict.Add(CommandId.CalibrateLowPower, new CommandInfo("clp", "Calibrate low power", true, true));
            }

            // Removed commands
            cmdDict.Remove(CommandId.SetIpLogCurrent);
        }

        /// <summary>
        /// Each TEC1 wrapper sends its single registered command with an empty argument. For
        /// example EnableTec1 sends the etec command.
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

        /// <summary>
        /// tecNumber is 1-based here, while SetPidForTec and GetPidForTec take a 0-based index;
        /// other numbers go to the base.
        /// </summary>
        public override void SetTecTemperatureSetpoint(int tecNumber, string temp)
        {
            // TEC 1 maps to the stect and gtect? commands registered above.
            if (tecNumber == 1)
            {
                SendCommand(CommandId.SetTecTemperature, temp);
                return;
            }

            base.SetTecTemperatureSetpoint(tecNumber, temp);
        }

        public override void GetTecTemperatureSetpoint(int tecNumber)
        {
            if (tecNumber == 1)
            {
                SendCommand(CommandId.GetTecTemperature, "");
                return;
            }

            base.GetTecTemperatureSetpoint(tecNumber);
        }

        /// <summary>
        /// Returns false without sending anything when the index is not 0, because this laser has
        /// only one TEC.
        /// </summary>
        public override bool SetPidForTec(int tec, string pid)
        {
            // SetPidForTec(0, pid) sends spidtec with the pid string unchanged, while
            // SetPidForTec(1, pid) sends nothing and returns false. SaveCommand writes the three
            // values space-separated in that same form.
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
            // Same index rule as SetPidForTec: only 0 sends gpidtec?, and any other index returns
            // false.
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
        /// Writes the current settings as a command file that can be sent back to the device. Lines
        /// starting with % are comments in that file. Any failure is reported through message and
        /// false, and message is empty on success.
        /// </summary>
        public override bool SaveCommand(string commandFilePath, out string message)
        {
            // The try also covers opening the file, so a bad path or an access error ends up in
            // message rather than propagating.
            try
            {
                // The StreamWriter(string) constructor overwrites an existing file at that path
                // rather than appending to it.
                using (StreamWriter cmdFile = new StreamWriter(commandFilePath))
                {
                    // ts[0] is used below without a length check, so this assumes at least one TEC
                    // exists.
                    Tec[] ts = GetTecs();

                    cmdFile.WriteLine("%----------------------------------------------------------------");
                    cmdFile.WriteLine("%");
                    cmdFile.WriteLine("%  Laser Driver Settings");
                    cmdFile.WriteLine("%");
                    // The serial number and date in the header are formatted with the current
                    // culture. They sit on % lines, so the device never parses them.
                    cmdFile.WriteLine("%  Device Serial Number: {0}", SerialNumber);
                    cmdFile.WriteLine("%");
                    cmdFile.WriteLine("%  Date: {0}", DateTime.Now);
                    cmdFile.WriteLine("%");
                    cmdFile.WriteLine("%----------------------------------------------------------------");
                    cmdFile.WriteLine();
                    cmdFile.WriteLine("% Set max laser diode current.");
                    // Each setting is written as mnemonic, space and value under en-US. For
                    // example MaxLaserCurrent 500 becomes "smlc 500".
                    cmdFile.WriteLine(string.Format(new CultureInfo("en-US"), "smlc {0}", MaxLaserCurrent));
                    cmdFile.WriteLine();
                    cmdFile.WriteLine("% Laser PID settings.");
                    // The laser PID line carries two values, Kp and Ki, while the TEC PID line
                    // below carries three.
                    cmdFile.WriteLine(string.Format(new CultureInfo("en-US"), "slpid {0} {1}", LdKp, LdKi));
                    cmdFile.WriteLine();
                    cmdFile.WriteLine("% Maximum laser power (mW).");
                    cmdFile.WriteLine(string.Format(new CultureInfo("en-US"), "smlp {0}", MaxLaserPower));
                    cmdFile.WriteLine();
                    cmdFile.WriteLine("% Laser Current Set Point (mA).");
                    cmdFile.WriteLine(string.Format(new CultureInfo("en-US"), "slc {0}", LaserCurrentSetPoint));
                    cmdFile.WriteLine();
                    cmdFile.WriteLine("% Laser Power Set Point (mW).");
                    cmdFile.WriteLine(string.Format(new CultureInfo("en-US"), "slp {0}", LaserPowerSetPoint));
                    cmdFile.WriteLine();
                    cmdFile.WriteLine("% TEC delta setting (C).");
                    // The en-US culture keeps the decimal point a dot, for example 0.5 rather than
                    // 0,5 under a comma-decimal locale, so the device can parse the value. Temp
                    // and MaxDrive are formatted with en-US too.
                    cmdFile.WriteLine("stdt {0}", TecsDeltaTemperature.ToString(new CultureInfo("en-US")));
                    cmdFile.WriteLine();
                    cmdFile.WriteLine("% TEC PID Settings.");
                    // Each gain is formatted with en-US separately, so a Kp of 1.5 is written as
                    // "1.5" whatever the machine's locale is.
                    cmdFile.WriteLine("spidtec {0} {1} {2}", ts[0].Kp.ToString(new CultureInfo("en-US")), ts[0].Ki.ToString(new CultureInfo("en-US")), ts[0].Kd.ToString(new CultureInfo("en-US")));
                    cmdFile.WriteLine();
                    cmdFile.WriteLine("% TEC Temperature Set Point (C).");
                    // The TEC set-point and max drive come from the first TEC only.
                    cmdFile.WriteLine(string.Format(new CultureInfo("en-US"), "stect {0}", ts[0].SetPoint));
                    cmdFile.WriteLine();
                    cmdFile.WriteLine("% TEC Max Drive (%).");
                    cmdFile.WriteLine(string.Format(new CultureInfo("en-US"), "stmd {0}", ts[0].MaxDrive));
                    cmdFile.WriteLine();
                    cmdFile.WriteLine("% TEC Enabled States.");
                    // Becomes etec or dtec, matching the enable and disable commands.
                    cmdFile.WriteLine("{0}tec", ts[0].Enabled ? "e" : "d");
                    cmdFile.WriteLine();
                    cmdFile.WriteLine("% CDRH (Key Switch) Enabled State (dks = disabled, eks = enabled).");
                    // The key switch line is eks or dks depending on Cdrh, which
                    // ParseReadAllSetPointsResponse sets from flag bit 4.
                    cmdFile.WriteLine(Cdrh ? "eks" : "dks");
                    cmdFile.WriteLine();
                    cmdFile.WriteLine("% Autostart Enabled State (da = disabled, ea = enabled).");
                    // The autostart line follows AutoStart, which comes from flag bit 2 of the
                    // set-point reply.
                    cmdFile.WriteLine(AutoStart ? "ea" : "da");
                    cmdFile.WriteLine();

                    // Close is redundant inside using but harmless, since disposing closes the
                    // writer again.
                    cmdFile.Close();
                }
            }
            catch (Exception ex)
            {
                // If the failure happens after the writer was created, the using block has already
                // disposed it, so a partly written file stays on disk.
                message = ex.Message;
                return false;
            }

            // An out parameter has to be assigned on every path, so success returns an empty
            // message.
            message = string.Empty;

            return true;
        }
    }
}
