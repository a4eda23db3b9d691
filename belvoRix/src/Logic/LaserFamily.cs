/*
 * Lists laser families. Each member's Description attribute holds display text, which can differ
 * from the member name.
 */
using System.ComponentModel;

namespace belvoRix.Logic
{
    public enum LaserFamily
    {
        [Description("Gen4")]
        Gen4,
        [Description("Gen5")]
        Gen5,
        [Description("Gen5b")]
        Gen5b,
        [Description("Capybara")]
        Capybara,
        /// <summary>
        /// Displayed as plain "Gen6" without the suffix; TorXs_OLD below likewise shows without it.
        /// </summary>
        [Description("Gen6")]
        Gen6_OLD,
        [Description("Gen8")]
        Gen8,
        [Description("Bobcat")]
        Bobcat,
        [Description("Tor XS")]
        TorXs_OLD,
        [Description("Skyra")]
        Multiline,
        [Description("Trig-Tor")]
        TrigTor,
        [Description("Compact 05")]
        Compact05,
        [Description("Alpaca")]
        Alpaca,
        [Description("Flamingo")]
        Flamingo,
        [Description("Hummingbird")]
        Hummingbird,
        [Description("Impala")]
        Impala,
        [Description("Unknown")]
        Unknown,
    }
}
