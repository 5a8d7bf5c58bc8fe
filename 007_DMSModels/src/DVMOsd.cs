using SQLite;
namespace DMS.Models
{
    /// <summary>
    /// DVM OSD信息
    /// </summary>
    public class DVMOsd
    {
        /// <summary>
        /// 唯一ID
        /// </summary>
        [PrimaryKey]
        public string uuid { get; set; }
        /// <summary>
        /// 通道ID
        /// </summary>
        public int Src_Ch { get; set; }
        /// <summary>
        /// 子通道ID
        /// </summary>
        public int Sub_Ch { get; set; }
        /// <summary>
        /// 水平起始坐标
        /// </summary>
        public int hStart { get; set; }
        /// <summary>
        /// 垂直起始坐标
        /// </summary>
        public int vStart { get; set; }
        /// <summary>
        /// 水平宽度
        /// </summary>
        public int hLength { get; set; }
        /// <summary>
        /// 垂直高度
        /// </summary>
        public int vLength { get; set; }
        /// <summary>
        /// 跑马灯方式
        /// </summary>
        public int Mode { get; set; }
        /// <summary>
        /// 前景色
        /// </summary>
        public int FrontColor { get; set; }
        /// <summary>
        /// 背景色
        /// </summary>
        public int BackColor { get; set; }
        /// <summary>
        /// 字体大小
        /// </summary>
        public int FontSize { get; set; }
        /// <summary>
        /// 字体
        /// </summary>
        public string FontFamily { get; set; }
        /// <summary>
        /// 跑马灯文本
        /// </summary>
        public string OsdText { get; set; }
    }
}
