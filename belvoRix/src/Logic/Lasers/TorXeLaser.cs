/*
 * Configures one laser model with five TECs and a pulsed run mode. The constructor sets fixed
 * power and current limits, registers a PulsedRunmode bound to this laser, and maps device state
 * names to autostart stereotypes. The two parse overrides let the base parsers fill ReadAllResult
 * and ReadAllSetpointsResult. They then pass named fields to per-TEC parsers by zero-based index
 * and copy flags onto laser properties. BuildDictionary registers the pulse commands the run mode
 * sends, the autostart toggles also re-enable polling, and saving a command file always fails.
 */
using belvoRix.Infrastructure;
using System;

namespace belvoRix.Logic.Lasers
{
    /// <summary>
    /// Five-TEC laser read through named fields of the base read-all results. Autostart progress is
    /// reported as state names mapped to common stereotypes.
    /// </summary>
    public class TorXeLaser : LysaLaser
    {

        private object _addLock;
        private object _tecLock = new object();

        public TorXeLaser(LaserType laserType) : base(laserType) 
        {
            // Neither constant power nor constant current is set. Power and calibration power
            // share a ceiling of 3000, and current spans 0 to 5000.
            ConstantPower = false;
            ConstantCurrent = false;
            MaxLaserPower = 3000.0f;
            MaxLaserCalibrationPower = 3000.0f;

            MinLaserCurrent = 0.0f;
            MaxLaserCurrent = 5000.0f;

            IsMilliAmpere = false;

            _addLock = new object();

            // Marked as calibrated from the start, so no laser diode calibration step is required
            // for this model.
            LdCalibrated = true;

            // The run mode sends its set commands through this laser, and BuildDictionary below
            // registers each pulse command id it uses. It also reads "current_reading" from the
            // same ReadAllResult parsed here.
            RegisterRunmode(new PulsedRunmode(this));

            // Several device states share a stereotype: an open interlock counts as off, and "on"
            // and "calibration" both count as completed.
            MapAutostartStateToStereotype("off", AutostartStateStereotype.off);
            MapAutostartStateToStereotype("interlock_open", AutostartStateStereotype.off);
            MapAutostartStateToStereotype("autostart_wait_tec", AutostartStateStereotype.wait_tec);
            MapAutostartStateToStereotype("autostart_wait_key_on", AutostartStateStereotype.wait_key);
            MapAutostartStateToStereotype("autostart_wait_remote", AutostartStateStereotype.wait_remote);
            MapAutostartStateToStereotype("autostart_warmup", AutostartStateStereotype.warmup);
            MapAutostartStateToStereotype("on", AutostartStateStereotype.completed);
            MapAutostartStateToStereotype("calibration", AutostartStateStereotype.completed);
            MapAutostartStateToStereotype("autostart_completed", AutostartStateStereotype.completed);
            MapAutostartStateToStereotype("fault", AutostartStateStereotype.fault);
            MapAutostartStateToStereotype("autostart_aborted", AutostartStateStereotype.aborted);
        }

        /// <summary>
        /// This runs on each read-all reply. A missing key throws after the base parse, so the
        /// fields after it in this readout are left unparsed.
        /// </summary>
        protected override void ParseReadAllResponse(string response)
        {
            // The base parse fills ReadAllResult. Every key read below must be present in it, or
            // the dictionary lookup throws.
            base.ParseReadAllResponse(response);

            // The second argument is the zero-based TEC index, so tec1 maps to 0.
            ParseReadTempResponse(ReadAllResult["tec1_temperature_reading"], 0);
            ParseReadTempResponse(ReadAllResult["tec2_temperature_reading"], 1);
            ParseReadTempResponse(ReadAllResult["tec3_temperature_reading"], 2);
            ParseReadTempResponse(ReadAllResult["tec4_temperature_reading"], 3);
            ParseReadTempResponse(ReadAllResult["tec5_temperature_reading"], 4);

            // Drive values use the same tecN-to-index mapping as the temperatures.
            ParseReadDriveResponse(ReadAllResult["tec1_drive"], 0);
            ParseReadDriveResponse(ReadAllResult["tec2_drive"], 1);
            ParseReadDriveResponse(ReadAllResult["tec3_drive"], 2);
            ParseReadDriveResponse(ReadAllResult["tec4_drive"], 3);
            ParseReadDriveResponse(ReadAllResult["tec5_drive"], 4);

            // The running flags are handed over as raw field text, with the same index mapping.
            ParseReadTecRunningResponse(ReadAllResult["tec1_running"], 0);
            ParseReadTecRunningResponse(ReadAllResult["tec2_running"], 1);
            ParseReadTecRunningResponse(ReadAllResult["tec3_running"], 2);
            ParseReadTecRunningResponse(ReadAllResult["tec4_running"], 3);
            ParseReadTecRunningResponse(ReadAllResult["tec5_running"], 4);

            // Laser diode voltage and current are passed as raw strings to their parsers.
            ParseReadLaserDiodeVoltageResponse(ReadAllResult["voltage_reading"]);
            ParseReadLaserCurrentResponse(ReadAllResult["current_reading"]);
            // The "state" field is stored unchanged, in the same raw form as the names mapped in
            // the constructor.
            AutostartStateName = ReadAllResult["state"];
            BoardTemp = ReadAllResult["board_temperature_reading"].ToFloat();
        }

