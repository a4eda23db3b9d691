/*
 * Models the burst run mode for the laser set up in TorXtLaser. Instead of a repetition rate, it
 * holds high and low burst current setpoints, both bounded by the device's maximum current
 * setpoint, alongside the pulse count, trigger mode and trigger source. Each setter writes to the
 * device through _laser and then updates its cached field, and the range-checked setters show a
 * message box instead of sending an out-of-range value. A settings__values response reloads every
 * cache, including the maximum, from the laser's device properties. The constructor seeds the
 * trigger mode so that SelectedMode works before that refresh.
 */
using belvoRix.Infrastructure;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace belvoRix.Lysa.Model
{
    public class BurstRunmodeTorXT : Runmode
    {
        private Current _highCurrentSetpoint;

        private Current _lowCurrentSetpoint;

        /// <summary>
        /// This field is protected, so derived classes can read or replace the limit that both
        /// current setters compare against.
        /// </summary>
        protected Current _maxCurrentSetpoint;

        protected int _pulseCountSetpoint;

        /// <summary>
        /// Maps each display key to its device word; the setter accepts either form, and the getter
        /// returns the key.
        /// </summary>
        public readonly Dictionary<string, string> AvailableModes = new Dictionary<string, string>
        {
            { "Gated", "GATED" },
            { "PoD", "POD" }
        };

        public readonly Dictionary<string, string> AvailableTriggers = new Dictionary<string, string>
        {
            { "External", "EXTERNAL" },
            { "Command", "COMMAND" }
        };

        protected string _selectedMode;

        protected string _selectedTrigger;

        public override string PrettyName => "Burst";

        public string SelectedMode
        {
            get
            {
                // A cache of "GATED" returns "Gated"; a cache of "None" matches no value, so the
                // default pair's key is null and the result is "None".
                return AvailableModes.SingleOrDefault((KeyValuePair<string, string> x) => x.Value == _selectedMode).Key ?? "None";
            }
            set
            {
                // The value goes to the device unchanged. The cache stores its upper-case device
                // word when it is a known mode (display key or device word), else "None".
                _laser.SetDeviceProperty(CommandPath.laser1__burst__trigger__mode, value);
                _selectedMode = AvailableModes.ContainsValue(value.ToUpper()) ? value.ToUpper() : "None";
            }
        }

        public string SelectedTrigger
        {
            get
            {
                return _selectedTrigger;
            }
            set
            {
                // The value is sent and cached as given; the next settings refresh replaces the
                // cache with the device's upper-cased word.
                _laser.SetDeviceProperty(CommandPath.laser1__burst__trigger__source, value);
                _selectedTrigger = value;
            }
        }

        public Current MaxCurrentSetpoint
        {
            get
            {
                return _maxCurrentSetpoint;
            }
            private set
            {
                _maxCurrentSetpoint = value;
            }
        }

        public Current HighCurrentSetpoint
        {
            get
            {
                return _highCurrentSetpoint;
            }
            set
            {
                // The value is compared with the cached maximum; with a 2 A maximum, for example,
                // 2 A is sent and cached, while 2.5 A only shows the message giving the limit in
                // the laser's current unit.
                if (value <= MaxCurrentSetpoint)
                {
                    // The value is converted to the laser's current unit, the same unit used when
                    // the settings refresh parses the stored values.
                    _laser.SendCommand(CommandAction.Set, CommandPath.laser1__burst__current__high__setpoint, value.InUnit(_laser.CurrentUnit).ToNumberString());
                    _highCurrentSetpoint = value;
                }
                else
                {
                    MessageBox.Show("Maximum allowed value is " + MaxCurrentSetpoint.InUnit(_laser.CurrentUnit).ToString() + " " + _laser.CurrentUnit.ToString() + ".", "Invalid Value");
                }
            }
        }

        public Current LowCurrentSetpoint
        {
            get
            {
                return _lowCurrentSetpoint;
            }
            set
            {
                // Uses the same bound as HighCurrentSetpoint, the shared maximum current.
                if (value <= MaxCurrentSetpoint)
                {
                    _laser.SendCommand(CommandAction.Set, CommandPath.laser1__burst__current__low__setpoint, value.InUnit(_laser.CurrentUnit).ToNumberString());
                    _lowCurrentSetpoint = value;
                }
                else
                {
                    MessageBox.Show("Maximum allowed value is " + MaxCurrentSetpoint.InUnit(_laser.CurrentUnit).ToString() + " " + _laser.CurrentUnit.ToString() + ".", "Invalid Value");
                }
            }
        }

        public int PulseCountSetpoint
        {
            get
            {
                return _pulseCountSetpoint;
            }
            set
            {
                // 255 is accepted and sent; 256 shows the message and leaves both the device and
                // the cache untouched.
                if (value <= 255)
                {
                    _laser.SendCommand(CommandAction.Set, CommandPath.laser1__burst__pulse__count__setpoint, value.ToString());
                    _pulseCountSetpoint = value;
                }
                else
                {
                    MessageBox.Show("Maximum allowed value is " + 255.ToString() + ". Invalid Value");
                }
            }
        }

        public BurstRunmodeTorXT(Laser laser) : base("BURst", laser)
        {
            // Seeds the mode, upper-cased, so that the getter's lookup against the dictionary
            // values can match.
            _selectedMode = _laser.GetDeviceProperty(CommandPath.laser1__burst__trigger__mode).ToUpper();
        }

        protected override void OnGetCommandResponse(CommandPath context)
        {
            switch (context)
            {
                case CommandPath.status__values:
                    break;
                case CommandPath.settings__values:
                    _highCurrentSetpoint = _laser.GetDeviceProperty(CommandPath.laser1__burst__current__high__setpoint).ToCurrent(_laser.CurrentUnit);
                    _lowCurrentSetpoint = _laser.GetDeviceProperty(CommandPath.laser1__burst__current__low__setpoint).ToCurrent(_laser.CurrentUnit);
                    // The maximum is read from the general laser current limit path rather than a
                    // burst-specific one, so both current setters share that device-wide limit.
                    _maxCurrentSetpoint = _laser.GetDeviceProperty(CommandPath.laser1__current__setpoint__max).ToCurrent(_laser.CurrentUnit);
                    _pulseCountSetpoint = _laser.GetDeviceProperty(CommandPath.laser1__burst__pulse__count__setpoint).ToInt();
                    _selectedMode = _laser.GetDeviceProperty(CommandPath.laser1__burst__trigger__mode).ToUpper();
                    // The trigger source is cached upper-cased here, whereas the setter caches the
                    // value as passed.
                    _selectedTrigger = _laser.GetDeviceProperty(CommandPath.laser1__burst__trigger__source).ToUpper();
                    break;
            }
            // The base handling runs for every path, after this class has updated its fields.
            base.OnGetCommandResponse(context);
        }

        public void triggerPulseOnDemand()
        {
            // Sends "1" to the pulse-on-demand trigger path.
            _laser.SendCommand(CommandAction.Set, CommandPath.laser1__burst__pod__trigger, "1");
        }
    }
}
