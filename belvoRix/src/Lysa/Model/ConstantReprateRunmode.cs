/*
 * Holds the constant repetition-rate mode's setpoint and its maximum, plus live repetition-rate
 * and current readings. The setpoint setter caches and sends only values within the maximum. Each
 * settings__values response reloads both the setpoint and the maximum, and each status response
 * refreshes the readings. ReprateReading is null whenever the laser does not support the reprate
 * reading command, so callers can tell an unsupported reading from a zero one.
 */
using System.Threading;
using System.Windows.Forms;
using belvoRix.Infrastructure;

namespace belvoRix.Lysa.Model
{
    public class ConstantReprateRunmode : Runmode
    {
        private Frequency _reprateSetpoint;

        private Frequency _maxReprateSetpoint;

        public override string PrettyName => "Constant Rep. Rate";

        public Frequency ReprateSetpoint
        {
            get
            {
                return _reprateSetpoint;
            }
            set
            {
                // With a 100 kHz maximum, for example, 100 kHz is cached and then sent, while 120
                // kHz only shows the message naming the limit and unit.
                if (value <= MaxReprateSetpoint)
                {
                    _reprateSetpoint = value;
                    _laser.SendCommand(CommandAction.Set, CommandPath.laser1__constantreprate__reprate__setpoint, _reprateSetpoint.InUnit(_laser.FrequencyUnit).ToNumberString());
                }
                else
                {
                    MessageBox.Show("Maximum allowed value is " + MaxReprateSetpoint.InUnit(_laser.FrequencyUnit).ToString() + " " + _laser.FrequencyUnit.ToString() + ".", "Invalid Value");
                }
            }
        }

        public Frequency MaxReprateSetpoint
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

        public Frequency ReprateReading { get; private set; }

        public Current CurrentReading { get; private set; }

        public bool SupportsReprateReading()
        {
            return _laser.SupportsCommand(CommandPath.laser1__reprate__reading);
        }

        public ConstantReprateRunmode(Laser laser)
            : base("ConstantRepRate", laser)
        {
            // Starts at zero when the reading is supported and at null when it is not, so null
            // means "unsupported" even before the first status response.
            ReprateReading = (SupportsReprateReading() ? Frequency.Zero : null);
        }

        protected override void OnGetCommandResponse(CommandPath context)
        {
            switch (context)
            {
                case CommandPath.status__values:
                    // Support is checked again on every status response, so the reading stays null
                    // for a laser without the command.
                    ReprateReading = (SupportsReprateReading() ? _laser.GetDeviceProperty(CommandPath.laser1__reprate__reading).ToFrequency(_laser.FrequencyUnit) : null);
                    CurrentReading = _laser.GetDeviceProperty(CommandPath.laser1__current__reading).ToCurrent(_laser.CurrentUnit);
                    break;
                case CommandPath.settings__values:
                    _reprateSetpoint = _laser.GetDeviceProperty(CommandPath.laser1__constantreprate__reprate__setpoint).ToFrequency(_laser.FrequencyUnit);
                    _maxReprateSetpoint = _laser.GetDeviceProperty(CommandPath.laser1__reprate__setpoint__max).ToFrequency(_laser.FrequencyUnit);
                    break;
                // A constant-current setpoint response also prompts a settings refresh, here
                // through the laser's RequestSettingsFetch after a 50 ms pause rather than by
                // sending settings__values directly.
                case CommandPath.laser1__constantcurrent__current__setpoint:
                    Thread.Sleep(50);
                    _laser.RequestSettingsFetch();
                    break;
            }
            // The base handler runs after this class's own handling, for every path.
            base.OnGetCommandResponse(context);
        }
    }
}
