/*
 * Drives a laser controller with four TECs over a text serial command set: the constructor maps
 * autostart state numbers to stereotypes, BuildDictionary registers the device's commands, and the
 * comm timer queues polling commands whenever the serial queue has drained. Replies to the bulk
 * read commands are split on spaces and decoded field by field by position, updating TEC readings,
 * laser readings, fault and run bits, enable flags and setpoints in shared state, with TEC changes
 * made under the tecs array's SyncRoot lock. The autostart stereotype property reads DirectInput,
 * which the setpoints reply parser sets here, so its answer for state 2 follows the last setpoints
 * reply. SaveCommand writes the current settings out as a script of the same set commands.
 */
using System;
using System.Timers;
using System.IO;
using System.Globalization;
using System.Management;
using System.Windows.Forms;

namespace belvoRix.Logic.Lasers
{
    public class Gen4Laser : Laser
    {
        /// <summary>
        /// Word positions in the space-separated read-all reply; TEC_TEMP and TEC_DRIVE mark the
        /// first of one word per TEC, so temperatures take words 0-3 and drives 4-7, and the
        /// single-word fields follow up to TEC_LASER_FAULT at 17, making 18 words.
        /// </summary>
        private enum ReadAllOffset
        {
            TEC_TEMP = 0,
            TEC_DRIVE = 4,
            LASER_CURRENT = 8,
            LASER_POWER = 9,
            LASER_DIODE_V = 10,
            RMS_VOLTAGE = 11,
            RMS_PERCENTAGE = 12,
            LASER_PDIODE_V = 13,
            LED_BITS = 14,
            AUTOSTART_MODE = 15,
            LASER_OP_MODE = 16,
            TEC_LASER_FAULT = 17
        }

        /// <summary>
        /// Word positions in the read-all-setpoints reply; TEC_PID starts three words per TEC
        /// (words 5-16 for four TECs), which is why LASER_CURRENT_SETPOINT jumps to 17, and
        /// TEC_DELTA at 21 makes 22 words.
        /// </summary>
        private enum ReadAllSetPointsOffset
        {
            TEC_TEMP_SETPOINT = 0,
            FLAGS = 4,
            TEC_PID = 5,
            LASER_CURRENT_SETPOINT = 17,
            LASER_POWER_SETPOINT = 18,
            LASER_WARMUP_CURR = 19,
            LASER_WARMUP_DELAY = 20,
            TEC_DELTA = 21,
        }

        /// <summary>
        /// Refines the base mapping only for state 2: with DirectInput set the same state id yields
        /// wait_remote instead of wait_key; every other id falls through to the base lookup of the
        /// mapping built in the constructor.
        /// </summary>
        public override AutostartStateStereotype AutostartStateStereotype
        {
            get
            {
                if (AutostartStateId == 2)
                {
                    if (DirectInput)
                    {
                        return AutostartStateStereotype.wait_remote;
                    }
                    else
                    {
                        return AutostartStateStereotype.wait_key;
                    }
                }

                return base.AutostartStateStereotype;
            }
        }

        public Gen4Laser(LaserType laserType)
            : base(laserType, 4)
        {
            // Current values for this model are treated as amperes, matching the "(A)" units
            // SaveCommand writes for the laser current set points.
            IsMilliAmpere = false;

            // The fourth TEC (index 3) is marked IsLD; this relies on the base having created at
            // least four TECs from the count 4 passed above.
            tecs[3].IsLD = true;

            Model = "N/A";

            // Autostart state ids 0-6 reported in the read-all reply are mapped to stereotypes; id
            // 2 maps to wait_key here, but the property override turns it into wait_remote when
            // DirectInput is set.
            MapAutostartStateToStereotype(0, AutostartStateStereotype.off);
            MapAutostartStateToStereotype(1, AutostartStateStereotype.wait_tec);
            MapAutostartStateToStereotype(2, AutostartStateStereotype.wait_key);
            MapAutostartStateToStereotype(3, AutostartStateStereotype.warmup);
            MapAutostartStateToStereotype(4, AutostartStateStereotype.completed);
            MapAutostartStateToStereotype(5, AutostartStateStereotype.fault);
            MapAutostartStateToStereotype(6, AutostartStateStereotype.aborted);
        }

