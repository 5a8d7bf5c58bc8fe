using SQLite;
namespace DMS.Models
{
    /// <summary>
    /// 屏控映射信息
    /// </summary>
    public class ScreenControlMap
    {
        /// <summary>
        /// 唯一Id
        /// </summary>
        [PrimaryKey]
        public string uuid { get; set; }

        /// <summary>
        /// 所属大屏ID
        /// </summary>
        public int WallID { get; set; } 
        
        /// <summary>
        /// 大屏列表里的所有的屏集合的序号，存在数据库是需要减去1
        /// </summary>
        public int NumIndex { get; set; }

        /// <summary>
        /// 对应通道序号
        /// </summary>
        public int ChannelIndex { get; set; }
    }
}
