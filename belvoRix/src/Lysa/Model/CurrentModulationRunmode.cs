/*
 * Holds the current-modulation settings: the low and high current set points, the high maximum,
 * and the analog and digital modulation switches. Each public setter sends a Set command for its
 * device path in the laser's units and then stores the value. On a settings response every field
 * is reloaded from device properties without sending anything back. The low set point is read only
 * when the device supports its command path; otherwise it is zero.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using belvoRix.Infrastructure;
using belvoRix.Logic;

namespace belvoRix.Lysa.Model
{
    public class CurrentModulationRunmode : Runmode
    {
        private Current _lowCurrentSetpoint;
        private Current _highCurrentSetpoint;
        private Current _maxHighCurrentSetpoint;
        private bool _analogModulationEnabled;
        private bool _digitalModulationEnabled;

        public Current LowCurrentSetpoint
        {
            get => _lowCurrentSetpoint;
            set
            {
                // Only values strictly below the current high set point are sent. Others are
                // dropped without a message, so when moving both up, raise the high value first.
                if (value < HighCurrentSetpoint)
                {
                    _laser.SendCommand(CommandAction.Set,
                        CommandPath.laser1__currentmodulation__current__low__setpoint,
                        value.InUnit(_laser.CurrentUnit).ToNumberString());
                    _lowCurrentSetpoint = value;
                }
            }
        }
        
        public bool SupportsLowCurrentSetpoint()
        {
            // Support is checked on the current modulation low current path that is read and
            // written here.
            return _laser.SupportsCommand(CommandPath.laser1__currentmodulation__current__low__setpoint);
        }
        public Current HighCurrentSetpoint {
            get => _highCurrentSetpoint;
            set {
                // Example with low 0.5 and maximum 2.0 in the laser's current unit: 0.5 shows the
                // must-be-higher message, 1.5 is sent and stored, and 2.5 shows the maximum
                // message.
                if (value <= LowCurrentSetpoint)
                {
                    MessageBox.Show($"High current must be higher than low current ({LowCurrentSetpoint.InUnit(_laser.CurrentUnit).ToString()} {_laser.CurrentUnit}).", "Invalid Value");
                }
                else if (value <= MaxHighCurrentSetpoint)
                {
                    _laser.SendCommand(CommandAction.Set, CommandPath.laser1__currentmodulation__current__high__setpoint, value.InUnit(_laser.CurrentUnit).ToNumberString());
                    _highCurrentSetpoint = value;
                }
                else
                    MessageBox.Show(
                        $"Maximum allowed value is {MaxHighCurrentSetpoint.InUnit(_laser.CurrentUnit).ToString()} {_laser.CurrentUnit}.",
                        "Invalid Value");
            }
        }

        /// <summary>
        /// Only changed by a settings refresh, from the laser's general current maximum path.
        /// </summary>
        public Current MaxHighCurrentSetpoint {
            get => _maxHighCurrentSetpoint;
            private set => _maxHighCurrentSetpoint = value;
        }

        public bool AnalogModulationEnabled
        {
            get => _analogModulationEnabled;
            set
            {
                // Booleans go to the device as "1" or "0".
                _laser.SendCommand(CommandAction.Set,
                    CommandPath.laser1__currentmodulation__analog__enabled, value ? "1" : "0");
                _analogModulationEnabled = value;
            }
        }

        public bool DigitalModulationEnabled
        {
            get => _digitalModulationEnabled;
            set
            {
                _laser.SendCommand(CommandAction.Set,
                    CommandPath.laser1__currentmodulation__digital__enabled, value ? "1" : "0");
                _digitalModulationEnabled = value;
            }
        }

        public List<string> AnalogModulators { get; private set; } = new List<string>();
        public List<string> DigitalModulators { get; private set; } = new List<string>();

        public CurrentModulationRunmode(Laser laser) : base("CurrentModulation", laser) { }

        protected override void OnGetCommandResponse(CommandPath context)
        {
            switch (context)
            {
                case CommandPath.status__values:
                    break;
                case CommandPath.settings__values:
                    // Fields are assigned directly, so the setters' checks and Set commands are
                    // skipped during a refresh.
                    _highCurrentSetpoint = _laser.GetDeviceProperty(CommandPath.laser1__currentmodulation__current__high__setpoint).ToCurrent(_laser.CurrentUnit);
                    _maxHighCurrentSetpoint =
                        _laser.GetDeviceProperty(CommandPath.laser1__current__setpoint__max).ToCurrent(_laser.CurrentUnit);
                    // When the low path is unsupported the low set point is zero, so any positive
                    // high value passes the low-versus-high check.
                    _lowCurrentSetpoint = SupportsLowCurrentSetpoint() ? _laser
                        .GetDeviceProperty(CommandPath.laser1__currentmodulation__current__low__setpoint)
                        .ToCurrent(_laser.CurrentUnit) : Current.Zero;
                    _digitalModulationEnabled = _laser.GetDeviceProperty(CommandPath.laser1__currentmodulation__digital__enabled).ToBool();
                    _analogModulationEnabled = _laser.GetDeviceProperty(CommandPath.laser1__currentmodulation__analog__enabled).ToBool();
                    break;
            }

            base.OnGetCommandResponse(context);
        }
    }
}
