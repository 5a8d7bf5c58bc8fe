using System.Data;
using System.Data.SQLite;

namespace PELRIMEX.CSQLite
{
    /// <summary>
    /// Raw SQL on one SQLite file through System.Data.SQLite.
    /// </summary>
    public class SQLiteDBHelper
    {
        private string connectionString;

        public SQLiteDBHelper(string dbPath)
        {
            connectionString = new SQLiteConnectionStringBuilder { DataSource = dbPath }.ToString();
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
    }
}
