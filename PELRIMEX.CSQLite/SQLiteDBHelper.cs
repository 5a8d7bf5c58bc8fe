using System.Data;
using System.Data.SQLite;
using System.IO;
using DMS.Data;

namespace PELRIMEX.CSQLite
{
    /// <summary>
    /// Raw SQL on one SQLite file through System.Data.SQLite.
    /// </summary>
    public class SQLiteDBHelper
    {
        private string connectionString;

        /// <summary>
        /// The SpliceControlMgr database under AppPath.AppDataPath.
        /// </summary>
        public SQLiteDBHelper()
            : this(Path.Combine(AppPath.AppDataPath, "SpliceControlMgr.db"))
        {
        }

        public SQLiteDBHelper(string dbPath)
        {
            connectionString = new SQLiteConnectionStringBuilder { DataSource = dbPath }.ToString();
        }

        public string GetConnectionString()
        {
            return connectionString;
        }

        /// <summary>
        /// Runs the query and hands back its reader; closing the reader closes the connection.
        /// </summary>
        public SQLiteDataReader ExecuteReader(string sql, SQLiteParameter[] parameters = null)
        {
            SQLiteConnection conn = new SQLiteConnection(connectionString);
            conn.Open();
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            if (parameters != null) cmd.Parameters.AddRange(parameters);
            return cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }

        /// <summary>
        /// Runs one statement; the number of rows it changed.
        /// </summary>
        public int ExecuteNonQuery(string sql, SQLiteParameter[] parameters = null)
        {
            return ExecuteNonQuery(connectionString, false, CommandType.Text, new string[] { sql }, parameters);
        }

        /// <summary>
        /// Runs the statements in order on one connection, inside one transaction when
        /// useTransaction is set, so a failing statement keeps none of them; the number of rows
        /// changed.
        /// </summary>
        public int ExecuteNonQuery(string connString, bool useTransaction, CommandType commandType, string[] sqls, SQLiteParameter[] parameters)
        {
            int count = 0;
            using (SQLiteConnection conn = new SQLiteConnection(connString))
            {
                conn.Open();
                SQLiteTransaction tran = useTransaction ? conn.BeginTransaction() : null;
                foreach (string sql in sqls)
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(sql, conn, tran))
                    {
                        cmd.CommandType = commandType;
                        if (parameters != null) cmd.Parameters.AddRange(parameters);
                        count += cmd.ExecuteNonQuery();
                    }
                }
                if (tran != null) tran.Commit();
            }
            return count;
        }
    }
}
