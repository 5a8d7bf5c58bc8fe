using SQLite;

namespace DMS.Models
{
    /// <summary>
    /// 用于拼接模式下保存背景图像宽高信息
    /// </summary>
    public class BGPic
    {
        /// <summary>
        /// 唯一Id
        /// </summary>
        [PrimaryKey]
        public string uuid { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 背景图像宽
        /// </summary>
        public int hSize { get; set; }
        /// <summary>
        /// 背景图像高
        /// </summary>
        public int vSize { get; set; }
        /// <summary>
        /// 背景图像的路径
        /// </summary>
        public string NewPath { get; set; }
    }
}
