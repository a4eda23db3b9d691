/*
 * Sets up a laser model with five temperature controllers and one pulsed run mode, fixing its
 * power and current limits and mapping the device's autostart state strings to display states in
 * the constructor. Status and settings responses are handled by letting the base parse first, then
 * copying per-controller values from device properties into the base's parse helpers, index 0 to 4
 * for tec1 to tec5. The autostart methods send a command and flag that settings must be fetched
 * again.
 */
using System;
using System.Windows.Forms;
using belvoRix.Infrastructure;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;

namespace belvoRix.Lysa.Model
{
    /// <summary>
    /// Laser with five temperature controllers and a single pulsed run mode.
    /// </summary>
    public class TorXeLaser: Laser
    {
        /// <summary>
        /// The 5 passed to the base constructor matches the five controllers indexed 0 to 4 below.
        /// </summary>
        public TorXeLaser(LaserType laserType): base(laserType, 5)
        {
            ConstantPower = false;
            ConstantCurrent = false;
            MaxLaserPower = 3000; // mW
            MaxLaserCalibrationPower = 3000; // mW
            MinLaserCurrent = 0; // mA
            MaxLaserCurrent = 5000; // mA
            PresentCurrentInMilliamperes = false;
            PresentPowerInMilliwatts = false;

            _addLock = new object();

            LdCalibrated = true;

            // The only run mode; this laser is passed to PulsedRunmode, which sends its setpoint
            // commands through it.
            AddRunmode(new PulsedRunmode(0, this));
            
            // Maps the device's autostart state strings to the display states; several device
            // states share one display state.
            MapAutostartStateToStereotype("off", StateStereotype.standby);
            MapAutostartStateToStereotype("interlock_open", StateStereotype.standby);
            MapAutostartStateToStereotype("autostart_wait_tec", StateStereotype.waiting_for_tecs);
            MapAutostartStateToStereotype("autostart_wait_key_on", StateStereotype.waiting_for_key_on);
            MapAutostartStateToStereotype("autostart_wait_remote", StateStereotype.waiting_for_remote);
            MapAutostartStateToStereotype("autostart_warmup", StateStereotype.warming_up);
            // Three device strings, on, calibration and autostart_completed, all show as laser_on,
            // while fault and autostart_aborted keep separate display states.
            MapAutostartStateToStereotype("on", StateStereotype.laser_on);
            MapAutostartStateToStereotype("calibration", StateStereotype.laser_on);
            MapAutostartStateToStereotype("autostart_completed", StateStereotype.laser_on);
            MapAutostartStateToStereotype("fault", StateStereotype.fault);
            MapAutostartStateToStereotype("autostart_aborted", StateStereotype.aborted);
        }

        private object _tecLock = new object();
        object _addLock;

        /// <summary>
        /// Runs base parsing first, then pushes the five controllers' temperature, drive and
        /// running values into the base's parse helpers; the path for tec N goes to index N minus
        /// 1, for example tec4 to index 3.
        /// </summary>
        protected override void ParseStatusResponse(string response)
        {
            base.ParseStatusResponse(response);

            // Controller readings are indexed from zero; the first call relies on the parser's
            // default index.
            ParseReadTempResponse(GetDeviceProperty(CommandPath.tec1__temperature__reading));
            ParseReadTempResponse(GetDeviceProperty(CommandPath.tec2__temperature__reading), 1);
            ParseReadTempResponse(GetDeviceProperty(CommandPath.tec3__temperature__reading), 2);
            ParseReadTempResponse(GetDeviceProperty(CommandPath.tec4__temperature__reading), 3);
            ParseReadTempResponse(GetDeviceProperty(CommandPath.tec5__temperature__reading), 4);

            ParseReadDriveResponse(GetDeviceProperty(CommandPath.tec1__drive__reading));
            ParseReadDriveResponse(GetDeviceProperty(CommandPath.tec2__drive__reading), 1);
            ParseReadDriveResponse(GetDeviceProperty(CommandPath.tec3__drive__reading), 2);
            ParseReadDriveResponse(GetDeviceProperty(CommandPath.tec4__drive__reading), 3);
            ParseReadDriveResponse(GetDeviceProperty(CommandPath.tec5__drive__reading), 4);

            ParseReadTecRunningResponse(GetDeviceProperty(CommandPath.tec1__running));
            ParseReadTecRunningResponse(GetDeviceProperty(CommandPath.tec2__running), 1);
            ParseReadTecRunningResponse(GetDeviceProperty(CommandPath.tec3__running), 2);
            ParseReadTecRunningResponse(GetDeviceProperty(CommandPath.tec4__running), 3);
            ParseReadTecRunningResponse(GetDeviceProperty(CommandPath.tec5__running), 4);

            ParseReadLaserDiodeVoltageResponse(GetDeviceProperty(CommandPath.laser1__anode__voltage__reading));

            ParseGetHighLaserCurrentResponse(GetDeviceProperty(CommandPath.laser1__current__reading));

            // BoardTemp is assigned directly rather than through a parse helper, converted with
            // ToFloat.
            BoardTemp = GetDeviceProperty(CommandPath.system__board__main__temperature).ToFloat();
        }
        
