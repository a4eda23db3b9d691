/*
 * Mirrors the laser's constant-power set point, its maximum and the power and current readings.
 * The setter checks a value against the last maximum read from the device before sending it. The
 * response handler reloads values from device properties and then calls the base to notify
 * listeners.
 */
using System.Threading;
using System.Windows.Forms;
using belvoRix.Infrastructure;
using belvoRix.Logic;

namespace belvoRix.Lysa.Model
{
    public class ConstantPowerRunmode : Runmode
    {
        private Power _powerSetpoint;

        public Power PowerSetpoint {
            get => _powerSetpoint;
            set {
                // Values at or below the maximum are stored and sent in the laser's power unit.
                // Anything higher is not sent, and the user gets a message box quoting the
                // maximum.
                if (value <= MaxPowerSetpoint)
                {
                    _powerSetpoint = value;
                    _laser.SendCommand(CommandAction.Set, CommandPath.laser1__constantpower__power__setpoint, _powerSetpoint.InUnit(_laser.PowerUnit).ToNumberString());
                }
                else
                     MessageBox.Show("Maximum allowed value is " + MaxPowerSetpoint.InUnit(_laser.PowerUnit).ToString() + ".", "Invalid Value");
            }
        }

        public Power MaxPowerSetpoint { get; private set; }

        public Power PowerReading { get; private set; }
        public Current CurrentReading { get; private set; }

        public ConstantPowerRunmode(Laser laser) : base("ConstantPower", laser) { }

        protected override void OnGetCommandResponse(CommandPath context)
        {
            switch (context)
            {
                case CommandPath.status__values:
                    CurrentReading = new Current(_laser.GetDeviceProperty(CommandPath.laser1__current__reading).ToFloat(), _laser.CurrentUnit);
                    PowerReading = new Power(_laser.GetDeviceProperty(CommandPath.laser1__power__reading).ToFloat(), _laser.PowerUnit);
                    break;
                case CommandPath.settings__values:
                    // Written to the field, not the property, so a refresh from the device does
                    // not send the value back.
                    _powerSetpoint = new Power(_laser.GetDeviceProperty(CommandPath.laser1__constantpower__power__setpoint).ToFloat(), _laser.PowerUnit);
                    MaxPowerSetpoint = new Power(_laser.GetDeviceProperty(CommandPath.laser1__power__setpoint__max).ToFloat(), _laser.PowerUnit);
                    break;
                case CommandPath.laser1__constantcurrent__current__setpoint:
                    // A response on this path leads to a settings fetch after a 50 ms pause on the
                    // calling thread.
                    Thread.Sleep(50);
                    _laser.RequestSettingsFetch();
                    break;
            }

            base.OnGetCommandResponse(context);
        }
    }
}
