using SQLite;

namespace DMS.Data
{
    /// <summary>
    /// 用户权限表 (Localdb): one row for each user and plugin, holding the serials of the plugin's
    /// actions that the user may use.
    /// </summary>
    public class User_Actions_Tab
    {
        [Indexed(Name = "UserPlugin", Order = 1, Unique = true)]
        public string Uuid { get; set; }
        public int Role { get; set; }
        /// <summary>
        /// The plugin's code (EXPORT.Plugin).
        /// </summary>
        [Indexed(Name = "UserPlugin", Order = 2, Unique = true)]
        public int PluginName { get; set; }
        public byte[] Actions { get; set; }
    }
}
