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

        private string uuid;
        public string UUID
        {
            get { return uuid; }
            set { uuid = value; NotifyOfPropertyChange(() => UUID); }
        }

        private int index;
        /// <summary>
        /// The wall's number, from 1.
        /// </summary>
        public int Index
        {
            get { return index; }
            set { index = value; NotifyOfPropertyChange(() => Index); }
        }

        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; NotifyOfPropertyChange(() => Name); }
        }

        private string title;
        public string Title
        {
            get { return title; }
            set { title = value; NotifyOfPropertyChange(() => Title); }
        }

        private bool isEnabled;
        public bool IsEnabled
        {
            get { return isEnabled; }
            set { isEnabled = value; NotifyOfPropertyChange(() => IsEnabled); }
        }

        private double width;
        /// <summary>
        /// The room the view gives the wall, in pixels of the screen the program runs on.
        /// </summary>
        public double Width
        {
            get { return width; }
            set { width = value; NotifyOfPropertyChange(() => Width); }
        }

        private double height;
        public double Height
        {
            get { return height; }
            set { height = value; NotifyOfPropertyChange(() => Height); }
        }

        /// <summary>
        /// The scale that fits the wall last measured by SettingScreenWallScaleFator into its
        /// room (100 %).
        /// </summary>
        public static double ScaleNormal = 1;

        protected double scale_factor = 1;
        /// <summary>
        /// The wall's scale: view pixels per pixel of the wall.
        /// </summary>
        public virtual double ScaleFactor
        {
            get { return scale_factor; }
            set { scale_factor = value; NotifyOfPropertyChange(() => ScaleFactor); }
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
