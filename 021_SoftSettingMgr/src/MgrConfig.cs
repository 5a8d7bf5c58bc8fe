namespace SoftSettingMgr
{
    using PELRIMEX.Files;
    using System;

    internal class MgrConfig
    {
        private static XML xml;

        static MgrConfig()
        {
            // The path is built from the current directory, not the executable's folder, so every
            // read and write follows whatever working directory the process was started in.
            xml = new XML(Environment.CurrentDirectory + @"\DIMS-Client.Config.xml");
        }

        public static string ReadLanguage()
        {
            // The third argument differs from the writers' (false here, true there); the readers
            // pass false and the writers pass true throughout this class.
            // While none is saved the language is the shell's default, zh_CN.
            string lang = xml.ReadXmlInnerText("Language", null, false);
            return lang == string.Empty ? "zh_CN" : lang;
        }

        public static void WriteLanguage(string lang)
        {
            xml.WriteXml("Language", lang, null, true);
        }

        public static void SaveTheme(string theme)
        {
            xml.WriteXml("Theme", theme, null, true);
        }

        public static string ReadTheme()
        {
            return xml.ReadXmlInnerText("Theme", null, false);
        }
    }
}
