/*
 * Describes one message as read from or written to XML under the root Messages: its text, a
 * priority, and two integer lists written as wrapped elements.
 */
using System.Collections.Generic;

namespace belvoRix.Logic
{
    [System.Xml.Serialization.XmlRootAttribute("Messages")]
    public class Messages
    {
        public Messages()
        { }
        public string Message { get; set; }
        public int Priority { get; set; }
        [System.Xml.Serialization.XmlArray("GUILevels")]
        [System.Xml.Serialization.XmlArrayItem("GUILevel", typeof(int))]
        public List<int> GUILevels = new List<int>();
        [System.Xml.Serialization.XmlArray("PreRequirements")]
        [System.Xml.Serialization.XmlArrayItem("PreRequirement", typeof(int))]
        public List<int> PreRequirements = new List<int>();
    }
}
