/*
 * Defines the virtual logging surface that Logger reaches through NLogger. The defaults do
 * nothing: AddLog returns true and each query returns null. The static logList is one list per
 * process, filled by BLogger and NLogger.AddLog; FLogger declares its own list instead.
 */
using DMS.Data;
using System;
using System.Collections.Generic;
using System.Threading;

namespace PELRIMEX.NLogger
{
    /// <summary>
    /// Base class holding the queue shared by every logger; its constructor starts the worker
    /// thread that runs LogThread_Handle.
    /// </summary>
    public class ILogger
    {
        public static List<LogMsg> logList = new List<LogMsg>();
        Thread logThread;

        public virtual bool AddLog(string action, string senddata, LogType type = LogType.Normal, string user = null, string plug = null)
        {
            return true;
        }

        public virtual object FindLogByKey(FindAttr findkey,int flag)
        {
            return null;
        }

        public virtual object Page_FindLogByKey(FindAttr findkey,int flog)
        {
            return null;
        }
        
        public virtual object FindLogByTime(DateTime stime, DateTime etime)
        {
            return null;
        }

        public virtual object FindLogByType(LogType type)
        {
            return null;
        }

        public virtual void LogThread_Handle() { }

        protected virtual void SaveLog(LogMsg msg) { }

        public ILogger()
        {
            // The thread starts inside the base constructor, so an overriding LogThread_Handle can
            // run before the subclass constructor body finishes; subclass field initializers have
            // already run by then.
            logThread = new Thread(new ThreadStart(LogThread_Handle));
            logThread.IsBackground = true;
            logThread.Priority = ThreadPriority.BelowNormal;
            logThread.Start();
        }
    }
}
