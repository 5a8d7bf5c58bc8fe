using SQLite;

namespace DMS.Models
{
    /// <summary>
    /// 大屏-通道映射：一块屏在电视墙上的位置
    /// </summary>
    public class ScreenPosition
    {
        /// <summary>
        /// 唯一ID
        /// </summary>
        [PrimaryKey]
        public string uuid { get; set; }

        /// <summary>
        /// 所属电视墙ID
        /// </summary>
        public string wallUUID { get; set; }

        /// <summary>
        /// 屏序号（从1开始）
        /// </summary>
        public int idex { get; set; }

        public int columIndex { get; set; }

        public int rowIndex { get; set; }

        /// <summary>
        /// 电视墙编号（从1开始）
        /// </summary>
        public int wallID { get; set; }

        /// <summary>
        /// 输出通道（从1开始）
        /// </summary>
        public int ouputIndex { get; set; }

        public int left { get; set; }

        public int top { get; set; }

        public int width { get; set; }

        public int height { get; set; }
    }
}