        /// <summary>
        /// Decodes the periodic read-all reply; a reply that does not split into exactly 18 words
        /// is ignored whole, so no field is updated from a partial line. Split(' ') does not merge
        /// spaces, so a doubled space adds an empty word and also causes the reply to be dropped.
        /// </summary>
        protected override void ParseReadAllResponse(string resp)
        {
            string[] words = resp.Split(' ');
            if (words.Length == 18)
            {
                // TEC i's temperature is word i and its drive word 4 + i, so these loops expect
                // tecs.Length to be at most 4 or they would read into the next field.
                for (int i = 0; i < tecs.Length; i++)
                {
                    ParseReadTempResponse(words[(int)ReadAllOffset.TEC_TEMP + i], i);
                }

                for (int i = 0; i < tecs.Length; i++)
                {
                    ParseReadDriveResponse(words[(int)ReadAllOffset.TEC_DRIVE + i], i);
                }

                ParseReadLaserCurrentResponse(words[(int)ReadAllOffset.LASER_CURRENT]);
                ParseReadLaserPowerResponse(words[(int)ReadAllOffset.LASER_POWER]);
                ParseReadLaserDiodeVoltageResponse(words[(int)ReadAllOffset.LASER_DIODE_V]);
                ParseReadRmsVoltageResponse(words[(int)ReadAllOffset.RMS_VOLTAGE]);
                ParseReadRmsPercentResponse(words[(int)ReadAllOffset.RMS_PERCENTAGE]);
                ParseReadPhotoDiodeVoltageResponse(words[(int)ReadAllOffset.LASER_PDIODE_V]);

                int bits;

                // LedBits changes only when the word parses; otherwise the previous value is kept
                // and the switch below decodes that older value.
                if (int.TryParse(words[(int)ReadAllOffset.LED_BITS], out bits))
                {
                    LedBits = bits;
                }

                // Bits 2-3 of LedBits give the emission state: for example LedBits 4 gives (4 >>
                // 2) & 3 = 1, so Shining is set; 0 clears it, and values 2 and 3 leave Shining as
                // it was.
                switch ((LedBits >> 2) & 3)
                {
                    case 0:
                        Shining = false;
                        break;

                    case 1:
                        Shining = true;
                        break;

                    default:
                        break;
                }

                int mode;

                // An unparsable autostart word keeps the previous state id, so
                // AutostartStateStereotype keeps reporting the old state.
                if (int.TryParse(words[(int)ReadAllOffset.AUTOSTART_MODE], out mode))
                {
                    AutostartStateId = mode;
                }

                // Mode decoding goes through the override below, which sets the ConstantCurrent
                // and ConstantPower flags.
                ParseGetOperationModeResonse(words[(int)ReadAllOffset.LASER_OP_MODE]);

                int stateBits;

                // The fault word packs one 4-bit fault code per TEC from the lowest bits up, then
                // a 4-bit laser fault, then one run bit per TEC; it is consumed by shifting right
                // after each field.
                if (int.TryParse(words[(int)ReadAllOffset.TEC_LASER_FAULT], out stateBits))
                {
                    // All TEC fault and run flags are written under the same lock used for the
                    // enable flags, so a reader that also locks SyncRoot sees them updated
                    // together.
                    lock (tecs.SyncRoot)
                    {
                        int faultBits;

                        for (int i = 0; i < tecs.Length; i++)
                        {
                            faultBits = stateBits & 0xF;

                            tecs[i].Fault = TecFaultFromCode(faultBits);

                            stateBits >>= 4;
                        }

                        // With four TECs, 16 bits have been shifted out by now, so this nibble is
                        // bits 16-19 of the original word.
                        faultBits = stateBits & 0xF;

                        LaserFault = faultBits;

                        stateBits >>= 4;

                        // Worked example: 0x300000 gives fault code 0 for every TEC and a laser
                        // fault of 0, leaves 3 after the shifts, and marks TECs 0 and 1 running
                        // and TECs 2 and 3 stopped.
                        for (int i = 0; i < tecs.Length; i++)
                        {
                            tecs[i].Running = (stateBits & (1 << i)) != 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decodes the read-all-setpoints reply, accepted only when it splits into exactly 22
        /// words; any other count leaves all setpoints and flags unchanged.
        /// </summary>
        protected override void ParseReadAllSetPointsResponse(string resp)
        {
            string[] words = resp.Split(' ');
            if (words.Length == 22)
            {
                for (int i = 0; i < tecs.Length; i++)
                {
                    ParseGetTempResponse(words[(int)ReadAllSetPointsOffset.TEC_TEMP_SETPOINT + i], i);
                }

                int readBits;

                // The return value is ignored: on a failed parse TryParse sets readBits to 0, so
                // every enable flag, AutoStart, Cdrh and DirectInput is cleared.
                int.TryParse(words[(int)ReadAllSetPointsOffset.FLAGS], out readBits);

                // Bits 0-3 enable TECs 1-4; for example flags 75 (0x4B) enable TECs 1, 2 and 4,
                // disable TEC 3, set DirectInput and clear AutoStart and Cdrh.
                lock (tecs.SyncRoot)
                {
                    tecs[0].Enabled = (readBits & 1) != 0;
                    tecs[1].Enabled = (readBits & 2) != 0;
                    tecs[2].Enabled = (readBits & 4) != 0;
                    tecs[3].Enabled = (readBits & 8) != 0;
                }

                AutoStart = (readBits & 0x10) != 0;
                Cdrh = (readBits & 0x20) != 0;
                // DirectInput decides whether autostart state 2 reads as wait_remote or wait_key
                // in the property above.
                DirectInput = (readBits & 0x40) != 0;

                for (int i = 0; i < tecs.Length; i++)
                {
                    // Each TEC's three PID words start at 5 + 3i, so TEC index 2 reads words
                    // 11-13; the whole array goes in with the start offset so the parser can take
                    // consecutive words.
                    ParseGetPidResponse(words, (int)ReadAllSetPointsOffset.TEC_PID + (i * 3), i);
                }

                ParseGetLaserCurrentResponse(words[(int)ReadAllSetPointsOffset.LASER_CURRENT_SETPOINT]);
                ParseGetLaserPowerResponse(words[(int)ReadAllSetPointsOffset.LASER_POWER_SETPOINT]);
                ParseGetWarmUpCurrentResponse(words[(int)ReadAllSetPointsOffset.LASER_WARMUP_CURR]);
                ParseGetWarmUpTimeResponse(words[(int)ReadAllSetPointsOffset.LASER_WARMUP_DELAY]);
                ParseGetDeltaTempResponse(words[(int)ReadAllSetPointsOffset.TEC_DELTA]);
            }
        }

        /// <summary>
        /// Polls the device on each timer tick; a tick that arrives after the timer was disabled
        /// returns without sending anything.
        /// </summary>
        protected override void timerComm_Tick(object sender, EventArgs e)
        {
            if (!timerComm.Enabled)
            {
                return;
            }

            // New polls are queued only when the serial queue is empty, so a slow link skips ticks
            // instead of letting requests pile up; these sends are queued ahead of whatever the
            // base tick sends.
            if (serialHandler.QueueSize == 0)
            {
                // While GetValues is set, each TEC's max drive and the calibration value are
                // requested on every polled tick as well.
                if (GetValues)
                {
                    SendCommand(CommandId.GetTec1MaxDrive, "");
                    SendCommand(CommandId.GetTec2MaxDrive, "");
                    SendCommand(CommandId.GetTec3MaxDrive, "");
                    SendCommand(CommandId.GetTec4MaxDrive, "");

                    SendCommand(CommandId.GetCalibrateLdCurr, "");
                }

                // The noise eater monitor voltage is requested on every polled tick, whether or
                // not GetValues is set.
                SendCommand(CommandId.ReadNeVolt, "");

                base.timerComm_Tick(sender, e);
            }
        }

        /// <summary>
        /// Maps the operation-mode word: 0 selects constant current and 1 constant power, clearing
        /// the other flag. The parse result is not checked and a failed parse leaves mode at 0, so
        /// an unreadable word selects constant current; any other number leaves both flags
        /// unchanged.
        /// </summary>
        public override void ParseGetOperationModeResonse(string resp)
        {
            int mode;

            int.TryParse(resp, out mode);

            if (mode == 0)
            {
                ConstantCurrent = true;
                ConstantPower = false;

                return;
            }

            if (mode == 1)
            {
                ConstantCurrent = false;
                ConstantPower = true;

                return;
            }
        }

        protected override void BuildDictionary()
        {
            // The base set is built first and these entries are added on top of it. Query strings
            // end in '?', while set commands take their value after a space, as the script from
            // SaveCommand shows for spidtecN, stecNt and stNmd.
            base.BuildDictionary();

            // Add gen-specific commands.
            cmdDict.Add(CommandId.GetPidForTec1, new CommandInfo("gpidtec1?", "Get PID parameters for TEC1.", true, true));
            cmdDict.Add(CommandId.GetPidForTec2, new CommandInfo("gpidtec2?", "Get PID parameters for TEC2.", true, true));
            cmdDict.Add(CommandId.GetPidForTec3, new CommandInfo("gpidtec3?", "Get PID parameters for TEC3.", true, true));
            cmdDict.Add(CommandId.GetPidForTec4, new CommandInfo("gpidtec4?", "Get PID parameters for TEC4.", true, true));

            cmdDict.Add(CommandId.SetPidForTec1, new CommandInfo("spidtec1", "Set PID parameters for TEC1.", true, true));
            cmdDict.Add(CommandId.SetPidForTec2, new CommandInfo("spidtec2", "Set PID parameters for TEC2.", true, true));
            cmdDict.Add(CommandId.SetPidForTec3, new CommandInfo("spidtec3", "Set PID parameters for TEC3.", true, true));
            cmdDict.Add(CommandId.SetPidForTec4, new CommandInfo("spidtec4", "Set PID parameters for TEC4.", true, true));

            cmdDict.Add(CommandId.SetTec1Temperature, new CommandInfo("stec1t", "Set TEC1 temperature.", true, true));
            cmdDict.Add(CommandId.SetTec2Temperature, new CommandInfo("stec2t", "Set TEC2 temperature.", true, true));
            cmdDict.Add(CommandId.SetTec3Temperature, new CommandInfo("stec3t", "Set TEC3 temperature.", true, true));
            cmdDict.Add(CommandId.SetTec4Temperature, new CommandInfo("stec4t", "Set TEC4 temperature.", true, true));

            cmdDict.Add(CommandId.GetTec1Temperature, new CommandInfo("gtec1t?", "Get TEC1 temperature.", true, true));
            cmdDict.Add(CommandId.GetTec2Temperature, new CommandInfo("gtec2t?", "Get TEC2 temperature.", true, true));
            cmdDict.Add(CommandId.GetTec3Temperature, new CommandInfo("gtec3t?", "Get TEC3 temperature.", true, true));
            cmdDict.Add(CommandId.GetTec4Temperature, new CommandInfo("gtec4t?", "Get TEC4 temperature.", true, true));

            cmdDict.Add(CommandId.ReadTec1Temperature, new CommandInfo("rtec1t?", "Read TEC1 temperature.", true, true));
            cmdDict.Add(CommandId.ReadTec2Temperature, new CommandInfo("rtec2t?", "Read TEC2 temperature.", true, true));
            cmdDict.Add(CommandId.ReadTec3Temperature, new CommandInfo("rtec3t?", "Read TEC3 temperature.", true, true));
            cmdDict.Add(CommandId.ReadTec4Temperature, new CommandInfo("rtec4t?", "Read TEC4 temperature.", true, true));

            cmdDict.Add(CommandId.DisableTec1, new CommandInfo("dtec1", "Disable TEC1.", true, true));
            cmdDict.Add(CommandId.DisableTec2, new CommandInfo("dtec2", "Disable TEC2.", true, true));
            cmdDict.Add(CommandId.DisableTec3, new CommandInfo("dtec3", "Disable TEC3.", true, true));
            cmdDict.Add(CommandId.DisableTec4, new CommandInfo("dtec4", "Disable TEC4.", true, true));

            cmdDict.Add(CommandId.EnableTec1, new CommandInfo("etec1", "Enable TEC1.", true, true));
            cmdDict.Add(CommandId.EnableTec2, new CommandInfo("etec2", "Enable TEC2.", true, true));
            cmdDict.Add(CommandId.EnableTec3, new CommandInfo("etec3", "Enable TEC3.", true, true));
            cmdDict.Add(CommandId.EnableTec4, new CommandInfo("etec4", "Enable TEC4.", true, true));

            cmdDict.Add(CommandId.GetTec1EnabledState, new CommandInfo("gtec1es?", "Get TEC1 enable state.", true, true));
            cmdDict.Add(CommandId.GetTec2EnabledState, new CommandInfo("gtec2es?", "Get TEC2 enable state.", true, true));
            cmdDict.Add(CommandId.GetTec3EnabledState, new CommandInfo("gtec3es?", "Get TEC3 enable state.", true, true));
            cmdDict.Add(CommandId.GetTec4EnabledState, new CommandInfo("gtec4es?", "Get TEC4 enable state.", true, true));

            cmdDict.Add(CommandId.RunTec1, new CommandInfo("rtec1", "Run TEC1.", true, true));
            cmdDict.Add(CommandId.RunTec2, new CommandInfo("rtec2", "Run TEC2.", true, true));
            cmdDict.Add(CommandId.RunTec3, new CommandInfo("rtec3", "Run TEC3.", true, true));
            cmdDict.Add(CommandId.RunTec4, new CommandInfo("rtec4", "Run TEC4.", true, true));

            cmdDict.Add(CommandId.StopTec1, new CommandInfo("stec1", "Stop TEC1.", true, true));
            cmdDict.Add(CommandId.StopTec2, new CommandInfo("stec2", "Stop TEC2.", true, true));
            cmdDict.Add(CommandId.StopTec3, new CommandInfo("stec3", "Stop TEC3.", true, true));
            cmdDict.Add(CommandId.StopTec4, new CommandInfo("stec4", "Stop TEC4.", true, true));

            // The run/stop entries use command strings outside the rtecN/stecN pattern and
            // different CommandInfo flag values, and this method adds no RunStopTec1 entry.
            cmdDict.Add(CommandId.RunStopTec2, new CommandInfo("xten", "Run/Stop TEC2.", false, true));
            cmdDict.Add(CommandId.RunStopTec3, new CommandInfo("t2en", "Run/Stop TEC3.", false, true));
            cmdDict.Add(CommandId.RunStopTec4, new CommandInfo("lten", "Run/Stop TEC4.", false, true));

            cmdDict.Add(CommandId.GetTec1RunState, new CommandInfo("gtec1rs?", "Get TEC1 run state.", true, true));
            cmdDict.Add(CommandId.GetTec2RunState, new CommandInfo("gtec2rs?", "Get TEC2 run state.", true, true));
            cmdDict.Add(CommandId.GetTec3RunState, new CommandInfo("gtec3rs?", "Get TEC3 run state.", true, true));
            cmdDict.Add(CommandId.GetTec4RunState, new CommandInfo("gtec4rs?", "Get TEC4 run state.", true, true));

            cmdDict.Add(CommandId.ReadTec1Drive, new CommandInfo("rtec1drv?", "Read TEC1 drive %.", true, true));
            cmdDict.Add(CommandId.ReadTec2Drive, new CommandInfo("rtec2drv?", "Read TEC2 drive %.", true, true));
            cmdDict.Add(CommandId.ReadTec3Drive, new CommandInfo("rtec3drv?", "Read TEC3 drive %.", true, true));
            cmdDict.Add(CommandId.ReadTec4Drive, new CommandInfo("rtec4drv?", "Read TEC4 drive %.", true, true));

            cmdDict.Add(CommandId.SetTec1MaxDrive, new CommandInfo("st1md", "Set TEC1 max drive (0-100%).", true, true));
            cmdDict.Add(CommandId.SetTec2MaxDrive, new CommandInfo("st2md", "Set TEC2 max drive (0-100%).", true, true));
            cmdDict.Add(CommandId.SetTec3MaxDrive, new CommandInfo("st3md", "Set TEC3 max drive (0-100%).", true, true));
            cmdDict.Add(CommandId.SetTec4MaxDrive, new CommandInfo("st4md", "Set TEC4 max drive (0-100%).", true, true));

            cmdDict.Add(CommandId.GetTec1MaxDrive, new CommandInfo("gt1md?", "Get TEC1 max drive.", true, true));
            cmdDict.Add(CommandId.GetTec2MaxDrive, new CommandInfo("gt2md?", "Get TEC2 max drive.", true, true));
            cmdDict.Add(CommandId.GetTec3MaxDrive, new CommandInfo("gt3md?", "Get TEC3 max drive.", true, true));
            cmdDict.Add(CommandId.GetTec4MaxDrive, new CommandInfo("gt4md?", "Get TEC4 max drive.", true, true));

            cmdDict.Add(CommandId.SetWarmUpDelay, new CommandInfo("swud", "Set warm up delay.", true, true));
            cmdDict.Add(CommandId.GetWarmUpDelay, new CommandInfo("gwud?", "Get warm up delay.", true, true));

            cmdDict.Add(CommandId.Disable5VDirectInputStart, new CommandInfo("d5vdis", "Disable 5V direct input start.", true, true, true));
            cmdDict.Add(CommandId.Enable5VDirectInputStart, new CommandInfo("e5vdis", "Enable 5V direct input start.", true, true, true));

            cmdDict.Add(CommandId.EnableDisableDirectInput, new CommandInfo("@cobasdr", "Enable/disable direct control.", false, false));
            cmdDict.Add(CommandId.GetDirectInputEnableState, new CommandInfo("gdies?", "Get direct input enable state.", true, true));
            cmdDict.Add(CommandId.GetDirectInputEnableState2, new CommandInfo("@cobasdr?", "Get direct input enable state.", false, false));

            cmdDict.Add(CommandId.SetAutostartWarmUpCurrent, new CommandInfo("sawuc", "Set autostart warm up current.", true, true));
            cmdDict.Add(CommandId.GetAutostartWarmUpCurrent, new CommandInfo("gawuc?", "Get autostart warm up current.", true, true));

            cmdDict.Add(CommandId.SetAutostartFinalCurrent, new CommandInfo("safc", "Set autostart final up current.", true, true));
            cmdDict.Add(CommandId.GetAutostartFinalCurrent, new CommandInfo("gafc?", "Get autostart final current.", true, true));

            cmdDict.Add(CommandId.ReadLaserDiodeVoltage, new CommandInfo("rldv?", "Read laser diode voltage.", true, true));
            cmdDict.Add(CommandId.ReadRmsVoltage, new CommandInfo("rrv?", "Read RMS voltage.", true, true));
            cmdDict.Add(CommandId.ReadRmsPercent, new CommandInfo("rrp?", "Read RMS percent.", true, true));
            // ReadNeVolt is the command queued on every polled tick in timerComm_Tick.
            cmdDict.Add(CommandId.ReadNeVolt, new CommandInfo("rnev?", "Read noise eater monitor voltage.", true, true));

            cmdDict.Add(CommandId.EnableS3, new CommandInfo("es3", "Enable S3 algorithm.", true, true));
            cmdDict.Add(CommandId.DisableS3, new CommandInfo("ds3", "Disable S3 algorithm.", true, true));
            cmdDict.Add(CommandId.GetS3, new CommandInfo("gs3?", "Get S3 enabled status.", true, true));

            cmdDict.Add(CommandId.TestCmd, new CommandInfo("test", "Test command.", true, true));

            cmdDict.Add(CommandId.GetIo, new CommandInfo("io?", "Get some info.", true, true));

            cmdDict.Add(CommandId.EnterCpMode, new CommandInfo("ecp", "Enter constant power mode.", true, true, true));
            cmdDict.Add(CommandId.EnterCpMode2, new CommandInfo("cp", "Enter constant power mode.", false, false, true));
        }

        /// <summary>
        /// Writes the current settings as a command script: lines beginning with % are comments,
        /// and each other line is a command string with its value, using the same names as
        /// dictionary entries such as sawuc, swud and spidtecN. Any exception is caught and
        /// reported as false with its message; on success message is empty and the result is true.
        /// </summary>
        public override bool SaveCommand(string commandFilePath, out string message)
        {
            try
            {
                // Opening the writer creates the file or overwrites an existing one at that path.
                using (StreamWriter sw = new StreamWriter(commandFilePath))
                {
                    // This local from GetTecs hides the tecs field for the rest of the method, so
                    // every loop below iterates what GetTecs returned.
                    Tec[] tecs = GetTecs();

                    sw.WriteLine("%----------------------------------------------------------------");
                    sw.WriteLine("%");
                    sw.WriteLine("%  Laser Driver Settings");
                    sw.WriteLine("%");
                    sw.WriteLine("%  Device Serial Number: {0}", SerialNumber);
                    sw.WriteLine("%");
                    // The date is not formatted with the en-US culture used for the numeric values
                    // below.
                    sw.WriteLine("%  Date: {0}", DateTime.Now);
                    sw.WriteLine("%");
                    sw.WriteLine("%----------------------------------------------------------------");
                    sw.WriteLine();

                    sw.WriteLine("% Set max laser diode current.");
                    // Numbers are formatted with en-US so the decimal separator is a period
                    // whatever the machine's culture; under a comma-decimal culture 1.25 would
                    // otherwise be written as 1,25.
                    sw.WriteLine(string.Format(CultureInfo.CreateSpecificCulture("en-US"), "smlc {0}", MaxLaserCurrent));

                    sw.WriteLine();

                    sw.WriteLine("% Laser PID settings.");
                    sw.WriteLine(string.Format(CultureInfo.CreateSpecificCulture("en-US"), "slpid {0} {1}", LdKp, LdKi));

                    sw.WriteLine();

                    sw.WriteLine("% Maximum laser power (mW).");
                    sw.WriteLine(string.Format(CultureInfo.CreateSpecificCulture("en-US"), "smlp {0}", MaxLaserPower));

                    sw.WriteLine();

                    sw.WriteLine("% Laser Current Set Point (A).");
                    sw.WriteLine(string.Format(CultureInfo.CreateSpecificCulture("en-US"), "slc {0}", LaserCurrentSetPoint));

                    sw.WriteLine();

                    sw.WriteLine("% Laser Power Set Point (mW).");
                    sw.WriteLine(string.Format(CultureInfo.CreateSpecificCulture("en-US"), "slp {0}", LaserPowerSetPoint));

                    sw.WriteLine();

                    sw.WriteLine("% Laser Autostart Warm Up Current Set Point (A).");
                    sw.WriteLine(string.Format(CultureInfo.CreateSpecificCulture("en-US"), "sawuc {0}", WarmUpCurrent));

                    sw.WriteLine();

                    sw.WriteLine("% Laser Warm Up Delay setting (s).");
                    sw.WriteLine(string.Format(CultureInfo.CreateSpecificCulture("en-US"), "swud {0}", WarmUpTime));

                    sw.WriteLine();

                    sw.WriteLine("% TEC delta setting (C).");
                    // Here the value is converted with ToString and en-US before formatting, which
                    // gives the same period separator as the string.Format calls.
                    sw.WriteLine("stdt {0}", TecsDeltaTemperature.ToString(CultureInfo.CreateSpecificCulture("en-US")));

                    sw.WriteLine();

                    sw.WriteLine("% TEC PID Settings.");

                    for (int i = 0; i < tecs.Length; i++)
                    {
                        // Writes one spidtecN line per TEC, numbered from 1, with Kp, Ki and Kd in
                        // that order; with four TECs this yields spidtec1 through spidtec4, the
                        // commands registered in BuildDictionary.
                        sw.WriteLine("spidtec{0} {1} {2} {3}", i + 1, tecs[i].Kp.ToString(CultureInfo.CreateSpecificCulture("en-US")), tecs[i].Ki.ToString(CultureInfo.CreateSpecificCulture("en-US")), tecs[i].Kd.ToString(CultureInfo.CreateSpecificCulture("en-US")));
                    }

                    sw.WriteLine();

                    sw.WriteLine("% TEC Temperature Set Points (C).");

                    for (int i = 0; i < tecs.Length; i++)
                    {
                        // The command name is built by concatenation around the format
                        // placeholder, so TEC index 0 with set point 25 gives the line stec1t 25.
                        sw.WriteLine(string.Format(CultureInfo.CreateSpecificCulture("en-US"), "stec" + (i + 1) + "t {0}", tecs[i].SetPoint));
                    }

                    sw.WriteLine();

                    sw.WriteLine("% TEC Max Drive (%).");

                    for (int i = 0; i < tecs.Length; i++)
                    {
                        sw.WriteLine(string.Format(CultureInfo.CreateSpecificCulture("en-US"), "st" + (i + 1) + "md {0}", tecs[i].MaxDrive));
                    }

                    sw.WriteLine();

                    sw.WriteLine("% TEC Enabled States.");

                    for (int i = 0; i < tecs.Length; i++)
                    {
                        // The enabled flag picks the command prefix: an enabled TEC at index 1
                        // writes etec2 and a disabled one dtec2, matching the EnableTecN and
                        // DisableTecN commands.
                        sw.WriteLine("{0}tec" + (i + 1), tecs[i].Enabled ? "e" : "d");
                    }

                    sw.WriteLine();

                    sw.WriteLine("% CDRH (Key Switch) Enabled State (dks = disabled, eks = enabled).");

                    // Cdrh, DirectInput and AutoStart are the flags ParseReadAllSetPointsResponse
                    // decodes from bits 0x20, 0x40 and 0x10 of the setpoints flags word.
                    sw.WriteLine(Cdrh ? "eks" : "dks");

                    sw.WriteLine();

                    sw.WriteLine("% Direct Input Enabled State (d5vdis = disabled, e5vdis = enabled).");

                    sw.WriteLine(DirectInput ? "e5vdis" : "d5vdis");

                    sw.WriteLine();

                    sw.WriteLine("% Autostart Enabled State (da = disabled, ea = enabled).");

                    sw.WriteLine(AutoStart ? "ea" : "da");

                    sw.WriteLine();

                    // Close flushes the buffered text to the file; the using block also disposes
                    // the writer on exit.
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                // The exception's message is returned to the caller instead of being rethrown, so
                // callers learn of the failure only from the returned bool.
                message = ex.Message;

                return false;
            }

            message = string.Empty;

            return true;
        }
    }
}
