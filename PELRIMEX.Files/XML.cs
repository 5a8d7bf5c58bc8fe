using System.IO;
using System.Xml.Linq;

namespace PELRIMEX.Files
{
    /// <summary>
    /// A settings file in XML: under the root element Config, one element per setting holding its
    /// text, or a parent element holding such settings. The file is read at each call, so the
    /// other programs that write it are seen.
    /// </summary>
    public class XML
    {
        private readonly string path;

        public XML(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// The text of the setting under the parent element (the root when null); "" when there is
        /// none, which with create is then added empty.
        /// </summary>
        public string ReadXmlInnerText(string name, string parent, bool create)
        {
            XDocument doc = Load();
            XElement element = Find(doc, name, parent, create);
            if (element == null)
            {
                return string.Empty;
            }
            if (create)
            {
                doc.Save(path);
            }
            return element.Value;
        }

        /// <summary>
        /// Sets the text of the setting under the parent element (the root when null); a setting
        /// that is not there yet is added only with create.
        /// </summary>
        public void WriteXml(string name, string value, string parent, bool create)
        {
            XDocument doc = Load();
            XElement element = Find(doc, name, parent, create);
            if (element == null)
            {
                return;
            }
            element.Value = value;
            doc.Save(path);
        }

        private XDocument Load()
        {
            return File.Exists(path) ? XDocument.Load(path) : new XDocument(new XElement("Config"));
        }

        private static XElement Find(XDocument doc, string name, string parent, bool create)
        {
            XElement parentElement = parent == null ? doc.Root : Child(doc.Root, parent, create);
            return parentElement == null ? null : Child(parentElement, name, create);
        }

        private static XElement Child(XElement parent, string name, bool create)
        {
            XElement element = parent.Element(name);
            if (element == null && create)
            {
                element = new XElement(name);
                parent.Add(element);
            }
            return element;
        }
    }
}
