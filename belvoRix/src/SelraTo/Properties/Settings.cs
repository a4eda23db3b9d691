/*
 * Per-user settings for the serial link, read and written through Settings.Default. The single
 * instance is wrapped by Synchronized so it can be used from more than one thread. Changed values
 * outlast the run only after Save is called. Unset values default to COM1 and 115200.
 */
using System.Configuration;

namespace SelraTo.Properties
{
    /// <summary>
    /// The user's serial port settings (Tools > Options), kept between runs.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("COM1")]
        public string SerialPortName
        {
            get { return (string)this["SerialPortName"]; }
            set { this["SerialPortName"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("115200")]
        public int SerialBaudRate
        {
            get { return (int)this["SerialBaudRate"]; }
            set { this["SerialBaudRate"] = value; }
        }
    }
}
