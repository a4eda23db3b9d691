/*
 * Drives a laser controller with three or four TEC elements through a serial command set, and
 * turns its space-separated bulk replies into laser and TEC state. Positions of fields in both
 * bulk replies are computed from a fixed field order plus the TEC count. The same parsing code
 * therefore serves the three- and four-TEC layouts and ignores replies of any other length.
 * BuildDictionary adds this controller's command strings to the base set, and timerComm_Tick
 * queues extra queries whenever the serial queue has drained. SaveCommand writes the current
 * settings back out as a script of those same commands, and parts of the TEC updates run under
 * locks.
 */
namespace belvoRix.Logic.Lasers
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.IO.Ports;
    using System.Windows.Forms;
    using System.Collections.Concurrent;
    using CButtonLib;

    /// <summary>
    /// Every offset calculation and loop below reads this.tecs.Length, so the expected reply
    /// layouts follow the TEC count chosen in the constructor.
    /// </summary>
    public class Gen0691Laser : Laser
    {
        /// <summary>
        /// Fields of the read-all reply. Per-TEC fields take one token per TEC and the others take
        /// one token each. The enum's numeric values are not used as offsets; calcReadAllOffset
        /// spells the order out case by case.
        /// </summary>
        private enum ReadAllField
        {
            BOARD_TEMP,
            TEC_TEMP,
            TEC_DRIVE,
            LASER_PDIODE_V,
            LASER_CURRENT,
            LASER_POWER,
            LED_BITS,
            AUTOSTART_MODE,
            LASER_OP_MODE,
            TEC_FAULT,
            LASER_FAULT,
            TEC_RUNNING,
            MOD_SETTINGS
        }

        /// <summary>
        /// Returns the index of a field's first token by recursively adding the width of the
        /// preceding field (1, or tecs.Length for per-TEC fields). With four TECs the offsets are:
        /// BOARD_TEMP 0, TEC_TEMP 1, TEC_DRIVE 5, LASER_PDIODE_V 9, LASER_CURRENT 10, LASER_POWER
        /// 11, LED_BITS 12, AUTOSTART_MODE 13, LASER_OP_MODE 14, TEC_FAULT 15, LASER_FAULT 19,
        /// TEC_RUNNING 20, MOD_SETTINGS 24. Inserting a field requires changing the case that
        /// follows it as well.
        /// </summary>
        private int calcReadAllOffset(ReadAllField field)
        {
            switch (field)
            {
                case ReadAllField.BOARD_TEMP:
                    return 0;

                case ReadAllField.TEC_TEMP:
                    // Board temperature is a single token, so the TEC temperatures start at index
                    // 1.
                    return calcReadAllOffset(ReadAllField.BOARD_TEMP) + 1;

                case ReadAllField.TEC_DRIVE:
                    // TEC_TEMP holds one token per TEC, which is why the step here is tecs.Length
                    // rather than 1; the same reasoning applies wherever tecs.Length is added
                    // below.
                    return calcReadAllOffset(ReadAllField.TEC_TEMP) + this.tecs.Length;

                case ReadAllField.LASER_PDIODE_V:
                    return calcReadAllOffset(ReadAllField.TEC_DRIVE) + this.tecs.Length;

                case ReadAllField.LASER_CURRENT:
                    return calcReadAllOffset(ReadAllField.LASER_PDIODE_V) + 1;

                case ReadAllField.LASER_POWER:
                    return calcReadAllOffset(ReadAllField.LASER_CURRENT) + 1;

                case ReadAllField.LED_BITS:
                    return calcReadAllOffset(ReadAllField.LASER_POWER) + 1;

                case ReadAllField.AUTOSTART_MODE:
                    return calcReadAllOffset(ReadAllField.LED_BITS) + 1;

                case ReadAllField.LASER_OP_MODE:
                    return calcReadAllOffset(ReadAllField.AUTOSTART_MODE) + 1;

                case ReadAllField.TEC_FAULT:
                    return calcReadAllOffset(ReadAllField.LASER_OP_MODE) + 1;

                case ReadAllField.LASER_FAULT:
                    // TEC_FAULT holds one code per TEC, so the single laser fault token comes
                    // tecs.Length tokens later, e.g. 15 + 4 = 19 with four TECs.
                    return calcReadAllOffset(ReadAllField.TEC_FAULT) + this.tecs.Length;

                case ReadAllField.TEC_RUNNING:
                    return calcReadAllOffset(ReadAllField.LASER_FAULT) + 1;

                case ReadAllField.MOD_SETTINGS:
                    // TEC_RUNNING is per TEC, so MOD_SETTINGS, the last field, lands at 20 + 4 =
                    // 24 with four TECs or 17 + 3 = 20 with three.
                    return calcReadAllOffset(ReadAllField.TEC_RUNNING) + this.tecs.Length;

                // Only reachable with a value outside the declared enum members, such as an
                // integer cast to ReadAllField.
                default:
                    throw new Exception("Unknown field");
            }
        }

        /// <summary>
        /// A valid read-all reply has the last field's offset plus one token: 25 tokens with four
        /// TECs and 21 with three.
        /// </summary>
        private int expectedReadAllLength()
        {
            return calcReadAllOffset(ReadAllField.MOD_SETTINGS) + 1;
        }

        /// <summary>
        /// Fields of the read-all-setpoints reply. TEC_PID covers three consecutive tokens per TEC,
        /// and the other per-TEC field covers one.
        /// </summary>
        private enum ReadAllSetPointsField
        {
            TEC_TEMP_SETPOINT,
            FLAGS,
            TEC_PID,
            LASER_CURRENT_SETPOINT,
            LASER_POWER_SETPOINT,
            TEC_DELTA,
            LASER_WARMUP_DELAY,
            LASER_WARMUP_CURR
        }

        /// <summary>
        /// Uses the same recursive scheme as calcReadAllOffset. With four TECs the offsets are
        /// TEC_TEMP_SETPOINT 0, FLAGS 4, TEC_PID 5, LASER_CURRENT_SETPOINT 17, LASER_POWER_SETPOINT
        /// 18, TEC_DELTA 19, LASER_WARMUP_DELAY 20 and LASER_WARMUP_CURR 21. With three TECs, FLAGS
        /// is 3 and LASER_CURRENT_SETPOINT is 13.
        /// </summary>
        private int calcReadAllSetpointsOffset(ReadAllSetPointsField field)
        {
            switch (field)
            {
                case ReadAllSetPointsField.TEC_TEMP_SETPOINT:
                    return 0;

                case ReadAllSetPointsField.FLAGS:
                    return calcReadAllSetpointsOffset(ReadAllSetPointsField.TEC_TEMP_SETPOINT) + this.tecs.Length;

                case ReadAllSetPointsField.TEC_PID:
                    return calcReadAllSetpointsOffset(ReadAllSetPointsField.FLAGS) + 1;

                case ReadAllSetPointsField.LASER_CURRENT_SETPOINT:
                    // The PID block is three tokens per TEC, so it is 12 tokens wide with four
                    // TECs: 5 + 12 = 17.
                    return calcReadAllSetpointsOffset(ReadAllSetPointsField.TEC_PID) + 3 * this.tecs.Length;

                case ReadAllSetPointsField.LASER_POWER_SETPOINT:
                    return calcReadAllSetpointsOffset(ReadAllSetPointsField.LASER_CURRENT_SETPOINT) + 1;

                case ReadAllSetPointsField.TEC_DELTA:
                    return calcReadAllSetpointsOffset(ReadAllSetPointsField.LASER_POWER_SETPOINT) + 1;

                case ReadAllSetPointsField.LASER_WARMUP_DELAY:
                    return calcReadAllSetpointsOffset(ReadAllSetPointsField.TEC_DELTA) + 1;

                case ReadAllSetPointsField.LASER_WARMUP_CURR:
                    return calcReadAllSetpointsOffset(ReadAllSetPointsField.LASER_WARMUP_DELAY) + 1;

                default:
                    throw new Exception("Unknown field");
            }
        }

        /// <summary>
        /// A valid setpoints reply has 22 tokens with four TECs and 18 with three.
        /// </summary>
        private int expectedReadAllSetpointsLength()
        {
            return calcReadAllSetpointsOffset(ReadAllSetPointsField.LASER_WARMUP_CURR) + 1;
        }

        /// <summary>
        /// Chooses the four-element layout that includes the LD modulation TEC.
        /// </summary>
        public Gen0691Laser(LaserType laserType)
            : this(laserType, true)
        {
        }

        /// <summary>
        /// useLdMod sets the TEC count passed to the base (4 or 3), and through it every reply
        /// layout above. Index 2 is marked as the LD element in both layouts. Index 3 is only
        /// configured, as the modulation counterpart, when useLdMod is true.
        /// </summary>
        public Gen0691Laser(LaserType laserType, bool useLdMod)
            : base(laserType, useLdMod ? 4 : 3)
        {
            this.MaxLaserPower = 500.0f;
            this.MaxLaserCalibrationPower = 1000.0f;
            this.MinLaserCurrent = 0.0f;
            this.MaxLaserCurrent = 5000.0f;
            LaserModMlth = 5000.0f;
            IsMilliAmpere = true;
            this.tecs[2].IsLD = true;

            // The two LD setpoint tooltips are only written when the modulation element exists; in
            // the three-TEC layout tecs[2] keeps whatever description it already had.
            if (useLdMod)
            {
                this.tecs[3].IsLDMod = true;
                this.tecs[2].toolTipDescription = "TEC Element 3.\nActive temperature setpoint when not in \"Modulation Mode\" (i.e. Continuous Wave).";
                this.tecs[3].toolTipDescription = "TEC Element 3.\nActive temperature setpoint when in \"Modulation Mode\".";
            }

            // Maps the raw numbers received in the AUTOSTART_MODE field to generic stereotypes.
            // States 4 and 7 both map to completed, so anything keyed on the stereotype cannot
            // tell them apart.
            this.MapAutostartStateToStereotype(0, AutostartStateStereotype.off);
            this.MapAutostartStateToStereotype(1, AutostartStateStereotype.wait_tec);
            this.MapAutostartStateToStereotype(2, AutostartStateStereotype.wait_key);
            this.MapAutostartStateToStereotype(3, AutostartStateStereotype.warmup);
            this.MapAutostartStateToStereotype(4, AutostartStateStereotype.completed);
            this.MapAutostartStateToStereotype(5, AutostartStateStereotype.fault);
            this.MapAutostartStateToStereotype(6, AutostartStateStereotype.aborted);
            this.MapAutostartStateToStereotype(7, AutostartStateStereotype.completed);
        }

        /// <summary>
        /// Applies a read-all reply only when its token count equals expectedReadAllLength exactly;
        /// any other reply changes nothing. Because the reply is split on single spaces, two
        /// adjacent spaces produce an empty token and change the count.
        /// </summary>
        protected override void ParseReadAllResponse(string resp)
        {
            string[] values = resp.Split(new char[] { ' ' });

            if (values.Length == expectedReadAllLength())
            {
                this.ParseFloatResponse(values[calcReadAllOffset(ReadAllField.BOARD_TEMP)], out this.boardTemp, 0.0f);

                // With four TECs, tokens 1 to 4 are the measured temperatures of tecs[0] to
                // tecs[3], and the drive values follow at 5 to 8.
                for (int index = 0; index < this.tecs.Length; ++index)
                {
                    this.ParseReadTempResponse(values[calcReadAllOffset(ReadAllField.TEC_TEMP) + index], index);
                }

                for (int index = 0; index < this.tecs.Length; ++index)
                {
                    this.ParseReadDriveResponse(values[calcReadAllOffset(ReadAllField.TEC_DRIVE) + index], index);
                }

                // Fields are consumed by offset rather than in reply order, e.g. the photodiode
                // voltage at offset 9 is parsed after current and power at 10 and 11.
                this.ParseReadLaserCurrentResponse(values[calcReadAllOffset(ReadAllField.LASER_CURRENT)]);
                this.ParseReadLaserPowerResponse(values[calcReadAllOffset(ReadAllField.LASER_POWER)]);

                this.ParseReadPhotoDiodeVoltageResponse(values[calcReadAllOffset(ReadAllField.LASER_PDIODE_V)]);

                int autostartState;

                // The autostart state is only replaced when the token is a valid integer;
                // otherwise the previous AutostartStateId stays.
                if (int.TryParse(values[calcReadAllOffset(ReadAllField.AUTOSTART_MODE)], out autostartState))
                {
                    this.AutostartStateId = autostartState;
                }

                // The operation-mode token goes through the same method used for a standalone mode
                // reply, so the mode mapping described there applies here too.
                this.ParseGetOperationModeResonse(values[calcReadAllOffset(ReadAllField.LASER_OP_MODE)]);

                // faultState is shared by the TEC and laser fault parsing. It is only read after a
                // successful TryParse, so a bad token leaves that particular fault unchanged.
                int faultState = 0;

                for (int index = 0; index < this.tecs.Length; ++index)
                {
                    // The lock is taken once per TEC, so each Fault assignment is made while
                    // holding valueLock. TecFaultFromCode turns the integer code into the value
                    // stored on the TEC.
                    lock (this.valueLock)
                    {
                        if (int.TryParse(values[calcReadAllOffset(ReadAllField.TEC_FAULT) + index], out faultState))
                        {
                            this.tecs[index].Fault = TecFaultFromCode(faultState);
                        }
                    }
                }

                if (int.TryParse(values[calcReadAllOffset(ReadAllField.LASER_FAULT)], out faultState))
                {
                    this.LaserFault = faultState;
                }

                // Run state is parsed per TEC from the tecs.Length tokens that start at
                // TEC_RUNNING.
                for (int index = 0; index < this.tecs.Length; ++index)
                {
                    this.ParseReadTecRunningResponse(values[calcReadAllOffset(ReadAllField.TEC_RUNNING) + index], index);
                }

                // LED bits sit earlier in the reply but are parsed here, immediately before
                // Shining is derived from them.
                int ledBits = 0;

                if (int.TryParse(values[calcReadAllOffset(ReadAllField.LED_BITS)], out ledBits))
                {
                    this.LedBits = ledBits;
                }

                // Bits 2 and 3 of LedBits decide Shining. For example, 6 (binary 110) yields 1 and
                // sets it, 2 (binary 010) yields 0 and clears it, and 12 (binary 1100) yields 3
                // and leaves it as it was. This.LedBits is read rather than the local, so after a
                // failed parse the previous bits are used.
                switch ((this.LedBits >> 2) & 0x3)
                {
                    case 0x0:
                        {
                            this.Shining = false;

                            break;
                        }

                    case 0x1:
                        {
                            this.Shining = true;

                            break;
                        }

                    default:
                        {
                            break;
                        }
                }

                int modSettings = 0;

                // MOD_SETTINGS is the final token, and ModulationSettings only changes when that
                // token is a valid integer.
                if (int.TryParse(values[calcReadAllOffset(ReadAllField.MOD_SETTINGS)], out modSettings))
                {
                    this.ModulationSettings = modSettings;
                }
            }
        }

        /// <summary>
        /// Applies a setpoints reply only when it has exactly expectedReadAllSetpointsLength
        /// tokens; replies of any other length are dropped without effect.
        /// </summary>
        protected override void ParseReadAllSetPointsResponse(string resp)
        {
            string[] values = resp.Split(new char[] { ' ' });

            if (values.Length == expectedReadAllSetpointsLength())
            {
                for (int index = 0; index < this.tecs.Length; ++index)
                {
                    // TEC temperature setpoints are the first tecs.Length tokens, one per TEC in
                    // array order.
                    this.ParseGetTempResponse(values[calcReadAllSetpointsOffset(ReadAllSetPointsField.TEC_TEMP_SETPOINT) + index], index);
                }

                int flags = 0;

                // The TryParse result is not checked. An unparseable flags token leaves flags at
                // 0, which clears every TEC's Enabled flag as well as AutoStart, Cdrh and
                // DirectInput.
                int.TryParse(values[calcReadAllSetpointsOffset(ReadAllSetPointsField.FLAGS)], out flags);

                // Bit n of flags sets tecs[n].Enabled, and all the assignments are made while
                // holding the array's SyncRoot.
                lock (this.tecs.SyncRoot)
                {
                    for (int index = 0; index < this.tecs.Length; ++index)
                    {
                        this.tecs[index].Enabled = (flags & (1 << index)) != 0;
                    }
                }

                // The three flags after the TEC bits move with the TEC count. With four TECs,
                // flags 95 (binary 1011111) enables every TEC, sets AutoStart (bit 4) and
                // DirectInput (bit 6), and clears Cdrh (bit 5). With three TECs the same flags sit
                // at bits 3, 4 and 5.
                this.AutoStart = (flags & (1 << this.tecs.Length)) != 0;
                this.Cdrh = (flags & (1 << (this.tecs.Length + 1))) != 0;
                this.DirectInput = (flags & (1 << (this.tecs.Length + 2))) != 0;

                for (int index = 0; index < this.tecs.Length; ++index)
                {
                    // The whole token array is passed with a start offset so ParseGetPidResponse
                    // reads that TEC's three tokens from there. For example, with four TECs the
                    // third TEC (index 2) starts at 5 + 6 = 11.
                    this.ParseGetPidResponse(values, calcReadAllSetpointsOffset(ReadAllSetPointsField.TEC_PID) + (index * 3), index);
                }

                // The single-token setpoints follow the PID block; their positions come from
                // calcReadAllSetpointsOffset.
                this.ParseGetLaserCurrentResponse(values[calcReadAllSetpointsOffset(ReadAllSetPointsField.LASER_CURRENT_SETPOINT)]);
                this.ParseGetLaserPowerResponse(values[calcReadAllSetpointsOffset(ReadAllSetPointsField.LASER_POWER_SETPOINT)]);
                this.ParseGetDeltaTempResponse(values[calcReadAllSetpointsOffset(ReadAllSetPointsField.TEC_DELTA)]);
                this.ParseGetWarmUpTimeResponse(values[calcReadAllSetpointsOffset(ReadAllSetPointsField.LASER_WARMUP_DELAY)]);
                this.ParseGetWarmUpCurrentResponse(values[calcReadAllSetpointsOffset(ReadAllSetPointsField.LASER_WARMUP_CURR)]);
            }
        }

        /// <summary>
        /// Sets exactly one of three mode flags: 0 gives constant current, 1 constant power, 2
        /// modulation. int.TryParse leaves mode at 0 on bad input, so unparseable text selects
        /// constant current. Any other number leaves all three flags as they were.
        /// </summary>
        public override void ParseGetOperationModeResonse(string resp)
        {
            int mode;
            int.TryParse(resp, out mode);

            if (mode == 0)
            {
                this.ConstantCurrent = true;
                this.ConstantPower = false;
                this.Modulation = false;
            }
            else if (mode == 1)
            {
                this.ConstantCurrent = false;
                this.ConstantPower = true;
                this.Modulation = false;
            }
            else if (mode == 2)
            {
                this.ConstantCurrent = false;
                this.ConstantPower = false;
                this.Modulation = true;
            }
        }

        /// <summary>
        /// Queues work only when the serial queue is empty, and the base polling runs under the
        /// same condition. While earlier commands are still pending, a tick does nothing at all, so
        /// this method never adds requests on top of a backlog.
        /// </summary>
        protected override void timerComm_Tick(object sender, EventArgs e)
        {
            // Ignores a tick that is delivered after the timer has been disabled.
            if (!this.timerComm.Enabled)
            {
                return;
            }

            if (this.serialHandler.QueueSize == 0)
            {
                // When GetValues is set, the TEC max-drive, model, calibration current, modulation
                // current and threshold queries are queued ahead of whatever the base tick then
                // queues.
                if (this.GetValues)
                {
                    this.SendCommand(CommandId.GetTec1MaxDrive, "");
                    this.SendCommand(CommandId.GetTec2MaxDrive, "");
                    this.SendCommand(CommandId.GetTec3MaxDrive, "");
                    this.SendCommand(CommandId.GetTec4MaxDrive, "");

                    this.SendCommand(CommandId.GetLaserModel, "");
                    this.SendCommand(CommandId.GetCalibrateLdCurr, "");
                    this.SendCommand(CommandId.GetModulationCurrent, "");
                    this.SendCommand(CommandId.GetLowerThreshold, "");
                    this.SendCommand(CommandId.GetMaximumLowerThreshold, "");
                }

                base.timerComm_Tick(sender, e);
            }
        }

        /// <summary>
        /// base.BuildDictionary runs first, so these entries extend the base command set. Each
        /// entry pairs a CommandId with the text sent to the device and a description, and the
        /// boolean arguments are passed to CommandInfo as given.
        /// </summary>
        protected override void BuildDictionary()
        {
            base.BuildDictionary();

            // Constant power mode is registered under two ids, with the strings ecp and cp and
            // different flag values.
            this.cmdDict.Add(CommandId.EnterCpMode, new CommandInfo("ecp", "Enter constant power mode.", true, true, true));
            this.cmdDict.Add(CommandId.EnterCpMode2, new CommandInfo("cp", "Enter constant power mode.", false, false, true));

            // The per-TEC groups follow the pattern tec1 to tec4 plus tecld. The descriptions
            // present the '4' commands as the TEC3 modulation element, which matches tecs[3] being
            // marked IsLDMod in the constructor.
            this.cmdDict.Add(CommandId.GetPidForTec1, new CommandInfo("gpidtec1?", "Get PID parameters for TEC1.", true, true));
            this.cmdDict.Add(CommandId.GetPidForTec2, new CommandInfo("gpidtec2?", "Get PID parameters for TEC2.", true, true));
            this.cmdDict.Add(CommandId.GetPidForTec3, new CommandInfo("gpidtec3?", "Get PID parameters for TEC3.", true, true));
            this.cmdDict.Add(CommandId.GetPidForTec4, new CommandInfo("gpidtec4?", "Get PID parameters for TEC3 (Mod).", true, true));
            this.cmdDict.Add(CommandId.GetPidForTecld, new CommandInfo("gpidtecld?", "Get PID parameters for TECLD.", true, true));

            this.cmdDict.Add(CommandId.SetPidForTec1, new CommandInfo("spidtec1", "Set PID parameters for TEC1.", true, true));
            this.cmdDict.Add(CommandId.SetPidForTec2, new CommandInfo("spidtec2", "Set PID parameters for TEC2.", true, true));
            this.cmdDict.Add(CommandId.SetPidForTec3, new CommandInfo("spidtec3", "Set PID parameters for TEC3.", true, true));
            this.cmdDict.Add(CommandId.SetPidForTec4, new CommandInfo("spidtec4", "Set PID parameters for TEC3 (Mod).", true, true));
            this.cmdDict.Add(CommandId.SetPidForTecld, new CommandInfo("spidtecld", "Set PID parameters for TECLD.", true, true));

            // SaveCommand writes stecNt together with each TEC's SetPoint; the rtecNt? queries
            // further down read the measured temperature instead.
            this.cmdDict.Add(CommandId.SetTec1Temperature, new CommandInfo("stec1t", "Set TEC1 temperature.", true, true));
            this.cmdDict.Add(CommandId.SetTec2Temperature, new CommandInfo("stec2t", "Set TEC2 temperature.", true, true));
            this.cmdDict.Add(CommandId.SetTec3Temperature, new CommandInfo("stec3t", "Set TEC3 temperature.", true, true));
            this.cmdDict.Add(CommandId.SetTecldTemperature, new CommandInfo("stecldt", "Set TECLD temperature.", true, true));
            this.cmdDict.Add(CommandId.SetTec4Temperature, new CommandInfo("stec4t", "Set TECLD (mod) temperature.", true, true));

            this.cmdDict.Add(CommandId.GetTec1Temperature, new CommandInfo("gtec1t?", "Get TEC1 temperature.", true, true));
            this.cmdDict.Add(CommandId.GetTec2Temperature, new CommandInfo("gtec2t?", "Get TEC2 temperature.", true, true));
            this.cmdDict.Add(CommandId.GetTec3Temperature, new CommandInfo("gtec3t?", "Get TEC3 temperature.", true, true));
            this.cmdDict.Add(CommandId.GetTecldTemperature, new CommandInfo("gtecldt?", "Get TECLD temperature.", true, true));
            this.cmdDict.Add(CommandId.GetTec4Temperature, new CommandInfo("gtec4t?", "Get TECLD (mod) temperature.", true, true));

            this.cmdDict.Add(CommandId.ReadTec1Temperature, new CommandInfo("rtec1t?", "Read TEC1 temperature.", true, true));
            this.cmdDict.Add(CommandId.ReadTec2Temperature, new CommandInfo("rtec2t?", "Read TEC2 temperature.", true, true));
            this.cmdDict.Add(CommandId.ReadTec3Temperature, new CommandInfo("rtec3t?", "Read TEC3 temperature.", true, true));
            this.cmdDict.Add(CommandId.ReadTec4Temperature, new CommandInfo("rtec4t?", "Read TEC3 (Mod) temperature.", true, true));
            this.cmdDict.Add(CommandId.ReadTecldTemperature, new CommandInfo("rtecldt?", "Read TECLD temperature.", true, true));

            // The enable and disable strings etecN and dtecN are the forms SaveCommand writes for
            // each TEC's Enabled state.
            this.cmdDict.Add(CommandId.DisableTec1, new CommandInfo("dtec1", "Disable TEC1.", true, true));
            this.cmdDict.Add(CommandId.DisableTec2, new CommandInfo("dtec2", "Disable TEC2.", true, true));
            this.cmdDict.Add(CommandId.DisableTec3, new CommandInfo("dtec3", "Disable TEC3.", true, true));
            this.cmdDict.Add(CommandId.DisableTec4, new CommandInfo("dtec4", "Disable TEC3 (Mod).", true, true));
            this.cmdDict.Add(CommandId.DisableTecld, new CommandInfo("dtecld", "Disable TECLD.", true, true));
            this.cmdDict.Add(CommandId.EnableTec1, new CommandInfo("etec1", "Enable TEC1.", true, true));
            this.cmdDict.Add(CommandId.EnableTec2, new CommandInfo("etec2", "Enable TEC2.", true, true));
            this.cmdDict.Add(CommandId.EnableTec3, new CommandInfo("etec3", "Enable TEC3.", true, true));
            this.cmdDict.Add(CommandId.EnableTec4, new CommandInfo("etec4", "Enable TEC3 (Mod).", true, true));
            this.cmdDict.Add(CommandId.EnableTecld, new CommandInfo("etecld", "Enable TECLD.", true, true));

            this.cmdDict.Add(CommandId.GetTec1EnabledState, new CommandInfo("gtec1es?", "Get TEC1 enable state.", true, true));
            this.cmdDict.Add(CommandId.GetTec2EnabledState, new CommandInfo("gtec2es?", "Get TEC2 enable state.", true, true));
            this.cmdDict.Add(CommandId.GetTec3EnabledState, new CommandInfo("gtec3es?", "Get TEC3 enable state.", true, true));
            this.cmdDict.Add(CommandId.GetTec4EnabledState, new CommandInfo("gtec4es?", "Get TEC3 (Mod) enable state.", true, true));
            this.cmdDict.Add(CommandId.GetTecldEnabledState, new CommandInfo("gtecldes?", "Get TECLD enable state.", true, true));

            // rtecN (run) shares its prefix with rtecNt? (read temperature) and rtecNdrv? (read
            // drive); only the suffix tells them apart.
            this.cmdDict.Add(CommandId.RunTec1, new CommandInfo("rtec1", "Run TEC1.", true, true));
            this.cmdDict.Add(CommandId.RunTec2, new CommandInfo("rtec2", "Run TEC2.", true, true));
            this.cmdDict.Add(CommandId.RunTec3, new CommandInfo("rtec3", "Run TEC3.", true, true));
            this.cmdDict.Add(CommandId.RunTec4, new CommandInfo("rtec4", "Run TEC3 (Mod).", true, true));
            this.cmdDict.Add(CommandId.RunTecld, new CommandInfo("rtecld", "Run TECLD.", true, true));

            // stecN (stop) differs from stecNt (set temperature) only by the trailing t.
            this.cmdDict.Add(CommandId.StopTec1, new CommandInfo("stec1", "Stop TEC1.", true, true));
            this.cmdDict.Add(CommandId.StopTec2, new CommandInfo("stec2", "Stop TEC2.", true, true));
            this.cmdDict.Add(CommandId.StopTec3, new CommandInfo("stec3", "Stop TEC3.", true, true));
            this.cmdDict.Add(CommandId.StopTec4, new CommandInfo("stec4", "Stop TEC3 (Mod).", true, true));
            this.cmdDict.Add(CommandId.StopTecld, new CommandInfo("stecld", "Stop TECLD.", true, true));

            this.cmdDict.Add(CommandId.GetTec1RunState, new CommandInfo("gtec1rs?", "Get TEC1 run state.", true, true));
            this.cmdDict.Add(CommandId.GetTec2RunState, new CommandInfo("gtec2rs?", "Get TEC2 run state.", true, true));
            this.cmdDict.Add(CommandId.GetTec3RunState, new CommandInfo("gtec3rs?", "Get TEC3 run state.", true, true));
            this.cmdDict.Add(CommandId.GetTec4RunState, new CommandInfo("gtec4rs?", "Get TEC3 (Mod) run state.", true, true));
            this.cmdDict.Add(CommandId.GetTecldRunState, new CommandInfo("gtecldrs?", "Get TECLD run state.", true, true));

            this.cmdDict.Add(CommandId.ReadTec1Drive, new CommandInfo("rtec1drv?", "Read TEC1 drive %.", true, true));
            this.cmdDict.Add(CommandId.ReadTec2Drive, new CommandInfo("rtec2drv?", "Read TEC2 drive %.", true, true));
            this.cmdDict.Add(CommandId.ReadTec3Drive, new CommandInfo("rtec3drv?", "Read TEC3 drive %.", true, true));
            this.cmdDict.Add(CommandId.ReadTec4Drive, new CommandInfo("rtec4drv?", "Read TEC3 (Mod) drive %.", true, true));
            this.cmdDict.Add(CommandId.ReadTecldDrive, new CommandInfo("rteclddrv?", "Read TECLD drive %.", true, true));

            // stNmd takes a percentage from 0 to 100 according to its description, and SaveCommand
            // emits it with each TEC's MaxDrive.
            this.cmdDict.Add(CommandId.SetTec1MaxDrive, new CommandInfo("st1md", "Set TEC1 max drive (0-100%).", true, true));
            this.cmdDict.Add(CommandId.SetTec2MaxDrive, new CommandInfo("st2md", "Set TEC2 max drive (0-100%).", true, true));
            this.cmdDict.Add(CommandId.SetTec3MaxDrive, new CommandInfo("st3md", "Set TEC3 max drive (0-100%).", true, true));
            this.cmdDict.Add(CommandId.SetTec4MaxDrive, new CommandInfo("st4md", "Set TEC3 (Mod) max drive (0-100%).", true, true));
            this.cmdDict.Add(CommandId.SetTecldMaxDrive, new CommandInfo("stldmd", "Set TECLD max drive (0-100%).", true, true));

            // gt1md? to gt4md? are the queries timerComm_Tick queues on each idle poll while
            // GetValues is set.
            this.cmdDict.Add(CommandId.GetTec1MaxDrive, new CommandInfo("gt1md?", "Get TEC1 max drive.", true, true));
            this.cmdDict.Add(CommandId.GetTec2MaxDrive, new CommandInfo("gt2md?", "Get TEC2 max drive.", true, true));
            this.cmdDict.Add(CommandId.GetTec3MaxDrive, new CommandInfo("gt3md?", "Get TEC3 max drive.", true, true));
            this.cmdDict.Add(CommandId.GetTec4MaxDrive, new CommandInfo("gt4md?", "Get TEC3 (Mod) max drive.", true, true));
            this.cmdDict.Add(CommandId.GetTecldMaxDrive, new CommandInfo("gtldmd?", "Get TECLD max drive.", true, true));

            // swud and sawuc are also written by SaveCommand, carrying WarmUpTime and
            // WarmUpCurrent.
            this.cmdDict.Add(CommandId.SetWarmUpDelay, new CommandInfo("swud", "Set warm up delay.", true, true));
            this.cmdDict.Add(CommandId.GetWarmUpDelay, new CommandInfo("gwud?", "Get warm up delay.", true, true));

            this.cmdDict.Add(CommandId.SetAutostartWarmUpCurrent, new CommandInfo("sawuc", "Set autostart warm up current.", true, true));
            this.cmdDict.Add(CommandId.GetAutostartWarmUpCurrent, new CommandInfo("gawuc?", "Get autostart warm up current.", true, true));

            this.cmdDict.Add(CommandId.Set10VCtr, new CommandInfo("s10vctr", "Set 10V control value.", true, true));
            this.cmdDict.Add(CommandId.Get10VCtr, new CommandInfo("g10vctr?", "Get 10V control value.", true, true));

            this.cmdDict.Add(CommandId.Set10VEna, new CommandInfo("s10vena", "Set 10V enabled state.", true, true));
            this.cmdDict.Add(CommandId.Get10VEna, new CommandInfo("g10vena?", "Get 10V enabled state.", true, true));

            this.cmdDict.Add(CommandId.GetDac, new CommandInfo("gdac?", "Get laser drive (DAC) value.", true, true));
            this.cmdDict.Add(CommandId.SetPhotoDiodeDarkVal, new CommandInfo("spddv", "Set photo diode dark value.", true, true));
            this.cmdDict.Add(CommandId.GetPhotoDiodeDarkVal, new CommandInfo("gpddv?", "Get photo diode dark value.", true, true));

            // Command strings from here through the :10vctr entry begin with a colon.
            this.cmdDict.Add(CommandId.EnterTestMode, new CommandInfo(":etm", "Enter test mode.", true, true));
            this.cmdDict.Add(CommandId.ExitTestMode, new CommandInfo(":xtm", "Exit test mode.", true, true));

            this.cmdDict.Add(CommandId.ReadTec1Ntc, new CommandInfo(":ntc1?", "Read Tec 1 Ntc.", true, true));
            this.cmdDict.Add(CommandId.ReadTec2Ntc, new CommandInfo(":ntc2?", "Read Tec 2 Ntc.", true, true));
            this.cmdDict.Add(CommandId.ReadTecldNtc, new CommandInfo(":ntcld?", "Read Tec Ld Ntc.", true, true));

            this.cmdDict.Add(CommandId.ReadTec1Curr, new CommandInfo(":itec1?", "Read Tec 1 current.", true, true));
            this.cmdDict.Add(CommandId.ReadTec2Curr, new CommandInfo(":itec2?", "Read Tec 2 current.", true, true));
            this.cmdDict.Add(CommandId.ReadTec3Curr, new CommandInfo(":itec3?", "Read Tec 3 current.", true, true));
            this.cmdDict.Add(CommandId.ReadTecldCurr, new CommandInfo(":itecld?", "Read Tec Ld current.", true, true));

            this.cmdDict.Add(CommandId.WriteTec1Ctrl, new CommandInfo(":tec1ctrl", "Set Tec 1 Control.", true, true));
            this.cmdDict.Add(CommandId.WriteTec2Ctrl, new CommandInfo(":tec2ctrl", "Set Tec 2 Control.", true, true));
            this.cmdDict.Add(CommandId.WriteTec3Ctrl, new CommandInfo(":tec3ctrl", "Set Tec 3 Control.", true, true));
            this.cmdDict.Add(CommandId.WriteTecldCtrl, new CommandInfo(":tecldctrl", "Set Tec Ld Control.", true, true));

            this.cmdDict.Add(CommandId.WriteTEC1ENA, new CommandInfo(":tec1ena", "Set Tec 1 enabled.", true, true));
            this.cmdDict.Add(CommandId.WriteTEC2ENA, new CommandInfo(":tec2ena", "Set Tec 2 enabled.", true, true));
            this.cmdDict.Add(CommandId.WriteTEC3ENA, new CommandInfo(":tec3ena", "Set TecC 3 enabled.", true, true));
            this.cmdDict.Add(CommandId.WriteTECldENA, new CommandInfo(":tecldena", "Set Tec Ld enabled.", true, true));

            this.cmdDict.Add(CommandId.Disable5VDirectInputStart, new CommandInfo("d5vdis", "Disable 5V direct input start.", true, true));
            this.cmdDict.Add(CommandId.Enable5VDirectInputStart, new CommandInfo("e5vdis", "Enable 5V direct input start.", true, true));
            // The @cobasdr pair is a second way to set and query direct control, alongside
            // e5vdis/d5vdis and gdies?.
            this.cmdDict.Add(CommandId.EnableDisableDirectInput, new CommandInfo("@cobasdr", "Enable/disable direct control.", false, false));
            this.cmdDict.Add(CommandId.GetDirectInputEnableState, new CommandInfo("gdies?", "Get direct input enable state.", true, true));
            this.cmdDict.Add(CommandId.GetDirectInputEnableState2, new CommandInfo("@cobasdr?", "Get direct control enable state.", false, false));

            this.cmdDict.Add(CommandId.GetDriverNumber, new CommandInfo("gdsn?", "Get driver number", true, true));
            this.cmdDict.Add(CommandId.SetDriverNumber, new CommandInfo("sdsn", "Set driver number", true, true));
            // The offset commands use the short strings o1 to o4 and old.
            this.cmdDict.Add(CommandId.SetTec1Offset, new CommandInfo("o1", "Set Tec 1 offset.", true, true));
            this.cmdDict.Add(CommandId.SetTec2Offset, new CommandInfo("o2", "Set Tec 2 offset.", true, true));
            this.cmdDict.Add(CommandId.SetTec3Offset, new CommandInfo("o3", "Set Tec 3 offset.", true, true));
            this.cmdDict.Add(CommandId.SetTec4Offset, new CommandInfo("o4", "Set Tec 4 offset.", true, true));
            this.cmdDict.Add(CommandId.SetTecLdOffset, new CommandInfo("old", "Set Tec ld offset.", true, true));
            // JSON variants of the bulk reads are registered here, but the parsers in this class
            // split space-separated text.
            this.cmdDict.Add(CommandId.ReadAllJSON, new CommandInfo("rajson?", "Read all JSON", true, true));
            this.cmdDict.Add(CommandId.ReadAllSetPointsJSON, new CommandInfo("raspjson?", "Read all setpoints JSON", true, true));
            this.cmdDict.Add(CommandId.SetBaud, new CommandInfo("sb", "Set baud rate", true, true));
            this.cmdDict.Add(CommandId.FirmwareUpdate, new CommandInfo("@FirmwareUpdate", "Update firmware", true, true));
            this.cmdDict.Add(CommandId.WriteFactoryDefaultLaserInfo, new CommandInfo("@wfdli", "Write factory default laser info", true, true));

            this.cmdDict.Add(CommandId.ReadBoardTemp, new CommandInfo("rbtmp?", "Read board temperature.", true, true));
            this.cmdDict.Add(CommandId.GetRemoteOnDetect, new CommandInfo("grod?", "Get remote on detect.", true, true));

            this.cmdDict.Add(CommandId.ReadDCSEN, new CommandInfo(":dcsen?", "Read laser diode current.", true, true));
            this.cmdDict.Add(CommandId.ReadPWRMON, new CommandInfo(":pwrmon?", "Read laser output power.", true, true));
            this.cmdDict.Add(CommandId.ReadREMON, new CommandInfo(":remon?", "Read REMON.", true, true));
            this.cmdDict.Add(CommandId.ReadBTMP, new CommandInfo(":btmp?", "Read BTMP.", true, true));
            this.cmdDict.Add(CommandId.ReadLDREM, new CommandInfo(":ldrem?", "Read LDREM.", true, true));
            this.cmdDict.Add(CommandId.Write10VENA, new CommandInfo(":10vena", "Write 10v ena.", true, true));
            this.cmdDict.Add(CommandId.WriteACLEV, new CommandInfo(":aclev", "Read aclev.", true, true));
            this.cmdDict.Add(CommandId.WriteCCLIM, new CommandInfo(":cclim", "Read cclim.", true, true));
            this.cmdDict.Add(CommandId.WriteBIAS, new CommandInfo(":bias", "Set BIAS.", true, true));
            this.cmdDict.Add(CommandId.Write10VCTR, new CommandInfo(":10vctr", "Read 10v ctr.", true, true));

            // glm?, gmc?, glth? and gmlth? are among the queries timerComm_Tick queues while
            // GetValues is set.
            this.cmdDict.Add(CommandId.GetLaserModel, new CommandInfo("glm?", "Get laser model", false, true));
            this.cmdDict.Add(CommandId.SetLaserModel, new CommandInfo("slm", "Set laser model", true, true));
            this.cmdDict.Add(CommandId.EnterModMode, new CommandInfo("em", "Enter modulation mode.", false, false));
            this.cmdDict.Add(CommandId.SetModulationCurrent, new CommandInfo("smc", "Set a modulation current (mA).", false, false));
            this.cmdDict.Add(CommandId.GetModulationCurrent, new CommandInfo("gmc?", "Gets the modulation current (mA).", false, false));
            this.cmdDict.Add(CommandId.SetLowerThreasold, new CommandInfo("slth", "Set a lower threshold (mA).", false, false));
            this.cmdDict.Add(CommandId.GetLowerThreshold, new CommandInfo("glth?", "Gets the lower threashold (mA).", false, false));
            this.cmdDict.Add(CommandId.SetMaximumLowerThreshold, new CommandInfo("smlth", "Set a maximum lower threshold (mA).", false, false));
            this.cmdDict.Add(CommandId.GetMaximumLowerThreshold, new CommandInfo("gmlth?", "Gets the maximum lower threshold (mA).", false, false));
            this.cmdDict.Add(CommandId.SetAnalogModulationEnabledState, new CommandInfo("sames", "Set analog modulation to enable/disable", false, false));
            this.cmdDict.Add(CommandId.GetAnalogModulationEnabledState, new CommandInfo("games?", "Get analog modulation state (enabled/disabled)", false, false));
            this.cmdDict.Add(CommandId.SetDigitalModulationEnabledState, new CommandInfo("sdmes", "Set digilat modulation to enable/disable", false, false));
            this.cmdDict.Add(CommandId.GetDigitalModulationEnabledState, new CommandInfo("gdmes?", "Get digial modulation state (enabled/disabled)", false, false));
        }

        /// <summary>
        /// Writes the current settings as a text script of device commands, with '%' lines as
        /// comments. It returns true and an empty message on success. Any exception while writing
        /// is caught and reported through message with a false result, and the file may already
        /// contain the lines written before the failure.
        /// </summary>
        public override bool SaveCommand(string commandFilePath, out string message)
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(commandFilePath))
                {
                    // The TEC array is fetched once through GetTecs, and that one result feeds
                    // every per-TEC section below.
                    Tec[] cloneTecs = this.GetTecs();

                    writer.WriteLine("%----------------------------------------------------------------");
                    writer.WriteLine("%");
                    writer.WriteLine("%  Laser Driver Settings");
                    writer.WriteLine("%");
                    writer.WriteLine("%  Device Serial Number: {0}", this.SerialNumber);
                    writer.WriteLine("%");
                    // The date line is formatted with the current culture, unlike the numeric
                    // command lines that follow.
                    writer.WriteLine("%  Date: {0}", DateTime.Now);
                    writer.WriteLine("%");
                    writer.WriteLine("%----------------------------------------------------------------");
                    writer.WriteLine();

                    writer.WriteLine("% Set max laser diode current.");
                    // Numbers are formatted with en-US so the decimal separator is always a point
                    // regardless of the machine's locale; 1234.5 is written as 1234.5, never as
                    // 1234,5.
                    writer.WriteLine(string.Format(new CultureInfo("en-US"), "smlc {0}", this.MaxLaserCurrent));
                    writer.WriteLine();

                    writer.WriteLine("% Laser PID settings.");
                    writer.WriteLine(string.Format(new CultureInfo("en-US"), "slpid {0} {1}", this.LdKp, this.LdKi));
                    writer.WriteLine();

                    writer.WriteLine("% Maximum laser power (mW).");
                    writer.WriteLine(string.Format(new CultureInfo("en-US"), "smlp {0}", this.MaxLaserPower));
                    writer.WriteLine();

                    writer.WriteLine("% Laser Current Set Point (mA).");
                    writer.WriteLine(string.Format(new CultureInfo("en-US"), "slc {0}", this.LaserCurrentSetPoint));
                    writer.WriteLine();

                    writer.WriteLine("% Laser Power Set Point (mW).");
                    writer.WriteLine(string.Format(new CultureInfo("en-US"), "slp {0}", this.LaserPowerSetPoint));
                    writer.WriteLine();

                    writer.WriteLine("% Laser Autostart Warm Up Current Set Point (mA).");
                    writer.WriteLine(string.Format(new CultureInfo("en-US"), "sawuc {0}", this.WarmUpCurrent));
                    writer.WriteLine();

                    writer.WriteLine("% Laser Warm Up Delay setting (s).");
                    writer.WriteLine(string.Format(new CultureInfo("en-US"), "swud {0}", this.WarmUpTime));
                    writer.WriteLine();

                    writer.WriteLine("% TEC delta setting (C).");
                    // Here the value is converted with en-US before the writer's own format call,
                    // which gives the same point-decimal output.
                    writer.WriteLine("stdt {0}", this.TecsDeltaTemperature.ToString(new CultureInfo("en-US")));
                    writer.WriteLine();

                    writer.WriteLine("% TEC PID Settings.");

                    for (int index = 0; index < cloneTecs.Length; ++index)
                    {
                        // index + 1 turns the zero-based array index into the one-based command
                        // names: tecs[0] becomes spidtec1 and tecs[3] becomes spidtec4. No tecld
                        // lines are written.
                        writer.WriteLine("spidtec{0} {1} {2} {3}", index + 1, cloneTecs[index].Kp.ToString(new CultureInfo("en-US")), cloneTecs[index].Ki.ToString(new CultureInfo("en-US")), cloneTecs[index].Kd.ToString(new CultureInfo("en-US")));
                    }
                    writer.WriteLine();

                    writer.WriteLine("% TEC Temperature Set Points (C).");

                    for (int index = 0; index < cloneTecs.Length; ++index)
                    {
                        // Concatenation builds the command name, such as stec1t or stec2t, before
                        // the setpoint value is formatted into it.
                        writer.WriteLine(string.Format(new CultureInfo("en-US"), "stec" + (index + 1) + "t {0}", cloneTecs[index].SetPoint));
                    }
                    writer.WriteLine();

                    writer.WriteLine("% TEC Max Drive (%).");

                    for (int index = 0; index < cloneTecs.Length; ++index)
                    {
                        // The same one-based naming gives st1md, st2md and so on, each followed by
                        // that TEC's MaxDrive.
                        writer.WriteLine(string.Format(new CultureInfo("en-US"), "st" + (index + 1) + "md {0}", cloneTecs[index].MaxDrive));
                    }
                    writer.WriteLine();

                    writer.WriteLine("% TEC Enabled States.");

                    for (int index = 0; index < cloneTecs.Length; ++index)
                    {
                        // Each TEC becomes etecN when enabled and dtecN when disabled, e.g. etec1
                        // or dtec3.
                        writer.WriteLine("{0}tec" + (index + 1), cloneTecs[index].Enabled ? "e" : "d");
                    }
                    writer.WriteLine();

                    writer.WriteLine("% CDRH (Key Switch) Enabled State (dks = disabled, eks = enabled).");
                    // The key switch and autostart settings each become a single enable or disable
                    // command, as the preceding comment lines in the file explain.
                    writer.WriteLine(this.Cdrh ? "eks" : "dks");
                    writer.WriteLine();

                    writer.WriteLine("% Autostart Enabled State (da = disabled, ea = enabled).");
                    writer.WriteLine(this.AutoStart ? "ea" : "da");
                    writer.WriteLine();

                    writer.Close();
                }
            }
            catch (Exception exc)
            {
                // The exception text goes back to the caller instead of being rethrown.
                message = exc.Message;

                return false;
            }

            message = string.Empty;

            return true;
        }
    }
}
