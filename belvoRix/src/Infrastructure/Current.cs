/*
 * Holds an electric current as an SiUnitValue, stored internally in amperes, and converts it to
 * and from milliamperes or amperes. Values enter through the factories, constructors or Parse,
 * which map a Unit onto the matching Prefix. InUnit, the operators and the ToString overloads read
 * the value back out through WithPrefix. Sums and differences are always constructed in amperes.
 */
using System;
using System.Globalization;
using System.Linq;

namespace belvoRix.Infrastructure
{
    /// <summary>
    /// Current value with currentUnit that supports converations between Current.Units and SiUnitValue.Prefixes
    /// </summary>
    public class Current: SiUnitValue
    {
        /// <summary>
        /// Shared instance that Parse returns for any text that is not a number.
        /// </summary>
        public static Current Zero = new Current(0, SiUnitValue.Prefix.None);
        public enum Unit
        {
            µA,
            mA,
            A,
            kA
        }

        /// <summary>
        /// Only mA is scaled, and every other unit returns amperes: 0.25 A gives 250 for mA and
        /// 0.25 otherwise.
        /// </summary>
        public double InUnit(Unit currentUnit)
        {
            if (currentUnit == Unit.mA)
            {
                return WithPrefix(SiUnitValue.Prefix.m);
            }
            else
            {
                return WithPrefix(SiUnitValue.Prefix.None);
            }
        }
        public static Current A(double amperes)
        {
            return new Current(amperes, Unit.A);
        }
        public static Current mA(double milliamperes)
        {
            return new Current(milliamperes, Unit.mA);
        }
        /// <summary>
        /// Converts a string assumed to be in given unit to a Current object.
        /// </summary>
        public static Current Parse(string s, Unit unit)
        {
            double parsedValue;
            if (!double.TryParse(s, NumberStyles.Any, new CultureInfo("en-US"), out parsedValue))
            {
                return Zero;
            }
            if (unit == Unit.mA)
            {
                return new Current(double.Parse(s, new CultureInfo("en-US")), SiUnitValue.Prefix.m);
            }
            else
            {
                return new Current(double.Parse(s, new CultureInfo("en-US")), SiUnitValue.Prefix.None);
            }
        }
        public static Current operator +(Current c1, Current c2)
        {
            return new Current(c1.InUnit(Unit.A) + c2.InUnit(Unit.A), SiUnitValue.Prefix.None);
        }
        public static Current operator -(Current c1, Current c2)
        {
            return new Current(c1.InUnit(Unit.A) - c2.InUnit(Unit.A));
        }
        /// <summary>
        /// The cast relies on Unit and Prefix having the same order, so µA maps to µ, mA to m, A to
        /// None and kA to k.
        /// </summary>
        public Current(double value, Unit unit) : base(value, (Prefix)unit)
        {

        }
        public Current(double value, SiUnitValue.Prefix prefix = SiUnitValue.Prefix.None) : base(value, prefix)
        {
        }
        /// <summary>
        /// Enum.Parse throws ArgumentException when unit is not one of the Unit names.
        /// </summary>
        public Current(string value, string unit) : base(value.ToDouble(), (Prefix)(Enum.Parse(typeof(Unit), unit)))
        {
        }        
        public string ToString(Unit unit)
        {
            double value = InUnit(unit);
            string format;
            // Large milliampere readings drop the decimal: 0.75 A in mA is 750 and prints "750",
            // while 0.25 A prints "250.0" in mA and "0.250" in A.
            if(unit == Unit.mA && value > 500) // Sometimes lasers read InValue higher than shown Setpoint, but never has a big value in milliampere
            {
                format = "0";
            }
            else
            {
                format = (unit == Unit.A) ? "0.000" : "0.0";
            }
            return value.ToString(format, new CultureInfo("en-US"));
        }
        public override string ToString(SiUnitValue.Prefix prefix)
        {
            return ToString((Unit)prefix);
        }
        /// <summary>
        /// Only the exact text "mA" selects milliamperes; any other string, including null, falls
        /// back to amperes.
        /// </summary>
        public override string ToString(string unit)
        {
            if (unit == Unit.mA.ToString())
            {
                return ToString(Unit.mA);
            }
            else
            {
                return ToString(Unit.A);
            }
        }        
    }
}
