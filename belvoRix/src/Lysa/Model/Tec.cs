/*
 * Exposes one temperature controller's enable flag, run state, temperature setpoint and reading,
 * drive, drive limit and PID as properties backed by the laser's device properties. Every
 * per-controller getter picks a tec1 to tec5 path from Number, reads it with
 * _laser.GetDeviceProperty and converts it with ToBool, ToFloat or ToPid. Every setter sends a Set
 * command with a string value through _laser.SendCommand. No value is cached here, so each get
 * goes back to the laser, and what a get returns after a set depends on when the laser's stored
 * property changes. Delta does not follow the per-controller mapping and uses one shared path.
 */
using System.Globalization;
using belvoRix.Infrastructure;
using belvoRix.Lysa.Util;

namespace belvoRix.Lysa.Model
{
    /// <summary>
    /// Wraps one temperature controller of a laser; Number selects which of the five per-controller
    /// device properties every member reads or writes.
    /// </summary>
    public class Tec : Logic.Tec
    {
        /// <summary>
        /// Numbers outside 1 to 5 read as false and the setter sends nothing, so an unknown
        /// controller silently does nothing.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                // Number selects the path through a direct case table, for example Number 3 reads
                // tec3__enabled, and ToBool turns the stored string into the flag.
                switch (Number)
                {
                    case 1:
                        return _laser.GetDeviceProperty(CommandPath.tec1__enabled).ToBool();
                    case 2:
                        return _laser.GetDeviceProperty(CommandPath.tec2__enabled).ToBool();
                    case 3:
                        return _laser.GetDeviceProperty(CommandPath.tec3__enabled).ToBool();
                    case 4:
                        return _laser.GetDeviceProperty(CommandPath.tec4__enabled).ToBool();
                    case 5:
                        return _laser.GetDeviceProperty(CommandPath.tec5__enabled).ToBool();
                    default:
                        return false;
                }
            }
            // Only a command goes out and nothing is stored locally, so reading Enabled right
            // after a set returns whatever the laser's property for this controller holds at that
            // moment.
            set
            {
                // The device takes booleans as "1" or "0", not as "True" or "False".
                string valueString = value ? "1" : "0";
                switch (Number)
                {
                    case 1:
                        _laser.SendCommand(CommandAction.Set, CommandPath.tec1__enabled, valueString);
                        break;
                    case 2:
                        _laser.SendCommand(CommandAction.Set, CommandPath.tec2__enabled, valueString);
                        break;
                    case 3:
                        _laser.SendCommand(CommandAction.Set, CommandPath.tec3__enabled, valueString);
                        break;
                    case 4:
                        _laser.SendCommand(CommandAction.Set, CommandPath.tec4__enabled, valueString);
                        break;
                    case 5:
                        _laser.SendCommand(CommandAction.Set, CommandPath.tec5__enabled, valueString);
                        break;
                }
            }
        }

        /// <summary>
        /// Enabled and State use different device paths (enabled versus running), so one can be set
        /// without the other.
        /// </summary>
        public override bool State
        {
            get
            {
                // Same mapping as Enabled but on the running paths, for example Number 2 reads
                // tec2__running.
                switch (Number)
                {
                    case 1:
                        return _laser.GetDeviceProperty(CommandPath.tec1__running).ToBool();
                    case 2:
                        return _laser.GetDeviceProperty(CommandPath.tec2__running).ToBool();
                    case 3:
                        return _laser.GetDeviceProperty(CommandPath.tec3__running).ToBool();
                    case 4:
                        return _laser.GetDeviceProperty(CommandPath.tec4__running).ToBool();
                    case 5:
                        return _laser.GetDeviceProperty(CommandPath.tec5__running).ToBool();
                    default:
                        return false;
                }
            }
            set
            {
                // Same "1" or "0" encoding as the Enabled setter, so setting true on controller 4
                // sends "1" to tec4__running.
                string valueString = value ? "1" : "0";
                switch (Number)
                {
                    case 1:
                        _laser.SendCommand(CommandAction.Set, CommandPath.tec1__running, valueString);
                        break;
                    case 2:
                        _laser.SendCommand(CommandAction.Set, CommandPath.tec2__running, valueString);
                        break;
                    case 3:
                        _laser.SendCommand(CommandAction.Set, CommandPath.tec3__running, valueString);
                        break;
                    case 4:
                        _laser.SendCommand(CommandAction.Set, CommandPath.tec4__running, valueString);
                        break;
                    case 5:
                        _laser.SendCommand(CommandAction.Set, CommandPath.tec5__running, valueString);
                        break;
                }
            }
        }

        /// <summary>
        /// Numbers outside 1 to 5 read as 0, which cannot be told apart from a real setpoint of
        /// zero.
        /// </summary>
        public override float TemperatureSetpointAsFloat
        {
            // Reads the active setpoint path and parses it with ToFloat, so controller 5 returns
            // the value stored under tec5__temperature__setpoint__active.
            get
            {
                switch (Number)
                {
                    case 1:
                        return _laser.GetDeviceProperty(CommandPath.tec1__temperature__setpoint__active).ToFloat();
                    case 2:
                        return _laser.GetDeviceProperty(CommandPath.tec2__temperature__setpoint__active).ToFloat();
                    case 3:
                        return _laser.GetDeviceProperty(CommandPath.tec3__temperature__setpoint__active).ToFloat();
                    case 4:
                        return _laser.GetDeviceProperty(CommandPath.tec4__temperature__setpoint__active).ToFloat();
                    case 5:
                        return _laser.GetDeviceProperty(CommandPath.tec5__temperature__setpoint__active).ToFloat();
                    default:
                        return 0;
                }
            }
            set
            {
                // The switch has no default branch, so a setpoint assigned to a controller
                // numbered outside 1 to 5 is dropped without any error or command.
                switch (Number)
                {
                    case 1:
                        // The invariant culture keeps the decimal separator a point, whatever
                        // the culture of the machine.
                        _laser.SendCommand(CommandAction.Set, CommandPath.tec1__temperature__setpoint__active, value.ToString(CultureInfo.InvariantCulture));
                        break;
                    case 2:
                        _laser.SendCommand(CommandAction.Set, CommandPath.tec2__temperature__setpoint__active, value.ToString(CultureInfo.InvariantCulture));
                        break;
                    case 3:
                        _laser.SendCommand(CommandAction.Set, CommandPath.tec3__temperature__setpoint__active, value.ToString(CultureInfo.InvariantCulture));
                        break;
                    case 4:
                        _laser.SendCommand(CommandAction.Set, CommandPath.tec4__temperature__setpoint__active, value.ToString(CultureInfo.InvariantCulture));
                        break;
                    case 5:
                        _laser.SendCommand(CommandAction.Set, CommandPath.tec5__temperature__setpoint__active, value.ToString(CultureInfo.InvariantCulture));
                        break;
                }
            }
        }

        /// <summary>
        /// Read-only reading from the device; the empty setter discards any assignment.
        /// </summary>
        public override float TemperatureReading
        {
            get
            {
                // Readings also return 0 for numbers outside 1 to 5, so an unknown controller
                // shows a reading of zero rather than failing.
                switch (Number)
                {
                    case 1:
                        return _laser.GetDeviceProperty(CommandPath.tec1__temperature__reading).ToFloat();
                    case 2:
                        return _laser.GetDeviceProperty(CommandPath.tec2__temperature__reading).ToFloat();
                    case 3:
                        return _laser.GetDeviceProperty(CommandPath.tec3__temperature__reading).ToFloat();
                    case 4:
                        return _laser.GetDeviceProperty(CommandPath.tec4__temperature__reading).ToFloat();
                    case 5:
                        return _laser.GetDeviceProperty(CommandPath.tec5__temperature__reading).ToFloat();
                    default:
                        return 0;
                }
            }
            set {}
        }

        /// <summary>
        /// Measured drive; like TemperatureReading, assignments are discarded.
        /// </summary>
        public override float Drive
        {
            get
            {
                // Drive comes from the drive reading path, while MaxDrive below uses the drive max
                // path, so the measured value and its limit for one controller come from two
                // separate properties.
                switch (Number)
                {
                    case 1:
                        return _laser.GetDeviceProperty(CommandPath.tec1__drive__reading).ToFloat();
                    case 2:
                        return _laser.GetDeviceProperty(CommandPath.tec2__drive__reading).ToFloat();
                    case 3:
                        return _laser.GetDeviceProperty(CommandPath.tec3__drive__reading).ToFloat();
                    case 4:
                        return _laser.GetDeviceProperty(CommandPath.tec4__drive__reading).ToFloat();
                    case 5:
                        return _laser.GetDeviceProperty(CommandPath.tec5__drive__reading).ToFloat();
                    default:
                        return 0;
                }
            }
            set {}
        }

        public override float MaxDrive
        {
            // Like the temperature setpoint, MaxDrive reads and writes the same drive max path;
            // numbers outside 1 to 5 read as 0 and writes to them send nothing.
            get
            {
                switch (Number)
                {
                    case 1:
                        return _laser.GetDeviceProperty(CommandPath.tec1__drive__max).ToFloat();
                    case 2:
                        return _laser.GetDeviceProperty(CommandPath.tec2__drive__max).ToFloat();
                    case 3:
                        return _laser.GetDeviceProperty(CommandPath.tec3__drive__max).ToFloat();
                    case 4:
                        return _laser.GetDeviceProperty(CommandPath.tec4__drive__max).ToFloat();
                    case 5:
                        return _laser.GetDeviceProperty(CommandPath.tec5__drive__max).ToFloat();
                    default:
                        return 0;
                }
            }
            set
            {
                // Values go out with the invariant culture, so 1.5f is sent as "1.5" to the chosen
                // controller's drive max path.
                switch (Number)
                {
                    case 1:
                        _laser.SendCommand(CommandAction.Set, CommandPath.tec1__drive__max, value.ToString(CultureInfo.InvariantCulture));
                        break;
                    case 2:
                        _laser.SendCommand(CommandAction.Set, CommandPath.tec2__drive__max, value.ToString(CultureInfo.InvariantCulture));
                        break;
                    case 3:
                        _laser.SendCommand(CommandAction.Set, CommandPath.tec3__drive__max, value.ToString(CultureInfo.InvariantCulture));
                        break;
                    case 4:
                        _laser.SendCommand(CommandAction.Set, CommandPath.tec4__drive__max, value.ToString(CultureInfo.InvariantCulture));
                        break;
                    case 5:
                        _laser.SendCommand(CommandAction.Set, CommandPath.tec5__drive__max, value.ToString(CultureInfo.InvariantCulture));
                        break;
                }
            }
        }

        /// <summary>
        /// Not an override, unlike the other members; numbers outside 1 to 5 read as null.
        /// </summary>
        public Infrastructure.Pid Pid
        {
            get
            {
                // ToPid turns the stored pid string into an Infrastructure.Pid; the laser's
                // settings parse splits the same stored string on single spaces, so that
                // space-separated layout is what both sides read.
                switch (Number)
                {
                    case 1:
                        return _laser.GetDeviceProperty(CommandPath.tec1__pid).ToPid();
                    case 2:
                        return _laser.GetDeviceProperty(CommandPath.tec2__pid).ToPid();
                    case 3:
                        return _laser.GetDeviceProperty(CommandPath.tec3__pid).ToPid();
                    case 4:
                        return _laser.GetDeviceProperty(CommandPath.tec4__pid).ToPid();
                    case 5:
                        return _laser.GetDeviceProperty(CommandPath.tec5__pid).ToPid();
                    default:
                        return null;
                }
            }
            set
            {
                // Unlike the float setters, ToString is called without a culture here, and only
                // the chosen controller's path is written, for example a value set on controller 2
                // goes only to tec2__pid.
                switch (Number)
                {
                    case 1:
                        // The PID is sent as whatever value.ToString() produces, so that format
                        // has to match what ToPid parses on the way back.
                        _laser.SendCommand(CommandAction.Set, CommandPath.tec1__pid, value.ToString());
                        break;
                    case 2:
                        _laser.SendCommand(CommandAction.Set, CommandPath.tec2__pid, value.ToString());
                        break;
                    case 3:
                        _laser.SendCommand(CommandAction.Set, CommandPath.tec3__pid, value.ToString());
                        break;
                    case 4:
                        _laser.SendCommand(CommandAction.Set, CommandPath.tec4__pid, value.ToString());
                        break;
                    case 5:
                        _laser.SendCommand(CommandAction.Set, CommandPath.tec5__pid, value.ToString());
                        break;
                }
            }
        }

        /// <summary>
        /// Delta is shared by all controllers: every Tec instance reads and writes the same device
        /// path, whatever its Number.
        /// </summary>
        public override float Delta
        {
            // Number is not consulted, so the getter returns the same value for every controller
            // object.
            get { return _laser.GetDeviceProperty(CommandPath.tecs__regulation__acceptable__delta).ToFloat(); }
            // Setting Delta through any one controller therefore changes the acceptable regulation
            // delta for all five at once.
            set { _laser.SendCommand(CommandAction.Set, CommandPath.tecs__regulation__acceptable__delta, value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Number is not range-checked here; values outside 1 to 5 give the fallback behaviour of
        /// each member.
        /// </summary>
        public Tec(int number, Laser laser)
        {
            // Number and _laser are the only state the members use, and both are fixed here;
            // neither is read until a member is accessed, so the order of these two assignments
            // does not matter.
            Number = number;
            _laser = laser;
        }

        /// <summary>
        /// Assigned only in the constructor and used by every member, so a Tec built with a null
        /// laser throws a NullReferenceException on its first property access.
        /// </summary>
        private Laser _laser;
    }
}
