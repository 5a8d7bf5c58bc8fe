using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PELRIMEX.CSQLite;
using PELRIMEX.NLogger;
using Xunit;

namespace DMS.Tests
{
    public class LoggerTests
    {
        static LogTab Row(uint id, LogType type, string action, string data)
        {
            return new LogTab { id = id, logTime = DateTime.Now, user = "tester", msgType = type.ToString(), plug = "WorkStation",
                usrAction = action, logTxt = data == null ? null : Encoding.Default.GetBytes(data) };
        }

        // Logger.AddLog's queue ends in BLogger.SaveLog, whose DES_LOG.DES_Encry names WPF's
        // MessageBox and so cannot run here; the rows are written as SaveLog writes them.
        [Fact]
        public void Saved_entries_are_read_back_filtered_and_counted_by_the_loggers_own_query()
        {
            string action = "Plugin run:" + Guid.NewGuid().ToString("N"), logName = Environment.CurrentDirectory + "\\Action_Log.db";
            Assert.True(SqliteIO.UpdateTable(Row(1, LogType.Error, action, "<1,2>"), logName));
            Assert.True(SqliteIO.UpdateTable(Row(2, LogType.Info, action + " closed", null), logName));

            var find = new FindAttr { Type = "", Keyword = action, ShowRow = 20, PageIndex = "1" };
            var items = (List<LogItem>)Logger.Instance.Page_FindLogByKey(find, 1);

            Assert.Equal(new[] { (2u, "Info", action + " closed", (string)null), (1u, "Error", action, "<1,2>") },
                items.Select(i => (i.id, i.msgType, i.usrAction, i.logTxt)));
            Assert.All(items, i => Assert.Equal(("tester", "WorkStation"), (i.user, i.plug)));
            Assert.Equal(1, Logger.Instance.FindLogByKey(find, 1));
            find.Type = "Info";
            Assert.Equal(2u, Assert.Single((List<LogItem>)Logger.Instance.Page_FindLogByKey(find, 1)).id);
        }
    }
}
