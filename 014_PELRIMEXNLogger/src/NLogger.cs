/*
 * Chooses the concrete logger from the static logMode, which is the database logger unless
 * changed, and keeps it in Log for Logger to call. The directory, naming and retention arguments
 * reach only FLogger. AddLog puts a message directly on ILogger.logList, the queue BLogger's
 * worker drains.
 */
using System.Collections.Generic;

namespace PELRIMEX.NLogger
{
    public class NLogger
    {
        static LogMode logMode = LogMode.WDBASE;
        static int maxLogFile = 0;
        static string logPath;
        static LogNameType nameType;
        static LogSaveTime saveTime;
        static List<LogMsg> logList = new List<LogMsg>();
        internal ILogger Log;

        public NLogger(string dirpath, LogNameType nametype, LogSaveTime savetime)
        {
            logPath = dirpath;
            nameType = nametype;
            saveTime = savetime;
            switch (logMode)
            {
                case LogMode.WFILE:
                    Log = new FLogger(dirpath, nametype, savetime);
                    break;
                case LogMode.WDBASE:
                    Log = new BLogger();
                    break;
            }
        }

        /// <summary>
        /// 添加日志
        /// </summary>
        public void AddLog(LogMsg log)
        {
            ILogger.logList.Add(log);
        }
    }
}
