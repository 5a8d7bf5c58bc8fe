using System.Collections.Generic;
using DMS.Models;

namespace DMS.Splice
{
    /// <summary>
    /// The layout of one wall as the controller reports it. SpliceMode 0 is a grid of
    /// ScreenRow x ScreenColumn screens of DpiWidth x DpiHeight pixels; 252 and 253 place each
    /// screen by its own rectangle in ListResScreen inside AllPhyWidth x AllPhyHeight. Each screen
    /// is divided into LogicRow x LogicColumn parts; Side is the bezel around each screen.
    /// </summary>
    public class ScreenAttr
    {
        public int SpliceMode { get; set; }
        public int ScreenRow { get; set; }
        public int ScreenColumn { get; set; }
        public int DpiWidth { get; set; } = 1920;
        public int DpiHeight { get; set; } = 1080;
        public int LogicRow { get; set; } = 1;
        public int LogicColumn { get; set; } = 1;
        public int AllPhyWidth { get; set; }
        public int AllPhyHeight { get; set; }
        public List<ScreenPosition> ListResScreen { get; set; } = new List<ScreenPosition>();
        public ScreenSide Side { get; set; } = new ScreenSide();
        /// <summary>
        /// The wall this layout belongs to (its UUID, name, number from 1 and whether it is
        /// enabled), its size as stored, and the corrections of its four edges.
        /// </summary>
        public string UUID { get; set; }
        public string Name { get; set; }
        public int Index { get; set; }
        public bool IsEnabled { get; set; }
        public int ScreenWidth { get; set; }
        public int ScreenHeight { get; set; }
        public bool IsHorizontalSplice { get; set; }
        public ScreenSide Revise { get; set; } = new ScreenSide();
        /// <summary>
        /// The output timing of the wall's screens.
        /// </summary>
        public AttrResolution ResAttr { get; set; } = new AttrResolution();
        /// <summary>
        /// The column widths and row heights of a placed layout (SpliceMode 252), as &lt;wallmod&gt;
        /// sends them.
        /// </summary>
        public List<int> ListColValue { get; set; } = new List<int>();
        public List<int> ListRowValue { get; set; } = new List<int>();
    }

    /// <summary>
    /// Widths of the four edges of a screen, in pixels.
    /// </summary>
    public class ScreenSide
    {
        public int Left { get; set; }
        public int Top { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }
    }
}
