/*
 * Drives one laser controller model over a text command protocol. It registers the command strings
 * the device accepts, parses the space-separated replies of the bulk read-all and
 * read-all-setpoints queries into the shared laser and TEC state, and can write the current
 * settings out as a command script. The constructor sets current and power limits and maps
 * autostart state ids 0 to 6 to stereotypes. The setpoints parser later rewrites the entry for id
 * 2 once the direct-input flag is known, and the autostart stereotype property rechecks that flag
 * on every read. On each communication timer tick, and only while the serial queue is empty, extra
 * max-drive, calibration and model queries are queued before the base tick runs.
 */
using System;
using System.Globalization;
using System.IO.Ports;

#pragma warning disable 1591

namespace belvoRix.Logic.Lasers
{
    /// <summary>
    /// The loops over TECs in this class run to tecs.Length, while both reply layouts and the saved
    /// script give each TEC its own numbered slot. The TEC at index 2 carries the IsLD flag set in
    /// the constructor.
    /// </summary>
    public class Gen06_81Laser : Laser
    {
        /// <summary>
        /// For id 2 this recomputes the stereotype from DirectInput on every read instead of
        /// trusting the stored map, so a change of DirectInput shows at once, even before the
        /// setpoints reply rewrites the map entry. Every other id goes to the base lookup.
        /// </summary>
        public override AutostartStateStereotype AutostartStateStereotype
        {
            get
            {
                // Example: id 2 with DirectInput true gives wait_remote, and with DirectInput
                // false it gives wait_key.
                if (AutostartStateId == 2)
                {
                    if (DirectInput)
                        return AutostartStateStereotype.wait_remote;
                    return AutostartStateStereotype.wait_key;
                }
                return base.AutostartStateStereotype;
            }
        }

        /// <summary>
        /// Token positions in the read-all reply. Each TEC entry is the first of three consecutive
        /// slots, one per TEC: temperatures at 1-3, drives at 4-6, faults at 13-15 and running
        /// flags at 17-19. That gives 20 tokens in all, the count the parser demands.
        /// </summary>
        private enum ReadAllOffset : int
        {
            BOARD_TEMP = 0,
            TEC_TEMP = 1,
            TEC_DRIVE = 4,
            LASER_PDIODE_V = 7,
            LASER_CURRENT = 8,
            LASER_POWER = 9,
            LED_BITS = 10,
            AUTOSTART_MODE = 11,
            LASER_OP_MODE = 12,
            TEC_FAULT = 13,
            LASER_FAULT = 16,
            TEC_RUNNING = 17,
        }

        /// <summary>
        /// Token positions in the read-all-setpoints reply. TEC temperature setpoints fill 0-2 and
        /// TEC_PID starts three P, I, D triples that fill 4-12, so the reply holds 18 tokens.
        /// </summary>
        private enum ReadAllSetPointsOffset : int
        {
            TEC_TEMP_SETPOINT = 0,
            FLAGS = 3,
            TEC_PID = 4,
            LASER_CURRENT_SETPOINT = 13,
            LASER_POWER_SETPOINT = 14,
            TEC_DELTA = 15,
            LASER_WARMUP_DELAY = 16,
            LASER_WARMUP_CURR = 17,
        }

        /// <summary>
        /// Limits are set before the autostart map is built. For the NLD_MM_785 head only the
        /// calibration power limit differs, 2000 instead of 500; the minimum current is 0 either
        /// way.
        /// </summary>
        public Gen06_81Laser(LaserType laserType) : base(laserType, 3)
        {
            this.MaxLaserPower = 1000;
            this.MinLaserCurrent = 0;
            this.MaxLaserCalibrationPower = 500;
            if (laserType.Head == LaserHead.NLD_MM_785)
            {
                this.MinLaserCurrent = 0;
                this.MaxLaserCalibrationPower = 2000;
            }
            this.MaxLaserCurrent = 5000;
            this.IsMilliAmpere = true;
            // Indexes the third TEC directly, so tecs must hold at least three entries at this
            // point. In the reply layouts and the saved script this TEC appears as number 3.
            this.tecs[2].IsLD = true;

            MapAutostartStateToStereotype(0, AutostartStateStereotype.off);
            MapAutostartStateToStereotype(1, AutostartStateStereotype.wait_tec);
            // Takes DirectInput as it stands during construction. ParseReadAllSetPointsResponse
            // overwrites this entry once the flags word has been read.
            MapAutostartStateToStereotype(2, this.DirectInput ? AutostartStateStereotype.wait_remote : AutostartStateStereotype.wait_key);
            MapAutostartStateToStereotype(3, AutostartStateStereotype.warmup);
            MapAutostartStateToStereotype(4, AutostartStateStereotype.completed);
            MapAutostartStateToStereotype(5, AutostartStateStereotype.fault);
            MapAutostartStateToStereotype(6, AutostartStateStereotype.aborted);
        }

        #region Parsers

