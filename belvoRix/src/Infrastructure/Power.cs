/*
 * Holds a power as an SiUnitValue, stored in watts, and converts it to and from milliwatts or
 * watts. The factories, constructors and Parse map a Unit onto the matching Prefix. InUnit, the
 * operators and the ToString overloads read the value back through WithPrefix. Sums and
 * differences are always constructed in watts.
 */
using System;
using System.Globalization;

namespace belvoRix.Infrastructure
{
    /// <summary>
    /// Power value with unit that supports converations between Power.Units and SiUnitValue.Prefixes
    /// </summary>
    public class Power : SiUnitValue
    {
        /// <summary>
        /// Parse returns this for text that is not a number.
        /// </summary>
        public static Power Zero = new Power(0, SiUnitValue.Prefix.None);
        public enum Unit
        {
            µW,
            mW,
            W,
            kW
        }

        /// <summary>
        /// Only mW is scaled, and every other unit returns watts: 1.2 W gives 1200 for mW and 1.2
        /// otherwise.
        /// </summary>
        public double InUnit(Unit currentUnit)
        {
            if (currentUnit == Unit.mW)
            {
                return WithPrefix(SiUnitValue.Prefix.m);
            }
            else
            {
                return WithPrefix(SiUnitValue.Prefix.None);
            }
        }
        public static Power W(double watts)
        {
            return new Power(watts, Unit.W);
        }
        public static Power mW(double milliwatts)
        {
            return new Power(milliwatts, Unit.mW);
        }
        /// <summary>
        /// Converts a string assumed to be in given unit to a Power object.
        /// </summary>
        public static Power Parse(string s, Unit unit)
        {
            double parsedValue;
            // Parsing uses en-US, so '.' is the decimal separator whatever the machine's culture.
            if (!double.TryParse(s, NumberStyles.Any, new CultureInfo("en-US"), out parsedValue))
            {
                return Zero;
            }
            if (unit == Unit.mW)
            {
                return new Power(double.Parse(s, new CultureInfo("en-US")), SiUnitValue.Prefix.m);
            }
            else
            {
                return new Power(double.Parse(s, new CultureInfo("en-US")), SiUnitValue.Prefix.None);
            }
        }
        public static Power operator +(Power p1, Power p2)
        {
            return new Power(p1.InUnit(Unit.W) + p2.InUnit(Unit.W), SiUnitValue.Prefix.None);
        }
        public static Power operator -(Power p1, Power p2)
        {
            return new Power(p1.InUnit(Unit.W) - p2.InUnit(Unit.W));
        }
        /// <summary>
        /// The cast depends on Unit and Prefix sharing their order, so µW maps to µ, mW to m, W to
        /// None and kW to k.
        /// </summary>
        public Power(double value, Unit unit): base(value, (Prefix)unit)
        {

        }
        public Power(double value, SiUnitValue.Prefix prefix = SiUnitValue.Prefix.None): base(value, prefix)
        {
        }
        public Power(string value, string unit) : base(value.ToDouble(), (Prefix)(Enum.Parse(typeof(Unit), unit)))
        {
        }        
        public string ToString(Unit unit)
        {
            double value = InUnit(unit);
            string format;
            // For example, 1.2 W in mW is 1200 and prints "1200", while 0.3 W prints "300.0" in mW
            // and "0.300" in W.
            if (unit == Unit.mW && value > 500) // Sometimes lasers read InValue higher than shown Setpoint, but never has a big value in milliwatt
            {
                format = "0";
            } else
            {
                format = (unit == Unit.W) ? "0.000" : "0.0";
            }
            return value.ToString(format, new CultureInfo("en-US"));
        }
        public override string ToString(SiUnitValue.Prefix prefix)
        {
            return ToString((Unit)prefix);
        }
        /// <summary>
        /// Only the exact text "mW" selects milliwatts; anything else, including null, formats in
        /// watts.
        /// </summary>
        public override string ToString(string unit)
        {
            if (unit == Unit.mW.ToString())
            {
                return ToString(Unit.mW);
            }
            else
            {
                return ToString(Unit.W);
            }
        }        
    }
}
