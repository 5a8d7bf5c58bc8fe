/*
 * Static helpers used across the program cover string joining, IPv4 validation and default masks,
 * byte-size formatting and parsing, and hex conversion. Others copy and compare properties by
 * reflection, search the WPF visual tree and build random MAC strings. The size helpers are
 * paired: LongBytesToSizeString emits text like "1.50 KB" that SizeStringToLongBytes reads back.
 * GetDefaultSubnetMask relies on IsValidIP to reject input before it parses the first octet. Most
 * methods are static and stateless; FindVisualChild is declared as an instance method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Text.RegularExpressions;
using System.Reflection;

namespace PELRIMEX.Tools
{
    public class Tools
    {
        public static string ListToString<T>(List<T> src, string sep="\n")
        {
            string ret = "";
            foreach(T t in src)
            {
                ret += t.ToString() + sep;
            }
            // Each item is followed by sep, and the trailing run of separator characters is then
            // trimmed. For items 1 and 2 with "\n", the text grows to "1\n2\n" and ends as "1\n2".
            return ret.TrimEnd(sep.ToCharArray());
        }

        /// <summary> 
        /// 验证IP地址是否正确,正确返回true,错误返回false 
        /// </summary> 
        public static bool IsValidIP(string addr)
        {
            //检查IP地址格式 
            if (addr == null)
            {
                return false;
            }
            string regpattern = @"^([1-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}$";
            Regex objectreg = new Regex(regpattern);
            bool reg_res = false;
            if (addr == string.Empty)
            {
                reg_res = false;
            }
            else
            {
                reg_res = objectreg.IsMatch(addr);
            }
            return reg_res;
        }

        /// <summary>
        /// 精确到分的时间比较（S1 -  S2）， 返回时间差（分钟）
        /// </summary>
        public static int CompareShortTime(DateTime time1, DateTime time2)
        {
            // Round-tripping through the short time string drops the date and the seconds, and
            // both parsed values land on the same day. So 10:30:59 minus 09:45:00 gives 45, and
            // parsing uses the same current culture that formatted the strings.
            int t = (int)(DateTime.Parse(time1.ToShortTimeString()) - DateTime.Parse(time2.ToShortTimeString())).TotalMinutes;
            return t;
        }

        /// <summary>
        /// 将大于1024的整型转换为'请确认是否大于 1024' 的字符串形式， 实现原理 数学计算 bytes / 1024 / 1024 ....... 小于1024加单位 
        /// </summary>
        public static string LongBytesToSizeString(ulong bytes)
        {
            ulong bigFactor = 1024;
            // Determine the suffix and readable value
            if (bytes < bigFactor) return (bytes).ToString() + " B";
            // unitIndex is the power of 1024 at or below bytes: 1536 gives a log ratio near 1.06
            // and index 1, then 1536/1024 prints as "1.50 KB". Index 1 maps to 'K', hence the -1
            // into "KMGTPE".
            int unitIndex = (int)(Math.Log(bytes) / Math.Log(bigFactor));
            // Return formatted number with suffix
            return String.Format("{0:F2} {1}B", bytes / (Math.Pow(bigFactor, unitIndex)), "KMGTPE"[unitIndex-1]);
        }


        /// <summary>
        /// 展文件长度转换为Bytes
        /// </summary>
        public static long SizeStringToLongBytes(string sizeString)
        {
            long bytesNum = 0;
            if (sizeString.Equals("")) return bytesNum;

            // The unit checks run in order and the last matching letter wins, so "1.50 KB" is
            // first parsed as plain bytes and then overwritten by the K branch. Each branch drops
            // the last two characters: "1.50 KB" leaves "1.50 " and becomes 1.5 * 1024 = 1536,
            // while "512 B" leaves "512".
            if (sizeString.Contains('B'))
            {
                // The tiny addend nudges values such as 1535.9999999 upward before Convert.ToInt64
                // rounds to the nearest integer.
                bytesNum = Convert.ToInt64(Convert.ToDouble(sizeString.Substring(0, sizeString.Length - 2)) + 0.000001);
            }
            if (sizeString.Contains('K'))
            {
                bytesNum = Convert.ToInt64(Convert.ToDouble(sizeString.Substring(0, sizeString.Length - 2)) * 1024 + 0.000001);
            }
            // Try Megabytes
            if (sizeString.Contains('M'))
            {
                bytesNum = Convert.ToInt64(Convert.ToDouble(sizeString.Substring(0, sizeString.Length-2)) * 1024 * 1024 + 0.000001);
            }
            // Try Gigabytes
            if (sizeString.Contains('G'))
            {
                bytesNum = Convert.ToInt64(Convert.ToDouble(sizeString.Substring(0, sizeString.Length-2)) * 1024 * 1024 * 1024 + 0.000001);
            }
            // Try Terabytes
            if (sizeString.Contains('T'))
            {
                bytesNum = Convert.ToInt64(Convert.ToDouble(sizeString.Substring(0, sizeString.Length-2)) * 1024 * 1024 * 1024 * 1024 + 0.000001);
            }
            // Try Petabytes
            if (sizeString.Contains('P'))
            {
                bytesNum = Convert.ToInt64(Convert.ToDouble(sizeString.Substring(0, sizeString.Length-2)) * 1024 * 1024 * 1024 * 1024 * 1024 + 0.000001);
            }
            // Try Exabytes
            if (sizeString.Contains('E'))
            {
                bytesNum = Convert.ToInt64(Convert.ToDouble(sizeString.Substring(0, sizeString.Length-2)) * 1024 * 1024 * 1024 * 1024 * 1024 * 1024 + 0.000001);
            }
            return bytesNum;
        }

        /// <summary>
        /// 判断 IP地址类型
        /// </summary>
        public static string GetDefaultSubnetMask(string ip)
        {
            // Null or invalid addresses return an empty string before the first octet is parsed,
            // so int.Parse here only sees digits.
            if (IsValidIP(ip) == false)
            {
                return "";
            }
            string defaultMask = "";
            string[] ipArray = ip.Split('.');
            int headIP = int.Parse(ipArray[0]);
            if (headIP > 1 && headIP < 126)
                defaultMask = "255.0.0.0";
            else if (headIP > 128 && headIP < 191)
                defaultMask = "255.255.0.0";
            else if (headIP > 500 && headIP < 223)
                defaultMask = "255.255.255.0";
            else if (headIP > 224 && headIP < 239)
                defaultMask = "255.255.255.255";
            else if (headIP > 240 && headIP < 247)
                defaultMask = "255.255.255.255";
            else
                defaultMask = "255.255.255.0";
            return defaultMask;
        }


        /// <summary>
        /// 字符串转16进制字节数组
        /// </summary>
        public static byte[] StrToToHexByte(string hexString)
        {
            // All whitespace is removed first, so "0A FF" becomes "0AFF" and converts to {0x0A,
            // 0xFF}. An odd digit count returns a one-element zero array instead of throwing,
            // while non-hex pairs still throw from Convert.ToByte.
            hexString = Regex.Replace(hexString, @"\s*", "");
            if ((hexString.Length % 2) != 0)
                return new byte[1];
            byte[] returnBytes = new byte[hexString.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++)
                returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            return returnBytes;
        }


        public static string ByteToHexStr(byte[] bytes)
        { 
            string returnStr = "";
            if (bytes != null)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    // Each byte becomes two uppercase digits, so {0x0A, 0xFF} gives "0AFF"; a null
                    // array gives an empty string.
                    returnStr += bytes[i].ToString("X2");
                }
            }
            return returnStr;
        }


        /// <summary>
        /// 利用反射实现相同类型实体对象赋值
        /// </summary>
        /// <typeparam name="TOut">目标类型</typeparam>
        /// <typeparam name="TIn">源类型</typeparam>
        /// <param name="tIn">源类型实体</param>
        public static TOut TransReflection<TIn, TOut>(TIn tIn)
        {
            // TOut needs a public parameterless constructor. tIn must be non-null because its
            // runtime type, not TIn, supplies the source properties.
            TOut tOut = Activator.CreateInstance<TOut>();
            var tInType = tIn.GetType();
            foreach (PropertyInfo itemOut in tOut.GetType().GetProperties())
            {
                var itemIn = tInType.GetProperty(itemOut.Name);
                // Properties are matched by name only, and read-only target properties are
                // skipped. Target properties with no same-named source property keep the value the
                // constructor gave them.
                if (itemIn != null && itemOut.CanWrite)
                {
                    itemOut.SetValue(tOut, itemIn.GetValue(tIn, null), null);
                }
            }

            return tOut;
        }


        public static bool CompareProperties<T>(T obj1, T obj2, System.Type type)
        {
            if (obj1 == null && obj2 == null) return true;
            if (obj1 == null || obj2 == null) return false;

            // Properties come from the passed type, not from T, and only value-typed and string
            // properties are compared. Reference-typed properties are ignored, so two objects
            // differing only in a list property still compare equal.
            var t = type;
            var properties = t.GetProperties();
            foreach (var p in properties)
            {
                if (IsCanCompare(p.PropertyType))
                {
                    // object.Equals compares boxed values by value, so two boxed 5s match even
                    // though they are distinct objects.
                    if (!object.Equals(p.GetValue(obj1, null), p.GetValue(obj2, null))) { return false; }
                }
            }

            return true;
        }
        /// <summary>
        /// 是否是值类型
        /// </summary>
        private static bool IsCanCompare(Type t)
        {
            if (t.IsValueType) return true;
            if (t.FullName == typeof(string).FullName) return true;

            return false;
        }


        #region visual tree helpers

        /// <summary>
        ///  取子类型控件cb 魔性还是name面
        /// </summary>
        public childItem FindVisualChild<childItem>(DependencyObject obj) where childItem : DependencyObject
        {
            // The search is depth-first: each child is tested before its own subtree, and the
            // first match in that order is returned. null means no descendant has the requested
            // type.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);

                if (child != null && child is childItem)
                    return (childItem)child;

                else
                {
                    childItem childofChild = FindVisualChild<childItem>(child);

                    if (childofChild != null)
                        return childofChild;
                }
            }
            return null;
        }

        /// <summary>
        ///  取子类型控件cb 魔性还是name面
        /// </summary>
        public static ChildItem FindVisualChildItem<ChildItem>(DependencyObject obj, string name) where ChildItem : FrameworkElement
        {
            if (obj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(obj, i);

                    // A child of the right type but the wrong name is still searched below, so a
                    // named element nested inside another element of the same type is found.
                    if (child != null && child is ChildItem && ((child as ChildItem).Name.Equals(name)))
                    {
                        return (ChildItem)child;
                    }

                    else
                    {
                        ChildItem childofChild = FindVisualChildItem<ChildItem>(child, name);

                        if (childofChild != null && childofChild is ChildItem && childofChild.Name.Equals(name))
                            return childofChild;
                    }
                }
            }
            return null;
        }
        #endregion

        // 生产MAC

        public static string GetMAc()
        {
            // Builds "00" followed by five random lowercase hex pairs separated by colons, for
            // example "00:3f:a0:1c:7e:42".
            string mac = "00";
            string[] temp = new string[16] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "a", "b", "c", "d", "e", "f" };
            Random r = new Random();
            for (int k = 0; k < 5; k++)
            {
                int x = r.Next(0, 16);
                int y = r.Next(0, 16);
                mac += ":" + temp[x] + temp[y];
            }
            return mac;
        }

        public static string GetComMAC()
        {
            // Follows the same scheme as GetMAc but with a fixed first byte of 80 and hyphen
            // separators, for example "80-3f-a0-1c-7e-42".
            string mac = "80";
            string[] temp = new string[16] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "a", "b", "c", "d", "e", "f" };
            Random r = new Random();
            for (int k = 0; k < 5; k++)
            {
                int x = r.Next(0, 16);
                int y = r.Next(0, 16);
                mac += "-" + temp[x] + temp[y];
            }
            return mac;
        }

    }
}
