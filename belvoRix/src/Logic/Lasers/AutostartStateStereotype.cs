/*
 * Lists the autostart states, each with a display text given through DescriptionAttribute; values
 * are implicit and count up from off, which is 0.
 */
using System.ComponentModel;

namespace belvoRix.Logic.Lasers
{
    #region Autostart
    public enum AutostartStateStereotype
    {
        [Description("Off")]
        off = 0,
        [Description("Waiting for Temp")]
        wait_tec,
        [Description("Waiting for Key")]
        wait_key,
        [Description("Waiting for 5V")]
        wait_remote,
        [Description("Warming up")]
        warmup,
        [Description("Completed")]
        completed,
        [Description("Fault")]
        fault,
        [Description("Aborted")]
        aborted,
        [Description("Unknown")]
        unknown,
        /// <summary>
        /// __count__ is 9, the number of members before it, and has an empty text; laserShutDown
        /// and laserShutDownIdle follow it as 10 and 11, so both lie above that count.
        /// </summary>
        [Description("")]
        __count__,
        [Description("Laser shut down")]
        laserShutDown,
        [Description("Laser shut down, idle")]
        laserShutDownIdle
    }

    #endregion
}
