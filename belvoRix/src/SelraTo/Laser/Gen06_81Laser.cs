/*
 * Turns the space-separated replies to the READ_ALL and READ_ALL_SETPOINTS requests into TEC,
 * laser, fault, LED and flag state, reading each value from a fixed field position given by the
 * two offset enums. Each parser first checks the field count and ignores a reply of any other
 * length, then hands single fields to parse helpers inherited from LaserCommon. The communication
 * timer tick adds four more requests to each polling pass before the base tick runs.
 * BuildDictionary extends the shared command table with this model's text commands. SaveCommand
 * writes the current settings to a text script built from many of those same command names.
 */
namespace SelraTo.Laser
{
    using System;
    using System.Globalization;
    using System.IO;

    /// <summary>
    /// Laser definition for Gen06_81 lasers.
    /// </summary>
    public class Gen06_81Laser : LaserCommon
    {
        /// <summary>
        /// Initializes a new instance of the Gen06_81Laser class.
        /// </summary>
        /// <param name="sh">External serial handler.</param>
        public Gen06_81Laser(SerialHandler sh)
            : base(sh, 3)
        {
            // These run after the base constructor, so they replace any range values it set for
            // this model: power up to 500.0, current from 500.0 to 5000.0.
            this.powerRangeMax = 500.0f;
            this.currentRangeMin = 500.0f;
            this.currentRangeMax = 5000.0f;
        }

        /// <summary>
        /// List offsets for READ_ALL.
        /// </summary>
        private enum ReadAllOffset
        {
            /// <summary>
            /// Board temperature;
            /// </summary>
            BOARD_TEMP,

            /// <summary>
            /// TEC values.
            /// </summary>
            TEC_TEMP,

            /// <summary>
            /// TEC drive values.
            /// </summary>
            TEC_DRIVE = 4,

            /// <summary>
            /// Photo diode voltage value.
            /// </summary>
            LASER_PDIODE_V = 7,

            /// <summary>
            /// Laser current value.
            /// </summary>
            LASER_CURRENT,

            /// <summary>
            /// Laser power value.
            /// </summary>
            LASER_POWER,
            
            /// <summary>
            /// Led bits value.
            /// </summary>
            LED_BITS,

            /// <summary>
            /// Laser operation value.
            /// </summary>
            LASER_OP_MODE,

            /// <summary>
            /// Autostart mode value.
            /// </summary>
            AUTOSTART_MODE,

            /// <summary>
            /// TEC fault values.
            /// </summary>
            TEC_FAULT = 13,

            /// <summary>
            /// Laser fault value.
            /// </summary>
            LASER_FAULT = 16,

            /// <summary>
            /// TEC run state values.
            /// </summary>
            TEC_RUNNING
        }

        /// <summary>
        /// List offsets for READ_ALL_SETPOINTS.
        /// </summary>
        private enum ReadAllSetPointsOffset
        {
            /// <summary>
            /// TEC temparatures setpoints.
            /// </summary>
            TEC_TEMP_SETPOINT,

            /// <summary>
            /// Other flag.
            /// </summary>
			FLAGS = 3,

            /// <summary>
            /// TEC PID values.
            /// </summary>
            TEC_PID = 4,

            /// <summary>
            /// Laser current setpoint.
            /// </summary>
            LASER_CURRENT_SETPOINT = 13,

            /// <summary>
            /// Laser power setpoint.
            /// </summary>
			LASER_POWER_SETPOINT = 14,

            /// <summary>
            /// TEC delta temperature.
            /// </summary>
            TEC_DELTA = 15,

            /// <summary>
            /// Laser warm up delay.
            /// </summary>
            LASER_WARMUP_DELAY = 16,

            /// <summary>
            /// Laser warm up current.
            /// </summary>
            LASER_WARMUP_CURR = 17
        }

