/*
 * Stores one splice panel keyed by uuid, with its type, name, overlay mode and colour string. Its
 * screen-wall and overlay-window lists are plain fields that start empty and are not mapped to
 * columns.
 */
using SQLite;
using System.Collections.Generic;
namespace DMS.Models
{
    /// <summary>
    /// 拼接面板
    /// </summary>
    public class SplicePane
    {
        /// <summary>
        /// 唯一ID
        /// </summary>
        [PrimaryKey]
        public string uuid { get; set; }

        public string type { get; set; }

        public string name { get; set; }

        public int OverlayWndMdoe { get; set; }

        public string ColorString { get; set; }

        public List<ScreenWall> screenWalls = new List<ScreenWall>();

        public List<OverlayWindow> overlayWindows = new List<OverlayWindow>();
    }
}
