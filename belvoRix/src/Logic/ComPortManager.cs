using System.Collections.Generic;
using System.IO;
using System.IO.Ports;

namespace belvoRix.Logic
{
    /// <summary>
    /// Lists the serial ports of this machine, each with a description of the bus device behind
    /// it where the system offers one (LaserList tells USB lasers apart by it).
    /// </summary>
    public class ComPortManager
    {
        public class DeviceInfo
        {
            /// <summary>
            /// Manufacturer and product reported by the USB device, or empty when not known.
            /// </summary>
            public string bus_description;
        }

        /// <summary>
        /// Keys are the port names as SerialPort opens them.
        /// </summary>
        public static Dictionary<string, DeviceInfo> GetAllCOMPorts()
        {
            Dictionary<string, DeviceInfo> ports = new Dictionary<string, DeviceInfo>();
            foreach (string port in SerialPort.GetPortNames())
            {
                if (!ports.ContainsKey(port))
                {
                    ports.Add(port, new DeviceInfo { bus_description = GetBusDescription(port) });
                }
            }
            return ports;
        }

        /// <summary>
        /// On Linux a USB serial port (/dev/ttyUSBn, /dev/ttyACMn) has its USB device one or two
        /// folders above /sys/class/tty/name/device, holding the "manufacturer" and "product" strings.
        /// </summary>
        private static string GetBusDescription(string port)
        {
            string device = Path.Combine("/sys/class/tty", Path.GetFileName(port), "device");
            foreach (string dir in new[] { Path.Combine(device, ".."), Path.Combine(device, "..", "..") })
            {
                try
                {
                    if (File.Exists(Path.Combine(dir, "product")))
                    {
                        string manufacturer = Path.Combine(dir, "manufacturer");
                        return ((File.Exists(manufacturer) ? File.ReadAllText(manufacturer).Trim() + " " : "")
                            + File.ReadAllText(Path.Combine(dir, "product")).Trim());
                    }
                }
                catch (IOException)
                {
                }
            }
            return "";
        }
    }
}
