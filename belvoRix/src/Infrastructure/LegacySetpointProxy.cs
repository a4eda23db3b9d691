/*
 * Wraps one laser setpoint so that assigning a value both validates it and sends it to the laser,
 * while Update refreshes the cached value and limits without sending anything. The setter checks
 * the optional MaxSetpoint and MinSetpoint and rejects out-of-range values with a message box. An
 * accepted value is converted to _prefix, sent with SendCommand using _setCommand, and followed by
 * a call to GetSetPoints on the laser.
 */
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using System.Windows.Forms;

namespace belvoRix.Infrastructure
{
    /// <summary>
    /// Gets updated on every settings fetch, but setter methods send the new value to the laser. New pattern should use Repository, where set statements are inside Request methods
    /// </summary>
    internal class LegacySetpointProxy<_SiUnitValue> where _SiUnitValue : SiUnitValue
    {
        private Laser _laser;
        /// <summary>
        /// This is the unit the laser expects for this command, and the setter converts the value
        /// to it before sending.
        /// </summary>
        private SiUnitValue.Prefix _prefix;
        private _SiUnitValue _setpoint;
        private CommandId _setCommand;
        public _SiUnitValue Setpoint
        {

            get
            {
                return _setpoint;
            }
            set
            {
                // A null limit means that side is not checked; a rejected value leaves _setpoint
                // unchanged and sends nothing.
                if(MaxSetpoint != null && value > MaxSetpoint)
                {
                    MessageBox.Show("Maximum allowed value is " + MaxSetpoint.ToString(_prefix) + ".", "Invalid Value");
                    return;
                }
                if (MinSetpoint != null && value < MinSetpoint)
                {
                    MessageBox.Show("Minimum allowed value is " + MinSetpoint.ToString(_prefix) + ".", "Invalid Value");
                    return;
                }
                _setpoint = value;
                // For example, a Current of 0.25 A with _prefix m is sent as "250".
                _laser.SendCommand(_setCommand, _setpoint.WithPrefix(_prefix).ToNumberString());
                _laser.GetSetPoints();
            }
        }
        /// <summary>
        /// Overwrites all three values, so omitted limits are cleared to null rather than kept.
        /// </summary>
        public void Update(_SiUnitValue setpoint, _SiUnitValue maxSetpoint = null, _SiUnitValue minSetpoint = null)
        {
            _setpoint = setpoint;
            MaxSetpoint = maxSetpoint;
            MinSetpoint = minSetpoint;
        }
        public _SiUnitValue MaxSetpoint { get; private set; }
        public _SiUnitValue MinSetpoint { get; private set; }
        /// <summary>
        /// Unlike the other constructors, this one does not call GetSetPoints and leaves both
        /// limits null.
        /// </summary>
        public LegacySetpointProxy(Laser laser, CommandId setCommand, _SiUnitValue setpoint, bool isMilli)
        {
            _laser = laser;
            _setpoint = setpoint;
            _setCommand = setCommand;
            _prefix = (isMilli) ? SiUnitValue.Prefix.m : SiUnitValue.Prefix.None;
        }
        public LegacySetpointProxy(Laser laser, CommandId setCommand, _SiUnitValue setpoint, _SiUnitValue maxSetpoint, bool isMilli)
        {
            _laser = laser;
            _setpoint = setpoint;
            _setCommand = setCommand;
            MaxSetpoint = maxSetpoint;
            _prefix = (isMilli) ? SiUnitValue.Prefix.m : SiUnitValue.Prefix.None;
            _laser.GetSetPoints();
        }
        public LegacySetpointProxy(Laser laser, CommandId setCommand, _SiUnitValue setpoint, _SiUnitValue maxSetpoint, _SiUnitValue minSetpoint, bool isMilli)
        {
            _laser = laser;
            _setpoint = setpoint;
            _setCommand = setCommand;
            MaxSetpoint = maxSetpoint;
            MinSetpoint = minSetpoint;
            _prefix = (isMilli) ? SiUnitValue.Prefix.m : SiUnitValue.Prefix.None;
            _laser.GetSetPoints();
        }
        /// <summary>
        /// Takes any prefix directly instead of choosing between m and None through isMilli.
        /// </summary>
        public LegacySetpointProxy(Laser laser, CommandId setCommand, _SiUnitValue setpoint, _SiUnitValue maxSetpoint, _SiUnitValue minSetpoint, SiUnitValue.Prefix unitPrefix )
        {
            _laser = laser;
            _setpoint = setpoint;
            _setCommand = setCommand;
            MaxSetpoint = maxSetpoint;
            MinSetpoint = minSetpoint;
            _prefix = unitPrefix;
            _laser.GetSetPoints();
        }
    }
}
