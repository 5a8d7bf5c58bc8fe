/*
 * Reads and writes one INI file, named by the public path field, through the kernel32
 * profile-string functions. IniReadValue and IniWriteValue handle single values. ReadSections
 * lists section names, and IniReadValues pairs every key of a section with its value; both split a
 * NUL-separated list returned by the API. The imports set no CharSet, so the ANSI variants are
 * called and byte buffers hold ANSI text.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DMS_Datas.Protocols
{
    public  class IniFile
    {
        public string path;

        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32")]
        //读字符串
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        [DllImport("kernel32")]
        //读字符数组
        private static extern int GetPrivateProfileString(string section, string key, string defVal, byte[] retVal, int size, string filePath);

        /// <summary>
        /// INIFile构造函数
        /// </summary>
        /// <param name="INIPath">INI文件路径</param>
        public IniFile(string INIPath)
        {
            path = INIPath;
        }


        /// <summary>
        /// 写INI文件
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, this.path);
        }

        public System.Collections.Generic.List<string> ReadSections()
        {
            System.Collections.Generic.List<string> result = new System.Collections.Generic.List<string>();
            byte[] buf = new byte[65536];

            // With null section and key, the API lists all section names, each ending in NUL. The
            // loop cuts one name at each NUL, so "A\0B\0\0" gives A and B.
            int len = GetPrivateProfileString(null, null, null, buf, buf.Length, path);
            int j = 0;
            for (int i = 0; i < len; i++)
                if (buf[i] == 0)
                {
                    result.Add(Encoding.Default.GetString(buf, j, i - j));
                    j = i + 1;
                }
            return result;
        }

        /// <summary>
        /// 读取INI文件
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <returns></returns>
        public string IniReadValue(string Section, string Key)
        {
            StringBuilder temp = new StringBuilder(255);
            // The 255-character buffer truncates longer values, and a missing key returns the ""
            // default.
            int i = GetPrivateProfileString(Section, Key, "", temp, 255, this.path);
            return temp.ToString();
        }

        public System.Collections.Generic.List<string[]> IniReadValues(string section)
        {
            System.Collections.Generic.List<string[]> ret = null;
            byte[] b = new byte[25500];
            int len = GetPrivateProfileString(section, null, "", b, b.Length, this.path);
            // The whole buffer is decoded and trailing NULs are trimmed before splitting. An empty
            // or missing section therefore yields one entry whose key is empty.
            string allkeys = (CodePagesEncodingProvider.Instance.GetEncoding(0) ?? Encoding.Default).GetString(b).Trim('\0');
            string[] sp = allkeys.Split('\0');
            int count = sp.Length;

            ret = new System.Collections.Generic.List<string[]>();
            for (int i = 0; i < count; i++)
            {
                ret.Add(new string[] { sp[i], IniReadValue(section, sp[i]) });
            }
            return ret;
        }
    }

}
