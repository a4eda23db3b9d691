/*
 * Holds a frequency as an SiUnitValue, stored in hertz, and converts it to and from Hz, kHz and
 * MHz. Constructors and Parse map the unit onto the matching Prefix, so the base class stores
 * hertz. InUnit, the operators and the ToString overloads read the value back through WithPrefix.
 * Sums and differences are always built in hertz.
 */
using System;
using System.Globalization;
using System.Linq;

namespace belvoRix.Infrastructure
{
    /// <summary>
    /// Frequency value with unit that supports converations between Frequency.Units and SiUnitValue.Prefixes
    /// </summary>
    public class Frequency : SiUnitValue
    {
        /// <summary>
        /// Parse returns this whenever the text is not a number, so callers get 0 Hz rather than an
        /// exception.
        /// </summary>
        public static Frequency Zero = new Frequency(0, SiUnitValue.Prefix.None);
        public enum Unit
        {
            µHz,
            mHz,
            Hz,
            kHz,
            MHz
        }

        /// <summary>
        /// Only kHz and MHz are scaled, and everything else returns hertz: 2500 Hz gives 2.5 for
        /// kHz, 0.0025 for MHz and 2500 otherwise.
        /// </summary>
        public double InUnit(Unit frequencyUnit)
        {
            if (frequencyUnit == Unit.kHz) 
            {
                return WithPrefix(SiUnitValue.Prefix.k);
            }
            else if (frequencyUnit == Unit.MHz)
            {
                return WithPrefix(SiUnitValue.Prefix.M);
            }
            else
            {
                return WithPrefix(SiUnitValue.Prefix.None);
            }
        }
        public static Frequency Hz(double hertz)
        {
            return new Frequency(hertz, Unit.Hz);
        }
        public static Frequency kHz(double kilohertz)
        {
            return new Frequency(kilohertz, Unit.kHz);
        }
        /// <summary>
        /// Converts a string assumed to be in given unit to a Frequency object.
        /// </summary>
        public static Frequency Parse(string s, Unit unit)
        {
            double parsedValue;
            // The en-US culture makes '.' the decimal separator regardless of the machine's
            // settings.
            if (!double.TryParse(s, NumberStyles.Any, new CultureInfo("en-US"), out parsedValue))
            {
                return Zero;
            }
            if (unit == Unit.kHz) 
            {
                return new Frequency(double.Parse(s, new CultureInfo("en-US")), SiUnitValue.Prefix.k);
            }
            else if (unit == Unit.MHz)
            {
                return new Frequency(double.Parse(s, new CultureInfo("en-US")), SiUnitValue.Prefix.M);
            }
            else
            {
                return new Frequency(double.Parse(s, new CultureInfo("en-US")), SiUnitValue.Prefix.None);
            }
        }
        public static Frequency operator +(Frequency f1, Frequency f2)
        {
            return new Frequency(f1.InUnit(Unit.Hz) + f2.InUnit(Unit.Hz), SiUnitValue.Prefix.None);
        }
        public static Frequency operator -(Frequency f1, Frequency f2)
        {
            return new Frequency(f1.InUnit(Unit.Hz) - f2.InUnit(Unit.Hz));
        }
        /// <summary>
        /// Unit and Prefix share the same order, so the cast maps µHz to µ, mHz to m, Hz to None,
        /// kHz to k and MHz to M.
        /// </summary>
        public Frequency(double value, Unit unit): base(value, (Prefix)unit)
        {

        }
        public Frequency(double value, SiUnitValue.Prefix prefix = SiUnitValue.Prefix.None): base(value, prefix)
        {
        }
        public Frequency(string value, string unit) : base(value.ToDouble(), (Prefix)(Enum.Parse(typeof(Unit), unit)))
        {

        }
        public string ToString(Unit unit)
        {
            double value = InUnit(unit);
            // Hertz print as whole numbers and other units with two decimals: 2500 Hz prints
            // "2500" in Hz and "2.50" in kHz.
            string format = (unit == Unit.Hz) ? "0" : "0.00";
            return value.ToString(format, new CultureInfo("en-US"));
        }
        public override string ToString(SiUnitValue.Prefix prefix)
        {
            return ToString((Unit)prefix);
        }
        /// <summary>
        /// Matches the exact names "kHz" and "MHz"; any other string, including null, formats in
        /// hertz.
        /// </summary>
        public override string ToString(string unit)
        {
            if (unit == Unit.kHz.ToString())
            {
                return ToString(Unit.kHz);
            }
            else if (unit == Unit.MHz.ToString())
            {
                return ToString(Unit.MHz);
            }
            else
            {
                return ToString(Unit.Hz);
            }
        }       
    }
}
