using System;
using SQLite;

namespace DMS.Data
{
    /// <summary>
    /// 登录历史 (Localdb): each user who logged in locally, with the last login.
    /// </summary>
    public class History_User
    {
        [PrimaryKey]
        public string User { get; set; }
        /// <summary>
        /// MD5 string of the password used.
        /// </summary>
        public string Password { get; set; }
        public DateTime LoginTime { get; set; }
    }
}