        protected override void ParseReadAllSetPointsResponse(string response)
        {
            // The base parse fills ReadAllSetpointsResult. The tecs array must hold at least five
            // entries.
            base.ParseReadAllSetPointsResponse(response);
            
            // Temperature setpoints use the same zero-based index as the readings.
            ParseGetTempResponse(ReadAllSetpointsResult["tec1_temperature_setpoint"], 0);
            ParseGetTempResponse(ReadAllSetpointsResult["tec2_temperature_setpoint"], 1);
            ParseGetTempResponse(ReadAllSetpointsResult["tec3_temperature_setpoint"], 2);
            ParseGetTempResponse(ReadAllSetpointsResult["tec4_temperature_setpoint"], 3);
            ParseGetTempResponse(ReadAllSetpointsResult["tec5_temperature_setpoint"], 4);

            // Enabled is assigned directly on each Tec rather than through a parser, and ToBool
            // converts the raw field text.
            tecs[0].Enabled = ReadAllSetpointsResult["tec1_enabled"].ToBool();
            tecs[1].Enabled = ReadAllSetpointsResult["tec2_enabled"].ToBool();
            tecs[2].Enabled = ReadAllSetpointsResult["tec3_enabled"].ToBool();
            tecs[3].Enabled = ReadAllSetpointsResult["tec4_enabled"].ToBool();
            tecs[4].Enabled = ReadAllSetpointsResult["tec5_enabled"].ToBool();

            // Each PID entry is split on spaces into its separate gains before parsing.
            ParseGetPidResponse(ReadAllSetpointsResult["tec1_pid"].Split(' '), 0, 0);
            ParseGetPidResponse(ReadAllSetpointsResult["tec2_pid"].Split(' '), 0, 1);
            ParseGetPidResponse(ReadAllSetpointsResult["tec3_pid"].Split(' '), 0, 2);
            ParseGetPidResponse(ReadAllSetpointsResult["tec4_pid"].Split(' '), 0, 3);
            ParseGetPidResponse(ReadAllSetpointsResult["tec5_pid"].Split(' '), 0, 4);
            
            // The property names differ from the keys: DirectInput comes from "remote_enabled" and
            // Cdrh from "keyswitch_enabled".
            AutoStart = ReadAllSetpointsResult["autostart_enabled"].ToBool();
            DirectInput = ReadAllSetpointsResult["remote_enabled"].ToBool();
            Cdrh = ReadAllSetpointsResult["keyswitch_enabled"].ToBool();
        }

        protected override void BuildDictionary()
        {
            // Base entries are built first and the pulse commands are added after them.
            // SetPdFlankMode, which PulsedRunmode sends when its pulse-delay flag changes, uses a
            // full path string, while the rest use short codes.
            base.BuildDictionary();
            RegisterInternalCommand(CommandId.SetPdFlankMode, "set laser.1:pdflank:mode");
            RegisterInternalCommand(CommandId.GetPdFlankMode, "get laser.1:pdflank:mode");

            // Pulse length and the two pulse current levels are registered as admin commands.
            // Trigger, frequency and readout mode are registered as user commands.
            RegisterAdminCommand(CommandId.SetPulseLength, "slpl", "Set pulse length");
            RegisterAdminCommand(CommandId.GetPulseLength, "glpl?", "Get pulse length");
            RegisterAdminCommand(CommandId.SetPulseCurrentHigh, "slpch", "Set pulse current high");
            RegisterAdminCommand(CommandId.GetPulseCurrentHigh, "glpch?", "Get pulse current high");
            RegisterAdminCommand(CommandId.SetPulseCurrentLow, "slpcl", "Set pulse current low");
            RegisterAdminCommand(CommandId.GetPulseCurrentLow, "glpcl?", "Get pulse current low");
            RegisterAdminCommand(CommandId.ReadLaserCurrent, "i?", "Read laser current");
            RegisterUserCommand(CommandId.GetPulseFrequencyReading, "rlf?", "Read laser repetition rate.");
            RegisterUserCommand(CommandId.SetPulseTriggerSource, "slt", "Change the trigger setting to external, internal or gated.");
            RegisterUserCommand(CommandId.GetPulseTriggerSource, "glt", "Get the trigger setting.");
            RegisterUserCommand(CommandId.SetPulseFrequency, "sif", "Set the frequency of the internal trigger signal.");
            RegisterUserCommand(CommandId.GetPulseFrequency, "gif?", "Get the set frequency of the internal trigger signal.");
            RegisterUserCommand(CommandId.SetPulseReadoutModeToAnalog, "spra", "Set the pulse read out mode to analog.");
            RegisterUserCommand(CommandId.SetPulseReadoutModeToDigital, "sprd", "Set the pulse read out mode to digital.");
            RegisterUserCommand(CommandId.GetPulseReadoutMode, "gpr?", "Get the pulse read out mode.");
        }
        
        public override void EnableAutoStart()
        {
            SendCommand(CommandId.EnableAutostart);
            // Turns polling back on so the new autostart state is read back from the device.
            GetValues = true;
        }

        public override void DisableAutoStart()
        {
            // This mirrors EnableAutoStart and also re-enables polling, so the disabled state is
            // read back.
            SendCommand(CommandId.DisableAutostart);
            GetValues = true;
        }

        /// <summary>
        /// Saving is not supported for this model. It always returns false with a fixed message.
        /// </summary>
        public override bool SaveCommand(string commandFilePath, out string message)
        {
            // The out parameter is always assigned, and no file is opened or written.
            message = "nothing saved";
            return false;
        }
    }
}
