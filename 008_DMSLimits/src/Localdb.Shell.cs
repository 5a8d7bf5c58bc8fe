using System;
using SQLite;
using DMS.Data;

namespace DMS.Limits
{
    /// <summary>
    /// The shell's part of the user store: local login, its history and the remote server setting.
    /// </summary>
    public partial class Localdb
    {
        /// <summary>
        /// The user with that name and password (MD5 string), or null.
        /// </summary>
        public static User_Info User_Login(string user, string pwd)
        {
            using (var db = Open())
                return db.Table<User_Info>().FirstOrDefault(u => u.User == user && u.Password == pwd);
        }

        /// <summary>
        /// The first user of a fresh install: the administrator "Admin" (role 0, password
        /// "admin", typed into the login, which prefills only the user name) is made when missing,
        /// and gets the plugins and actions of the factory's latest export at each start.
        /// </summary>
        public static void AddDefaultAdmin()
        {
            if (GetUser("Admin") == null)
            {
                ExportFunc.AddUser("Admin", "admin", 0);
            }
            User_Info admin = GetUser("Admin");
            ExportFunc.EditUserActions(admin.uuid, admin.Role, ExportFunc.Load_Default_Plugins_Actions_Codes());
        }

        /// <summary>
        /// Records the user's login, replacing the user's earlier record.
        /// </summary>
        public static bool AddHistoryUser(string user, string pwd)
        {
            using (var db = Open())
            {
                db.CreateTable<History_User>();
                return db.InsertOrReplace(new History_User { User = user, Password = pwd, LoginTime = DateTime.Now }) > 0;
            }
        }

        /// <summary>
        /// The server setting of that id, or null.
        /// </summary>
        public static NetworkConf GetNetworkConf(int id)
        {
            using (var db = Open())
            {
                db.CreateTable<NetworkConf>();
                return db.Find<NetworkConf>(id);
            }
        }

        /// <summary>
        /// Saves the server as setting 1, the one the remote login reads.
        /// </summary>
        public static bool UpdateNetworkConf(string ip, int port)
        {
            using (var db = Open())
            {
                db.CreateTable<NetworkConf>();
                return db.InsertOrReplace(new NetworkConf { Id = 1, Ip = ip, Port = port }) > 0;
            }
        }
    }
}
