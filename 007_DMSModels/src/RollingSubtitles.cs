using SQLite;

namespace DMS.Models
{
    /// <summary>
    /// 滚动字幕
    /// </summary>
    public class RollingSubtitles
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
        /// 显示模式
        /// </summary>
        public int Mode { get; set; }
        /// <summary>
        /// 字体颜色
        /// </summary>
        public int FrontColor { get; set; }
        /// <summary>
        /// 背景颜色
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
        /// 滚动文本
        /// </summary>
        public string RollText { get; set; }
        /// <summary>
        /// 字幕标题
        /// </summary>
        public string RollTitle { get; set; }
        /// <summary>
        /// 滚动速度
        /// </summary>
        public int RollSpeed { get; set; }
        /// <summary>
        /// 方向
        /// </summary>
        public int RollDirection { get; set; }
        /// <summary>
        /// 分段方式
        /// </summary>
        public bool RollCutStyle { get; set; }
        /// <summary>
        /// 段落方式
        /// </summary>
        public int RollParagStyle { get; set; }

        //滚动字幕是否静止滚动
        public bool isStaticRoll { get; set; }
    }
}
