/*
 * Holds a time span as an SiUnitValue, stored in seconds, and converts it to and from µs, ms and
 * s. The factories, constructors and Parse map a Unit onto the matching Prefix. InUnit, the
 * operators and the ToString overloads read the value back through WithPrefix. Sums and
 * differences are constructed in seconds.
 */
using System;
using System.Globalization;
using System.Linq;

namespace belvoRix.Infrastructure
{
    /// <summary>
    /// Time value with unit that supports converations between Time.Units and SiUnitValue.Prefixes
    /// </summary>
    public class Time : SiUnitValue
    {
        /// <summary>
        /// Parse returns this for any text that is not a number.
        /// </summary>
        public static Time Zero = new Time(0, SiUnitValue.Prefix.None);
        public enum Unit
        {
            µs,
            ms,
            s,
            ks
        }

        /// <summary>
        /// Only ms and µs are scaled, and every other unit returns seconds: 0.0015 s gives 1.5 for
        /// ms, 1500 for µs and 0.0015 otherwise.
        /// </summary>
        public double InUnit(Unit currentUnit)
        {
            if (currentUnit == Unit.ms)
            {
                return WithPrefix(SiUnitValue.Prefix.m);
            }
            else if (currentUnit == Unit.µs)
            {
                return WithPrefix(SiUnitValue.Prefix.µ);
            }
            else
            {
                return WithPrefix(SiUnitValue.Prefix.None);
            }
        }
        public static Time s(double seconds)
        {
            return new Time(seconds, Unit.s);
        }
        public static Time ms(double milliseconds)
        {
            return new Time(milliseconds, Unit.ms);
        }
        public static Time us(double microseconds)
        {
            return new Time(microseconds, Unit.µs);
        }
        /// <summary>
        /// Converts a string assumed to be in given unit to a Time object.
        /// </summary>
        public static Time Parse(string s, Unit unit)
        {
            double parsedValue;
            // en-US makes '.' the decimal separator regardless of the machine's culture.
            if (!double.TryParse(s, NumberStyles.Any, new CultureInfo("en-US"), out parsedValue))
            {
                return Zero;
            }
            if (unit == Unit.µs)
            {
                return new Time(double.Parse(s, new CultureInfo("en-US")), SiUnitValue.Prefix.µ);
            }
            else if (unit == Unit.ms)
            {
                return new Time(double.Parse(s, new CultureInfo("en-US")), SiUnitValue.Prefix.m);
            }
            else
            {
                return new Time(double.Parse(s, new CultureInfo("en-US")), SiUnitValue.Prefix.None);
            }
        }
        public static Time operator +(Time c1, Time c2)
        {
            return new Time(c1.InUnit(Unit.s) + c2.InUnit(Unit.s), SiUnitValue.Prefix.None);
        }
        public static Time operator -(Time c1, Time c2)
        {
            return new Time(c1.InUnit(Unit.s) - c2.InUnit(Unit.s));
        }
        /// <summary>
        /// The cast depends on matching order, so µs maps to µ, ms to m, s to None and ks to k.
        /// </summary>
        public Time(double value, Unit unit): base(value, (Prefix)unit)
        {

        }
        public Time(double value, SiUnitValue.Prefix prefix = SiUnitValue.Prefix.None): base(value, prefix)
        {
        }
        public Time(string value, string unit) : base(value.ToDouble(), (Prefix)(Enum.Parse(typeof(Unit), unit)))
        {
        }        
        public string ToString(Unit unit)
        {
            // Rounds to a whole number using the current culture, so values under half a unit
            // print as "0": 0.0004 s in ms is 0.4 and prints "0", while 0.25 s prints "250".
            return InUnit(unit).ToString("0");
        }
        public override string ToString(SiUnitValue.Prefix prefix)
        {
            return ToString((Unit)prefix);
        }
        /// <summary>
        /// Matches the exact names "ms" and "µs"; any other string, including null, formats in
        /// seconds.
        /// </summary>
        public override string ToString(string unit)
        {
            if (unit == Unit.ms.ToString())
            {
                return ToString(Unit.ms);
            }
            else if (unit == Unit.µs.ToString())
            {
                return ToString(Unit.µs);
            }
            else
            {
                return ToString(Unit.s);
            }
        }        
    }
}
