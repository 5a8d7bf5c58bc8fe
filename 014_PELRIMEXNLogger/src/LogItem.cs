using PELRIMEX.CSQLite;
using System;

namespace PELRIMEX.NLogger
{
    /// <summary>
    /// 日志记录表
    /// </summary>
    public class LogTab
    {
        /// <summary>
        /// Pelrimex are assigned by SaveLog as max+1, not by the database.
        /// </summary>
        public uint id { get; set; }
        public DateTime logTime { get; set; }
        public string user { get; set; }
        public string plug { get; set; }
        public string msgType { get; set; }
        public string usrAction { get; set; }
        /// <summary>
        /// Holds the payload in encrypted form.
        /// </summary>
        public byte[] logTxt { get; set; }
    }

    /// <summary>
    /// 日志记录表
    /// </summary>
    public class LogItem
    {
        /// <summary>
        /// Decrypted copy of LogTab that is handed to callers.
        /// </summary>
        public uint id { get; set; }
        public DateTime logTime { get; set; }
        public string user { get; set; }
        public string plug { get; set; }
        public string msgType { get; set; }
        public string usrAction { get; set; }
        public string logTxt { get; set; }
    }


}
