using PELRIMEX.Files;
using System;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The splice plugin's settings, kept in the client's DIMS-Client.Config.xml beside the
    /// shell's (as SoftSettingMgr keeps its own there): one element per setting, and the inputs'
    /// enabled flags under the element SignalEnabled.
    /// </summary>
    internal class MgrConfig
    {
        private static XML xml;

        static MgrConfig()
        {
            xml = new XML(Environment.CurrentDirectory + @"\DIMS-Client.Config.xml");
        }

        /// <summary>
        /// False while the setting is unset.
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
        /// Null while the setting is unset.
        /// </summary>
        public static string GetXmlStringData(string name)
        {
            string value = xml.ReadXmlInnerText(name, null, false);
            return value == string.Empty ? null : value;
        }

        public static void WriteXmlStringData(string name, string value)
        {
            xml.WriteXml(name, value, null, true);
        }

        /// <summary>
        /// An input is enabled while its flag is unset.
        /// </summary>
        public static bool GetSignalEnabled(int index)
        {
            bool value;
            return !bool.TryParse(xml.ReadXmlInnerText("Signal" + index, "SignalEnabled", false), out value) || value;
        }

        public static void UpdateWriteSignalEnabled(int index, bool isEnabled)
        {
            xml.WriteXml("Signal" + index, isEnabled.ToString(), "SignalEnabled", true);
        }
    }
}
