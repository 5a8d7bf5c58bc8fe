using SQLite;
namespace DMS.Models
{
    /// <summary>
    /// 电视墙分辨率信息
    /// </summary>
    public class Resolution
    {
        /// <summary>
        /// 唯一Id
        /// </summary>
        [PrimaryKey]
        public string uuid { get; set; }
        /// <summary>
        /// 电视墙Id
        /// </summary>
        public string wallID { get; set; }
        /// <summary>
        /// 编号
        /// </summary>
        public int idex { get; set; }

        /// <summary>
        /// x and y are plain stored integers, kept in their own columns next to the timing values
        /// below.
        /// </summary>
        public int x { get; set; }
        public int y { get; set; }
        /// <summary>
        /// 扫描时有效区结束点时钟宽度(水平有效)
        /// </summary>
        public int width { get; set; }
        /// <summary>
        /// 扫描时有效区结束点时钟宽度(垂直有效)
        /// </summary>
        public int height { get; set; }
        /// <summary>
        /// 场频率
        /// </summary>
        public int fps { get; set; }
        /// <summary>
        /// 扫描时水平到位时钟宽度
        /// </summary>
        public int hFront { get; set; }
        /// <summary>
        /// 扫描时垂直到位时钟宽度
        /// </summary>
        public int vFront { get; set; }
        /// <summary>
        /// 扫描时钟总数(水平总数)
        /// </summary>
        public int hTotal { get; set; }
        /// <summary>
        /// 扫描时钟总数(垂直总数)
        /// </summary>
        public int vTotal { get; set; }
        /// <summary>
        /// 水平同步时钟脉宽
        /// </summary>
        public int hsWidth { get; set; }
        /// <summary>
        /// 垂直同步时钟脉宽
        /// </summary>
        public int vsWidth { get; set; }
        /// <summary>
        /// 水平极性
        /// </summary>
        public int hsync_pol { get; set; }
        /// <summary>
        /// 垂直极性
        /// </summary>
        public int vsync_pol { get; set; }
    }
}
