/*
 * Holds the pulsed-mode settings: trigger source, pulse frequency, pulse length, high and low
 * pulse current, and the trigger-to-pulse-delay flag. Setters send each value through a command
 * id, formatting numbers with the invariant culture so the decimal separator is always a point.
 * Only the two maxima are refreshed from the device, on settings responses. The set points keep
 * whatever was last assigned here.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using belvoRix.Infrastructure;
using belvoRix.Logic;

namespace belvoRix.Lysa.Model
{
    public class PulsedRunmode : Runmode
    {
        private string _triggerSource;
        private double _pulseFrequencySetpoint;
        private double _maxPulseFrequencySetpoint;
        private double _highCurrentSetpoint;
        private double _lowCurrentSetpoint;
        private double _maxCurrentSetpoint;
        private double _pulseLengthSetpoint;
        private bool _showTrigToPulseDelayFlag;

        /// <summary>
        /// Keys are the device strings that TriggerSource takes and compares, such as "external";
        /// values are capitalized labels.
        /// </summary>
        public List<KeyValuePair<string,string>> TriggerSources { get; private set; }

        public string TriggerSource {
            get => _triggerSource;
            set {
                // A command is sent only when the source changes. The field starts null, so the
                // first assignment always sends.
                if (value != _triggerSource)
                {
                    _laser.SendCommand(CommandId.SetPulseTriggerSource, value);
                    _triggerSource = value;
                }
            }
        }

        public double PulseFrequencySetpoint {
            get => _pulseFrequencySetpoint;
            set {
                // Values above the maximum are dropped silently. The maximum is 0 until a settings
                // response arrives, so before that only values at or below 0 are sent.
                if (value <= MaxPulseFrequencySetpoint)
                {
                    _pulseFrequencySetpoint = value;
                    _laser.SendCommand(CommandId.SetPulseFrequency, _pulseFrequencySetpoint.ToString(CultureInfo.InvariantCulture));
                }
            }
        }

        public bool IsPulseFrequencySetpointSettable {
            // False only while the trigger source is "external".
            get => TriggerSource != "external";
        }

        public double MaxPulseFrequencySetpoint {
            get => _maxPulseFrequencySetpoint;
            private set => _maxPulseFrequencySetpoint = value;
        }

        public double PulseLengthSetpoint {
            get => _pulseLengthSetpoint;
            set {
                // Sent without any range check.
                _pulseLengthSetpoint = value;
                _laser.SendCommand(CommandId.SetPulseLength, _pulseLengthSetpoint.ToString(CultureInfo.InvariantCulture));
            }
        }

        public double HighCurrentSetpoint {
            get => _highCurrentSetpoint;
            set {
                if (value <= MaxCurrentSetpoint)
                {
                    _highCurrentSetpoint = value;
                    _laser.SendCommand(CommandId.SetPulseCurrentHigh, _highCurrentSetpoint.ToString(CultureInfo.InvariantCulture));
                }
            }
        }

        public double LowCurrentSetpoint {
            get => _lowCurrentSetpoint;
            set {
                // Unlike the high set point, an over-range low value is clamped rather than
                // dropped: with maximum 2.0, setting 3.0 stores and sends 2.0.
                _lowCurrentSetpoint = Math.Min(value, MaxCurrentSetpoint);
                _laser.SendCommand(CommandId.SetPulseCurrentLow, _lowCurrentSetpoint.ToString(CultureInfo.InvariantCulture));
            }
        }

        public double MaxCurrentSetpoint
        {
            get => _maxCurrentSetpoint;
            private set => _maxCurrentSetpoint = value;
        }

        public bool ShowTrigToPulseDelayFlag
        {
            get => _showTrigToPulseDelayFlag;
            set {
                _showTrigToPulseDelayFlag = value;
                // The mode is sent as a quoted string: pulse_delay when the flag is set and
                // reprate otherwise.
                _laser.SendCommand(CommandId.SetPdFlankMode, $"\"{(_showTrigToPulseDelayFlag ? "pulse_delay" : "reprate")}\"");
            }
        }

        public double FrequencyOrPulseDelayReading { get; private set; }
        public double CurrentReading { get; private set; }

        public PulsedRunmode(int id, Laser laser) : base("pulse_mode", laser)
        {
            TriggerSources = new List<KeyValuePair<string, string>>();
            TriggerSources.Add(new KeyValuePair<string, string>("external", "External"));
            TriggerSources.Add(new KeyValuePair<string, string>("internal", "Internal"));
            TriggerSources.Add(new KeyValuePair<string, string>("gated", "Gated"));
        }
        
        protected override void OnGetCommandResponse(CommandPath context)
        {
            switch (context)
            {
                // The maxima that the frequency and current set points above are checked against.
                case CommandPath.settings__values:
                    _maxPulseFrequencySetpoint = _laser.GetDeviceProperty(CommandPath.laser1__reprate__setpoint__max).ToDouble();
                    _maxCurrentSetpoint = _laser.GetDeviceProperty(CommandPath.laser1__current__setpoint__max).ToDouble();
                    break;
            }
            base.OnGetCommandResponse(context);
        }
    }
}
