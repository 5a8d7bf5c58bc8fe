/*
 * Holds the bindable state of one screen wall pane: its identity and index, wall type and
 * connection flag, layout options, background signal, picture and colour, and the collections of
 * display areas, overlay signals, IPC signals and signal windows. Every property stores its
 * backing field and then calls NotifyOfPropertyChange with its own name. There is no validation
 * and no equality check, so each assignment notifies, even when the value is unchanged. The
 * collections start as empty ObservableCollections: adding or removing items raises their own
 * CollectionChanged, while replacing a whole collection raises the property notification. Some
 * members are virtual so that derived panes can change how they are read or written.
 */
using System.Collections.ObjectModel;
using DMS.Module;
using DMS.Models;

namespace DMS.Splice
{
    /// <summary>
    /// 显示墙属性基类
    /// </summary>
    public class BaseScreenWallPaneViewModelProperty : Colleague
    {

        /// <summary>
        /// Backing field for the virtual UUID property. It starts as null, so a pane has no
        /// identifier until one is assigned.
        /// </summary>
        private string uuid;

        /// <summary>
        /// 标识号
        /// </summary>
        public virtual string UUID
        {
            get { return uuid; }
            set { uuid = value; NotifyOfPropertyChange(() => UUID); }
        }

        /// <summary>
        /// 窗口序号
        /// </summary>
        private int index = 0; 
        
