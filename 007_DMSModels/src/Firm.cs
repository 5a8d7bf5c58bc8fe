using SQLite;

namespace DMS.Models
{
    /// <summary>
    /// 摄像机厂商
    /// </summary>
    public class Firm
    {
        /// <summary>
        /// 唯一ID
        /// </summary>
        [PrimaryKey]
        public string uuid { get; set; }
        /// <summary>
        /// 父节点ID
        /// </summary>
        public string puuid { get; set; }
        /// <summary>
        /// 摄像机厂商名
        /// </summary>
        public string firm { get; set; }
    }
}
