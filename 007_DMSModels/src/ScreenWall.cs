/*
 * Stores one large screen as an SQLite row: its name, index, enable flag, screen size, edge and
 * revision offsets, DPI, and links to its splice wall and resolutions.
 */
using SQLite;
using System.Collections.Generic;
namespace DMS.Models
{
    /// <summary>
    /// 大屏
    /// </summary>
    public class ScreenWall
    {
        /// <summary>
        /// 唯一ID
        /// </summary>
        [PrimaryKey]
        public string uuid { get; set; }

        /// <summary>
        /// 父节点ID
        /// </summary>
        public string parentUUID { get; set; }

        public string name { get; set; }

        public int idex { get; set; }

        public bool isEnabled { get; set; }

        public int screenWidth { get; set; }

        public int screenHeight { get; set; }

        public int screenUp { get; set; }

        public int screenDown { get; set; }

        public int screenLeft { get; set; }

        public int screenRight { get; set; }

        public int reviseLeft { get; set; }

        public int reviseTop { get; set; }

        public int reviseRight { get; set; }

        public int reviseBottom { get; set; }

        public bool isEdgeShift { get; set; }

        public bool isHorizontalSplice { get; set; }

        public int DpiHeight { get; set; }

        public int DpiWidth { get; set; }

        /// <summary>
        /// Because of [Ignore], spliceWall has no column, so a row read back from the table carries
        /// no value here.
        /// </summary>
        [Ignore]
        public SpliceWall spliceWall { get; set; }

        /// <summary>
        /// This is a field, not a property, so sqlite-net does not map it to a column; it starts as
        /// an empty list on every new instance.
        /// </summary>
        public List<Resolution> resolution = new List<Resolution>();
    }
}