        /// <summary>
        /// Splits on single spaces, so a doubled or trailing space adds an empty token, and the
        /// count check then drops the whole reply. Fields are handed one token each to the parse
        /// helpers, in a fixed order. Per-TEC tokens are found as base offset plus TEC index.
        /// </summary>
        protected override void ParseReadAllResponse(string resp)
        {
            // <BOARD_TEMP> <TEC1_TEMP> <TEC2_TEMP> <TEC3_TEMP> <TEC1_DRIVE> <TEC2_DRIVE> <TEC3_DRIVE> <LASER_PDIODE_V> <LASER_CURR> <LASER_POWER> <LED_BITS> <AUTOSTART_MODE> <OP_MODE> <TEC1_FAULT> <TEC2_FAULT> <TEC3_FAULT> <LASER_FAULT> <TEC1_RUNNING> <TEC2_RUNNING> <TEC3_RUNNING>
            var values = resp.Split(' ');
            // Any other count, for example a truncated 19-token line, leaves every value as it was
            // before the call.
            if (values.Length == 20)
            {
                this.ParseFloatResponse(values[(int)ReadAllOffset.BOARD_TEMP], out this.boardTemp, this.boardTemp);
                for (int i = 0; i < tecs.Length; ++i)
                {
                    // TEC i reads token 1 + i. For i = 2 that is token 3, the last temperature
                    // before the drives begin at 4.
                    ParseReadTempResponse(values[(int)ReadAllOffset.TEC_TEMP + i], i);
                }
                for (int i = 0; i < tecs.Length; ++i)
                {
                    ParseReadDriveResponse(values[(int)ReadAllOffset.TEC_DRIVE + i], i);
                }
                // Current, power and photodiode voltage are taken from tokens 8, 9 and 7. The
                // order of these calls does not follow the token order.
                ParseReadLaserCurrentResponse(values[(int)ReadAllOffset.LASER_CURRENT]);
                ParseReadLaserPowerResponse(values[(int)ReadAllOffset.LASER_POWER]);
                ParseReadPhotoDiodeVoltageResponse(values[(int)ReadAllOffset.LASER_PDIODE_V]);
                {
                    int ledBits;
                    // If the token fails to parse, AutostartStateId is left unchanged, so the
                    // stereotype derived from it stays the previous one.
                    if (Int32.TryParse(values[(int)ReadAllOffset.AUTOSTART_MODE], out ledBits))
                    {
                        this.AutostartStateId = ledBits;
                    }
                }
                // Token 12. An unreadable token is treated as 0 there and selects constant
                // current.
                ParseGetOperationModeResonse(values[(int)ReadAllOffset.LASER_OP_MODE]);
                {
                    int tecFault;
                    for (int i = 0; i < tecs.Length; ++i)
                    {
                        // Each fault code is converted under valueLock. A TEC whose token fails to
                        // parse keeps its previous Fault.
                        lock (this.valueLock) { if (Int32.TryParse(values[(int)ReadAllOffset.TEC_FAULT + i], out tecFault)) { this.tecs[i].Fault = TecFaultFromCode(tecFault); } }
                    }
                }
                {
                    int laserFault;
                    // Token 16 is stored as a raw integer. An unparsable token leaves LaserFault
                    // as it was.
                    if (Int32.TryParse(values[(int)ReadAllOffset.LASER_FAULT], out laserFault))
                    {
                        this.LaserFault = laserFault;
                    }
                }
                {
                    for (int i = 0; i < tecs.Length; ++i)
                    {
                        // Tokens 17-19 carry the running state of TECs 0-2, in the same per-TEC
                        // order as the temperatures and faults.
                        ParseReadTecRunningResponse(values[(int)ReadAllOffset.TEC_RUNNING + i], i);
                    }
                }
                {
                    int ledBits;
                    // LED bits are handled last, at token 10. If this parse fails, the switch
                    // below still runs on the previous LedBits.
                    if (Int32.TryParse(values[(int)ReadAllOffset.LED_BITS], out ledBits))
                    {
                        this.LedBits = ledBits;
                    }
                    // Bits 2 and 3 of LedBits select the shining state. Because >> binds tighter
                    // than &, this reads (LedBits >> 2) & 3. Example: 4 gives 1, so Shining
                    // becomes true, and 0 gives 0, so it becomes false. Values such as 8 or 12
                    // give 2 or 3, which match no case and leave Shining as it was.
                    switch (LedBits >> 2 & 3)
                    {
                        case 0:
                        {
                            this.Shining = false;
                        }
                            break;
                        case 1:
                        {
                            this.Shining = true;
                        }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Needs exactly 18 space-separated tokens, otherwise nothing changes. The flags word must
        /// be parsed before the map update at the end, because that update reads DirectInput.
        /// </summary>
        protected override void ParseReadAllSetPointsResponse(string resp)
        {
            // <TEC1_TEMP_SETPOINT> <TEC2_TEMP_SETPOINT> <TEC3_TEMP_SETPOINT> <FLAGS> <TEC1_PID_P> <TEC1_PID_I> <TEC1_PID_D> <TEC2_PID_P> <TEC2_PID_I> <TEC2_PID_D> <TEC3_PID_P> <TEC3_PID_I> <TEC3_PID_D> <LASER_CURRENT_SETPOINT> <LASER_POWER_SETPOINT> <TEC_DELTA> <LASER_WARMUP_DELAY> <LASER_WARMUP_CURR>
            var values = resp.Split(' ');
            if (values.Length == 18)
            {
                for (int i = 0; i < tecs.Length; ++i)
                {
                    // Temperature setpoints are tokens 0-2, so values[i] is used directly; this
                    // agrees with TEC_TEMP_SETPOINT being 0.
                    this.ParseGetTempResponse(values[i], i);
                }
                {
                    int flags;
                    // The parse result is not checked. On failure flags is 0, and every flag set
                    // below becomes false.
                    Int32.TryParse(values[(int)ReadAllSetPointsOffset.FLAGS], out flags);
                    lock (this.tecs.SyncRoot)
                    {
                        // Bits 1, 2 and 4 enable TECs 0-2 under the array's SyncRoot. Example:
                        // flags 41 = 32 + 8 + 1 enables only TEC 0, sets AutoStart and
                        // DirectInput, and leaves Cdrh false.
                        this.tecs[0].Enabled = ((flags & 1) != 0);
                        this.tecs[1].Enabled = ((flags & 2) != 0);
                        this.tecs[2].Enabled = ((flags & 4) != 0);
                    }
                    this.AutoStart = ((flags & 8) != 0);
                    this.Cdrh = ((flags & 16) != 0);
                    this.DirectInput = ((flags & 32) != 0);
                }
                for (int i = 0; i < tecs.Length; ++i)
                {
                    // Passes the whole token array and a start index. TEC i's triple begins at 4 +
                    // 3i, so TEC 2 uses tokens 10, 11 and 12.
                    ParseGetPidResponse(values, (int)ReadAllSetPointsOffset.TEC_PID + i * 3, i);
                }
                // Tokens 13 to 17 follow in order: current setpoint, power setpoint, TEC delta,
                // warm-up delay and warm-up current.
                ParseGetLaserCurrentResponse(values[(int)ReadAllSetPointsOffset.LASER_CURRENT_SETPOINT]);
                ParseGetLaserPowerResponse(values[(int)ReadAllSetPointsOffset.LASER_POWER_SETPOINT]);
                ParseGetDeltaTempResponse(values[(int)ReadAllSetPointsOffset.TEC_DELTA]);
                ParseGetWarmUpTimeResponse(values[(int)ReadAllSetPointsOffset.LASER_WARMUP_DELAY]);
                ParseGetWarmUpCurrentResponse(values[(int)ReadAllSetPointsOffset.LASER_WARMUP_CURR]);

                // Keeps the state-2 map entry in step with the DirectInput value just taken from
                // flag bit 32.
                this.AutostartStateIdToStereotypeMap[2] = this.DirectInput ? AutostartStateStereotype.wait_remote : AutostartStateStereotype.wait_key;
            }
        }


        /// <summary>
        /// 0 means constant current (ACC) and 1 means constant power (APC). Any other number leaves
        /// both properties unchanged. The parse result is not checked, so an unreadable reply
        /// becomes 0 and selects constant current.
        /// </summary>
        public override void ParseGetOperationModeResonse(string resp)
        {
            int opMode;
            Int32.TryParse(resp, out opMode);
            if (opMode == 0)
            {
                // ACC
                ConstantCurrent = true;
                ConstantPower = false;
            }
            else if (opMode == 1)
            {
                // APC
                ConstantCurrent = false;
                ConstantPower = true;
            }
        }


        #endregion

        #region Automatic comm.

        /// <summary>
        /// Does nothing once the timer is disabled. Work is added only while the serial queue is
        /// empty, so polls do not pile up behind requests still waiting to be sent. The base tick
        /// also runs only in that case.
        /// </summary>
        protected override void timerComm_Tick(object sender, EventArgs e)
        {
            if (!this.timerComm.Enabled)
            {
                return;
            }
            if (serialHandler.QueueSize == 0)
            {
                if (GetValues)
                {
                    // With GetValues set, five queries are queued ahead of whatever the base tick
                    // adds: the max drive of TECs 1-3, the current calibration value and the laser
                    // model.
                    SendCommand(CommandId.GetTec1MaxDrive);
                    SendCommand(CommandId.GetTec2MaxDrive);
                    SendCommand(CommandId.GetTec3MaxDrive);
                    SendCommand(CommandId.GetCalibrateLdCurr);
                    SendCommand(CommandId.GetLaserModel);
                }
                base.timerComm_Tick(sender, e);
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Adds this controller's commands to the table the base fills first, so
        /// base.BuildDictionary must run before these entries. Each entry pairs a CommandId with
        /// the literal string sent, a description and boolean flags. Query strings end in '?' and
        /// their setters use the matching stem without it, as with gt1md? and st1md.
        /// </summary>
        protected override void BuildDictionary()
        {
            base.BuildDictionary();
            // The two constant-power entries pass a third flag, and EnterCpMode2 passes false,
            // false. What each flag changes is settled by CommandInfo and the sending code.
            cmdDict.Add(CommandId.EnterCpMode,           new CommandInfo("ecp",      "Enter constant power mode.",                                true,    true,               true));
            cmdDict.Add(CommandId.EnterCpMode2,          new CommandInfo("cp",       "Enter constant power mode.",                                false,   false,              true));
            cmdDict.Add(CommandId.GetPidForTec1,         new CommandInfo("gpidtec1?","Get PID parameters for TEC1.",                              true,    true));
            cmdDict.Add(CommandId.GetPidForTec2,         new CommandInfo("gpidtec2?","Get PID parameters for TEC2.",                              true,    true));
            cmdDict.Add(CommandId.GetPidForTec3,         new CommandInfo("gpidtec3?","Get PID parameters for TEC3.",                              true,    true));
            cmdDict.Add(CommandId.GetPidForTecld,        new CommandInfo("gpidtecld?","Get PID parameters for TECLD.",                            true,    true));
            cmdDict.Add(CommandId.SetPidForTec1,         new CommandInfo("spidtec1", "Set PID parameters for TEC1.",                              true,    true));
            cmdDict.Add(CommandId.SetPidForTec2,         new CommandInfo("spidtec2", "Set PID parameters for TEC2.",                              true,    true));
            cmdDict.Add(CommandId.SetPidForTec3,         new CommandInfo("spidtec3", "Set PID parameters for TEC3.",                              true,    true));
            cmdDict.Add(CommandId.SetPidForTecld,        new CommandInfo("spidtecld","Set PID parameters for TECLD.",                             true,    true));
            cmdDict.Add(CommandId.SetTec1Temperature,    new CommandInfo("stec1t",   "Set TEC1 temperature.",                                     true,    true));
            cmdDict.Add(CommandId.SetTec2Temperature,    new CommandInfo("stec2t",   "Set TEC2 temperature.",                                     true,    true));
            cmdDict.Add(CommandId.SetTec3Temperature,    new CommandInfo("stec3t",   "Set TEC3 temperature.",                                     true,    true));
            cmdDict.Add(CommandId.SetTecldTemperature,   new CommandInfo("stecldt",  "Set TECLD temperature.",                                    true,    true));
            cmdDict.Add(CommandId.GetTec1Temperature,    new CommandInfo("gtec1t?",  "Get TEC1 temperature.",                                     true,    true));
            cmdDict.Add(CommandId.GetTec2Temperature,    new CommandInfo("gtec2t?",  "Get TEC2 temperature.",                                     true,    true));
            cmdDict.Add(CommandId.GetTec3Temperature,    new CommandInfo("gtec3t?",  "Get TEC3 temperature.",                                     true,    true));
            cmdDict.Add(CommandId.GetTecldTemperature,   new CommandInfo("gtecldt?", "Get TECLD temperature.",                                    true,    true));
                cmdDict.Add(CommandId.ReadTec1Temperature,   new CommandInfo("rtec1t?",  "Read TEC1 temperature.",                                    true,    true));
                cmdDict.Add(CommandId.ReadTec2Temperature,   new CommandInfo("rtec2t?",  "Read TEC2 temperature.",                                    true,    true));
                cmdDict.Add(CommandId.ReadTec3Temperature,   new CommandInfo("rtec3t?",  "Read TEC3 temperature.",                                    true,    true));
                cmdDict.Add(CommandId.ReadTecldTemperature,  new CommandInfo("rtecldt?", "Read TECLD temperature.",                                   true,    true));
            cmdDict.Add(CommandId.DisableTec1,           new CommandInfo("dtec1",    "Disable TEC1.",                                             true,    true));
            cmdDict.Add(CommandId.DisableTec2,           new CommandInfo("dtec2",    "Disable TEC2.",                                             true,    true));
            cmdDict.Add(CommandId.DisableTec3,           new CommandInfo("dtec3",    "Disable TEC3.",                                             true,    true));
            cmdDict.Add(CommandId.DisableTecld,          new CommandInfo("dtecld",   "Disable TECLD.",                                            true,    true));
            cmdDict.Add(CommandId.EnableTec1,            new CommandInfo("etec1",    "Enable TEC1.",                                              true,    true));
            cmdDict.Add(CommandId.EnableTec2,            new CommandInfo("etec2",    "Enable TEC2.",                                              true,    true));
            cmdDict.Add(CommandId.EnableTec3,            new CommandInfo("etec3",    "Enable TEC3.",                                              true,    true));
            cmdDict.Add(CommandId.EnableTecld,           new CommandInfo("etecld",   "Enable TECLD.",                                             true,    true));
            cmdDict.Add(CommandId.GetTec1EnabledState,   new CommandInfo("gtec1es?", "Get TEC1 enable state.",                                    true,    true));
            cmdDict.Add(CommandId.GetTec2EnabledState,   new CommandInfo("gtec2es?", "Get TEC2 enable state.",                                    true,    true));
            cmdDict.Add(CommandId.GetTec3EnabledState,   new CommandInfo("gtec3es?", "Get TEC3 enable state.",                                    true,    true));
            cmdDict.Add(CommandId.GetTecldEnabledState,  new CommandInfo("gtecldes?", "Get TECLD enable state.",                                   true,    true));
            cmdDict.Add(CommandId.RunTec1,               new CommandInfo("rtec1",    "Run TEC1.",                                                 true,    true));
            cmdDict.Add(CommandId.RunTec2,               new CommandInfo("rtec2",    "Run TEC2.",                                                 true,    true));
            cmdDict.Add(CommandId.RunTec3,               new CommandInfo("rtec3",    "Run TEC3.",                                                 true,    true));
            cmdDict.Add(CommandId.RunTecld,              new CommandInfo("rtecld",   "Run TECLD.",                                                true,    true));
            cmdDict.Add(CommandId.StopTec1,              new CommandInfo("stec1",    "Stop TEC1.",                                                true,    true));
            cmdDict.Add(CommandId.StopTec2,              new CommandInfo("stec2",    "Stop TEC2.",                                                true,    true));
            cmdDict.Add(CommandId.StopTec3,              new CommandInfo("stec3",    "Stop TEC3.",                                                true,    true));
            cmdDict.Add(CommandId.StopTecld,             new CommandInfo("stecld",   "Stop TECLD.",                                               true,    true));
            cmdDict.Add(CommandId.GetTec1RunState,       new CommandInfo("gtec1rs?", "Get TEC1 run state.",                                       true,    true));
            cmdDict.Add(CommandId.GetTec2RunState,       new CommandInfo("gtec2rs?", "Get TEC2 run state.",                                       true,    true));
            cmdDict.Add(CommandId.GetTec3RunState,       new CommandInfo("gtec3rs?", "Get TEC3 run state.",                                       true,    true));
            cmdDict.Add(CommandId.GetTecldRunState,      new CommandInfo("gtecldrs?","Get TECLD run state.",                                      true,    true));
                cmdDict.Add(CommandId.ReadTec1Drive,         new CommandInfo("rtec1drv?", "Read TEC1 drive %.",                                       true,    true));
                cmdDict.Add(CommandId.ReadTec2Drive,         new CommandInfo("rtec2drv?", "Read TEC2 drive %.",                                       true,    true));
                cmdDict.Add(CommandId.ReadTec3Drive,         new CommandInfo("rtec3drv?", "Read TEC3 drive %.",                                       true,    true));
                cmdDict.Add(CommandId.ReadTecldDrive,        new CommandInfo("rteclddrv?","Read TECLD drive %.",                                      true,    true));
            // The max-drive setters take a percentage from 0 to 100. SaveCommand writes the same
            // st<n>md form for every TEC.
            cmdDict.Add(CommandId.SetTec1MaxDrive,       new CommandInfo("st1md",    "Set TEC1 max drive (0-100%).",                              true,    true));
            cmdDict.Add(CommandId.SetTec2MaxDrive,       new CommandInfo("st2md",    "Set TEC2 max drive (0-100%).",                              true,    true));
            cmdDict.Add(CommandId.SetTec3MaxDrive,       new CommandInfo("st3md",    "Set TEC3 max drive (0-100%).",                              true,    true));
            cmdDict.Add(CommandId.SetTecldMaxDrive,      new CommandInfo("stldmd",   "Set TECLD max drive (0-100%).",                             true,    true));
            cmdDict.Add(CommandId.GetTec1MaxDrive,       new CommandInfo("gt1md?",   "Get TEC1 max drive.",                                       true,    true));
            cmdDict.Add(CommandId.GetTec2MaxDrive,       new CommandInfo("gt2md?",   "Get TEC2 max drive.",                                       true,    true));
            cmdDict.Add(CommandId.GetTec3MaxDrive,       new CommandInfo("gt3md?",   "Get TEC3 max drive.",                                       true,    true));
            cmdDict.Add(CommandId.GetTecldMaxDrive,      new CommandInfo("gtldmd?",  "Get TECLD max drive.",                                      true,    true));
            cmdDict.Add(CommandId.SetWarmUpDelay,        new CommandInfo("swud",     "Set warm up delay.",                                        true,    true));
            cmdDict.Add(CommandId.GetWarmUpDelay,        new CommandInfo("gwud?",    "Get warm up delay.",                                        true,    true));
            cmdDict.Add(CommandId.SetAutostartWarmUpCurrent, new CommandInfo("sawuc", "Set autostart warm up current.",                             true,    true));
            cmdDict.Add(CommandId.GetAutostartWarmUpCurrent, new CommandInfo("gawuc?","Get autostart warm up current.",                             true,    true));
            cmdDict.Add(CommandId.Set10VCtr,             new CommandInfo("s10vctr",  "Set 10V control value.",                                    true,    true));
            cmdDict.Add(CommandId.Get10VCtr,             new CommandInfo("g10vctr?", "Get 10V control value.",                                    true,    true));
            cmdDict.Add(CommandId.Set10VEna,             new CommandInfo("s10vena",  "Set 10V enabled state.",                                    true,    true));
            cmdDict.Add(CommandId.Get10VEna,             new CommandInfo("g10vena?", "Get 10V enabled state.",                                    true,    true));
            cmdDict.Add(CommandId.GetDac,                new CommandInfo("gdac?",    "Get laser drive (DAC) value.",                              true,    true));
            cmdDict.Add(CommandId.SetPhotoDiodeDarkVal,  new CommandInfo("spddv",    "Set photo diode dark value.",                               true,    true));
            cmdDict.Add(CommandId.GetPhotoDiodeDarkVal,  new CommandInfo("gpddv?",   "Get photo diode dark value.",                               true,    true));
            // Entries whose strings start with ':' form their own group, beginning with the enter
            // and exit test-mode commands.
            cmdDict.Add(CommandId.EnterTestMode,         new CommandInfo(":etm",     "Enter test mode.",                                          true,    true));
            cmdDict.Add(CommandId.ExitTestMode,          new CommandInfo(":xtm",     "Exit test mode.",                                           true,    true));
                cmdDict.Add(CommandId.ReadTec1Ntc,           new CommandInfo(":ntc1?",      "Read Tec 1 Ntc.",                                         true, true));
                cmdDict.Add(CommandId.ReadTec2Ntc,           new CommandInfo(":ntc2?",      "Read Tec 2 Ntc.",                                         true, true));
                cmdDict.Add(CommandId.ReadTecldNtc,          new CommandInfo(":ntcld?",     "Read Tec Ld Ntc.",                                        true, true));
                cmdDict.Add(CommandId.ReadTec1Curr,          new CommandInfo(":itec1?",     "Read Tec 1 current.",                                     true, true));
                cmdDict.Add(CommandId.ReadTec2Curr,          new CommandInfo(":itec2?",     "Read Tec 2 current.",                                     true, true));
                cmdDict.Add(CommandId.ReadTec3Curr,          new CommandInfo(":itec3?",     "Read Tec 3 current.",                                     true, true));
                cmdDict.Add(CommandId.ReadTecldCurr,         new CommandInfo(":itecld?",   "Read Tec Ld current.",                                    true, true));
                cmdDict.Add(CommandId.WriteTec1Ctrl,         new CommandInfo(":tec1ctrl",   "Set Tec 1 Control.",                                      true, true));
                cmdDict.Add(CommandId.WriteTec2Ctrl,         new CommandInfo(":tec2ctrl",   "Set Tec 2 Control.",                                      true, true));
                cmdDict.Add(CommandId.WriteTec3Ctrl,         new CommandInfo(":tec3ctrl",   "Set Tec 3 Control.",                                      true, true));
                cmdDict.Add(CommandId.WriteTecldCtrl,        new CommandInfo(":tecldctrl",  "Set Tec Ld Control.",                                     true, true));
                cmdDict.Add(CommandId.WriteTEC1ENA,        new CommandInfo(":tec1ena",  "Set Tec 1 enabled.",                                       true, true));
                cmdDict.Add(CommandId.WriteTEC2ENA,        new CommandInfo(":tec2ena",  "Set Tec 2 enabled.",                                       true, true));
                cmdDict.Add(CommandId.WriteTEC3ENA,        new CommandInfo(":tec3ena",  "Set TecC 3 enabled.",                                      true, true));
                cmdDict.Add(CommandId.WriteTECldENA,       new CommandInfo(":tecldena", "Set Tec Ld enabled.",                                      true, true));
            cmdDict.Add(CommandId.Disable5VDirectInputStart, new CommandInfo("d5vdis",   "Disable 5V direct input start.",                            true,    true));
            cmdDict.Add(CommandId.Enable5VDirectInputStart,  new CommandInfo("e5vdis",   "Enable 5V direct input start.",                             true,    true));
            // Like GetDirectInputEnableState2 below, this '@cobasdr' entry passes false, false,
            // unlike the gdies? query and most other entries.
            cmdDict.Add(CommandId.EnableDisableDirectInput,  new CommandInfo("@cobasdr", "Enable/disable direct control.",                           false,   false));
            cmdDict.Add(CommandId.GetDirectInputEnableState, new CommandInfo("gdies?",   "Get direct input enable state.",                           true,    true));
            cmdDict.Add(CommandId.GetDirectInputEnableState2,new CommandInfo("@cobasdr?","Get direct control enable state.",                          false,   false));
            cmdDict.Add(CommandId.GetDriverNumber,       new CommandInfo("gdsn?",    "Get driver number",                              true,    true));
            cmdDict.Add(CommandId.SetDriverNumber,       new CommandInfo("sdsn",     "Set driver number",                              true,    true));
            cmdDict.Add(CommandId.SetTec1Offset,         new CommandInfo("o1",       "Set Tec 1 offset.",                                         true,    true));
            cmdDict.Add(CommandId.SetTec2Offset,         new CommandInfo("o2",       "Set Tec 2 offset.",                                         true,    true));
            cmdDict.Add(CommandId.SetTec3Offset,         new CommandInfo("o3",       "Set Tec 3 offset.",                                         true,    true));
            cmdDict.Add(CommandId.SetTecLdOffset,        new CommandInfo("old",      "Set Tec ld offset.",                                          true,    true));
            // The JSON variants of the read-all queries are registered here. The parsers above
            // handle only the space-separated replies.
            cmdDict.Add(CommandId.ReadAllJSON,           new CommandInfo("rajson?",  "Read all JSON",                                  true,    true));
            cmdDict.Add(CommandId.ReadAllSetPointsJSON,  new CommandInfo("raspjson?", "Read all setpoints JSON",                                 true,    true));
            cmdDict.Add(CommandId.SetBaud,               new CommandInfo("sb",       "Set baud rate",                                  true,    true));
            cmdDict.Add(CommandId.FirmwareUpdate,        new CommandInfo("@FirmwareUpdate", "Update firmware",                                true,    true));
            cmdDict.Add(CommandId.WriteFactoryDefaultLaserInfo,  new CommandInfo("@wfdli","Write factory default laser info",                            true,    true));
                cmdDict.Add(CommandId.ReadBoardTemp,         new CommandInfo("rbtmp?",   "Read board temperature.",                       true,    true));


            cmdDict.Add(CommandId.GetRemoteOnDetect,          new CommandInfo("grod?" ,   "Get remote on detect.",                                 true,    true));

                cmdDict.Add(CommandId.ReadDCSEN,          new CommandInfo(":dcsen?",    "Read laser diode current.",                                 true,    true));
                cmdDict.Add(CommandId.ReadPWRMON,         new CommandInfo(":pwrmon?",   "Read laser output power.",                                  true,    true));
                cmdDict.Add(CommandId.ReadREMON,          new CommandInfo(":remon?",    "Read REMON.",                                               true,    true));
                cmdDict.Add(CommandId.ReadBTMP,           new CommandInfo(":btmp?",     "Read BTMP.",                                                true,    true));
                cmdDict.Add(CommandId.ReadLDREM,          new CommandInfo(":ldrem?",    "Read LDREM.",                                               true,    true));
                cmdDict.Add(CommandId.Write10VENA,        new CommandInfo(":10vena",    "Write 10v ena.",                                            true,    true));
                cmdDict.Add(CommandId.WriteACLEV,         new CommandInfo(":aclev",     "Read aclev.",                                               true,    true));
                cmdDict.Add(CommandId.WriteCCLIM,         new CommandInfo(":cclim",     "Read cclim.",                                               true,    true));
                cmdDict.Add(CommandId.WriteBIAS,          new CommandInfo(":bias",      "Set BIAS.",                                                 true,    true));
                cmdDict.Add(CommandId.Write10VCTR,        new CommandInfo(":10vctr",    "Read 10v ctr.",                                             true,    true));

            cmdDict.Add(CommandId.GetLaserModel,         new CommandInfo("glm?",       "Get laser model",                                true,    true));
            cmdDict.Add(CommandId.SetLaserModel,         new CommandInfo("slm",        "Set laser model",                                true,    true));

            // The four correction-factor commands are registered only for the NLD_MM_785 head. For
            // other heads these ids are absent from cmdDict.
            if (Head == LaserHead.NLD_MM_785)
            {
                cmdDict.Add(CommandId.SetNtcCorrectionFactor,    new CommandInfo("sntc3cf",   "Set NTC correction factor.",                              true,    true));
                cmdDict.Add(CommandId.GetNtcCorrectionFactor,    new CommandInfo("gntc3cf?",  "Get NTC correction factor.",                              true,    true));
                cmdDict.Add(CommandId.SetCurrentCorrectionFactor,new CommandInfo("scmcf",     "Set current correction factor.",                          true,    true));
                cmdDict.Add(CommandId.GetCurrentCorrectionFactor,new CommandInfo("gcmcf?",    "Get current correction factor.",                          true,    true));
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Writes the current settings as a text script. Lines starting with '%' are remarks, and
        /// each setting follows as one command line, using stems that are also registered above,
        /// such as swud, sawuc, spidtec1 and st1md. Setting values are formatted with the en-US
        /// culture, so decimals use a point on any machine. Returns true with an empty message on
        /// success. Any exception, for example an invalid path or denied access, is caught, and its
        /// message is returned with false.
        /// </summary>
        public override bool SaveCommand(string commandFilePath, out string message)
        {
            try
            {
                System.IO.StreamWriter atxFile;
                using (atxFile = new System.IO.StreamWriter(commandFilePath))
                {
                    // This local array from GetTecs hides the field named tecs for the rest of the
                    // method. Every TEC loop below uses it.
                    Tec[] tecs = GetTecs();

                    atxFile.WriteLine("%----------------------------------------------------------------");
                    atxFile.WriteLine("%");
                    atxFile.WriteLine("%  Laser Driver Settings");
                    atxFile.WriteLine("%");
                    atxFile.WriteLine("%  Device Serial Number: {0}", this.SerialNumber);
                    atxFile.WriteLine("%");                                                                                                                                                                                     
                    // The date is formatted through the writer's default provider, the current
                    // culture, not en-US, so its form depends on the machine.
                    atxFile.WriteLine("%  Date: {0}", System.DateTime.Now);
                    atxFile.WriteLine("%");
                    atxFile.WriteLine("%----------------------------------------------------------------");

                    atxFile.WriteLine();
                    atxFile.WriteLine("% Set max laser diode current.");
                    // Example: MaxLaserCurrent 5000 writes "smlc 5000".
                    atxFile.WriteLine(string.Format(new CultureInfo("en-US"), "smlc {0}", this.MaxLaserCurrent));
                    atxFile.WriteLine();

                    atxFile.WriteLine("% Laser PID settings.");
                    // slpid carries the laser loop's two gains, LdKp then LdKi, with no third
                    // term, unlike the three-gain TEC lines below.
                    atxFile.WriteLine(string.Format(new CultureInfo("en-US"), "slpid {0} {1}", this.LdKp, this.LdKi));
                    atxFile.WriteLine();

                    atxFile.WriteLine("% Maximum laser power (mW).");
                    atxFile.WriteLine(string.Format(new CultureInfo("en-US"), "smlp {0}", this.MaxLaserPower));
                    atxFile.WriteLine();

                    atxFile.WriteLine("% Laser Current Set Point (mA).");
                    atxFile.WriteLine(string.Format(new CultureInfo("en-US"), "slc {0}", this.LaserCurrentSetPoint));
                    atxFile.WriteLine();

                    atxFile.WriteLine("% Laser Power Set Point (mW).");
                    atxFile.WriteLine(string.Format(new CultureInfo("en-US"), "slp {0}", this.LaserPowerSetPoint));
                    atxFile.WriteLine();

                    atxFile.WriteLine("% Laser Autostart Warm Up Current Set Point (mA).");
                    atxFile.WriteLine(string.Format(new CultureInfo("en-US"), "sawuc {0}", this.WarmUpCurrent));
                    atxFile.WriteLine();

                    atxFile.WriteLine("% Laser Warm Up Delay setting (s).");
                    atxFile.WriteLine(string.Format(new CultureInfo("en-US"), "swud {0}", this.WarmUpTime));
                    atxFile.WriteLine();

                    atxFile.WriteLine("% TEC delta setting (C).");
                    // ToString with en-US makes a delta of 0.5 come out as "0.5", even where the
                    // local culture would write "0,5".
                    atxFile.WriteLine("stdt {0}", this.TecsDeltaTemperature.ToString(new CultureInfo("en-US")));
                    atxFile.WriteLine();

                    atxFile.WriteLine("% TEC PID Settings.");
                    for (int i = 0; i < tecs.Length; ++i)
                    {
                        // One line per TEC, numbered from 1. Example: TEC 0 with gains 1.5, 0.2
                        // and 0 writes "spidtec1 1.5 0.2 0".
                        atxFile.WriteLine("spidtec{0} {1} {2} {3}", i + 1, tecs[i].Kp.ToString(new CultureInfo("en-US")), tecs[i].Ki.ToString(new CultureInfo("en-US")), tecs[i].Kd.ToString(new CultureInfo("en-US")));
                    }
                    atxFile.WriteLine();
                    
                    atxFile.WriteLine("% TEC Temperature Set Points (C).");
                    for (int i = 0; i < tecs.Length; ++i)
                    {
                        // The temperature is formatted with en-US, like the values above.
                        atxFile.WriteLine(string.Format(new CultureInfo("en-US"), "stec" + (i+1) + "t {0}", tecs[i].SetPoint));
                    }
                    atxFile.WriteLine();

                    atxFile.WriteLine("% TEC Max Drive (%).");
                    for (int i = 0; i < tecs.Length; ++i)
                    {
                        // Same pattern as the temperature lines. Example: index 0 with MaxDrive 80
                        // writes "st1md 80".
                        atxFile.WriteLine(string.Format(new CultureInfo("en-US"), "st" + (i+1) + "md {0}", tecs[i].MaxDrive));
                    }
                    atxFile.WriteLine();

                    atxFile.WriteLine("% TEC Enabled States.");
                    for (int i = 0; i < tecs.Length; ++i)
                    {
                        // The 'e' or 'd' prefix is the format argument and the TEC number is
                        // appended, giving lines such as etec1 or dtec3. These match the enable
                        // and disable commands registered above.
                        atxFile.WriteLine("{0}tec" + (i+1), tecs[i].Enabled ? "e" : "d");
                    }
                    atxFile.WriteLine();

                    atxFile.WriteLine("% CDRH (Key Switch) Enabled State (dks = disabled, eks = enabled).");
                    // Only the on/off state of Cdrh is written, as one of the two commands named
                    // in the remark above.
                    atxFile.WriteLine(this.Cdrh ? "eks" : "dks");
                    atxFile.WriteLine();

                    atxFile.WriteLine("% Autostart Enabled State (da = disabled, ea = enabled).");
                    atxFile.WriteLine(this.AutoStart ? "ea" : "da");
                    atxFile.WriteLine();
                    
                    // Close flushes the file here, and the using block then disposes the same
                    // writer.
                    atxFile.Close();
                }

                message = string.Empty;

                return true;
            }
            catch (Exception e)
            {
                // Only the exception text is reported. Nothing here removes a file that was partly
                // written before the failure.
                message = e.Message;

                return false;
            }
        }

        #endregion
    }
}
#pragma warning restore 1591
