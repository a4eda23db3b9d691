/*
 * Writes a MessageHandlerContainer to a file as XML and reads one back from an XML string. Each
 * call builds a new XmlSerializer for the container type. Saving opens a StreamWriter on the path,
 * and the using block disposes it after serialization. Loading reads the given text itself, not a
 * file at that path.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace belvoRix.Logic
{
    /// <summary>
    /// Provides conversion methods between MessageHandlerContainer objects and serialized XML representations.
    /// </summary>
    internal class MessageHandler
    {
        public static void SaveToDocumentFormat(MessageHandlerContainer serializableObject, string path)
        {
            using (TextWriter writer = CreateTextWriter(path))
                CreateXmlSerializer().Serialize(writer, serializableObject);
        }

        //-- Load ------------

        public static MessageHandlerContainer LoadFromDocumentFormat(string xml)
        {
            MessageHandlerContainer container = null;
            // DTDs are prohibited and no resolver is set, so the reader fetches no external
            // entities; XML that holds a DTD makes loading throw instead of returning.
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            using (TextReader reader = new StringReader(xml))
            using (XmlReader xmlReader = XmlReader.Create(reader, settings))
                container = CreateXmlSerializer().Deserialize(xmlReader) as MessageHandlerContainer;
            return container;
        }

        public static TextReader CreateTextReader(string path)
        {
            return new StreamReader(path);
        }

        public static TextWriter CreateTextWriter(string path)
        {
            return new StreamWriter(path);
        }

        /// <summary>
        /// Building the serializer for MessageHandlerContainer also covers the types it contains,
        /// so both directions share one mapping.
        /// </summary>
        public static XmlSerializer CreateXmlSerializer()
        {
            return new XmlSerializer(typeof(MessageHandlerContainer));
        }
    }
}
