using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SQLite;
using DMS.Data;

namespace DMS.Limits
{
    /// <summary>
    /// 本地用户库: the users (User_Info) and the plugins and actions each user may use
    /// (User_Actions_Tab), in the SQLite file Localdb.db in the working directory.
    /// </summary>
    public partial class Localdb
    {
        private static string dbPath = Path.Combine(Environment.CurrentDirectory, "Localdb.db");

        private static SQLiteConnection Open()
        {
            SQLiteConnection db = new SQLiteConnection(dbPath);
            db.CreateTable<User_Info>();
            db.CreateTable<User_Actions_Tab>();
            return db;
        }

        /// <summary>
        /// The user of that name, or null.
        /// </summary>
        public static User_Info GetUser(string name)
        {
            using (var db = Open())
                return db.Table<User_Info>().FirstOrDefault(u => u.User == name);
        }

        /// <summary>
        /// plugin -> serials of its permitted actions, for the user with that uuid.
        /// </summary>
        public static Dictionary<int, byte[]> GetUserPlugins(string uuid)
        {
            using (var db = Open())
                return db.Table<User_Actions_Tab>().Where(a => a.Uuid == uuid).ToDictionary(a => a.PluginName, a => a.Actions);
        }

        public static Dictionary<int, byte[]> GetUserActions(string uuid)
        {
            return GetUserPlugins(uuid);
        }

        /// <summary>
        /// As GetUserPlugins, for the user of that name; null when there is no such user.
        /// </summary>
        public static Dictionary<int, byte[]> GetUserPluginsByName(string name)
        {
            var user = GetUser(name);
            return user == null ? null : GetUserPlugins(user.uuid);
        }

        /// <summary>
        /// The one entry of GetUserPluginsByName for that plugin, if the user has it.
        /// </summary>
        public static Dictionary<int, byte[]> GetUser_Plugin_Actions(string name, int plugin)
        {
            var keys = GetUserPluginsByName(name);
            return keys?.Where(k => k.Key == plugin).ToDictionary(k => k.Key, k => k.Value);
        }

        /// <summary>
        /// Adds the user, or replaces the one with the same uuid.
        /// </summary>
        public static bool UpdateTable_User_Info(User_Info info)
        {
            using (var db = Open())
                return db.InsertOrReplace(info) > 0;
        }

        /// <summary>
        /// Adds the row, or replaces that user's row for the same plugin.
        /// </summary>
        public static bool UpdateTable_User_Actions_Tab(User_Actions_Tab uat)
        {
            using (var db = Open())
                return db.InsertOrReplace(uat) > 0;
        }

        public static bool WriteUserActionsCode(string uuid, int role, int plugin, byte[] actions)
        {
            return UpdateTable_User_Actions_Tab(new User_Actions_Tab { Uuid = uuid, Role = role, PluginName = plugin, Actions = actions });
        }

        public static bool Delete_User_Actions(string uuid)
        {
            using (var db = Open())
                return db.Table<User_Actions_Tab>().Delete(a => a.Uuid == uuid) > 0;
        }
    }
}