        /// <summary>
        /// Parses READ_ALL response.
        /// </summary>
        /// <param name="resp">Response string.</param>
        protected override void ParseReadAllResponse(string resp)
        {
            // The reply is split on single spaces only. Two spaces in a row give an empty field
            // and change the count, so such a reply fails the length check below.
            string[] respArray = resp.Split(' ');
            // A reply with any other number of fields is dropped without notice, and every value
            // keeps its last parsed state. The 20 fields match the offset enum with three entries
            // per TEC group. For example, TEC_TEMP covers 1 to 3, TEC_DRIVE covers 4 to 6,
            // TEC_FAULT covers 13 to 15 and TEC_RUNNING covers 17 to 19, which ends at the last
            // index.
            if (respArray.Length == 20)
            {
                // parse board temperature.
                this.ParseFloatResponse(respArray[(int)ReadAllOffset.BOARD_TEMP], out this.boardTemp);

                // parse TEC's temperature.
                for (int i = 0; i < this.tecs.Length; i++)
                {
                    // TEC i reads field TEC_TEMP + i, so the first TEC uses index 1 and the third
                    // uses index 3, just before TEC_DRIVE at 4.
                    this.ParseReadTempResponse(
                            respArray[(int)ReadAllOffset.TEC_TEMP + i],
                            i);
                }

                // parse TEC drive %.
                for (int i = 0; i < this.tecs.Length; i++)
                {
                    // Drive values start at offset 4. With three TECs they fill indices 4, 5 and
                    // 6, and LASER_PDIODE_V follows at 7.
                    this.ParseReadDriveResponse(
                            respArray[(int)ReadAllOffset.TEC_DRIVE + i],
                            i);
                }

                // laser current response.
                this.ParseReadLaserCurrentResponse(
                        respArray[(int)ReadAllOffset.LASER_CURRENT]);

                // power response.
                this.ParseReadLaserPowerResponse(
                        respArray[(int)ReadAllOffset.LASER_POWER]);

                // photo diode value.
                this.ParseReadPhotoDiodeVoltageResponse(
                        respArray[(int)ReadAllOffset.LASER_PDIODE_V]);

                // laser operating mode.
                int opMode;
                // The mode changes only when field 11 parses as an integer. The cast accepts any
                // integer, including one with no named OperatingMode member.
                if (int.TryParse(
                        respArray[(int)ReadAllOffset.LASER_OP_MODE],
                        out opMode))
                {
                    this.OperatingMode = (OperatingMode)opMode;
                }

                // autostart mode.
                int autostartMode;
                // The TryParse result is ignored. A field that does not parse leaves autostartMode
                // at 0, the value TryParse assigns on failure, so it selects constant-current mode
                // exactly like a real "0".
                int.TryParse(
                        respArray[(int)ReadAllOffset.AUTOSTART_MODE],
                        out autostartMode);
                // Only 0 and 1 are mapped. Any other value, such as 2, leaves ConstantCurrent and
                // ConstantPower as they were.
                if (autostartMode == 0)
                {
                    this.ConstantCurrent = true;
                    this.ConstantPower = false;
                }
                else if (autostartMode == 1)
                {
                    this.ConstantCurrent = false;
                    this.ConstantPower = true;
                }

                // One variable is reused across the loop. A failed parse for one TEC sets it to 0,
                // but that 0 is never stored because assignment happens only inside the success
                // branch.
                int teceFault = 0;
                for (int i = 0; i < this.tecs.Length; i++)
                {
                    // Each TEC's fault is written under valueLock, taken once per iteration, so
                    // the lock covers one TEC's update at a time rather than the whole loop.
                    lock (this.valueLock)
                    {
                        if (int.TryParse(
                                respArray[(int)ReadAllOffset.TEC_FAULT + i],
                                out teceFault))
                        {
                            this.tecs[i].Fault = teceFault;
                        }
                    }
                }

                int laserFault;
                // Field 16 sits right after the three TEC fault fields (13 to 15). LaserFault
                // changes only when that field parses.
                if (int.TryParse(
                        respArray[(int)ReadAllOffset.LASER_FAULT],
                        out laserFault))
                {
                    this.LaserFault = laserFault;
                }

                // parse TEC's run states.
                for (int i = 0; i < this.tecs.Length; i++)
                {
                    // Run states use the last three fields, 17 to 19. They are parsed after the
                    // faults, although they come later in the reply than the LED bits handled
                    // next.
                    this.ParseReadTecRunningResponse(
                            respArray[(int)ReadAllOffset.TEC_RUNNING + i],
                            i);
                }

                int ledBits;
                // The LED bits come from field 10, between LASER_POWER (9) and LASER_OP_MODE (11),
                // and are stored only when the field parses.
                if (int.TryParse(respArray[(int)ReadAllOffset.LED_BITS], out ledBits))
                {
                    this.LedBits = ledBits;
                }
            }
        }