        /// <summary>
        /// Virtual, starts at 0 and is not range-checked, so negative or duplicate indexes are
        /// stored as given.
        /// </summary>
        public virtual int Index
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
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; NotifyOfPropertyChange(() => Title); }
        }

        /// <summary>
        /// This is the default wall type for a new pane. The setter accepts any string, including
        /// null, and does not check it against known types.
        /// </summary>
        private string type = "Mellevia01";
        /// <summary>
        /// 显示墙类型
        /// </summary>
        public string Type
        {
            get { return type; }
            set { type = value; NotifyOfPropertyChange(() => Type); }
        }
        /// <summary>
        /// Starts false. It is only a flag here; setting it opens or closes nothing.
        /// </summary>
        private bool isConnection = false;
        /// <summary>
        /// 显示墙是否连接
        /// </summary>
        public bool IsConnection
        {
            get { return isConnection; }
            set { isConnection = value; NotifyOfPropertyChange(() => IsConnection); }
        }
        /// <summary>
        /// Defaults to true, so windows may extend past the screen unless a pane turns this off.
        /// </summary>
        private bool isWndOverspread = true;
        /// <summary>
        /// 显示屏显示窗口是否可以超出屏幕外
        /// </summary>
        public virtual bool IsWndOverspread
        {
            get { return isWndOverspread; }
            set { isWndOverspread = value; NotifyOfPropertyChange(() => IsWndOverspread); }
        }

        private bool isFullLogicLineMode;
        /// <summary>
        /// 是否是全逻辑校正
        /// </summary>
        public virtual bool IsFullLogicLineMode
        {
            get { return isFullLogicLineMode; }
            set { isFullLogicLineMode = value; NotifyOfPropertyChange(() => IsFullLogicLineMode); }
        }

        /// <summary>
        /// Defaults to true, so the LED height limit applies until it is cleared.
        /// </summary>
        private bool isLEDHeightLimit = true;
        /// <summary>
        /// LED屏最大高度限制
        /// </summary>
        public virtual bool IsLEDHeightLimit
        {
            get { return isLEDHeightLimit; }
            set { isLEDHeightLimit = value; NotifyOfPropertyChange(() => IsLEDHeightLimit); }
        }
        /// <summary>
        /// 显示窗口是否最顶
        /// </summary>
        private bool wndIsTop = false;
        /// <summary>
        /// Starts false. It is virtual, like Index and IsWndOverspread, so a subclass can override
        /// it.
        /// </summary>
        public virtual bool WndIsTop
        {
            get { return wndIsTop; }
            set { wndIsTop = value; NotifyOfPropertyChange(() => WndIsTop); }
        }
        
        /// <summary>
        /// 当前选中的信号源
        /// </summary>
        private BaseSignalViewModel selectedSignal;
        /// <summary>
        /// This field may be null when nothing is selected. Assigning the same signal again still
        /// raises the notification.
        /// </summary>
        public BaseSignalViewModel SelectedSignal
        {
            get { return selectedSignal; }
            set { selectedSignal = value; NotifyOfPropertyChange(() => SelectedSignal); }
        }
        /// <summary>
        /// 显示区域参数列表
        /// </summary>
        private ObservableCollection<ScreenAttr> screenAttrVMList = new ObservableCollection<ScreenAttr>();
        /// <summary>
        /// Never null at construction, so readers can enumerate it without a check. A setter call
        /// with null would replace it with null.
        /// </summary>
        public ObservableCollection<ScreenAttr> ScreenAttrVMList
        {
            get { return screenAttrVMList; }
            set { screenAttrVMList = value; NotifyOfPropertyChange(() => ScreenAttrVMList); }
        }

        /// <summary>
        /// 特效信号源列表
        /// </summary>
        private ObservableCollection<Overlay_Signal> overlaySignals = new ObservableCollection<Overlay_Signal>();
        public ObservableCollection<Overlay_Signal> OverlaySignals
        {
            get { return overlaySignals; }
            set { overlaySignals = value; NotifyOfPropertyChange(() => OverlaySignals); }
        }
        // 保持Overlay窗口的通道序号
        public System.Collections.Generic.List<OverlayUse> UseList = new System.Collections.Generic.List<OverlayUse>();
        // 保持IPC窗口的列表
        private ObservableCollection<IP_Signal> iPSignals = new ObservableCollection<IP_Signal>();
        /// <summary>
        /// Unlike the UseList field just above, which is a plain List with no notifications, this
        /// collection and its setter both raise change events.
        /// </summary>
        public ObservableCollection<IP_Signal> IPSignals
        {
            get { return iPSignals; }
            set { iPSignals = value; NotifyOfPropertyChange(() => IPSignals); }
        }
      
        /// <summary>
        /// 是否特效面板模式显示
        /// </summary>
        private int overlayWndMdoe;
        /// <summary>
        /// This is an int rather than a bool. Nothing here gives its values a meaning beyond
        /// storing them and notifying.
        /// </summary>
        public int OverlayWndMdoe
        {
            get { return overlayWndMdoe; }
            set { overlayWndMdoe = value; NotifyOfPropertyChange(() => OverlayWndMdoe); }
        }
        /// <summary>
        /// 背景信号源
        /// </summary>
        private BaseSignalViewModel backSignalVM;
        public BaseSignalViewModel BackSignalVM
        {
            get { return backSignalVM; }
            set { backSignalVM = value; NotifyOfPropertyChange(() => BackSignalVM); }
        }
        /// <summary>
        /// 背景图片路径
        /// </summary>
        private string backPicPath;
        /// <summary>
        /// Stored as a path string only; it is not checked that the file exists.
        /// </summary>
        public string BackPicPath
        {
            get { return backPicPath; }
            set { backPicPath = value; NotifyOfPropertyChange(() => BackPicPath); }
        }

        /// <summary>
        /// 幕布颜色
        /// </summary>
        private string colorString = "#FF00FF00";
        /// <summary>
        /// The colour is kept as text, so nothing parses or checks it on set. A new pane uses the
        /// default string shown on the field.
        /// </summary>
        public string ColorString
        {
            get { return colorString; }
            set { colorString = value; NotifyOfPropertyChange(() => ColorString); }
        }

        /// <summary>
        /// 用户标识
        /// </summary>
        private int isUser;
        /// <summary>
        /// An int flag that starts at 0. Any integer is accepted.
        /// </summary>
        public int IsUser
        {
            get { return isUser; }
            set { isUser = value; NotifyOfPropertyChange(() => IsUser); }
        }

        /// <summary>
        /// 显示窗口列表集合
        /// </summary>
        private ObservableCollection<BaseSignalViewModel> signalVMList = new ObservableCollection<BaseSignalViewModel>();
        /// <summary>
        /// The signal windows shown on this pane. Like the other collections it starts empty rather
        /// than null.
        /// </summary>
        public ObservableCollection<BaseSignalViewModel> SignalVMList
        {
            get { return signalVMList; }
            set { signalVMList = value; NotifyOfPropertyChange(() => SignalVMList); }
        }


        /// <summary>
        /// 是否添加特效
        /// </summary>
        private bool isHaveOverlay;
        public bool IsHaveOverlay
        {
            get { return isHaveOverlay; }
            set { isHaveOverlay = value; NotifyOfPropertyChange(() => IsHaveOverlay); }
        }


        /// <summary>
        /// 是否高清四画面模式
        /// </summary>
        private bool isHD4;
        public bool IsHD4
        {
            get { return isHD4; }
            set { isHD4 = value; NotifyOfPropertyChange(() => IsHD4); }
        }
        /// <summary>
        /// 是否虚拟模式启动 及 是否自己控制 
        /// </summary>
        private bool isSoftEnableView;
        /// <summary>
        /// Virtual and false by default. The summary says it covers both virtual-mode start and
        /// self control, yet it is one shared flag.
        /// </summary>
        public virtual bool IsSoftEnableView
        {
            get { return isSoftEnableView; }
            set { isSoftEnableView = value; NotifyOfPropertyChange(() => IsSoftEnableView); }
        }
    }
}
