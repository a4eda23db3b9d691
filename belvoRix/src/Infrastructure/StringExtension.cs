/*
 * Turns device text into numbers, physical quantities, PID values and flags. Numeric parsing
 * always uses en-US rules, whatever the machine's culture.
 */
using System.Globalization;

namespace belvoRix.Infrastructure
{
    internal static class StringExtension
    {
        public static double ToDouble(this string s)
        {
            // Empty text gives 0, and any other text must parse or double.Parse throws. For
            // example, "1,234.5" gives 1234.5 because en-US treats ',' as a thousands separator. A
            // null string throws when Length is read.
            if (s.Length == 0) return 0;
            return double.Parse(s, new CultureInfo("en-US"));
        }

        public static float ToFloat(this string s)
        {
            if (s.Length == 0) return 0;
            return float.Parse(s, new CultureInfo("en-US"));
        }

        public static int ToInt(this string s)
        {
            if (s.Length == 0) return 0;
            // int.Parse with the default integer style accepts no decimal point, so "3.0" throws
            // FormatException while "" gives 0.
            return int.Parse(s, new CultureInfo("en-US"));
        }

        /// <summary>
        /// A device value read in the given unit; like Parse, unparseable text gives Zero.
        /// </summary>
        public static Current ToCurrent(this string s, Current.Unit unit)
        {
            return Current.Parse(s, unit);
        }

        public static Power ToPower(this string s, Power.Unit unit)
        {
            return Power.Parse(s, unit);
        }

        public static Frequency ToFrequency(this string s, Frequency.Unit unit)
        {
            return Frequency.Parse(s, unit);
        }

        public static Time ToTime(this string s, Time.Unit unit)
        {
            return Time.Parse(s, unit);
        }

        /// <summary>
        /// "P I D" as the device sends it; see Pid(string).
        /// </summary>
        public static Pid ToPid(this string s)
        {
            return new Pid(s);
        }

        public static bool Is(this string s, string other)
        {
            return s == other;
        }

        public static bool IsEmpty(this string s)
        {
            return s == "";
        }

        public static bool ToBool(this string s)
        {
            // Case-sensitive: only "1" and "true" give true, so "True" or "yes" gives false.
            return s == "1" || s == "true";
        }

        public static string Capitalize(this string s)
        {
            if (s.Length == 0) return "";
            // The first character is upper-cased with the current culture and the rest is kept, so
            // "abc" becomes "Abc".
            if (s.Length == 1) return char.ToUpper(s[0]).ToString();
            return char.ToUpper(s[0]).ToString() + s.Substring(1);
        }
    }
}
