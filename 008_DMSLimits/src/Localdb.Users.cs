using System.Collections.Generic;
using DMS.Data;

namespace DMS.Limits
{
    /// <summary>
    /// The members of Localdb that the user manager (UserManagerMgr) calls.
    /// </summary>
    public partial class Localdb
    {
        public static List<User_Info> GetUser_All()
        {
            using (var db = Open())
                return db.Table<User_Info>().ToList();
        }

        /// <summary>
        /// Removes the user with that uuid and the plugins and actions it may use.
        /// </summary>
        public static bool Delete_User(string uuid)
        {
            Delete_User_Actions(uuid);
            using (var db = Open())
                return db.Delete<User_Info>(uuid) > 0;
        }
    }
}
