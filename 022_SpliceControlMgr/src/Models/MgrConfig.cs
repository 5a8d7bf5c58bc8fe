using System;
using PELRIMEX.Files;

namespace SpliceControlMgr.Models
{
    /// <summary>
    /// The splice plugin's switches and settings, in SpliceControlMgr.Config.xml in the working
    /// folder: one element per setting under the root, through PELRIMEX.Files.XML as the shell's
    /// and SoftSettingMgr's MgrConfig keep theirs.
    /// </summary>
    public class MgrConfig
    {
        private static readonly XML xml = new XML(Environment.CurrentDirectory + @"\SpliceControlMgr.Config.xml");

        /// <summary>
        /// The switch; off while it is not set.
        /// </summary>
        public static bool GetXmlData(string name)
        {
            bool value;
            return bool.TryParse(xml.ReadXmlInnerText(name, null, false), out value) && value;
        }

        public static void UpdateWriteXmlData(string name, bool value)
        {
            xml.WriteXml(name, value.ToString(), null, true);
        }

        /// <summary>
        /// The setting's text, or "" when it is not set.
        /// </summary>
        public static string GetXmlStringData(string name)
        {
            return xml.ReadXmlInnerText(name, null, false);
        }

        public static void WriteXmlStringData(string name, string value)
        {
            xml.WriteXml(name, value, null, true);
        }

        /// <summary>
        /// Whether the input of that number is enabled; an input never set is.
        /// </summary>
        public static bool GetSignalEnabled(int index)
        {
            bool value;
            return !bool.TryParse(xml.ReadXmlInnerText("SignalEnabled" + index, null, false), out value) || value;
        }

        public static void UpdateWriteSignalEnabled(int index, bool isEnabled)
        {
            xml.WriteXml("SignalEnabled" + index, isEnabled.ToString(), null, true);
        }
    }
}
