/*
 * Holds the pulsed-mode setpoints of a laser and keeps them in step with the device. Each public
 * setter sends one command through the laser. When the device acknowledges any of those set
 * commands, OnLaserCommandResponse requests all setpoints again. The reply is then written from
 * ReadAllSetpointsResult straight into the backing fields, so the properties end up holding the
 * device's values rather than the values passed in. Readings come from the ReadAll response in the
 * same handler.
 */
using System;
using System.Collections.Generic;
using belvoRix.Infrastructure;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;
using System.Threading;
using System.Globalization;

namespace belvoRix.Logic.Lasers
{
    /// <summary>
    /// Encapsulates control over an Runmode
    /// </summary>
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
        public List<KeyValuePair<string, string>> TriggerSources { get; private set; }
        public string TriggerSource
        {
            get { return _triggerSource; }
            set
            {
                // A send happens only when the source changes, so assigning the current value
                // again does nothing.
                if (value != _triggerSource)
                {
                    _laser.SendCommand(CommandId.SetPulseTriggerSource, value);
                    _triggerSource = value;
                }
            }
        }
        public double PulseFrequencySetpoint
        {
            get { return _pulseFrequencySetpoint; }
            set
            {
                // Values above the maximum are dropped with no send and no error. For example,
                // with a max of 1000, setting 1200 leaves the setpoint unchanged. This check does
                // not consult IsPulseFrequencySetpointSettable.
                if (value <= MaxPulseFrequencySetpoint)
                {
                    _pulseFrequencySetpoint = value;
                    // InvariantCulture keeps '.' as the decimal separator, so 12.5 is sent as
                    // "12.5" under any UI culture.
                    _laser.SendCommand(CommandId.SetPulseFrequency, _pulseFrequencySetpoint.ToString(CultureInfo.InvariantCulture));
                }
            }
        }
        public bool IsPulseFrequencySetpointSettable
        {
            // This is false only for the "external" trigger source, which is the same key used in
            // TriggerSources.
            get { return TriggerSource != "external"; }
        }
        public double MaxPulseFrequencySetpoint
        {
            get { return _maxPulseFrequencySetpoint; }
            // The maximum only arrives with the setpoints readback. Until then it is 0, so the
            // frequency setter rejects any positive value.
            private set { _maxPulseFrequencySetpoint = value; }
        }
        public double PulseLengthSetpoint
        {
            get { return _pulseLengthSetpoint; }
            set
            {
                _pulseLengthSetpoint = value;
                _laser.SendCommand(CommandId.SetPulseLength, _pulseLengthSetpoint.ToString(CultureInfo.InvariantCulture));
            }
        }
        public double HighCurrentSetpoint
        {
            get { return _highCurrentSetpoint; }
            set
            {
                // Values above the limit are ignored here, while LowCurrentSetpoint clamps them
                // instead.
                if (value <= MaxCurrentSetpoint)
                {
                    _highCurrentSetpoint = value;
                    _laser.SendCommand(CommandId.SetPulseCurrentHigh, _highCurrentSetpoint.ToString(CultureInfo.InvariantCulture));
                }
            }
        }
        public double LowCurrentSetpoint
        {
            get { return _lowCurrentSetpoint; }
            set
            {
                // The value is clamped, not rejected: with a max of 1000, setting 1200 stores and
                // sends 1000.
                _lowCurrentSetpoint = Math.Min(value, MaxCurrentSetpoint);
                _laser.SendCommand(CommandId.SetPulseCurrentLow, _lowCurrentSetpoint.ToString(CultureInfo.InvariantCulture));
            }
        }
        public double MaxCurrentSetpoint
        {
            get { return _maxCurrentSetpoint; }
            // One maximum limits both current levels. Before the first readback it is 0, so the
            // low current clamps to 0 and any positive high current is dropped.
            private set { _maxCurrentSetpoint = value; }
        }
        public bool ShowTrigToPulseDelayFlag
        {
            get { return _showTrigToPulseDelayFlag; }
            set
            {
                _showTrigToPulseDelayFlag = value;
                // The mode name is sent wrapped in double quotes. The readback compares
                // "pdflank_mode" with the bare name "pulse_delay".
                _laser.SendCommand(CommandId.SetPdFlankMode, "\"" + (_showTrigToPulseDelayFlag ? "pulse_delay" : "reprate") + "\"");
            }
        }
        public double FrequencyOrPulseDelayReading { get; private set; } // gets either the frequency reading or the pulse delay
        public double CurrentReading { get; private set; }
        

        public PulsedRunmode(LysaLaser laser) : base(laser)
        {
            // The keys are the strings compared against TriggerSource, such as "external" in
            // IsPulseFrequencySetpointSettable.
            TriggerSources = new List<KeyValuePair<string, string>>();
            TriggerSources.Add(new KeyValuePair<string, string>("external", "External"));
            TriggerSources.Add(new KeyValuePair<string, string>("internal", "Internal"));
            TriggerSources.Add(new KeyValuePair<string, string>("gated", "Gated"));
        }

        protected override void OnLaserCommandResponse(object sender, LaserUpdatedEvent e)
        {
            switch (e.CommandResponse.CommandId)
            {
                case CommandId.SetPulseTriggerSource:
                case CommandId.SetPulseFrequency:
                case CommandId.SetPulseLength:
                case CommandId.SetPulseCurrentHigh:
                case CommandId.SetPulseCurrentLow:
                case CommandId.SetPdFlankMode:
                    // The 50 ms pause runs on the thread delivering this response, before the
                    // readback request is queued.
                    Thread.Sleep(50);
                    _laser.SendCommand(CommandId.ReadAllSetPoints);
                    break;
                case CommandId.ReadAll:
                    // The flag's value when the readout arrives decides which reading fills the
                    // shared property.
                    if (_showTrigToPulseDelayFlag)
                        FrequencyOrPulseDelayReading = _laser.ReadAllResult["pulse_delay_reading"].ToDouble();
                    else
                        FrequencyOrPulseDelayReading = _laser.ReadAllResult["frequency_reading"].ToDouble();
                    CurrentReading = _laser.ReadAllResult["current_reading"].ToDouble();
                    break;
                case CommandId.ReadAllSetPoints:
                    // The readback writes fields, not properties, so it sends no set commands and
                    // does not loop back into this handler.
                    _triggerSource = _laser.ReadAllSetpointsResult["pulse_trigger_source"];
                    _pulseFrequencySetpoint = _laser.ReadAllSetpointsResult["pulse_frequency_setpoint"].ToDouble();
                    _maxPulseFrequencySetpoint = _laser.ReadAllSetpointsResult["pulse_frequency_setpoint_max"].ToDouble();
                    _lowCurrentSetpoint = _laser.ReadAllSetpointsResult["pulse_low_current_setpoint"].ToDouble();
                    _highCurrentSetpoint = _laser.ReadAllSetpointsResult["pulse_high_current_setpoint"].ToDouble();
                    _maxCurrentSetpoint = _laser.ReadAllSetpointsResult["pulse_high_current_setpoint_max"].ToDouble();
                    _pulseLengthSetpoint = _laser.ReadAllSetpointsResult["pulse_length_setpoint"].ToDouble();
                    _showTrigToPulseDelayFlag = _laser.ReadAllSetpointsResult["pdflank_mode"] == "pulse_delay";
                    break;
            }
            // The base handler runs for every command id, after any updates made above.
            base.OnLaserCommandResponse(sender, e);
        }
    }
}
