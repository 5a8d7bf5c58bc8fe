using DMS.Module;

namespace DMS.Splice
{
    /// <summary>
    /// A wall of the splice pane: its layout (SpliceAttr), bezels and the window rules the pane
    /// sets on it.
    /// </summary>
    public class BaseScreenWallViewModelProperty : Colleague
    {
        private BaseScreenWallPaneViewModel parentVM;
        /// <summary>
        /// The pane that holds this wall.
        /// </summary>
        public BaseScreenWallPaneViewModel ParentVM
        {
            get { return parentVM; }
            set { parentVM = value; NotifyOfPropertyChange(() => ParentVM); }
        }

        private ScreenAttr spliceAttr = new ScreenAttr();
        public ScreenAttr SpliceAttr
        {
            get { return spliceAttr; }
            set { spliceAttr = value; NotifyOfPropertyChange(() => SpliceAttr); }
        }

        /// <summary>
        /// Bezel widths of the wall's screens, in pixels.
        /// </summary>
        public int SideLeft { get { return SpliceAttr.Side.Left; } }
        public int SideTop { get { return SpliceAttr.Side.Top; } }
        public int SideRight { get { return SpliceAttr.Side.Right; } }
        public int SideBottom { get { return SpliceAttr.Side.Bottom; } }

        private bool isEdgeEnable;
        /// <summary>
        /// Whether the bezels are drawn and windows are measured around them.
        /// </summary>
        public bool IsEdgeEnable
        {
            get { return isEdgeEnable; }
            set { isEdgeEnable = value; NotifyOfPropertyChange(() => IsEdgeEnable); }
        }

        private bool isFullLogicLineMode;
        public bool IsFullLogicLineMode
        {
            get { return isFullLogicLineMode; }
            set { isFullLogicLineMode = value; NotifyOfPropertyChange(() => IsFullLogicLineMode); }
        }

        private bool isWndOverspread = true;
        public bool IsWndOverspread
        {
            get { return isWndOverspread; }
            set { isWndOverspread = value; NotifyOfPropertyChange(() => IsWndOverspread); }
        }

        private bool isLEDHeightLimit = true;
        public bool IsLEDHeightLimit
        {
            get { return isLEDHeightLimit; }
            set { isLEDHeightLimit = value; NotifyOfPropertyChange(() => IsLEDHeightLimit); }
        }

        private bool wndIsTop;
        public bool WndIsTop
        {
            get { return wndIsTop; }
            set { wndIsTop = value; NotifyOfPropertyChange(() => WndIsTop); }
        }
    }
}