        /// <summary>
        /// Parses READ_ALL_SETPOINTS response.
        /// </summary>
        /// <param name="resp">Response string.</param>
        protected override void ParseReadAllSetPointsResponse(string resp)
        {
            // The same single-space split applies here, so stray extra spaces push the count away
            // from 18 and the whole reply is ignored.
            string[] respArray = resp.Split(' ');
            // The 18 fields are laid out as follows: TEC setpoints at 0 to 2, the flags at 3,
            // three PID values per TEC at 4 to 12, then laser current, laser power, TEC delta,
            // warm-up delay and warm-up current at 13 to 17. A reply of any other length changes
            // nothing.
            if (respArray.Length == 18)
            {
                // parse TEC temperature setpoints.
                for (int i = 0; i < this.tecs.Length; i++)
                {
                    // TEC i's temperature setpoint is field i. With three TECs this fills 0 to 2
                    // and stops before FLAGS at 3.
                    this.ParseGetTempResponse(
                        respArray[(int)ReadAllSetPointsOffset.TEC_TEMP_SETPOINT + i],
                        i);
                }

                // parse flags.
                int flags;
                // If the flags field does not parse, flags is 0. Every bit then reads as clear:
                // all three TECs become disabled and AutoStart, Cdrh and DirectInput become false.
                int.TryParse(respArray[(int)ReadAllSetPointsOffset.FLAGS], out flags);
                // This block uses tecs.SyncRoot as its lock, not valueLock. It indexes tecs[0] to
                // tecs[2] directly, so the array must hold at least three entries.
                lock (this.tecs.SyncRoot)
                {
                    // Bits 0 to 2 enable the TECs in order. For example, flags = 13 (binary 1101)
                    // enables TEC 0 and TEC 2, disables TEC 1, and through bit 3 (0x8) also sets
                    // AutoStart.
                    this.tecs[0].Enabled = !((flags & 0x1) == 0);
                    this.tecs[1].Enabled = !((flags & 0x2) == 0);
                    this.tecs[2].Enabled = !((flags & 0x4) == 0);
                }

                // Bit 3 (0x8) maps to AutoStart, bit 4 (0x10) to Cdrh and bit 5 (0x20) to
                // DirectInput. Bits above 0x20 are not read.
                this.AutoStart = !((flags & 0x8) == 0);
                this.Cdrh = !((flags & 0x10) == 0);
                this.DirectInput = !((flags & 0x20) == 0);

                // TEC PID values.
                for (int i = 0; i < this.tecs.Length; i++)
                {
                    // The whole array and a start index are passed, because each TEC's PID takes
                    // three consecutive fields. TEC 0 starts at 4, TEC 1 at 7 and TEC 2 at 10, so
                    // the block ends at 12, just before LASER_CURRENT_SETPOINT at 13.
                    this.ParseGetPidResponse(
                            respArray,
                            (int)ReadAllSetPointsOffset.TEC_PID + (i * 3),
                            i);
                }

                // laser current setpoint.
                this.ParseGetLaserCurrentResponse(
                        respArray[(int)ReadAllSetPointsOffset.LASER_CURRENT_SETPOINT]);

                // laser power setpoint.
                this.ParseGetLaserPowerResponse(
                        respArray[(int)ReadAllSetPointsOffset.LASER_POWER_SETPOINT]);

                // TEC delta temperature.
                this.ParseGetDeltaTempResponse(
                        respArray[(int)ReadAllSetPointsOffset.TEC_DELTA]);

                // warm up delay.
                this.ParseGetWarmUpTimeResponse(
                        respArray[(int)ReadAllSetPointsOffset.LASER_WARMUP_DELAY]);

                // warm up current.
                this.ParseGetWarmUpCurrentResponse(
                        respArray[(int)ReadAllSetPointsOffset.LASER_WARMUP_CURR]);
            }
        }

        /// <summary>
        /// Timer timeout event.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event arguments.</param>
        protected override void timerComm_Tick(object sender, EventArgs e)
        {
            // A tick that arrives after the timer was disabled returns without sending anything,
            // and without running the base tick either.
            if (false == this.timerComm.Enabled)
            {
                return;
            }

            if (this.GetValues == true)
            {
                // The extra requests go out only when GetValues is set and the serial handler
                // reports zero resends. While resends are pending, the tick skips them and still
                // runs the base tick.
                if (this.serialHandler.Resends == 0)
                {
                    // get TEC 1/2/3 max drive value.
                    this.SendCommand(CommandId.GetTec1MaxDrive);
                    // These four requests are issued before base.timerComm_Tick, so in each pass
                    // they come ahead of whatever the base tick sends.
                    this.SendCommand(CommandId.GetTec2MaxDrive);
                    this.SendCommand(CommandId.GetTec3MaxDrive);

                    // get laser diode current calibration.
                    this.SendCommand(CommandId.GetCalibrateLdCurr);
                }
            }

            // call base.
            base.timerComm_Tick(sender, e);
        }

