using SQLite;

namespace DMS.Data
{
    /// <summary>
    /// 用户信息表 (Localdb)
    /// </summary>
    public class User_Info
    {
        [PrimaryKey]
        public string uuid { get; set; }
        public string User { get; set; }
        /// <summary>
        /// MD5 string of the password (Funcs.ToMD5Str).
        /// </summary>
        public string Password { get; set; }
        public int Role { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Node { get; set; }
    }
}
