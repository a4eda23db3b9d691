/*
 * Formats a double with '.' as the decimal separator whatever the current culture, for values sent
 * to the laser.
 */
using System.Globalization;

namespace belvoRix.Infrastructure
{
    static class NumericExtensions
    {
        public static string ToNumberString(this double d)
        {
            var decimalSepInfo = new NumberFormatInfo();
            decimalSepInfo.NumberDecimalSeparator = ".";
            return d.ToString(decimalSepInfo);
        }
    }
}
