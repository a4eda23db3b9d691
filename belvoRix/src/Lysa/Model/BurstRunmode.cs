/*
 * Models a laser's burst run mode. It caches the trigger mode, trigger source, repetition-rate
 * setpoint, pulse count and maximum repetition rate. Each setter writes to the device through the
 * shared _laser and then updates its cache, and the range-checked setters show a message box
 * instead of sending a value that is too large. A settings__values response reloads every cache
 * from the laser's device properties. The constructor seeds the trigger mode so that SelectedMode
 * can answer before the first settings refresh.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using belvoRix.Infrastructure;

namespace belvoRix.Lysa.Model
{
    public class BurstRunmode : Runmode
    {
        private Frequency _reprateSetpoint;

        private Frequency _maxReprateSetpoint;

        /// <summary>
        /// Maps each display key to its device word, and SelectedMode translates between the two;
        /// for example, the cached word "POD" reads back as "PoD".
        /// </summary>
        public readonly Dictionary<string, string> AvailableModes = new Dictionary<string, string>
        {
            { "Gated", "GATED" },
            { "PoD", "POD" }
        };

        /// <summary>
        /// Maps each display key to its device word for trigger sources; SelectedTrigger passes
        /// values through without consulting this map.
        /// </summary>
        public readonly Dictionary<string, string> AvailableTriggers = new Dictionary<string, string>
        {
            { "External", "EXTERNAL" },
            { "Command", "COMMAND" }
        };

        protected int _pulseCountSetpoint;

        protected string _selectedMode;

        protected string _selectedTrigger;

        public override string PrettyName => "Burst";

        public string SelectedMode
        {
            get
            {
                // SingleOrDefault yields a default pair with a null key when no value matches, so
                // an unknown or "None" cache reads as "None".
                return AvailableModes.SingleOrDefault((KeyValuePair<string, string> x) => x.Value == _selectedMode).Key ?? "None";
            }
            set
            {
                // The value goes to the device as given, and the cache stores its upper-case
                // device word when it is a known mode (display key or device word), else "None".
                // The getter maps the cached word back to its display key.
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
                // The value is sent and cached exactly as given; the next settings refresh
                // replaces the cache with the device's upper-cased word.
                _laser.SetDeviceProperty(CommandPath.laser1__burst__trigger__source, value);
                _selectedTrigger = value;
            }
        }

        public Frequency ReprateSetpoint
        {
            get
            {
                return _reprateSetpoint;
            }
            set
            {
                // The limit is the maximum cached at the last settings refresh; with a 50 kHz
                // maximum, for example, 50 kHz is sent and cached, while 51 kHz only shows the
                // message.
                if (value <= MaxFrequencySetpoint)
                {
                    // The frequency is expressed in the laser's current frequency unit before
                    // formatting, so the device receives the number in that unit.
                    _laser.SendCommand(CommandAction.Set, CommandPath.laser1__burst__reprate__setpoint, value.InUnit(_laser.FrequencyUnit).ToNumberString());
                    _reprateSetpoint = value;
                }
                else
                {
                    MessageBox.Show("Maximum allowed value is " + MaxFrequencySetpoint.InUnit(_laser.FrequencyUnit).ToString() + " " + _laser.FrequencyUnit.ToString() + ".", "Invalid Value");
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
                // 255 is the largest count accepted; 256 shows the message, sends nothing and
                // leaves the cache unchanged.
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

        /// <summary>
        /// The settings refresh writes the backing field directly; the setter is private.
        /// </summary>
        public Frequency MaxFrequencySetpoint
        {
            get
            {
                return _maxReprateSetpoint;
            }
            private set
            {
                _maxReprateSetpoint = value;
            }
        }

        public BurstRunmode(Laser laser)
            : base("BURst", laser)
        {
            // Seeds the mode from the laser's stored device property, upper-cased to match the
            // dictionary's values.
            _selectedMode = _laser.GetDeviceProperty(CommandPath.laser1__burst__trigger__mode).ToUpper();
        }

        protected override void OnGetCommandResponse(CommandPath context)
        {
            switch (context)
            {
                case CommandPath.status__values:
                    // A status update carries nothing that this mode caches.
                    break;
                case CommandPath.settings__values:
                    // All five caches are reloaded and converted to the laser's units before the
                    // base handler runs.
                    _reprateSetpoint = _laser.GetDeviceProperty(CommandPath.laser1__burst__reprate__setpoint).ToFrequency(_laser.FrequencyUnit);
                    _maxReprateSetpoint = _laser.GetDeviceProperty(CommandPath.laser1__reprate__setpoint__max).ToFrequency(_laser.FrequencyUnit);
                    _pulseCountSetpoint = _laser.GetDeviceProperty(CommandPath.laser1__burst__pulse__count__setpoint).ToInt();
                    _selectedMode = _laser.GetDeviceProperty(CommandPath.laser1__burst__trigger__mode).ToUpper();
                    _selectedTrigger = _laser.GetDeviceProperty(CommandPath.laser1__burst__trigger__source).ToUpper();
                    break;
            }
            base.OnGetCommandResponse(context);
        }

        public void triggerPulseOnDemand()
        {
            // Sends "1" to the pulse-on-demand trigger path.
            _laser.SendCommand(CommandAction.Set, CommandPath.laser1__burst__pod__trigger, "1");
        }
    }
}
