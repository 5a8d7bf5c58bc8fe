/*
 * Stores log messages in the SQLite file Action_Log.db under the current directory, and reads them
 * back as page counts and as pages. AddLog queues a message on the shared ILogger.logList from a
 * task. LogThread_Handle runs on the thread the ILogger constructor starts; it takes the oldest
 * entry under the static Lock, and SaveLog writes it with id max(id)+1 and with SendData passed
 * through DES_LOG.DES_Encry. GetSQLString builds the filters with a {0} slot, which FindLogByKey
 * fills with a page count and Page_FindLogByKey fills with * plus paging; both read through
 * BLoggerGeneralIO. Flag, set by each query, decides whether logTxt is decoded.
 */
using SQLite;
using System.Collections.Generic;
using System.Linq;
using DMS.Data;
using PELRIMEX.CSQLite;
using System.Threading.Tasks;
using System;
using System.IO;
using System.Threading;
using DMS.Limits;

namespace PELRIMEX.NLogger
{
    /// <summary>
    /// Static read helpers; each call opens its own SQLiteDBHelper on the log file.
    /// </summary>
    public class BLoggerGeneralIO
    {
        static Object Lock = new Object();
        /// <summary>
        /// This is the same path string BLogger builds, so reads and writes use one file. It is
        /// fixed when the type initializes, so a later change of the working directory is not seen.
        /// </summary>
        static string logName = Environment.CurrentDirectory + "\\Action_Log.db";

        public BLoggerGeneralIO() { }

        /// <summary>
        /// Expects the query to return one row with a CO column, which it parses as int. Returns 0
        /// when there is no row or the reader is null; int.Parse throws on non-integer text. The
        /// query runs under this class's Lock, which is a different object from BLogger.Lock.
        /// </summary>
        public static int FindLogNum(string sql)
        {
            var db = new SQLiteDBHelper(logName);
            if (db == null)
            {
                return 0;
            }
            int num = 0;
            lock (Lock)
            {
                var reader = db.ExecuteReader(sql);
                if (reader != null)
                {
                    if (reader.HasRows && reader.Read())
                    {
                        num = int.Parse(reader["CO"].ToString());
                    }
                    reader.Close();
                }
            }

            return num;
        }

        /// <summary>
        /// Maps each row to a LogTab and returns an empty list when nothing matches. Unlike
        /// FindLogNum, it does not take Lock.
        /// </summary>
        public static List<LogTab> ReadLogList(string sql)
        {
            var db = new SQLiteDBHelper(logName);
            if (db == null)
            {
                return null;
            }
            List<LogTab> list = new List<LogTab>();
            string sqlstr = sql;
            var reader = db.ExecuteReader(sqlstr);
            if (reader != null)
            {
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        LogTab item = new LogTab();
                        if (reader["id"] != null)
                        {
                            // The value is parsed as int and then cast, so a stored id must fit in
                            // int.
                            item.id = (uint)int.Parse(reader["id"].ToString());
                        }
                        if (reader["logTime"] != null)
                        {
                            // Convert.ToDateTime parses the stored text with the current culture.
                            item.logTime = Convert.ToDateTime(reader["logTime"].ToString());
                        }
                        if (reader["user"] != null)
                        {
                            item.user = reader["user"].ToString();
                        }

                        if (reader["plug"] != null)
                        {
                            item.plug = reader["plug"].ToString();
                        }

                        if (reader["msgType"] != null)
                        {
                            item.msgType = reader["msgType"].ToString();
                        }

                        if (reader["usrAction"] != null)
                        {
                            item.usrAction = reader["usrAction"].ToString();
                        }

                        if (reader["logTxt"] != null)
                        {
                            object obj = reader["logTxt"];
                            // logTxt is kept only when the column holds a byte array; any other
                            // type leaves it null.
                            if (obj != null && obj is byte[])
                            {
                                item.logTxt = (byte[])obj;
                            }
                        }
                        list.Add(item);
                    }
                }
                reader.Close();
            }

