/*
 * Writes queued log messages as text to rotating .log files in one directory, and deletes the
 * oldest files beyond a limit. The constructor keeps the directory, naming scheme and retention in
 * static fields, creates the directory, computes the limit with SetMaxLogFiles and starts a
 * background thread. AddLog(LogMsg) appends to FLogger's own logList. LogThreadHandle drains that
 * list into one text block, and AddNewLogtxt appends the block to the file GetLogFileName names
 * for the current time. A newly created file triggers JudgeSaveTime, which trims the directory to
 * the limit.
 */
using System.IO;
using System.Collections.Generic;
using System.Threading;
using System.Text;
using System;
using System.Linq;

namespace PELRIMEX.NLogger
{
    /// <summary>
    /// FLogger类,适用于文件保存日志
    /// </summary>
    public class FLogger : ILogger
    {
        /// <summary>
        /// These fields are static, so constructing another FLogger overwrites the settings of the
        /// first. -255 means no limit.
        /// </summary>
        static int maxLogFile = 0;
        static string logPath;
        static LogNameType nameType;
        static LogSaveTime saveTime;
        /// <summary>
        /// This list hides ILogger.logList; only AddLog(LogMsg) fills it.
        /// </summary>
        static List<LogMsg> logList = new List<LogMsg>();
        Thread logThread;

        /// <summary>
        /// 初始化类实例
        /// </summary>
        /// <param name="dirpath">存储路径</param>
        /// <param name="nametype">存储类型</param>
        /// <param name="savetime">存储时间</param>
        public FLogger(string dirpath, LogNameType nametype, LogSaveTime savetime)
            : base()
        {
            logPath = dirpath;
            nameType = nametype;
            saveTime = savetime;
            if (!Directory.Exists(logPath))
                Directory.CreateDirectory(logPath);
            maxLogFile = SetMaxLogFiles();

            logThread = new Thread(new ThreadStart(LogThreadHandle));
            logThread.IsBackground = true;
            logThread.Priority = ThreadPriority.BelowNormal;
            logThread.Start();
        }

        private void LogThreadHandle()
        {
            int count = 0;
            StringBuilder builder = null;
            while (true)
            {
                // Count is read before locking, so entries that arrive afterwards wait for the
                // next pass.
                count = logList.Count;
                if (count == 0)
                {
                    Thread.Sleep(200);
                }
                else
                {
                    builder = new StringBuilder();
                    LogMsg msg;
                    // The lock covers only the for loop, so the file write below runs without
                    // holding it.
                    lock (logList)
                    for (int i = count - 1; i >= 0; i--)
                    {
                        // Walking from the end reverses arrival order: queued A, B, C are written
                        // C, B, A. The Time shown is the moment of writing, not msg.time.
                        msg = logList[i];
                        logList.RemoveAt(i);
                        builder.Append(string.Format("\r\n>>User: {0}       >>Time: {1}\r\n>>Plugin: {2}\r\n>>Type: {3}\r\n>>Action: {4}\r\n",
                            msg.User, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), msg.Plug, msg.Type, msg.Action));
                    }
                    AddNewLogtxt(builder.ToString());
                }
            }
        }

        /// <summary>
        /// 增加一条日志记录
        /// </summary>
        /// <param name="txt">日志内容</param>
        private bool AddNewLogtxt(string txt)
        {
            bool ret = true;
            //保证txt存在
            string filename = GetLogFileName();
            string path = Path.Combine(logPath, filename);
            // A new file gets a header line and then triggers retention, so the count
            // JudgeSaveTime sees includes the new file.
            if (!File.Exists(path))
            {
                StreamWriter sw1 = new StreamWriter(path, true);
                sw1.WriteLine("::LogFile_Create::");
                sw1.Close();
                JudgeSaveTime();
            }

            StreamWriter sw = new StreamWriter(path, true);
            sw.Write(txt);
            sw.Close();
            return ret;
        }

