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
            return xml.ReadXmlInnerText("Language", null, false);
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