            return list;
        }

    }

    /// <summary>
    /// BLogger类,适用于数据库保存日志
    /// </summary>
    public class BLogger : ILogger
    {
        /// <summary>
        /// Set by each query call; Page_FindLogByKey decodes logTxt only when it is 1.
        /// </summary>
        public int Flag = 0;
        string logName = Environment.CurrentDirectory + "\\Action_Log.db";
        /// <summary>
        /// Being static, this lock serializes queue access across all BLogger instances; the worker
        /// holds it during each save.
        /// </summary>
        static Object Lock = new Object();
        public BLogger()
            : base()
        {
        }

        /// <summary>
        /// 添加日志
        /// </summary>
        /// <param name="action">日志描述</param>
        /// <param name="senddata">日志数据</param>
        /// <param name="user">操作人</param>
        /// <param name="plug">插件名</param>
        /// <returns></returns>
        public override bool AddLog(string action, string senddata, LogType type = LogType.Normal,string user=null, string plug=null)
        {
            // The timestamp is taken at call time, so a saved record carries when the event was
            // logged, not when the worker wrote it. Returns true even if saving later fails.
            LogMsg log = default(LogMsg);
            log.User = user;
            log.Plug = plug;
            log.Action = action;
            log.Type = type;
            log.SendData = senddata;
            log.time = DateTime.Now;
            ThreadAddMsg(log);
            return true;
        }

        void ThreadAddMsg(LogMsg msg)
        {
            // Enqueuing from a task keeps callers from waiting on Lock, which the worker holds
            // through each save and its 50 ms pause.
            Task.Factory.StartNew(() =>
            {
                lock (Lock)
                {
                    logList.Add(msg);
                }
            });
        }

        /// <summary>
        /// Doubles single quotes so a value fits inside a '...' literal: O'Neil becomes O''Neil;
        /// null stays null.
        /// </summary>
        static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns SQL with a {0} placeholder for the select list, which callers fill with
        /// string.Format. flag counts the clauses added, so the first clause gets "where" and later
        /// ones get "and". Type "Error" with Keyword "x" gives select {0} from LogTab where
        /// (msgType = 'Error')  and (... like '%x%' ...).
        /// </summary>
        string GetSQLString(FindAttr findkey)
        {
            string sql = null;
            sql = "select {0} from LogTab ";
            int flag = 0;
            if (findkey.Type != "")
            {
                flag++;
                sql += string.Format("where (msgType = '{0}') ", EscapeSql(findkey.Type));
            }
            // When both ends are given the range is closed; otherwise only the one end present is
            // applied.
            if (findkey.StarTime != "" && findkey.StarTime != null && findkey.EndTime != "" && findkey.EndTime != null)
            {
                if (flag == 0)
                    sql += "where ";
                else if (flag > 0)
                    sql += " and ";
                flag++;
                sql += string.Format("(logTime >='{0}' AND logTime <= '{1}') ", EscapeSql(findkey.StarTime), EscapeSql(findkey.EndTime));
            }
            else if (findkey.StarTime != "" && findkey.StarTime != null)
            {
                if (flag == 0)
                    sql += "where ";
                else if (flag > 0)
                    sql += " and ";
                flag++;
                sql += string.Format("(logTime >='{0}') ", EscapeSql(findkey.StarTime));
            }
            else if (findkey.EndTime != "" && findkey.EndTime != null)
            {
                if (flag == 0)
                    sql += "where ";
                else if (flag > 0)
                    sql += " and ";
                flag++;
                sql += string.Format("(logTime <= '{0}') ", EscapeSql(findkey.EndTime));
            }

            // Keyword is matched as a substring in any of five columns. This is the last clause,
            // so flag is not incremented.
            if (findkey.Keyword != "" && findkey.Keyword != null)
            {
                if (flag == 0)
                    sql += "where ";
                else if (flag > 0)
                    sql += " and ";
                sql += string.Format("(logTime like '%{0}%' or user like '%{0}%' or plug like '%{0}%' or msgType like '%{0}%' or usrAction like '%{0}%') ", EscapeSql(findkey.Keyword));
            }
            return sql;
        }

        public override object FindLogByKey(FindAttr findkey, int flag)
        {
            this.Flag = flag;
            int Pages = 0;
            string sql = null;
            // Fills the select slot with a ceiling division: 25 matching rows with ShowRow 10 give
            // (25+10-1)/10 = 3 pages in integer arithmetic.
            sql = string.Format(GetSQLString(findkey), string.Format("(count(*)+{0}-1)/ {0} as co", findkey.ShowRow));

            try
            {
                SQLiteConnection conn = Connection();
                // If opening the connection or running the query throws, the catch below leaves
                // Pages at 0.
                conn.RunInTransaction(() =>
                   {
                       Pages = BLoggerGeneralIO.FindLogNum(sql);
                   });
                conn.Close();
            }
            catch { }
            return Pages;
        }

        public override object Page_FindLogByKey(FindAttr findkey, int flog = 0)
        {
            this.Flag = flog;
            List<LogTab> result = null;
            List<LogItem> item = null;
            string sql = null;
            sql = string.Format(GetSQLString(findkey), "*");
            // PageIndex 3 with ShowRow 10 gives offset 20, which is rows 21 to 30 counted from the
            // newest id. PageIndex must be integer text; this int.Parse sits outside the try, so a
            // bad value throws to the caller.
            sql += string.Format("order by id desc limit {0} offset ({1} - 1) * {0}", findkey.ShowRow, int.Parse(findkey.PageIndex));
            try
            {
                SQLiteConnection conn = Connection();
                conn.RunInTransaction(() =>
                {
                    result = BLoggerGeneralIO.ReadLogList(sql);
                    // No rows gives null, not an empty list, so callers must test for null.
                    if (result == null || result.Count == 0)
                    {
                        result = null;
                    }
                    else
                    {
                        item = new List<LogItem>();
                        foreach (var v in result)
                        {
                            LogItem log = new LogItem();
                            log.id = v.id;
                            log.logTime = v.logTime;
                            // Any Flag other than 1 leaves LogItem.logTxt null.
                            if (Flag == 1)
                                log.logTxt = DES_LOG.DES_Decry(v.logTxt);
                            log.msgType = v.msgType;
                            log.plug = v.plug;
                            log.user = v.user;
                            log.usrAction = v.usrAction;
                            item.Add(log);
                        }
                    }
                });
                conn.Close();
            }
            catch { }
            return item;
        }

        public override object FindLogByTime(DateTime stime, DateTime etime)
        {
            // The time and type queries both fall back to ILogger, which returns null.
            return base.FindLogByTime(stime, etime);
        }

        public override object FindLogByType(LogType type)
        {
            return base.FindLogByType(type);
        }

        protected override void SaveLog(LogMsg msg)
        {
            LogTab tab = new LogTab();
            tab.logTime = msg.time;
            tab.user = msg.User;
            tab.msgType = msg.Type.ToString();
            tab.plug = msg.Plug;
            tab.usrAction = msg.Action;
            // A message whose SendData is exactly "<srcinf>" or contains "<The vaild Input is:" is
            // dropped without a record.
            if (msg.SendData != null && (msg.SendData == "<srcinf>" || msg.SendData.Contains("<The vaild Input is:")))
                return;
            tab.logTxt = DES_LOG.DES_Encry(msg.SendData);
            try
            {
                SQLiteConnection conn = Connection();
                // New pelrimex come from max(id)+1, which relies on the queue lock so that only
                // one write runs at a time.
                tab.id = GetMaxId(conn) + 1;
                // SqliteIO.UpdateTable is given the file path rather than conn.
                bool st = SqliteIO.UpdateTable<LogTab>(tab, logName);
                conn.Close();
            }
            catch { }
        }

        /// <summary>
        /// Polls the shared queue and sleeps 200 ms when it is empty. Otherwise it takes the oldest
        /// message (index 0) under Lock, saves it on this thread, and pauses 50 ms before releasing
        /// Lock.
        /// </summary>
        public override void LogThread_Handle()
        {
            int count = 0;
            LogMsg log;
            while (true)
            {
                count = logList.Count;

                if (count == 0)
                {
                    Thread.Sleep(200);
                }
                else
                {
                    try
                    {
                        lock (Lock)
                        {
                            log = logList[0];
                            logList.RemoveAt(0);
                            SaveLog(log);
                            Thread.Sleep(50);
                        }

                    }
                    catch { Thread.Sleep(200); }
                }
            }
        }

        SQLiteConnection Connection()
        {
            SQLiteConnection conn = null;
            try
            {
                // Both branches open the file with the same arguments; CreateTable<LogTab> runs
                // only when the file already exists.
                if (!File.Exists(logName))
                {
                    conn = new SQLiteConnection(logName, false);
                }
                else
                {
                    conn = new SQLiteConnection(logName, false);
                    conn.CreateTable<LogTab>();
                }
            }
            catch { }
            if (conn != null)
                conn.BusyTimeout = new TimeSpan(20);
            // Returns null if opening throws; callers then fail inside their try and end in their
            // catch.
            return conn;
        }

        uint GetMaxId(SQLiteConnection db)
        {
            uint result = 0;
            // Selecting * beside max(id) makes SQLite return the columns of the row holding the
            // maximum, so LogTab.id carries max(id). If the list is null or empty, result stays 0
            // and the next id is 1.
            string sql = "select *,max(id) from LogTab";
            db.RunInTransaction(() =>
            {
                List<LogTab> list = SqliteIO.GetDbData<LogTab>(sql, logName);
                if (list != null && list.Count > 0)
                {
                    result = list[0].id;
                }
            });
            return result;
        }
    }
}
