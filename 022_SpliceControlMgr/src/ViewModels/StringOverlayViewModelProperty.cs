/*
 * Carries state for a text overlay as public fields with no logic of its own: a size model,
 * resolution, font list, mouse-drag flags and the overlay's starting box.
 */
using DMS.Module;
using System.Collections.Generic;
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    public class StringOverlayViewModelProperty: Colleague
    {
        public DVMModel SingalSize { get; set; }
        public StringOverlayViewModelProperty()
        {
        }
        public double ResolutionWidth;
        public double ResolutionHeight;
        public const int MaxHLength = 512; // 横向最大宽度
        public const int MaxVLength = 64;  // 竖向最大高度

        public int osdOldLeft = 5; // OSD边框初始X      
        public int osdOldeTop = 5; // OSD边框初始Y

        public List<string> lsFont_en;

        public Point downPt;
        public bool is_LeftButtonDown;
        public bool isMove;
        public bool isContorlSelected;
        public int osdOldWidth;    // OSD的初始宽度
        public int osdOldHeight;   // OSD的初始高度
        /// <summary>
        /// Static, so one text value is shared by every instance.
        /// </summary>
        public static string sOSDText = string.Empty;
    }
}
