using SQLite;

namespace DMS.Models
{
    /// <summary>
    /// 背景图像输出窗口
    /// </summary>
    public class SpliceBGWindow
    {
        /// <summary>
        /// 唯一ID
        /// </summary>
        [PrimaryKey]
        public string uuid { get; set; }
        /// <summary>
        /// 父节点ID，对应拼接预案上次表的WallID字段
        /// </summary>
        public string parentUUID { get; set; }
        /// <summary>
        /// 所属大屏
        /// </summary>
        public int WallID { get; set; }
        /// <summary>
        /// 本身序列号
        /// </summary>
        public int Idex { get; set; }
        /// <summary>
        /// 通道索引号，对应拼接通道表中的ChannelIndex字段
        /// </summary>
        public int ChannelIndex { get; set; }
    }
}
