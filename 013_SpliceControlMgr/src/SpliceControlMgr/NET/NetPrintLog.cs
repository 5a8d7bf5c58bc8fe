/*
 * Appends timestamped lines to ProtocolLog.txt in the application startup folder, with writes
 * serialized by a static lock. printCRC computes an 8-bit additive checksum over either a whole
 * array or a slice and logs it through PrintLogText.
 */
using System;

using System.IO;
using System.Windows.Forms;
namespace SpliceControlMgr.Net
{
    /// <summary>
    /// Net模块打印日志
    /// </summary>
    public  class NetPrintLog
    {
        public NetPrintLog()
        {
        }

        /// <summary>
        /// Resolved once, when the type is initialized, from the executable's startup folder.
        /// </summary>
        public static string logFile = Application.StartupPath+"\\ProtocolLog.txt";
        /// <summary>
        /// 线程锁
        /// </summary>
        static object thisLock = new object();
        /// <summary>
        /// 打印log
        /// </summary>
        /// <param name="strText"></param>
        public static void PrintLogText(string strText)
        {

            // The lock keeps concurrent callers from opening the same file at once. The file is
            // opened in append mode and closed again on every call.
            lock (thisLock)
            {
                using (StreamWriter writer = new StreamWriter(logFile, true))
                {
                    // Because WriteLine adds its own newline after the trailing "\r\n", every
                    // entry is followed by a blank line.
                    writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + ":" + strText + "\r\n");
                }
            }



        }
        /// <summary>
        /// 打印下发数据的校验和
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offset"></param>
        /// <param name="count"></param>
        /// <param name="bread"></param>
        public static void printCRC(byte[] bytes, int offset=0, int count=0,bool bread = false)
        {
            // Uses the same slice rule as CMDSender.SendCommand(byte[]), so offset + count must
            // fit within bytes.
            if (offset != 0 || count != 0)
            {
                byte[] nbytes = new byte[count];
               
                for (int i = 0; i < count; i++)
                {
                    nbytes[i] = bytes[i + offset];
                }
                byte crc = 0;
                for (int k = 0; k < nbytes.Length; k++)
                {
                    // The byte sum wraps modulo 256 in the default unchecked context: 200 + 100
                    // gives 44.
                    crc += nbytes[k];
                }
                PrintLogText("发送数据,数据校验和chkSum=" + crc.ToString());
               
            }
            else
            {
                byte crc = 0;
                for (int k = 0; k < bytes.Length; k++)
                {
                    crc += bytes[k];
                }
                PrintLogText("发送数据,数据校验和chkSum=" + crc.ToString());
               
            }
        }
    }
}
