using System;
using System.Security.Cryptography;
using System.Text;

namespace DMS.Data
{
    public static partial class Funcs
    {
        /// <summary>
        /// MD5 of the UTF-8 bytes as a hex string; passwords are kept and compared in this form.
        /// </summary>
        public static string ToMD5Str(this string str)
        {
            return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(str)));
        }
    }
}
