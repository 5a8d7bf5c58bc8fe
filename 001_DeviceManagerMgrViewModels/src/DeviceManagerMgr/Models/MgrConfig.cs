/*
 * Resolves the manager's XML config path beside the program once, in the static constructor, and
 * reports whether that file exists.
 */
using System;
using System.IO;

namespace DeviceManagerMgr.Models
{
    class MgrConfig
    {
        private const string MGR_XML_FILENAME = "DeviceManagerMgr.Config.XML";
        public static string FILE_PATH;

        static MgrConfig()
        {
            // BaseDirectory normally ends in a separator, so concatenation alone forms the full
            // path.
            FILE_PATH = Path.Combine(AppDomain.CurrentDomain.BaseDirectory + MGR_XML_FILENAME);
        }

        public static bool CreateDefaultFile()
        {
            return false;
        }

        /// <summary>
        /// 파일이 존재여부
        /// </summary>
        public static bool IsExistsConfigFile()
        {
            if (File.Exists(FILE_PATH))
                return true;

            return false;
        }
    }
}
