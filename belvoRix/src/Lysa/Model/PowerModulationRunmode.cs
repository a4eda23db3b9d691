/*
 * Keeps a local copy of the laser's power modulation settings. Each setter sends the new value to
 * the laser before storing it. Device reads bypass the setters and write the fields directly. The
 * constructor loads the optional values once: gain, low current, the modulator options and the
 * selected modulator. After that, settings responses refresh the power setpoint, maximum, enable
 * flags, low current and gain, and responses on the modulator path refresh the selected modulator.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using belvoRix.Logic;
using belvoRix.Infrastructure;

namespace belvoRix.Lysa.Model
{
    /// <summary>
    /// Run mode that holds a power setpoint while modulation is applied, with optional gain, low
    /// current and selectable analog modulator.
    /// </summary>
    public class PowerModulationRunmode : Runmode
    {
        /// <summary>
        /// Backing fields are filled from device responses without going through the setters, so
        /// reading settings never sends commands back to the laser.
        /// </summary>
        private Power _powerSetpoint;
        private Power _maxPowerSetpoint;
        private float _gainSetpoint;
        private bool _analogModulationEnabled;
        private bool _digitalModulationEnabled;
        private string _analogModulator;
        /// <summary>
        /// Holds the raw "options" text of the modulator path. While it is empty, the response
        /// handler will try again to load and parse the modulator list.
        /// </summary>
        private string _analogModulatorsString;
        private Current _lowCurrentSetpoint;

        public string AnalogModulator
        {
            get => _analogModulator;
            set
            {
                // Unlike the other setters, this goes through SetDeviceProperty rather than
                // SendCommand.
                _laser.SetDeviceProperty(CommandPath.laser1__powermodulation__analog__modulator, value);
                _analogModulator = value;
            }
        }

        public Power PowerSetpoint {
            get => _powerSetpoint;
            set {
                // The maximum is inclusive: with a maximum of 50 mW, 50 mW is sent, while 50.1 mW
                // only shows the message and leaves the stored setpoint unchanged.
                if (value <= MaxPowerSetpoint)
                {
                    // The value is converted to the laser's power unit and sent as a number
                    // string; the field changes only after the command has been sent.
                    _laser.SendCommand(CommandAction.Set, CommandPath.laser1__powermodulation__power__setpoint, value.InUnit(_laser.PowerUnit).ToNumberString());
                    _powerSetpoint = value;
                }
                else
                     MessageBox.Show("Maximum allowed value is " + MaxPowerSetpoint.InUnit(_laser.PowerUnit).ToString() + " " + _laser.PowerUnit.ToString() + ".", "Invalid Value");
            }
        }

        public Power MaxPowerSetpoint {
            get => _maxPowerSetpoint;
            private set => _maxPowerSetpoint = value;
        }

        public float GainSetpoint {
            get => _gainSetpoint;
            set {
                // Invariant culture keeps a point as the decimal separator on every machine, so a
                // gain of 1.5 is sent as "1.5" and never as "1,5".
                _laser.SendCommand(CommandAction.Set, CommandPath.laser1__powermodulation__gain, value.ToString(CultureInfo.InvariantCulture));
                _gainSetpoint = value;
            }
        }

        /// <summary>
        /// These support checks decide, in the constructor and in the settings handler, whether an
        /// optional value is read from the laser or set to zero or empty.
        /// </summary>
        public bool SupportsGainSetpoint()
        {
            return _laser.SupportsCommand(CommandPath.laser1__powermodulation__gain);
        }
        public bool SupportsLowCurrentSetpoint()
        {
            return _laser.SupportsCommand(CommandPath.laser1__powermodulation__current__low__setpoint);
        }
        public bool SupportsMultipleAnalogModulators()
        {
            return _laser.SupportsCommand(CommandPath.laser1__powermodulation__analog__modulator);
        }
        
        public bool AnalogModulationEnabled
        {
            get => _analogModulationEnabled;
            set
            {
                // Flags are sent as "1" for true and "0" for false.
                _laser.SendCommand(CommandAction.Set,
                    CommandPath.laser1__powermodulation__analog__enabled, value ? "1" : "0");
                _analogModulationEnabled = value;
            }
        }

        public bool DigitalModulationEnabled
        {
            get => _digitalModulationEnabled;
            set
            {
                _laser.SendCommand(CommandAction.Set,
                    CommandPath.laser1__powermodulation__digital__enabled, value ? "1" : "0");
                _digitalModulationEnabled = value;
            }
        }

        public Current LowCurrentSetpoint
        {
            get => _lowCurrentSetpoint;
            set
            {
                // The low current is formatted with Current.ToString in the laser's current unit
                // rather than ToNumberString, and no range check is made before sending.
                _laser.SendCommand(CommandAction.Set,
                    CommandPath.laser1__powermodulation__current__low__setpoint, value.ToString(_laser.CurrentUnit));
                _lowCurrentSetpoint = value;
            }
        }

        /// <summary>
        /// The parser clears and refills AnalogModulators in place rather than assigning a new
        /// list, so references held elsewhere see the updated entries.
        /// </summary>
        public List<string> AnalogModulators { get; private set; } = new List<string>();
        public List<string> DigitalModulators { get; private set; } = new List<string>();

        /// <summary>
        /// Optional values are read once at construction, so they depend on what the laser already
        /// holds for those paths at that moment; unsupported ones become zero or empty.
        /// </summary>
        public PowerModulationRunmode(Laser laser) : base("PowerModulation", laser)
        {
            _gainSetpoint = SupportsGainSetpoint() ? _laser.GetDeviceProperty(CommandPath.laser1__powermodulation__gain).ToFloat() : 0;
            _lowCurrentSetpoint = SupportsLowCurrentSetpoint() ? _laser
                .GetDeviceProperty(CommandPath.laser1__powermodulation__current__low__setpoint)
                .ToCurrent(_laser.CurrentUnit) : Current.Zero;
            // When the modulator path is unsupported, the string stays empty and parsing is
            // skipped, which leaves AnalogModulators with no entries instead of one empty entry.
            _analogModulatorsString = SupportsMultipleAnalogModulators()
                ? _laser.GetDeviceProperty(CommandPath.laser1__powermodulation__analog__modulator, "options")
                : "";
            if (!_analogModulatorsString.IsEmpty())
                ParseModulatorsFromStringToList(_analogModulatorsString, AnalogModulators);
            // The selected modulator is read after the options, using the same support check.
            _analogModulator = SupportsMultipleAnalogModulators()
                ? _laser.GetDeviceProperty(CommandPath.laser1__powermodulation__analog__modulator)
                : "";
        }

        public bool ShowAnalogModulatorsDropdown()
        {
            // The dropdown is shown only when at least two modulators other than "Commands" exist:
            // a list of "Commands, Ext" gives one and hides it.
            return AnalogModulators.Count(modulator => (modulator != "Commands")) > 1;
        }

        /// <summary>
        /// Only settings__values and the analog modulator path change state here; status__values
        /// and every other context go straight to the base handler.
        /// </summary>
        protected override void OnGetCommandResponse(CommandPath context)
        {
            switch (context)
            {
                case CommandPath.settings__values:
                    _powerSetpoint = _laser.GetDeviceProperty(CommandPath.laser1__powermodulation__power__setpoint).ToPower(_laser.PowerUnit);
                    // The maximum is read from the general laser power path, not from a power
                    // modulation path.
                    _maxPowerSetpoint = _laser.GetDeviceProperty(CommandPath.laser1__power__setpoint__max).ToPower(_laser.PowerUnit);
                    _digitalModulationEnabled = _laser.GetDeviceProperty(CommandPath.laser1__powermodulation__digital__enabled).ToBool();
                    _analogModulationEnabled = _laser.GetDeviceProperty(CommandPath.laser1__powermodulation__analog__enabled).ToBool();
                    _lowCurrentSetpoint = SupportsLowCurrentSetpoint() ? _laser
                        .GetDeviceProperty(CommandPath.laser1__powermodulation__current__low__setpoint)
                        .ToCurrent(_laser.CurrentUnit) : Current.Zero;
                    _gainSetpoint = SupportsGainSetpoint() ? _laser
                        .GetDeviceProperty(CommandPath.laser1__powermodulation__gain)
                        .ToFloat() : 0;
                        break;
                case CommandPath.laser1__powermodulation__analog__modulator:
                    // A response on this path refreshes the selected modulator every time,
                    // whatever the state of the options list.
                    _analogModulator = _laser.GetDeviceProperty(CommandPath.laser1__powermodulation__analog__modulator);
                    // The options list is parsed only while the stored string is empty, so the
                    // modulator list is built at most once after a non-empty options string
                    // arrives.
                    if (_analogModulatorsString.IsEmpty())
                    {
                        _analogModulatorsString = _laser.GetDeviceProperty(CommandPath.laser1__powermodulation__analog__modulator, "options");
                        // If the options string is still empty here, the list becomes one empty
                        // entry, which ShowAnalogModulatorsDropdown counts as one and so keeps the
                        // dropdown hidden.
                        ParseModulatorsFromStringToList(_analogModulatorsString, AnalogModulators);
                    }
                    break;
                case CommandPath.status__values: break;
            }

            // The base handler runs for every context after this class has updated its fields.
            base.OnGetCommandResponse(context);
        }

        /// <summary>
        /// Replaces the list contents with the comma-separated entries, trimmed; an empty input
        /// yields a single empty entry.
        /// </summary>
        protected void ParseModulatorsFromStringToList(string responseInput, List<string> modulatorsOutput)
        {
            modulatorsOutput.Clear();
            // Split keeps empty segments: "Commands, Ext1 ,,Ext2" gives "Commands", "Ext1", an
            // empty entry and "Ext2" once each is trimmed.
            string[] substring = responseInput.Split(',');
            foreach (string re in substring)
            {
                modulatorsOutput.Add(re.Trim());
            }
        }
    }
}
