/*
 * Lists laser operating states; each Description attribute holds the text shown for that state.
 */
using System.ComponentModel;

namespace belvoRix.Logic.Lasers
{
    public enum StateStereotype
    {
        [Description("Aborted")]
        aborted,
        [Description("Standby")]
        standby,
        [Description("Waiting for Key")]
        waiting_for_key_on,
        [Description("Waiting for Remote")]
        waiting_for_remote,
        [Description("Waiting for Temp")]
        waiting_for_tecs,
        [Description("Warming up")]
        warming_up,
        [Description("Laser On")]
        laser_on,
        [Description("Fault")]
        fault,
        [Description("Unknown")]
        unknown,
        /// <summary>
        /// Placed after the last real state, so its value, 9, equals the number of states.
        /// </summary>
        [Description("")]
        __count__
    }
}
