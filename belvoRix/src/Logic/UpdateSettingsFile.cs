/*
 * Reads the update settings from selraTo.config.xml as soon as it is constructed, so each new
 * instance reflects the file at that moment. When the file doesn't load, AutomaticUpdateEnabled
 * stays false and UpdatePage stays null. StoreSetting passes updates, automatic and "1" or "0" to
 * ChangeXmlNodeTextTo and sets the property to match.
 */
using System.Xml;

namespace belvoRix.Logic
{
    /// <summary>
    /// Holds the automatic-update switch read from selraTo.config.xml.
    /// </summary>
    public class UpdateSettingsFile : XmlFile
    {
        private bool _updStatus;

        public UpdateSettingsFile() : base("selraTo.config.xml")
        {
            ReadXmlFile();
        }

        public bool AutomaticUpdateEnabled
        {
            get { return _updStatus; }

            private set { _updStatus = value; }
        }

        /// <summary>
        /// The download page set by the "updatepage" node, e.g. a page served on this machine;
        /// null when the file has none.
        /// </summary>
        public string UpdatePage { get; private set; }

        protected override void ReadXmlFile()
        {
            if (LoadXmlFile())
            {
                GetUpdateSettings();
            }
        }

        private void GetUpdateSettings()
        {
            // The null-conditional leaves UpdatePage null when no updatepage node is found.
            UpdatePage = GetXmlNode("updatepage")?.InnerText;
            XmlNode configsNode = GetXmlNode("updates");
            if (configsNode != null)
            {
                // Each child of updates overwrites the flag, so the last child decides; the flag
                // is true only if that child's text is exactly "1".
                foreach (XmlNode gxsc in configsNode.ChildNodes)
                {
                    if (gxsc.InnerText == "1")
                    {
                        AutomaticUpdateEnabled = true;
                    }
                    else
                    {
                        AutomaticUpdateEnabled = false;
                    }
                }
            }
            else
            {
                AutomaticUpdateEnabled = false;
            }
        }

        public void StoreSetting(bool status)
        {
            if (status == true)
            {
                ChangeXmlNodeTextTo("updates", "automatic", "1");
                AutomaticUpdateEnabled = true;
            }
            else
            {
                ChangeXmlNodeTextTo("updates", "automatic", "0");
                AutomaticUpdateEnabled = false;
            }
        }
    }
}
