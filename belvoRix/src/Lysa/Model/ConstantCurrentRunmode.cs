/*
 * Holds the constant-current mode's setpoint, its maximum and the latest current reading, and
 * keeps them in step with the device. Setting CurrentSetpoint caches and sends the value only when
 * it is within the maximum. A response for the setpoint or maximum path triggers a
 * settings__values request, and the response to that request reloads both cached values. Status
 * responses refresh the reading.
 */
using System.Threading;
using System.Windows.Forms;
using belvoRix.Infrastructure;

namespace belvoRix.Lysa.Model
{
    public class ConstantCurrentRunmode : Runmode
    {
        private Current _currentSetpoint;

        private Current _maxCurrentSetpoint;

        public Current CurrentSetpoint
        {
            get
            {
                return _currentSetpoint;
            }
            set
            {
                // With a 3 A maximum, 3 A is cached and then sent, while 3.1 A only shows a
                // message giving the limit without naming the unit.
                if (value <= MaxCurrentSetpoint)
                {
                    _currentSetpoint = value;
                    _laser.SendCommand(CommandAction.Set, CommandPath.laser1__constantcurrent__current__setpoint, _currentSetpoint.InUnit(_laser.CurrentUnit).ToNumberString());
                }
                else
                {
                    MessageBox.Show("Maximum allowed value is " + MaxCurrentSetpoint.InUnit(_laser.CurrentUnit).ToString() + ".", "Invalid Value");
                }
            }
        }

        public Current MaxCurrentSetpoint
        {
            get
            {
                return _maxCurrentSetpoint;
            }
            set
            {
                _maxCurrentSetpoint = value;
            }
        }

        public Current CurrentReading { get; private set; }

        public ConstantCurrentRunmode(Laser laser)
            : base("ConstantCurrent", laser)
        {
        }

        protected override void OnGetCommandResponse(CommandPath path)
        {
            switch (path)
            {
                case CommandPath.laser1__current__setpoint__max:
                case CommandPath.laser1__constantcurrent__current__setpoint:
                    // Pauses 50 ms, then asks for all settings; the settings__values response
                    // comes back through this method and refreshes both cached fields.
                    Thread.Sleep(50);
                    _laser.SendCommand(CommandAction.Get, CommandPath.settings__values);
                    break;
                case CommandPath.status__values:
                    // The reading is converted into the laser's current unit on each status
                    // response.
                    CurrentReading = _laser.GetDeviceProperty(CommandPath.laser1__current__reading).ToCurrent(_laser.CurrentUnit);
                    break;
                case CommandPath.settings__values:
                    _currentSetpoint = _laser.GetDeviceProperty(CommandPath.laser1__constantcurrent__current__setpoint).ToCurrent(_laser.CurrentUnit);
                    _maxCurrentSetpoint = _laser.GetDeviceProperty(CommandPath.laser1__current__setpoint__max).ToCurrent(_laser.CurrentUnit);
                    break;
            }
            // The base handler runs after this class's own handling, for every path.
            base.OnGetCommandResponse(path);
        }
    }
}
