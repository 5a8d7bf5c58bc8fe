/*
 * Looks up one key in an INI file by reading the whole file as text. It returns Default when the
 * file cannot be read, the section is missing, or the key is not found before the next section
 * header. Section and key names match case-insensitively.
 */
using System;
using System.Text;
using System.IO;

namespace DMS_Datas.Protocols
{
    public class ReadWriteIniFile
    {
        public string GetPrivateProfileString(string ApplicationName, string KeyName, string Default, string FileName)
        {
            string[] AllIniText = new string[0];

            try
            {
                StreamReader AllIniStream = new StreamReader(FileName, System.Text.Encoding.Default);
                string AllIniText1 = AllIniStream.ReadToEnd();

                AllIniStream.Close();
                // Splitting on both '\r' and '\n' handles either line ending; the empty entries
                // this leaves between "\r\n" pairs match nothing below.
                AllIniText = AllIniText1.Split('\r', '\n');
            }
            catch
            {
                return Default;
            }

            for (int i = 0; i < AllIniText.GetLength(0); i++)
            {
                if (AllIniText[i].Trim().ToUpper() == "[" + ApplicationName.Trim().ToUpper() + "]")
                {
                    for (int j = i + 1; j < AllIniText.GetLength(0); j++)
                    {
                        string TempText = AllIniText[j].Trim();
                        if (TempText.Length > 0)
                        {
                            if (TempText[0] == '[' && TempText[TempText.Length - 1] == ']')
                            { return Default; }
                        }

                        TempText = AllIniText[j].TrimStart().Replace(" ", "");
                        // Spaces are removed before comparing, so "Port = 5000" matches key Port.
                        // The value, however, comes from the original line after the first '=',
                        // keeping its spaces: here " 5000".
                        if (TempText.Substring(0, Math.Min(KeyName.Length + 1, TempText.Length)).ToUpper() == KeyName.ToUpper() + "=")
                        {
                            return AllIniText[j].Substring(AllIniText[j].IndexOf('=') + 1);
                        }

                    }
                    // Only the first matching section is searched; a repeat of that section later
                    // in the file is never reached.
                    return Default;
                }
            }
            return Default;
        }
    }

}
