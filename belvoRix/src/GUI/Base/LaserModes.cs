/*
 * Enumerates laser operating modes with fixed integer values from 0 to 6.
 */
namespace belvoRix.GUI.Base
{
    public enum LaserModes
    {
        ConstantCurrent = 0,
        ConstantPower = 1,
        Modulation = 2,
        Reprate = 3,
        Burst = 4,
        ExternalTrigger = 5,
        Unknown = 6,
    }
}
