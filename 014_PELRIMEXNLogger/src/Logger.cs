/*
 * Process-wide entry point. The first read of Instance creates the single Logger and its NLogger
 * from the static path, naming and retention defaults, and each method forwards to the ILogger
 * that NLogger chose.
 */
using DMS.Data;
using System;

namespace PELRIMEX.NLogger
{
    public class Logger
    {
        static volatile Logger instance = null;
        static object lockHelper = new object();
        /// <summary>
        /// Of the shown loggers, only FLogger uses the path, naming and retention values; the
        /// database logger does not receive them.
        /// </summary>
        internal static string logPath = Environment.CurrentDirectory + "\\Logs\\";
        internal static LogSaveTime saveTime = LogSaveTime.Month;
        internal static LogNameType nameType = LogNameType.Log_Day;
        NLogger Log;
        private Logger()
        {
        }

        public static Logger Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockHelper)
                    {
                        // Checked again under lockHelper so that threads racing on first access
                        // create one Logger; instance is volatile so the outer check reads the
                        // current reference.
                        if (instance == null)
                        {
                            instance = new Logger();
                            instance.Log = new NLogger(logPath, nameType, saveTime);
                        }
                    }
                }
                return instance;
            }
        }

        public void AddLog(string action, string senddata, LogType type = LogType.Normal, string user = null, string plug = null)
        {
            Log.Log.AddLog(action, senddata, type, user, plug);
        }

        /// <summary>
        /// 按关键字查询日志并返回页数
        /// </summary>
        /// <param name="findkey">关键字(空时返回当前所有)</param>
        public object FindLogByKey(FindAttr findkey, int flag)
        {
            return Log.Log.FindLogByKey(findkey, flag);
        }

        public object Page_FindLogByKey(FindAttr findkey, int flog=0)
        {
            return Log.Log.Page_FindLogByKey(findkey, flog);
        }
    }
}
