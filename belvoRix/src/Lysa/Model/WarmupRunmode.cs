/*
 * Holds the warmup current and duration setpoints, sending each to the device when set and
 * reloading both on a settings__values response. A setpoint response for constant current or
 * constant power also triggers a settings request after a short pause, which refreshes the warmup
 * values after those modes change.
 */
using System.Threading;
using belvoRix.Infrastructure;

namespace belvoRix.Lysa.Model
{
    public class WarmupRunmode : Runmode
    {
        private Current _currentSetpoint;

        private Time _durationSetpoint;

        public Current CurrentSetpoint
        {
            get
            {
                return _currentSetpoint;
            }
            set
            {
                // A value above the maximum is dropped silently: no message is shown and no
                // command is sent.
                if (value <= MaxCurrentSetpoint)
                {
                    _currentSetpoint = value;
                    _laser.SendCommand(CommandAction.Set, CommandPath.laser1__warmup__current__setpoint, _currentSetpoint.InUnit(_laser.CurrentUnit).ToNumberString());
                }
            }
        }

        /// <summary>
        /// Read from the laser's device property on every access rather than cached, so it follows
        /// the latest stored maximum.
        /// </summary>
        public Current MaxCurrentSetpoint => _laser.GetDeviceProperty(CommandPath.laser1__current__setpoint__max).ToCurrent(_laser.CurrentUnit);

        public Time DurationSetpoint
        {
            get
            {
                return _durationSetpoint;
            }
            set
            {
                _durationSetpoint = value;
                // No bound is checked here; the time is formatted in seconds, the same unit used
                // when it is read back.
                _laser.SendCommand(CommandAction.Set, CommandPath.laser1__warmup__duration, _durationSetpoint.ToString(Time.Unit.s));
            }
        }

        public WarmupRunmode(Laser laser)
            : base("warmup", laser)
        {
        }

        protected override void OnGetCommandResponse(CommandPath path)
        {
            switch (path)
            {
                case CommandPath.settings__values:
                    _currentSetpoint = _laser.GetDeviceProperty(CommandPath.laser1__warmup__current__setpoint).ToCurrent(_laser.CurrentUnit);
                    _durationSetpoint = _laser.GetDeviceProperty(CommandPath.laser1__warmup__duration).ToTime(Time.Unit.s);
                    break;
                case CommandPath.laser1__constantcurrent__current__setpoint:
                case CommandPath.laser1__constantpower__power__setpoint:
                    // Uses the same 50 ms pause and settings request that ConstantCurrentRunmode
                    // uses for the constant-current path.
                    Thread.Sleep(50);
                    _laser.SendCommand(CommandAction.Get, CommandPath.settings__values);
                    break;
            }
            base.OnGetCommandResponse(path);
        }
    }
}
