/*
 * Stores one scrolling-caption setting as an SQLite row keyed by its title, with its text, font,
 * colours, scroll mode, speed, direction and start/size rectangle.
 */
using SQLite;
namespace DMS.Models
{
    /// <summary>
    /// 系统配置里的存储滚动字幕的值
    /// </summary>
    public class RollText
    {
        /// <summary>
        /// Because MyTitle is the primary key, every caption needs a distinct title to get its own
        /// row.
        /// </summary>
        [PrimaryKey]
        public string MyTitle { get; set; }

        public string MyText { get; set; }

        public int FontSize { get; set; }

        public string FontFamily { get; set; }

        public int FrontColor { get; set; }

        public int RollMode { get; set; }

        public int RollSpeed { get; set; }

        public int RollDirection { get; set; }

        public int Hstart { get; set; }

        public int Vstart { get; set; }

        public int Hsize { get; set; }

        public int Vsize { get; set; }

        public int BackColor { get; set; }

        public bool CutPieceStyle { get; set; }

        public int ParagraphStyle { get; set; }

        //滚动字幕是否是静止滚动
        public bool isStaticRoll { get; set; }
    }
}