        /// <summary>
        /// Creates command dictionary.
        /// </summary>
        protected override void BuildDictionary()
        {
            // first call base.
            base.BuildDictionary();

            // base.BuildDictionary runs first, so this table is built on top of its entries.
            // cmdDict is reached through the class name, which makes it a static table shared by
            // every instance. Indexer assignments replace any entry the base stored under the same
            // key or create it.
            LaserCommon.cmdDict[CommandId.GetPidForTec1] = new CommandInfo("gpidtec1?", "Get PID parameters for TEC1.", true, true);
            LaserCommon.cmdDict[CommandId.GetPidForTec2] = new CommandInfo("gpidtec2?", "Get PID parameters for TEC2.", true, true);
            LaserCommon.cmdDict[CommandId.GetPidForTec3] = new CommandInfo("gpidtec3?", "Get PID parameters for TEC3.", true, true);
            // Entries made with Add throw if the key already exists. They therefore depend on the
            // base table not already holding these keys.
            LaserCommon.cmdDict.Add(CommandId.GetPidForTecld, new CommandInfo("gpidtecld?", "Get PID parameters for TECLD.", true, true));
            LaserCommon.cmdDict[CommandId.SetPidForTec1] = new CommandInfo("spidtec1", "Set PID parameters for TEC1.", true, true);
            LaserCommon.cmdDict[CommandId.SetPidForTec2] = new CommandInfo("spidtec2", "Set PID parameters for TEC2.", true, true);
            LaserCommon.cmdDict[CommandId.SetPidForTec3] = new CommandInfo("spidtec3", "Set PID parameters for TEC3.", true, true);
            LaserCommon.cmdDict.Add(CommandId.SetPidForTecld, new CommandInfo("spidtecld", "Set PID parameters for TECLD.", true, true));
            LaserCommon.cmdDict[CommandId.SetTec1Temperature] = new CommandInfo("stec1t", "Set TEC1 temperature.", true, true);
            LaserCommon.cmdDict[CommandId.SetTec2Temperature] = new CommandInfo("stec2t", "Set TEC2 temperature.", true, true);
            LaserCommon.cmdDict[CommandId.SetTec3Temperature] = new CommandInfo("stec3t", "Set TEC3 temperature.", true, true);
            LaserCommon.cmdDict.Add(CommandId.SetTecldTemperature, new CommandInfo("stecldt", "Set TECLD temperature.", true, true));
            LaserCommon.cmdDict[CommandId.GetTec1Temperature] = new CommandInfo("gtec1t?", "Get TEC1 temperature.", true, true);
            LaserCommon.cmdDict[CommandId.GetTec2Temperature] = new CommandInfo("gtec2t?", "Get TEC2 temperature.", true, true);
            LaserCommon.cmdDict[CommandId.GetTec3Temperature] = new CommandInfo("gtec3t?", "Get TEC3 temperature.", true, true);
            LaserCommon.cmdDict.Add(CommandId.GetTecldTemperature, new CommandInfo("gtecldt?", "Get TECLD temperature.", true, true));
            LaserCommon.cmdDict[CommandId.ReadTec1Temperature] = new CommandInfo("rtec1t?", "Read TEC1 temperature.", true, true);
            LaserCommon.cmdDict[CommandId.ReadTec2Temperature] = new CommandInfo("rtec2t?", "Read TEC2 temperature.", true, true);
            LaserCommon.cmdDict[CommandId.ReadTec3Temperature] = new CommandInfo("rtec3t?", "Read TEC3 temperature.", true, true);
            LaserCommon.cmdDict.Add(CommandId.ReadTecldTemperature, new CommandInfo("rtecldt?", "Read TECLD temperature.", true, true));
            LaserCommon.cmdDict[CommandId.DisableTec1] = new CommandInfo("dtec1", "Disable TEC1.", true, true);
            LaserCommon.cmdDict[CommandId.DisableTec2] = new CommandInfo("dtec2", "Disable TEC2.", true, true);
            LaserCommon.cmdDict[CommandId.DisableTec3] = new CommandInfo("dtec3", "Disable TEC3.", true, true);
            LaserCommon.cmdDict.Add(CommandId.DisableTecld, new CommandInfo("dtecld", "Disable TECLD.", true, true));
            LaserCommon.cmdDict[CommandId.EnableTec1] = new CommandInfo("etec1", "Enable TEC1.", true, true);
            LaserCommon.cmdDict[CommandId.EnableTec2] = new CommandInfo("etec2", "Enable TEC2.", true, true);
            LaserCommon.cmdDict[CommandId.EnableTec3] = new CommandInfo("etec3", "Enable TEC3.", true, true);
            LaserCommon.cmdDict.Add(CommandId.EnableTecld, new CommandInfo("etecld", "Enable TECLD.", true, true));
            LaserCommon.cmdDict[CommandId.GetTec1EnabledState] = new CommandInfo("gtec1es?", "Get TEC1 enable state.", true, true);
            LaserCommon.cmdDict[CommandId.GetTec2EnabledState] = new CommandInfo("gtec2es?", "Get TEC2 enable state.", true, true);
            LaserCommon.cmdDict[CommandId.GetTec3EnabledState] = new CommandInfo("gtec3es?", "Get TEC3 enable state.", true, true);
            LaserCommon.cmdDict.Add(CommandId.GetTecldEnabledState, new CommandInfo("gtecldes?", "Get TECLD enable state.", true, true));
            LaserCommon.cmdDict[CommandId.RunTec1] = new CommandInfo("rtec1", "Run TEC1.", true, true);
            LaserCommon.cmdDict[CommandId.RunTec2] = new CommandInfo("rtec2", "Run TEC2.", true, true);
            LaserCommon.cmdDict[CommandId.RunTec3] = new CommandInfo("rtec3", "Run TEC3.", true, true);
            LaserCommon.cmdDict.Add(CommandId.RunTecld, new CommandInfo("rtecld", "Run TECLD.", true, true));
            LaserCommon.cmdDict[CommandId.StopTec1] = new CommandInfo("stec1", "Stop TEC1.", true, true);
            LaserCommon.cmdDict[CommandId.StopTec2] = new CommandInfo("stec2", "Stop TEC2.", true, true);
            LaserCommon.cmdDict[CommandId.StopTec3] = new CommandInfo("stec3", "Stop TEC3.", true, true);
            LaserCommon.cmdDict.Add(CommandId.StopTecld, new CommandInfo("stecld", "Stop TECLD.", true, true));
            LaserCommon.cmdDict[CommandId.GetTec1RunState] = new CommandInfo("gtec1rs?", "Get TEC1 run state.", true, true);
            LaserCommon.cmdDict[CommandId.GetTec2RunState] = new CommandInfo("gtec2rs?", "Get TEC2 run state.", true, true);
            LaserCommon.cmdDict[CommandId.GetTec3RunState] = new CommandInfo("gtec3rs?", "Get TEC3 run state.", true, true);
            LaserCommon.cmdDict.Add(CommandId.GetTecldRunState, new CommandInfo("gtecldrs?", "Get TECLD run state.", true, true));
            LaserCommon.cmdDict[CommandId.ReadTec1Drive] = new CommandInfo("rtec1drv?", "Read TEC1 drive %.", true, true);
            LaserCommon.cmdDict[CommandId.ReadTec2Drive] = new CommandInfo("rtec2drv?", "Read TEC2 drive %.", true, true);
            LaserCommon.cmdDict[CommandId.ReadTec3Drive] = new CommandInfo("rtec3drv?", "Read TEC3 drive %.", true, true);
            LaserCommon.cmdDict.Add(CommandId.ReadTecldDrive, new CommandInfo("rteclddrv?", "Read TECLD drive %.", true, true));
            LaserCommon.cmdDict[CommandId.SetTec1MaxDrive] = new CommandInfo("st1md", "Set TEC1 max drive (0-100%).", true, true);
            LaserCommon.cmdDict[CommandId.SetTec2MaxDrive] = new CommandInfo("st2md", "Set TEC2 max drive (0-100%).", true, true);
            LaserCommon.cmdDict[CommandId.SetTec3MaxDrive] = new CommandInfo("st3md", "Set TEC3 max drive (0-100%).", true, true);
            LaserCommon.cmdDict.Add(CommandId.SetTecldMaxDrive, new CommandInfo("stldmd", "Set TECLD max drive (0-100%).", true, true));
            LaserCommon.cmdDict[CommandId.GetTec1MaxDrive] = new CommandInfo("gt1md?", "Get TEC1 max drive.", true, true);
            LaserCommon.cmdDict[CommandId.GetTec2MaxDrive] = new CommandInfo("gt2md?", "Get TEC2 max drive.", true, true);
            LaserCommon.cmdDict[CommandId.GetTec3MaxDrive] = new CommandInfo("gt3md?", "Get TEC3 max drive.", true, true);
            LaserCommon.cmdDict.Add(CommandId.GetTecldMaxDrive, new CommandInfo("gtldmd?", "Get TECLD max drive.", true, true));
            LaserCommon.cmdDict[CommandId.SetWarmUpDelay] = new CommandInfo("swud", "Set warm up delay.", true, true);
            LaserCommon.cmdDict[CommandId.GetWarmUpDelay] = new CommandInfo("gwud?", "Get warm up delay.", true, true);
            LaserCommon.cmdDict[CommandId.SetAutostartWarmUpCurrent] = new CommandInfo("sawuc", "Set autostart warm up current.", true, true);
            LaserCommon.cmdDict[CommandId.GetAutostartWarmUpCurrent] = new CommandInfo("gawuc?", "Get autostart warm up current.", true, true);
            LaserCommon.cmdDict.Add(CommandId.Set10VCtr, new CommandInfo("s10vctr", "Set 10V control value.", true, true));
            LaserCommon.cmdDict.Add(CommandId.Get10VCtr, new CommandInfo("g10vctr?", "Get 10V control value.", true, true));
            LaserCommon.cmdDict.Add(CommandId.Set10VEna, new CommandInfo("s10vena", "Set 10V enabled state.", true, true));
            LaserCommon.cmdDict.Add(CommandId.Get10VEna, new CommandInfo("g10vena?", "Get 10V enabled state.", true, true));
            LaserCommon.cmdDict.Add(CommandId.GetDac, new CommandInfo("gdac?", "Get laser drive (DAC) value.", true, true));
            LaserCommon.cmdDict.Add(CommandId.SetPhotoDiodeDarkVal, new CommandInfo("spddv", "Set photo diode dark value.", true, true));
            LaserCommon.cmdDict.Add(CommandId.GetPhotoDiodeDarkVal, new CommandInfo("gpddv?", "Get photo diode dark value.", true, true));
            // Every entry here whose command text starts with ':' is created with Add rather than
            // with the indexer.
            LaserCommon.cmdDict.Add(CommandId.EnterTestMode, new CommandInfo(":etm", "Enter test mode.", true, true));
            LaserCommon.cmdDict.Add(CommandId.ExitTestMode, new CommandInfo(":xtm", "Exit test mode.", true, true));
            LaserCommon.cmdDict.Add(CommandId.ReadTec1Ntc, new CommandInfo(":ntc1?", "Read Tec 1 Ntc.", true, true));
            LaserCommon.cmdDict.Add(CommandId.ReadTec2Ntc, new CommandInfo(":ntc2?", "Read Tec 2 Ntc.", true, true));
            LaserCommon.cmdDict.Add(CommandId.ReadTecldNtc, new CommandInfo(":ntcld?", "Read Tec Ld Ntc.", true, true));
            LaserCommon.cmdDict.Add(CommandId.ReadTec1Curr, new CommandInfo(":itec1?", "Read Tec 1 current.", true, true));
            LaserCommon.cmdDict.Add(CommandId.ReadTec2Curr, new CommandInfo(":itec2?", "Read Tec 2 current.", true, true));
            LaserCommon.cmdDict.Add(CommandId.ReadTec3Curr, new CommandInfo(":itec3?", "Read Tec 3 current.", true, true));
            LaserCommon.cmdDict.Add(CommandId.ReadTecldCurr, new CommandInfo(":itecld?", "Read Tec Ld current.", true, true));
            LaserCommon.cmdDict.Add(CommandId.WriteTec1Ctrl, new CommandInfo(":tec1ctrl", "Set Tec 1 Control.", true, true));
            LaserCommon.cmdDict.Add(CommandId.WriteTec2Ctrl, new CommandInfo(":tec2ctrl", "Set Tec 2 Control.", true, true));
            LaserCommon.cmdDict.Add(CommandId.WriteTec3Ctrl, new CommandInfo(":tec3ctrl", "Set Tec 3 Control.", true, true));
            LaserCommon.cmdDict.Add(CommandId.WriteTecldCtrl, new CommandInfo(":tecldctrl", "Set Tec Ld Control.", true, true));
            LaserCommon.cmdDict.Add(CommandId.WriteTEC1ENA, new CommandInfo(":tec1ena", "Set Tec 1 enabled.", true, true));
            LaserCommon.cmdDict.Add(CommandId.WriteTEC2ENA, new CommandInfo(":tec2ena", "Set Tec 2 enabled.", true, true));
            LaserCommon.cmdDict.Add(CommandId.WriteTEC3ENA, new CommandInfo(":tec3ena", "Set TecC 3 enabled.", true, true));
            LaserCommon.cmdDict.Add(CommandId.WriteTECldENA, new CommandInfo(":tecldena", "Set Tec Ld enabled.", true, true));
            LaserCommon.cmdDict[CommandId.Disable5VDirectInputStart] = new CommandInfo("d5vdis", "Disable 5V direct input start.", true, true);
            LaserCommon.cmdDict[CommandId.Enable5VDirectInputStart] = new CommandInfo("e5vdis", "Enable 5V direct input start.", true, true);
            // The two '@cobasdr' entries are the only ones in this method that pass false for both
            // CommandInfo flags. Every other entry passes true, true.
            LaserCommon.cmdDict[CommandId.EnableDisableDirectInput] = new CommandInfo("@cobasdr", "Enable/disable direct control.", false, false);
            LaserCommon.cmdDict[CommandId.GetDirectInputEnableState] = new CommandInfo("gdies?", "Get direct input enable state.", true, true);
            LaserCommon.cmdDict[CommandId.GetDirectInputEnableState2] = new CommandInfo("@cobasdr?", "Get direct control enable state.", false, false);
            LaserCommon.cmdDict.Add(CommandId.GetSerialNumber3, new CommandInfo("glsn?", "Get serial number", true, true));
            LaserCommon.cmdDict.Add(CommandId.SetSerialNumber, new CommandInfo("slsn", "Set serial number", true, true));
            LaserCommon.cmdDict.Add(CommandId.GetLaserModel, new CommandInfo("glm?", "Get laser model", true, true));
            LaserCommon.cmdDict.Add(CommandId.SetLaserModel, new CommandInfo("slm", "Set laser model", true, true));
            LaserCommon.cmdDict.Add(CommandId.GetDriverNumber, new CommandInfo("gdsn?", "Get driver number", true, true));
            LaserCommon.cmdDict.Add(CommandId.SetDriverNumber, new CommandInfo("sdsn", "Set driver number", true, true));
            LaserCommon.cmdDict.Add(CommandId.SetTec1Offset, new CommandInfo("o1", "Set Tec 1 offset.", true, true));
            LaserCommon.cmdDict.Add(CommandId.SetTec2Offset, new CommandInfo("o2", "Set Tec 2 offset.", true, true));
            LaserCommon.cmdDict.Add(CommandId.SetTec3Offset, new CommandInfo("o3", "Set Tec 3 offset.", true, true));
            LaserCommon.cmdDict.Add(CommandId.SetTecLdOffset, new CommandInfo("old", "Set Tec ld offset.", true, true));
            LaserCommon.cmdDict.Add(CommandId.ReadAllJSON, new CommandInfo("rajson?", "Read all JSON", true, true));
            LaserCommon.cmdDict.Add(CommandId.ReadAllSetPointsJSON, new CommandInfo("raspjson?", "Read all setpoints JSON", true, true));
            LaserCommon.cmdDict.Add(CommandId.SetBaud, new CommandInfo("sb", "Set baud rate", true, true));
            LaserCommon.cmdDict.Add(CommandId.FirmwareUpdate, new CommandInfo("@FirmwareUpdate", "Update firmware", true, true));
            LaserCommon.cmdDict.Add(CommandId.WriteFactoryDefaultLaserInfo, new CommandInfo("@wfdli", "Write factory default laser info", true, true));
            LaserCommon.cmdDict.Add(CommandId.ReadBoardTemp, new CommandInfo("rbtmp?", "Read board temperature.", true, true));
            LaserCommon.cmdDict.Add(CommandId.GetRemoteOnDetect, new CommandInfo("grod?", "Get remote on detect.", true, true));
            LaserCommon.cmdDict.Add(CommandId.ReadDCSEN, new CommandInfo(":dcsen?", "Read laser diode current.", true, true));
            LaserCommon.cmdDict.Add(CommandId.ReadPWRMON, new CommandInfo(":pwrmon?", "Read laser output power.", true, true));
            LaserCommon.cmdDict.Add(CommandId.ReadREMON, new CommandInfo(":remon?", "Read REMON.", true, true));
            LaserCommon.cmdDict.Add(CommandId.ReadBTMP, new CommandInfo(":btmp?", "Read BTMP.", true, true));
            LaserCommon.cmdDict.Add(CommandId.ReadLDREM, new CommandInfo(":ldrem?", "Read LDREM.", true, true));
            LaserCommon.cmdDict.Add(CommandId.Write10VENA, new CommandInfo(":10vena", "Write 10v ena.", true, true));
            LaserCommon.cmdDict.Add(CommandId.WriteACLEV, new CommandInfo(":aclev", "Read aclev.", true, true));
            LaserCommon.cmdDict.Add(CommandId.WriteCCLIM, new CommandInfo(":cclim", "Read cclim.", true, true));
            LaserCommon.cmdDict.Add(CommandId.WriteBIAS, new CommandInfo(":bias", "Set BIAS.", true, true));
            LaserCommon.cmdDict.Add(CommandId.Write10VCTR, new CommandInfo(":10vctr", "Read 10v ctr.", true, true));
        }