        /// <summary>
        /// 获取日志名
        /// </summary>
        /// <returns></returns>
        private string GetLogFileName()
        {
            string name = null;
            DateTime start = DateTime.Now;
            // Examples of names: Log_All.log, or a daily name built from yyyy_MM_dd. The week
            // number counts from the week holding January 1, with weeks starting Monday, and
            // carries no year, so the same name recurs each year. A nameType with no case leaves
            // name null.
            switch (nameType)
            {
                case LogNameType.Log_All:
                    name = string.Format("Log_{0}.log", "All");
                    break;
                case LogNameType.Log_Day:
                    name = string.Format("Log_{0}.log", start.ToString("yyyy_MM_dd"));
                    break;
                case LogNameType.Log_Week:
                    System.Globalization.GregorianCalendar gc = new System.Globalization.GregorianCalendar();
                    int weekOfYear = gc.GetWeekOfYear(start, System.Globalization.CalendarWeekRule.FirstDay, DayOfWeek.Monday);
                    name = string.Format("Log_{0}.log", weekOfYear.ToString());
                    break;
                case LogNameType.Log_Month:
                    name = string.Format("Log_{0}.log", start.ToString("yyyy_MM"));
                    break;
                case LogNameType.Log_Year:
                    name = string.Format("Log_{0}.log", start.ToString("yyyy"));
                    break;
            }
            return name;
        }

        /// <summary>
        /// 设置最大存储量
        /// </summary>
        private int SetMaxLogFiles()
        {
            // The count depends on saveTime and on the numeric value of nameType; for example,
            // ThreeMonth with value 1 gives 13. LogSaveTime.All, and any pairing without a branch,
            // keep -255.
            int max = -255;
            int namenum = (int)nameType;
            switch (saveTime)
            {
                case LogSaveTime.Week:
                    if (namenum == 0)
                        max = 7;
                    else if (namenum == 1)
                        max = 1;
                    break;
                case LogSaveTime.Month:
                    if (namenum == 0)
                        max = 31;
                    else if (namenum == 1)
                        max = 4;
                    else if (namenum == 2)
                        max = 1;
                    break;
                case LogSaveTime.ThreeMonth:
                    if (namenum == 0)
                        max = 93;
                    else if (namenum == 1)
                        max = 13;
                    else if (namenum == 2)
                        max = 3;
                    break;
                case LogSaveTime.HalfYear:
                    if (namenum == 0)
                        max = 180;
                    else if (namenum == 1)
                        max = 26;
                    else if (namenum == 2)
                        max = 6;
                    break;
                case LogSaveTime.Year:
                    if (namenum == 0)
                        max = 365;
                    else if (namenum == 1)
                        max = 52;
                    else if (namenum == 2)
                        max = 12;
                    else if (namenum == 3)
                        max = 1;
                    break;
                case LogSaveTime.All:
                    break;
            }
            return max;
        }

        /// <summary>
        /// 判断日志文件数超出
        /// </summary>
        private bool JudgeSaveTime()
        {
            bool ret = false;
            // A limit of 1 or less is skipped as well as -255, so a limit of 1 never deletes
            // anything.
            if (maxLogFile == -255 || maxLogFile <= 1)
                return ret;
            if (Directory.Exists(logPath))
            {
                string[] files = Directory.GetFiles(logPath, "*.log");
                if (files != null && files.Length != 0)
                {
                    if (files.Length >= maxLogFile)
                    {
                        Dictionary<DateTime, string> dict = new Dictionary<DateTime, string>();
                        foreach (string file in files)
                        {
                            DateTime creattime = File.GetCreationTime(file);
                            // Files with the same creation time are given distinct keys a tick apart.
                            while (dict.ContainsKey(creattime))
                                creattime = creattime.AddTicks(1);
                            dict.Add(creattime, file);
                        }
                        Dictionary<DateTime, string> outfiles = dict.OrderBy(o => o.Key).ToDictionary(o => o.Key, p => p.Value);
                        // With a limit of 7 and 9 files, del is 2 and the loop deletes entries 1
                        // and 0, the two oldest by creation time. Equal counts give 0 and delete
                        // nothing.
                        int del = files.Length - maxLogFile;
                        var arry = outfiles.ToArray();
                        for (int i = del - 1; i >= 0; i--)
                        {
                            File.Delete(arry[i].Value);
                        }
                    }
                }
            }
            // ret is never changed, so this returns false.
            return ret;
        }

        /// <summary>
        /// 添加日志
        /// </summary>
        public void AddLog(LogMsg log)
        {
            lock (logList)
                logList.Add(log);
        }
    }
}
