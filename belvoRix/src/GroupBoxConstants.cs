/*
 * Shared integer constants for a sweep angle and the minimum control width and height.
 */
namespace belvoRix
{
    public class GroupBoxConstants
    {
        public const int SweepAngle = 90;
        public const int MinControlHeight = 32;
        public const int MinControlWidth = 96;
    }
}
