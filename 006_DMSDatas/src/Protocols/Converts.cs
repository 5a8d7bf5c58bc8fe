/*
 * Static helpers for converting between text and bytes: hex strings to and from byte arrays,
 * integers to minimal big-endian bytes, BCD packing and unpacking, fixed two-byte encodings, and
 * zero-padded number text. The class also checks IP-address and integer text. The methods keep no
 * state, and only the fixed-length BCD overload calls another method, the plain one. The hex
 * parsers throw on bad input, while the BCD methods catch everything and return null.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace DMS_Datas.Protocols
{
    public class Converts
    {

        #region 反转字符
        /// <summary>
        /// Reverses UTF-16 code units, so surrogate pairs come out split; null input throws
        /// NullReferenceException.
        /// </summary>
        public static string StringReverse(string original)
        {
            char[] charArray = original.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }
        #endregion

        #region 16进制数组转换

        /// <summary>
        /// 16进制原始表达转换为byte数组, 例如"A2A3A4"转换为3个元素的byte数组
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        public static byte[] HexStringToByteArray(string hex)
        {

            // Spaces are stripped first, so "A2 A3 A4" yields the same bytes as "A2A3A4".
            hex = hex.Replace(" ", "");
            String s;
            int count = 0;

            // An odd digit count gets a leading zero: "ABC" becomes "0ABC" and yields {0x0A,
            // 0xBC}.
            if (hex.Length % 2 != 0)
            {
                hex = "0" + hex;
            }

            byte[] bytes = new byte[hex.Length / 2];

            for (int i = 0; i < hex.Length; i = i + 2)
            {
                // A non-hex pair makes byte.Parse throw FormatException, which reaches the caller.
                s = hex.Substring(i, 2);
                // Convert the number expressed in base-16 to an integer.  
                bytes[count++] = byte.Parse(s, System.Globalization.NumberStyles.HexNumber);
            }

            return bytes;
        }

        /// <summary>
        /// 16进制原始数据转换为byte数组，并且倒序排列， 例如"A2A3A4"转换为3个元素的byte数组
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        public static byte[] HexStringToByteArray_Reverse(string hex)
        {
            String s;
            int count = 0;

            // Unlike HexStringToByteArray, this does not strip spaces first; odd lengths are
            // padded the same way.
            if (hex.Length % 2 != 0)
            {
                hex = "0" + hex;
            }

            byte[] bytes = new byte[hex.Length / 2];

            for (int i = 0; i < hex.Length; i = i + 2)
            {
                s = hex.Substring(i, 2);
                // Convert the number expressed in base-16 to an integer.  
                bytes[count++] = byte.Parse(s, System.Globalization.NumberStyles.HexNumber);
            }

            // Reversing after parsing gives little-endian order: "A2A3A4" yields {0xA4, 0xA3,
            // 0xA2}.
            Array.Reverse(bytes);

            return bytes;
        }

        /// <summary>
        /// int 转换为byte数组
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] IntToByteArray(int value)
        {
            int count = 0;
            string s;

            // Unpadded lowercase hex gives the shortest big-endian form. 0x1234 gives {0x12,
            // 0x34}, 0x123 is padded to "0123" and gives {0x01, 0x23}, and 0 gives {0x00}. A
            // negative int formats as 32-bit two's complement, so -1 yields four 0xFF bytes.
            string hexValue = value.ToString("x");

            if (hexValue.Length % 2 != 0)
            {
                hexValue = "0" + hexValue;
            }

            byte[] bytes = new byte[hexValue.Length / 2];

            for (int i = 0; i < hexValue.Length; i = i + 2)
            {
                s = hexValue.Substring(i, 2);
                // Convert the number expressed in base-16 to an integer.  
                bytes[count++] = byte.Parse(s, System.Globalization.NumberStyles.HexNumber);
            }

            return bytes;
        }
        /// <summary>
        /// uint 转换为byte数组
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] IntToByteArray(UInt32 value)
        {
            int count = 0;
            string s;

            // Gives one to four bytes, in the same big-endian scheme.
            string hexValue = value.ToString("x");

            if (hexValue.Length % 2 != 0)
            {
                hexValue = "0" + hexValue;
            }

            byte[] bytes = new byte[hexValue.Length / 2];

            for (int i = 0; i < hexValue.Length; i = i + 2)
            {
                s = hexValue.Substring(i, 2);
                // Convert the number expressed in base-16 to an integer.  
                bytes[count++] = byte.Parse(s, System.Globalization.NumberStyles.HexNumber);
            }

            return bytes;
        }
        /// <summary>
        /// long 转换为byte数组
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] IntToByteArray(long value)
        {
            int count = 0;
            string s;

            // Gives one to eight bytes; -1 yields eight 0xFF bytes.
            string hexValue = value.ToString("x");

            if (hexValue.Length % 2 != 0)
                hexValue = "0" + hexValue;

            byte[] bytes = new byte[hexValue.Length / 2];

            for (int i = 0; i < hexValue.Length; i = i + 2)
            {
                s = hexValue.Substring(i, 2);
                // Convert the number expressed in base-16 to an integer.  
                bytes[count++] = byte.Parse(s, System.Globalization.NumberStyles.HexNumber);
            }

            return bytes;
        }

        /// <summary>
        /// ulong 转换为byte数组
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] IntToByteArray(ulong value)
        {
            int count = 0;
            string s;

            // Gives one to eight bytes, big-endian.
            string hexValue = value.ToString("x");

            if (hexValue.Length % 2 != 0)
            {
                hexValue = "0" + hexValue;
            }

            byte[] bytes = new byte[hexValue.Length / 2];

            for (int i = 0; i < hexValue.Length; i = i + 2)
            {
                s = hexValue.Substring(i, 2);
                // Convert the number expressed in base-16 to an integer.  
                bytes[count++] = byte.Parse(s, System.Globalization.NumberStyles.HexNumber);
            }

            return bytes;
        }

        /// <summary>
        /// byte数组转换为16进制原始表达字符串，例如3个元素的byte数组转换为"A2A3A4"
        /// </summary>
        /// <param name="ByteArray"></param>
        /// <returns></returns>
        public static string ByteArrayToHexString(byte[] ByteArray)
        {
            // BitConverter.ToString writes "A2-A3-A4", and dropping the hyphens leaves "A2A3A4".
            // An empty array gives "", and null throws ArgumentNullException.
            String strHex = BitConverter.ToString(ByteArray).ToUpper();
            strHex = strHex.Replace("-", "");            //将字符串中的“-”去掉
            return strHex;
        }

        public static string ByteArrayToHexString_WithSpace(byte[] ByteArray)
        {
            String strHex = BitConverter.ToString(ByteArray).ToUpper();
            // Produces "A2 A3 A4", which HexStringToByteArray reads back because it strips spaces.
            strHex = strHex.Replace("-", " ");            //将字符串中的“-”替换为空格
            return strHex;
        }

        /// <summary>
        /// byte数组倒序并转换为16进制原始表达字符串，例如3个元素的byte数组转换为"A2A3A4"
        /// </summary>
        /// <param name="ByteArray"></param>
        /// <returns></returns>
        public static string ByteArrayToHexString_Reverse(byte[] ByteArray)
        {
            // Array.Reverse works in place, so the caller's array stays reversed after this
            // returns.
            Array.Reverse(ByteArray);
            String strHex = BitConverter.ToString(ByteArray).ToUpper();
            strHex = strHex.Replace("-", "");            //将字符串中的“-”去掉
            return strHex;
        }
        #endregion

        #region byte转换为字符串
        /// <summary>
        /// byte转换为16进制表达
        /// </summary>
        /// <param name="Byte"></param>
        /// <returns></returns>
        public static string ByteToHexString(byte Byte)
        {

            // Base-16 output is lowercase and unpadded: 0x0A gives "a", which becomes "0A".
            string s = Convert.ToString(Byte, 16).ToUpper();
            if (s.Length == 1)
            {
                s = "0" + s;
            }

            return s;
        }
       
        //byte转换为10进制表达
        public static string ByteToShiJinZhiString(byte bData)
        {

            // Only single digits are padded: 7 gives "07", while 200 stays "200".
            string s = Convert.ToString(bData, 10).ToUpper();
            if (s.Length == 1)
            {
                s = "0" + s;
            }
            return s;
        }

        //byte转换为16进制表达
        public static string ByteToHexByteString(byte bData)
        {

            // Gives the same output as ByteToHexString: 255 gives "FF" and 5 gives "05".
            string s = Convert.ToString(bData, 16).ToUpper();
            if (s.Length == 1)
            {
                s = "0" + s;
            }
            return s;
        }

        /// <summary>
        /// int转换为10进制表达
        /// </summary>
        /// <param name="_iData"></param>
        /// <returns></returns>
        public static string ByteToShiJinZhiString(int _iData)
        {

            // Only one-character results are padded, so 5 gives "05" but -5 stays "-5".
            string s = Convert.ToString(_iData, 10).ToUpper();
            if (s.Length == 1)
            {
                s = "0" + s;
            }

            return s;
        }
        #endregion

        #region BCD转换

        /// <summary>
        /// 从字符串进行BCD编码，2个数字转换为一个字节，例如35333535转换为3553，byte数组长度为原来的字符串的1/2
        /// </summary>
        /// <param name="strTemp">原始字符串</param>
        /// <returns>返回BCD编码的byte数组</returns>
        public static byte[] BCDConvertFromString(string strTemp)
        {
            try
            {
                // Length & 1 is nonzero for odd lengths. The padding zero keeps the last digit
                // paired, so "123" packs as "0123" into {0x01, 0x23}.
                if (Convert.ToBoolean(strTemp.Length & 0x1))
                {
                    strTemp = "0" + strTemp;
                }

                byte[] bTemp = new byte[strTemp.Length / 2];
                for (int i = 0; i < (strTemp.Length / 2); i = i + 1)
                {
                    // The first character's value goes in the high nibble and the second in the
                    // low, so "12" gives 0x12. The characters are not checked to be digits. A null
                    // string makes the method return null through the catch.
                    bTemp[i] = (byte)(((strTemp[i * 2] - '0') << 4) | (strTemp[i * 2 + 1] - '0'));
                }
                return bTemp;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 从字符串进行BCD编码，2个数字转换为一个字节，例如35333535转换为3553，byte数组长度为原来的字符串的1/2或者固定长度
        /// </summary>
        /// <param name="strTemp">原始字符串</param>
        /// <param name="IntLen">BCD编码长度</param>
        /// <returns>返回BCD编码的byte数组</returns>
        public static byte[] BCDConvertFromString(string strTemp, int IntLen)
        {
            try
            {
                // The input is trimmed first, so surrounding whitespace is not packed.
                byte[] ByteArrayTemp = BCDConvertFromString(strTemp.Trim());
                byte[] BCDZero = new byte[IntLen];

                // IntLen 0 means no fixed length, and the packed bytes are returned as they are.
                if (IntLen != 0)
                {
                    if (ByteArrayTemp.Length < IntLen)
                    {
                        for (int i = 0; i < IntLen - ByteArrayTemp.Length; i++)
                        {
                            BCDZero[i] = 0;
                        }
                    }

                    // The bytes are right-aligned after zero bytes: "123" with IntLen 4 gives
                    // {0x00, 0x00, 0x01, 0x23}. A packed form longer than IntLen gives a negative
                    // index, so Array.Copy throws and the method returns null.
                    Array.Copy(ByteArrayTemp, 0, BCDZero, IntLen - ByteArrayTemp.Length, ByteArrayTemp.Length);
                    return BCDZero;
                }
                else
                {
                    return ByteArrayTemp;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 需要转换的数据为byte数组，将数据按照BCD编码方式转换为以字符串表示的数值
        /// </summary>
        /// <param name="AData">byte数组</param>
        /// <returns>BCD编码后的字符串</returns>
        public static string StringConvertToBCD(byte[] AData)
        {
            // A null array makes this return null through the catch.
            try
            {
                System.Text.StringBuilder output = new System.Text.StringBuilder(AData.Length * 2);
                foreach (byte val in AData)
                {
                    // Each byte gives its high nibble, then its low nibble, as decimal text, so
                    // {0x12, 0x34} gives "1234". A nibble above 9 gives two characters: 0x1A gives
                    // "110".
                    output.Append(val >> 4);
                    output.Append(val & 0xf);
                }
                return output.ToString();
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region 数字转换为小数点后1位的byte数据，并且存储在Byte数组中        
        public static byte[] ConvertToTwoBytesArray(decimal data)
        {
            Int16 Int16data;
            byte[] tempByte = new byte[2];

            // Scaling by 10 and truncating toward zero keeps one decimal place. 12.34 gives 123,
            // stored as {0x00, 0x7B}, and -1.5 gives -15, stored as {0xFF, 0xF1}. A result outside
            // -32768..32767 throws OverflowException.
            Int16data = (Int16)(data * 10);
            tempByte[0] = (byte)(Int16data >> 8);
            tempByte[1] = (byte)(Int16data & 0xff);

            return tempByte;
        }

        /// <summary>
        /// 从整数转换转换为2个字节的byte数组，例如0x0506转换为"05", "06", 或者直接截取"0506"
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static byte[] ConvertToTwoBytesArray(int data)
        {
            byte[] tempByte = new byte[2];

            // Only the low 16 bits are kept, high byte first, so 0x10506 gives {0x05, 0x06}.
            tempByte[0] = (byte)(data >> 8);
            tempByte[1] = (byte)(data & 0xff);

            return tempByte;
        }
        #endregion

        #region IP地址有效性判断
        public static bool IpIsValidity(string ipStr)
        {
            System.Net.IPAddress ipAddr;
            // IPAddress.TryParse accepts IPv6 text and short IPv4 forms such as a single number,
            // so true means the text is parseable, not that it has four dotted parts.
            if (System.Net.IPAddress.TryParse(ipStr, out ipAddr))
            {
                return true; ;
            }

            return false; ;
        }
        #endregion

        #region Id传入参数类型判断
        public static Boolean IsInt(String value)
        {
            // The pattern allows zero digits, so "", "+" and "-" return true. The int range is not
            // checked. A null value throws ArgumentNullException.
            return Regex.IsMatch(value, @"^[+-]?\d*$");
        }
        #endregion
    }
}
