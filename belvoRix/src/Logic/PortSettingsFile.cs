/*
 * Keeps the names of ignored serial ports both in the XML file selraTo.config.xml, through the
 * XmlFile base class, and in an in-memory list. The constructor loads the file once; each add or
 * remove then updates the XML and the list together, so the two stay in step.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace belvoRix.Logic
{
    public class PortSettingsFile : XmlFile
    {
        public PortSettingsFile() : base("selraTo.config.xml")
        {
            // Must exist before ReadXmlFile runs, because loading adds each stored port to it.
            ignoredPorts = new List<string>();
            ReadXmlFile();
        }

        /// <summary>
        /// Returns a copy, so a caller changing it leaves the stored list untouched.
        /// </summary>
        public List<string> GetIgnoredPorts()
        {
            string[] tempArray = new string[ignoredPorts.Count];
            ignoredPorts.CopyTo(tempArray);
            return new List<string>(tempArray);
        }

        public void AddPortToXml(string portName)
        {
            AddXmlNode("ports", "port", portName);
            ignoredPorts.Add(portName);
        }

        public void RemovePortFromXml(string portName)
        {
            RemoveXmlNode("ports", portName);
            RemovePortFromList(portName);
        }

        protected override void ReadXmlFile()
        {
            // If the file does not load, the list stays empty.
            if (LoadXmlFile())
            {
                GetPortsFromXml();
            }
        }

        private void GetPortsFromXml()
        {
            XmlNode ports = GetXmlNode("ports");
            if (ports != null)
            {
                foreach (XmlNode node in ports.ChildNodes)
                {
                    // Every child of the ports node counts as one port, named by its inner text.
                    ignoredPorts.Add(node.InnerText);

                }
            }
        }

        private void RemovePortFromList(string toRemove)
        {

            // Removes only the first match; the break also ends the loop before the changed list
            // would be enumerated again, which throws.
            foreach (string s in ignoredPorts)
            {
                if (s == toRemove)
                {
                    ignoredPorts.Remove(s);
                    break;
                }
            }

        }

        private List<string> ignoredPorts;
    }
}
