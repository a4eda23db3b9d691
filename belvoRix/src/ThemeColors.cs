/*
 * Named theme colors. Each call builds a new, fully opaque Color from fixed red, green and blue
 * values with Color.FromArgb.
 */
using System.Drawing;

namespace belvoRix
{
    public static class ThemeColors
    {
        public static Color AlvemexBlue()
        {
            return Color.FromArgb(0, 166, 235);
        }
        public static Color AlvemexDarkBlue()
        {
            return Color.FromArgb(0, 55, 100);
        }
        public static Color AlvemexOrange()
        {
            return Color.FromArgb(238, 117, 35);
        }
    }
}
