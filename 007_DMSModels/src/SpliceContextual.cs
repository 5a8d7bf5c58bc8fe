/*
 * Stores one scene keyed by uuid, with its index, name, notes, tooltip and screenshot flag. Its
 * window lists are fields, so they are not table columns and start empty.
 */
using SQLite;
using System.Collections.Generic;
namespace DMS.Models
{
    /// <summary>
    /// 场景
    /// </summary>
    public class SpliceContextual
    {
        [PrimaryKey]
        public string uuid { get; set; }

        public string parentUUID { get; set; }

        public int parentwallindex {get;set;}

        public bool isHasScreenShot { get; set; }

        public bool isExist { get; set; }

        public int idex { get; set; }

        public string name { get; set; }

        public string remark { get; set; }

        public string Totip { get; set; }

        /// <summary>
        /// Scene windows and scene overlay windows are kept in separate lists.
        /// </summary>
        public List<SceneWindow> spliceWindows = new List<SceneWindow>();

        public List<SceneOverlayWindow> overlayWindows = new List<SceneOverlayWindow>();
    }
}
