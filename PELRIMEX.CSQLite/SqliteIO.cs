using System.Collections.Generic;
using SQLite;

namespace PELRIMEX.CSQLite
{
    /// <summary>
    /// Row-level access to a SQLite file through sqlite-net; each call opens and closes its own
    /// connection, and DateTime values are kept as text.
    /// </summary>
    public class SqliteIO
    {
        /// <summary>
        /// Writes the row into the table of T (created if missing), replacing a row with the same
        /// primary key; false when the write fails.
        /// </summary>
        public static bool UpdateTable<T>(T item, string dbPath)
        {
            try
            {
                using (var db = new SQLiteConnection(dbPath, false))
                {
                    db.CreateTable<T>();
                    return db.InsertOrReplace(item, typeof(T)) > 0;
                }
            }
            catch (SQLiteException)
            {
                return false;
            }
        }

        /// <summary>
        /// The rows of the query mapped to T by column name; null when the query fails.
        /// </summary>
        public static List<T> GetDbData<T>(string sql, string dbPath) where T : new()
        {
            try
            {
                using (var db = new SQLiteConnection(dbPath, false))
                    return db.Query<T>(sql);
            }
            catch (SQLiteException)
            {
                return null;
            }
        }

        /// <summary>
        /// Runs one statement; false when it fails.
        /// </summary>
        public static bool SqlExecute(string sql, string dbPath)
        {
            try
            {
                using (var db = new SQLiteConnection(dbPath, false))
                    db.Execute(sql);
                return true;
            }
            catch (SQLiteException)
            {
                return false;
            }
        }
    }
}
