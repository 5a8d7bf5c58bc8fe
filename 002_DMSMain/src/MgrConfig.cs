using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using DMSMain.ViewModels;
using PELRIMEX.Files;

namespace DMSMain
{
    /// <summary>
    /// The client's settings, in DIMS-Client.Config.xml in the working folder (SoftSettingMgr
    /// keeps the language and the theme there too): one element per setting under the root, and
    /// the saved tabs as sections of entries.
    /// </summary>
    public class MgrConfig
    {
        private static readonly string path = Environment.CurrentDirectory + @"\DIMS-Client.Config.xml";
        private static readonly XML xml = new XML(path);

        private static XDocument Load()
        {
            return File.Exists(path) ? XDocument.Load(path) : new XDocument(new XElement("Config"));
        }

        /// <summary>
        /// The setting's text, or "" when it is not set.
        /// </summary>
        private static string Read(string name)
        {
            return xml.ReadXmlInnerText(name, null, false);
        }

        private static void Write(string name, string value)
        {
            xml.WriteXml(name, value, null, true);
        }

        private static bool ReadBool(string name)
        {
            bool value;
            return bool.TryParse(Read(name), out value) && value;
        }

        public static string ReadLanguage()
        {
            return Read("Language");
        }

        public static void WriteLanguage(string lang)
        {
            Write("Language", lang);
        }

        public static string ReadTheme()
        {
            return Read("Theme");
        }

        /// <summary>
        /// True for the local login; the server login while unset.
        /// </summary>
        public static bool ReadLoginView()
        {
            return ReadBool("LoginView");
        }

        public static void WriteLoginView(bool isLocal)
        {
            Write("LoginView", isLocal.ToString());
        }

        public static bool ReadTouchMode()
        {
            return ReadBool("TouchMode");
        }

        public static void WriteTouchMode(bool isTouch)
        {
            Write("TouchMode", isTouch.ToString());
        }

        /// <summary>
        /// The entries saved in the section, one per element of that name, each property of
        /// ListPlus an attribute.
        /// </summary>
        public static List<ListPlus> ReadXmlValue(string section, string name)
        {
            List<ListPlus> list = new List<ListPlus>();
            XElement parent = Load().Root.Element(section);
            if (parent == null)
            {
                return list;
            }
            foreach (XElement element in parent.Elements(name))
            {
                ListPlus item = new ListPlus();
                foreach (PropertyInfo property in typeof(ListPlus).GetProperties())
                {
                    XAttribute attribute = element.Attribute(property.Name);
                    if (attribute != null)
                    {
                        property.SetValue(item, Convert.ChangeType(attribute.Value, property.PropertyType));
                    }
                }
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Replaces the section with the entries.
        /// </summary>
        public static void WriteXmlValue(string section, string name, List<ListPlus> list)
        {
            XDocument doc = Load();
            doc.Root.SetElementValue(section, null);
            doc.Root.Add(new XElement(section, list.Select(item => new XElement(name,
                typeof(ListPlus).GetProperties().Where(p => p.GetValue(item) != null).Select(p => new XAttribute(p.Name, p.GetValue(item)))))));
            doc.Save(path);
        }
    }
}