        /// <summary>
        /// Save the command file.
        /// </summary>
        /// <param name="commandFilePath">Name of the file.</param>
        /// <param name="message">Error message.</param>
        /// <returns>Returns true if the file is created, otherwise false.</returns>
        public override bool SaveCommand(
                string commandFilePath,
                out string message)
        {
            // Declared outside the try block, but assigned only inside the using block.
            Tec[] tecs;
            try
            {
                // A StreamWriter built from a path creates the file, or overwrites an existing
                // one. An invalid or unwritable path throws here and is reported through the catch
                // below.
                using (StreamWriter sw = new StreamWriter(commandFilePath))
                {
                    // The TEC array is fetched once, so every loop below walks the same array and
                    // the sections agree on the number of TECs.
                    tecs = this.GetTecs();

                    // The header lines start with '%' and carry the serial number and the current
                    // local time. They use WriteLine's own formatting, not the en-US culture used
                    // for the setting lines.
                    sw.WriteLine("%" + "".PadRight(64, '-'));
                    sw.WriteLine("%");
                    sw.WriteLine("%  Laser Driver Settings");
                    sw.WriteLine("%");
                    sw.WriteLine("%  Device Serial Number: {0}", this.SerialNumber);
                    sw.WriteLine("%");
                    sw.WriteLine("%  Date: {0}", DateTime.Now);
                    sw.WriteLine("%");
                    sw.WriteLine("%" + "".PadRight(64, '-'));
                    sw.WriteLine();

                    sw.WriteLine("% Set max laser diode current.");
                    // Each setting is a '%' description line, then a command line, then a blank
                    // line. Numbers are formatted with en-US culture, so the output does not
                    // change with the machine's locale.
                    sw.WriteLine(string.Format(new CultureInfo("en-US"), "smlc {0}", this.MaxLaserCurrent));
                    sw.WriteLine();

                    sw.WriteLine("% Laser PID settings.");
                    // The laser PID line carries two values, Kp then Ki, unlike the three-value
                    // TEC PID lines written below.
                    sw.WriteLine(string.Format(new CultureInfo("en-US"), "slpid {0} {1}", this.LdKp, this.LdKi));
                    sw.WriteLine();

                    sw.WriteLine("% Maximum laser power (mW).");
                    sw.WriteLine(string.Format(new CultureInfo("en-US"), "smlp {0}", this.MaxLaserPower));
                    sw.WriteLine();

                    sw.WriteLine("% Laser Current Set Point (A).");
                    sw.WriteLine(string.Format(new CultureInfo("en-US"), "slc {0}", this.LaserCurrentSetPoint));
                    sw.WriteLine();

                    sw.WriteLine("% Laser Power Set Point (mW).");
                    sw.WriteLine(string.Format(new CultureInfo("en-US"), "slp {0}", this.LaserPowerSetPoint));
                    sw.WriteLine();

                    sw.WriteLine("% Laser Autostart Warm Up Current Set Point (A).");
                    // 'sawuc' and 'swud' are the same command texts that BuildDictionary registers
                    // for the warm-up current and warm-up delay setters.
                    sw.WriteLine(string.Format(new CultureInfo("en-US"), "sawuc {0}", this.WarmUpCurrent));
                    sw.WriteLine();

                    sw.WriteLine("% Laser Warm Up Delay setting (s).");
                    sw.WriteLine(string.Format(new CultureInfo("en-US"), "swud {0}", this.WarmUpTime));
                    sw.WriteLine();

                    sw.WriteLine("% TEC delta setting (C).");
                    // Float values formatted with en-US always use '.' as the decimal separator;
                    // every value in this file is written that way.
                    sw.WriteLine("stdt {0}", this.TecsDeltaTemperature.ToString(new CultureInfo("en-US")));
                    sw.WriteLine();

                    sw.WriteLine("% TEC PID Settings.");
                    for (int i = 0; i < tecs.Length; i++)
                    {
                        // TEC numbering in the script is 1-based. For example, i = 0 with Kp 1.5,
                        // Ki 0.2 and Kd 0 writes "spidtec1 1.5 0.2 0", matching the 'spidtec1'
                        // command in the table.
                        sw.WriteLine(
                                "spidtec{0} {1} {2} {3}",
                                i + 1,
                                tecs[i].Kp.ToString(new CultureInfo("en-US")),
                                tecs[i].Ki.ToString(new CultureInfo("en-US")),
                                tecs[i].Kd.ToString(new CultureInfo("en-US")));
                    }

                    sw.WriteLine();
                    sw.WriteLine("% TEC Temperature Set Points (C).");
                    for (int i = 0; i < tecs.Length; i++)
                    {
                        // The command name is built by concatenation before formatting. For i = 1
                        // the format becomes "stec2t {0}", so a setpoint of 25.5 writes "stec2t
                        // 25.5".
                        sw.WriteLine(string.Format(new CultureInfo("en-US"), "stec" + (i + 1) + "t {0}", tecs[i].SetPoint));
                    }

                    sw.WriteLine();
                    sw.WriteLine("% TEC Max Drive (%).");
                    for (int i = 0; i < tecs.Length; i++)
                    {
                        // The same pattern gives "st1md", "st2md" and so on, matching the
                        // max-drive setter names registered in BuildDictionary.
                        sw.WriteLine(string.Format(new CultureInfo("en-US"), "st" + (i + 1) + "md {0}", tecs[i].MaxDrive));
                    }

                    sw.WriteLine();
                    sw.WriteLine("% TEC Enabled States.");
                    for (int i = 0; i < tecs.Length; i++)
                    {
                        // The prefix is put in front of the TEC name. An enabled second TEC writes
                        // "etec2" and a disabled one writes "dtec2", the enable and disable
                        // command texts from the table.
                        sw.WriteLine(
                                "{0}tec" + (i + 1),
                                tecs[i].Enabled == true ? "e" : "d");
                    }

                    sw.WriteLine();
                    sw.WriteLine("% CDRH (Key Switch) Enabled State (dks = disabled, eks = enabled).");
                    // Only the two fixed words are written, "eks" for true and "dks" for false. No
                    // value is formatted here.
                    sw.WriteLine((this.Cdrh == true) ? "eks" : "dks");

                    sw.WriteLine();
                    sw.WriteLine("% Autostart Enabled State (da = disabled, ea = enabled).");
                    sw.WriteLine((this.AutoStart == true) ? "ea" : "da");
                    sw.WriteLine();

                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether opening the file, reading a property or writing, ends here.
                // The exception message goes back to the caller and the method returns false, so a
                // file may remain partly written.
                message = ex.Message;
                return false;
            }

            // On success the message is set to an empty string rather than null.
            message = string.Empty;
            return true;
        }
    }
}
