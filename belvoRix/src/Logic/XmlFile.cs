using System.Xml;
using System.IO;

namespace belvoRix.Logic {
	/// <summary>
	/// Every member locks _fileLock. The lock is re-entrant, so nested calls on one thread, such as
	/// AddXmlNode into CreateXmlFile into LoadXmlFile, do not deadlock.
	/// </summary>
	public class XmlFile {
		#region Constructor
		public XmlFile(string fileName) {
			_fileLock = new object();
			FileName = fileName;
			_xmlDoc = new XmlDocument();
		}
		#endregion
		#region Properties
		public string FileName {
			get {
				lock (_fileLock)
					return _fileName;
			}
			private set {
				lock (_fileLock)
					_fileName = value;
			}
		}
		#endregion
		#region Protected functions
		protected void AddXmlNode(string parrent, string child, string childInnerText) {
			lock (_fileLock) {
				if (!LoadXmlFile()) {
					//as we failed to load the wanted xml-file, create a new one, and add needed parrent node to it
					CreateXmlFile(parrent);
				}
				else {
					AddParrentIfMissing(parrent);
				}

				//as we know the parrent exist by now, get the parrent node
				XmlNode parrentNode = _xmlDoc.DocumentElement.SelectSingleNode("descendant::" + parrent);
				//create the new node
				XmlNode childNode = _xmlDoc.CreateElement(child);
				//set the inner text it needs to have
				childNode.InnerText = childInnerText;
				//attach new node to parrent
				if (parrentNode != null)
					parrentNode.AppendChild(childNode);

				//save changes to file
				_xmlDoc.Save(FileName);
			}
		}
		/// <summary>
		/// The file is read again first, so what others wrote to it since is kept.
		/// Only the first child with matching text is removed.
		/// </summary>
		protected void RemoveXmlNode(string parrent, string childInnerText) {
			lock (_fileLock) {
				LoadXmlFile();
				XmlNode parrentNode = _xmlDoc.DocumentElement.SelectSingleNode("descendant::" + parrent);

				if (parrentNode != null) {
					foreach (XmlNode child in parrentNode.ChildNodes)
						if (child.InnerText == childInnerText) {
							parrentNode.RemoveChild(child);
							// Leaves the loop at once, because RemoveChild has changed the
							// collection being enumerated.
							break;
						}
				}
				//save changes
				_xmlDoc.Save(FileName);
			}
		}
		protected void ChangeXmlNodeTextTo(string parrent, string child, string innerTextTo) {
			lock (_fileLock) {
				if (!LoadXmlFile()) {
					//as we failed to load the wanted xml-file, create a new one, and add needed parrent node to it
					CreateXmlFile(parrent);
				}
				//Check if node is existing at all
				XmlNode node = _xmlDoc.DocumentElement.SelectSingleNode("descendant::" + child);

				// The child is searched for in the whole document, not just under parrent, and the
				// first match wins.
				if (node != null)
					node.InnerText = innerTextTo;
				else
					AddXmlNode(parrent, child, innerTextTo);

				_xmlDoc.Save(FileName);
			}
		}
		#endregion
		/// <summary>
		///Will create a new XmlFile with the name given as constructor, with an initial parrent node if supplied.
		/// </summary>
		/// <param name="parrentNode"></param>
		protected void CreateXmlFile(string parrentNode) {
			lock (_fileLock) {
				// Overwrites any existing content.
				File.WriteAllText(FileName,
					"<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
						"<root>" +
							"<config></config>" +
						"</root>");

				if (!LoadXmlFile())
					//if the xml-file still do not work, we will return
					return;
				//add parent-node to config if supplied
				if (!string.IsNullOrEmpty(parrentNode)) {
					XmlNode newNode;
					newNode = _xmlDoc.CreateElement(parrentNode);
					_xmlDoc.DocumentElement.SelectSingleNode("descendant::config").AppendChild(newNode);
				}
				//save the file
				_xmlDoc.Save(FileName);
			}
		}
		protected XmlNode GetXmlNode(string nodeName) {
			lock (_fileLock) {
				return _xmlDoc.DocumentElement.SelectSingleNode("descendant::" + nodeName);
			}
		}
		protected bool LoadXmlFile() {
			lock (_fileLock) {
				if (File.Exists(FileName)) {
					try {
						_xmlDoc.Load(FileName);
						return true;
					}
					catch {
						// An existing file that fails to load is replaced with an empty skeleton
						// and loses its content. Returning false still makes callers recreate it.
						CreateXmlFile(string.Empty);
						return false;
					}
				}
				else {
					return false;
				}
			}
		}
		protected virtual void ReadXmlFile() {
			LoadXmlFile();
		}
		#region Private functions
		private void AddParrentNodeToFile(string parrent) {
			// Reloads from disk, dropping unsaved in-memory changes.
			_xmlDoc.Load(FileName);
			XmlNode newNode = _xmlDoc.CreateElement(parrent);
			_xmlDoc.DocumentElement.SelectSingleNode("descendant::config").AppendChild(newNode);
			_xmlDoc.Save(FileName);
		}
		private void AddParrentIfMissing(string parrent) {
			//check if parrent node is existing, only a new child to existing parrent
			if (GetXmlNode(parrent) == null)
				AddParrentNodeToFile(parrent);
		}
		#endregion
		#region privateVariables
		private object _fileLock;
		private string _fileName;
		private XmlDocument _xmlDoc;
		#endregion
	}
}