        /// <summary>
        /// Runs after base parsing and fills the per-controller setpoints, enabled flags and PID
        /// parts, then three global switches.
        /// </summary>
        protected override void ParseSettingsResponse(string response)
        {
            base.ParseSettingsResponse(response);

            ParseGetTempResponse(GetDeviceProperty(CommandPath.tec1__temperature__setpoint__active));
            ParseGetTempResponse(GetDeviceProperty(CommandPath.tec2__temperature__setpoint__active), 1);
            ParseGetTempResponse(GetDeviceProperty(CommandPath.tec3__temperature__setpoint__active), 2);
            ParseGetTempResponse(GetDeviceProperty(CommandPath.tec4__temperature__setpoint__active), 3);
            ParseGetTempResponse(GetDeviceProperty(CommandPath.tec5__temperature__setpoint__active), 4);

            // The controller objects are assigned directly, tec1 to tecs[0] through tec5 to
            // tecs[4], so tecs must hold at least five entries, matching the 5 given to the base
            // constructor.
            tecs[0].Enabled = GetDeviceProperty(CommandPath.tec1__enabled).ToBool();
            tecs[1].Enabled = GetDeviceProperty(CommandPath.tec2__enabled).ToBool();
            tecs[2].Enabled = GetDeviceProperty(CommandPath.tec3__enabled).ToBool();
            tecs[3].Enabled = GetDeviceProperty(CommandPath.tec4__enabled).ToBool();
            tecs[4].Enabled = GetDeviceProperty(CommandPath.tec5__enabled).ToBool();
            
            // Each controller's pid string is split on single spaces; the 0 is passed for every
            // controller, with the controller index last.
            ParseGetPidResponse(GetDeviceProperty(CommandPath.tec1__pid).Split(' '), 0, 0);
            ParseGetPidResponse(GetDeviceProperty(CommandPath.tec2__pid).Split(' '), 0, 1);
            ParseGetPidResponse(GetDeviceProperty(CommandPath.tec3__pid).Split(' '), 0, 2);
            ParseGetPidResponse(GetDeviceProperty(CommandPath.tec4__pid).Split(' '), 0, 3);
            ParseGetPidResponse(GetDeviceProperty(CommandPath.tec5__pid).Split(' '), 0, 4);

            // Autostart, remote and key switch flags are read only from the settings response,
            // which is why the autostart methods below ask for settings again.
            AutostartEnabled = GetDeviceProperty(CommandPath.autostart__enabled).ToBool();
            RemoteEnabled = GetDeviceProperty(CommandPath.remote__enabled).ToBool();
            KeySwitchEnabled = GetDeviceProperty(CommandPath.keyswitch__enabled).ToBool();
        }

        protected override void BuildDictionary()
        {
            base.BuildDictionary();
        }

        public override void EnableAutoStart()
        {
            SendCommand(CommandId.EnableAutostart);
            // Changing autostart changes device settings, so the next value fetch also fetches
            // settings to refresh the enabled flags.
            IncludeSettingsOnNextValueFetch = true;
        }

        /// <summary>
        /// Mirrors EnableAutoStart with the disable command and needs the same settings refresh.
        /// </summary>
        public override void DisableAutoStart()
        {
            SendCommand(CommandId.DisableAutostart);
            IncludeSettingsOnNextValueFetch = true;
        }
    }
}
