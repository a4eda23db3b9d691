/*
 * Holds a temperature in degrees Celsius with no prefix scaling. Every constructor and Parse store
 * the Celsius value directly, and every ToString variant prints it with two decimals in en-US
 * format.
 */
using System.Globalization;
using System.Linq;

namespace belvoRix.Infrastructure
{
    /// <summary>
    /// Temperature value that supports Celsius (the better ones should support Kelvin, too.)
    /// </summary>
    public class Temperature : SiUnitValue
    {
        /// <summary>
        /// Parse returns this, 0 °C, for text that is not a number.
        /// </summary>
        public static Temperature Zero = new Temperature(0);

        public double InCelsius()
        {
            return WithPrefix(Prefix.None);
        }
        public static Temperature C(double celsius)
        {
            return new Temperature(celsius);
        }
        /// <summary>
        /// Converts a string assumed to be in Celsius to a Temperature object.
        /// </summary>
        public static Temperature Parse(string s)
        {
            double parsedValue;
            if (!double.TryParse(s, NumberStyles.Any, new CultureInfo("en-US"), out parsedValue))
            {
                return Zero;
            }
            // Unlike the other quantity types, this uses the value from TryParse directly without
            // parsing a second time.
            return new Temperature(parsedValue);
        }
        public static Temperature operator +(Temperature t1, Temperature t2)
        {
            return new Temperature(t1.InCelsius() + t2.InCelsius());
        }
        public static Temperature operator -(Temperature t1, Temperature t2)
        {
            return new Temperature(t1.InCelsius() - t2.InCelsius());
        }
        public Temperature(double celsius) : base(celsius, Prefix.None)
        {

        }        
        /// <summary>
        /// The unit argument is ignored, and value is always read as Celsius.
        /// </summary>
        public Temperature(string value, string unit) : base(value.ToDouble(), Prefix.None)
        {
        }
        public override string ToString()
        {
            // For example, 21.5 °C prints "21.50".
            return InCelsius().ToString("0.00", new CultureInfo("en-US"));
        }
        public override string ToString(Prefix prefix)
        {
            return ToString();
        }
        public override string ToString(string unit)
        {
            return ToString();
        }
    }
}
