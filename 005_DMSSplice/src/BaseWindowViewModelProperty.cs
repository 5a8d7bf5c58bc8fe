/*
 * Holds the bindable state of one window on the splice wall: its signal, layering, lock and
 * overlay flags, button visibility, size, position and resolution data. Most setters store a field
 * and then call NotifyOfPropertyChange. Several setters also push derived values: WndType sets
 * IsAREA and IsAREAWnd, Signal sets SignalText and SignalBrush, ScaleFactor forwards to both
 * WindowSizeProperty objects, and IsPlayBack sets WndOpacity. Some getters are computed from other
 * state instead of their backing field. IsUsedEcho reads WndType and Signal.Name, IsPlayBack
 * combines it with a stored flag, and IsNewMode reads Signal and refreshes IsNewModeVisibled, so
 * these members expect Signal to be assigned first.
 */
namespace DMS.Splice
{
    using DMS.Interface;
    using DMS.Models;
    using DMS.Module;
    using PELRIMEX.PelteLor.Menus.ViewModels;
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media;

    /// <summary>
    /// 窗口基础ViewMode
    /// </summary>
    public class BaseWindowViewModelProperty : Colleague
    {
        #region 属性，变量

        /// <summary>
        /// 本地化
        /// </summary>
        private Language language = Language.Instance;

        /// <summary>
        /// 本地化
        /// </summary>
        public Language Language
        {
            get { return language; }
            // Most setters in this class have this shape: store the field, then call
            // NotifyOfPropertyChange with a lambda naming the property, so the notice stays tied
            // to the property if it is renamed.
            set
            {
                language = value;
                NotifyOfPropertyChange(() => Language);
            }
        }

        /// <summary>
        /// 大屏ViewModel
        /// </summary>
        private BaseWallViewModel parentWall = null;

        /// <summary>
        /// 大屏ViewModel
        /// </summary>
        public virtual BaseWallViewModel ParentWall
        {
            // Null until something assigns it; nothing in this class creates a wall view model.
            get { return parentWall; }
            set
            {
                parentWall = value;
                NotifyOfPropertyChange(() => ParentWall);
            }
        }

        /// <summary>
        /// 主窗口
        /// </summary>
        internal BaseWindowViewModel WndVM { get; set; }

        /// <summary>
        /// WPF pack URI to an image in a referenced resource assembly; LockIcon can replace it with
        /// any other path string.
        /// </summary>
        private string lockIcon = "Pack://application:,,,/SpliceControlMgrRC;Component/Menu/1/LockWnd.png";

        /// <summary>
        /// 锁定ICON
        /// </summary>
        public string LockIcon
        {
            get { return lockIcon; }
            set
            {
                lockIcon = value;
                NotifyOfPropertyChange(() => LockIcon);
            }
        }

        /// <summary>
        /// 比例因子
        /// </summary>
        public double scaleFactor = 1;

        /// <summary>
        /// 比例因子
        /// </summary>
        public virtual double ScaleFactor
        {
            // The backing field scaleFactor is public, so writing it directly skips both the
            // change notice and the forwarding done by this setter.
            get { return scaleFactor; }
            set
            {
                scaleFactor = value;
                NotifyOfPropertyChange(() => ScaleFactor);
                // Forwards the new factor to both size objects. Replacing WndSizeDisplayed or
                // WndSizeDataSend later does not carry the factor over, so set ScaleFactor again
                // after swapping either of them.
                WndSizeDisplayed.ScaleFactor = value;
                WndSizeDataSend.ScaleFactor = value;
            }
        }

        /// <summary>
        /// 窗口唯一ID
        /// </summary>
        private string uuid = Guid.NewGuid().ToString();

        /// <summary>
        /// 窗口唯一ID
        /// </summary>
        public virtual string UUID
        {
            // The backing value starts as a fresh Guid string for each instance, so every window
            // has a distinct ID unless one is assigned here.
            get { return uuid; }
            set
            {
                uuid = value;
                NotifyOfPropertyChange(() => (UUID));
            }
        }

        /// <summary>
        /// 窗口序列号
        /// </summary>
        private int index;

        /// <summary>
        /// 窗口序列号
        /// </summary>
        public virtual int Index
        {
            get { return index; }
            set
            {
                index = value;
                NotifyOfPropertyChange(() => Index);
            }
        }

        /// <summary>
        /// 窗口z轴
        /// </summary>
        private int zindex;

        /// <summary>
        /// 窗口z轴
        /// </summary>
        public virtual int Zindex
        {
            // Ordinary stacking order; locked windows use the separate LockZindex value instead.
            get { return zindex; }
            set
            {
                zindex = value;
                NotifyOfPropertyChange(() => Zindex);
            }
        }

        /// <summary>
        /// The inline note keeps ordinary Zindex values below the number of windows, so 9000 keeps
        /// a locked window on top as long as fewer than 9000 windows exist.
        /// </summary>
        private int lockZindex = 9000;//锁定窗体在最顶层，Zindex值大于窗体个数

        /// <summary>
        /// 锁定窗体z轴
        /// </summary>
        public virtual int LockZindex
        {
            get { return lockZindex; }
            set
            {
                lockZindex = value;
                NotifyOfPropertyChange(() => LockZindex);
            }
        }

        /// <summary>
        /// Defaults to true, so a new window can take focus until this is cleared.
        /// </summary>
        private bool isEnabled = true;

        /// <summary>
        /// 窗口是否能获得焦点
        /// </summary>
        public virtual bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                isEnabled = value;
                NotifyOfPropertyChange(() => IsEnabled);
            }
        }

        /// <summary>
        /// A string, not a bool, starting as "Lang_Locked"; IsOverlayOpen below follows the same
        /// pattern with its own Lang_ default.
        /// </summary>
        private string isLock = "Lang_Locked";
        /// <summary>
        /// 窗口是否锁定标识
        /// </summary>
        public string IsLock
        {
            get { return isLock; }
            set
            {
                isLock = value;
                NotifyOfPropertyChange(() => IsLock);
            }
        }

        /// <summary>
        /// 是否打开叠加
        /// </summary>
        private string isOverlayOpen= "Lang_Splice_Menu_OverlayOpen";

        /// <summary>
        /// 是否打开叠加
        /// </summary>
        public string IsOverlayOpen
        {
            get { return isOverlayOpen; }
            set
            {
                isOverlayOpen = value;
                NotifyOfPropertyChange(() => IsOverlayOpen);
            }
        }

        /// <summary>
        /// 是否叠加的窗口(是否responsiveRect)
        /// </summary>
        private bool isOverlay;

        /// <summary>
        /// 是否叠加的窗口(是否responsiveRect)
        /// </summary>
        public bool IsOverlay
        {
            get { return isOverlay; }
            set
            {
                isOverlay = value;
                NotifyOfPropertyChange(() => IsOverlay);
            }
        }

        /// <summary>
        /// Defaults to true, so a window is shown until hidden.
        /// </summary>
        private bool isVisible = true;

        /// <summary>
        /// 显示隐藏窗口
        /// </summary>
        public virtual bool IsVisible
        {
            get { return isVisible; }
            set
            {
                isVisible = value;
                NotifyOfPropertyChange(() => IsVisible);
            }
        }


        /// <summary>
        /// 窗口类型
        /// </summary>
        private WindowType wndType;

        /// <summary>
        /// 窗口类型
        /// </summary>
        public virtual WindowType WndType
        {
            get { return wndType; }
            set
            {
                // The field is stored before the switch, so the IsAREA and IsAREAWnd notices fire
                // before the notice for WndType itself.
                wndType = value;
                // OverlayCard sets IsAREA true and IsAREAWnd false. Overlay sets both to true. Any
                // other type clears both. For example, switching from Overlay to Normal turns both
                // flags off.
                switch (value)
                {
                    case WindowType.OverlayCard:
                        IsAREA = true;
                        IsAREAWnd = false;
                        break;
                    case WindowType.Overlay:
                        IsAREA = true;
                        IsAREAWnd = true;
                        break;
                    default:
                        IsAREA = false;
                        IsAREAWnd = false;
                        break;
                }
                NotifyOfPropertyChange(() => WndType);
                // IsUsedEcho has no setter and is computed from WndType, so its notice is raised
                // here to make bindings re-read it.
                NotifyOfPropertyChange(() => IsUsedEcho);
            }
        }

        /// <summary>
        /// Plain auto-properties: unlike the surrounding members, changing them raises no change
        /// notice.
        /// </summary>
        public bool WindBlend { get; set; }
        public int WindBlendType { get; set; }

        private bool isAREA;

        /// <summary>
        /// 是否AREA窗口
        /// </summary>
        public bool IsAREA
        {
            get { return isAREA; }
            set
            {
                isAREA = value;
                NotifyOfPropertyChange(() => IsAREA);
            }
        }

        /// <summary>
        /// Written by the WndType setter as well as directly. IsAREAwindow reads its inverse.
        /// </summary>
        private bool isAREAWnd;

        /// <summary>
        /// 是否AREA窗口
        /// </summary>
        public bool IsAREAWnd
        {
            get { return isAREAWnd; }
            set
            {
                isAREAWnd = value;
                NotifyOfPropertyChange(() => IsAREAWnd);
            }
        }

        private bool isCaptainWnd;

        /// <summary>
        /// 是否实时窗口
        /// </summary>
        public bool IsCaptainWnd
        {
            get { return isCaptainWnd; }
            set
            {
                isCaptainWnd = value;
                NotifyOfPropertyChange(() => IsCaptainWnd);
            }
        }

        private bool isStaticCaption = false;

        /// <summary>
        /// 是否静态显示的窗口
        /// </summary>
        public bool IsStaticCaption
        {
            get { return isStaticCaption; }
            set
            {
                isStaticCaption = value;
                NotifyOfPropertyChange(() => IsStaticCaption);
            }
        }


        private bool isBGWnd = false;
        /// <summary>
        /// 双击展开的背景图窗口
        /// </summary>
        public bool IsBGWnd
        {
            get { return isBGWnd; }
            set
            {
                isBGWnd = value;
                NotifyOfPropertyChange(() => IsBGWnd);
            }
        }

        /// <summary>
        /// 是否展示滚动通道(layer模式 全局)
        /// </summary>
        private bool isShowBG;

        /// <summary>
        /// 是否展示滚动通道(layer模式 全局)
        /// </summary>
        public bool IsShowBG
        {
            // Global switch paired with IsMainShowBG below. They are separate fields, and neither
            // setter changes the other; the caption pair that follows works the same way.
            get { return isShowBG; }
            set
            {
                isShowBG = value;
                NotifyOfPropertyChange(() => IsShowBG);
            }
        }

        /// <summary>
        /// 是否主窗口展示滚动通道(layer模式 主窗口)
        /// </summary>
        private bool isMainShowBG;

        /// <summary>
        /// 是否主窗口展示滚动通道(layer模式 主窗口)
        /// </summary>
        public bool IsMainShowBG
        {
            get { return isMainShowBG; }
            set
            {
                isMainShowBG = value;
                NotifyOfPropertyChange(() => IsMainShowBG);
            }
        }

        /// <summary>
        /// 是否全局自定义logo显示(layer模式 全局)
        /// </summary>
        private bool isShowCaption;

        /// <summary>
        /// 是否全局自定义logo显示(layer模式 全局)
        /// </summary>
        public bool IsShowCaption
        {
            get { return isShowCaption; }
            set
            {
                isShowCaption = value;
                NotifyOfPropertyChange(() => IsShowCaption);
            }
        }

        /// <summary>
        /// 是否主窗口自定义Logo显示(layer模式 主窗口)
        /// </summary>
        private bool isMainShowCaption;

        /// <summary>
        /// 是否主窗口自定义Logo显示(layer模式 主窗口)
        /// </summary>
        public bool IsMainShowCaption
        {
            get { return isMainShowCaption; }
            set
            {
                isMainShowCaption = value;
                NotifyOfPropertyChange(() => IsMainShowCaption);
            }
        }

        /// <summary>
        /// 自定义logo路径
        /// </summary>
        private string picFilePath = null;

        /// <summary>
        /// 自定义logo路径
        /// </summary>
        public string PicFilePath
        {
            // Null until a path is assigned.
            get { return picFilePath; }
            set
            {
                picFilePath = value;
                NotifyOfPropertyChange(() => PicFilePath);
            }
        }

        /// <summary>
        /// 自定义logo
        /// </summary>
        private ToolCaptionViewModel rollMainShowVM = new ToolCaptionViewModel();

        /// <summary>
        /// 自定义logo
        /// </summary>
        public ToolCaptionViewModel RollMainShowVM
        {
            // Each window starts with its own ToolCaptionViewModel instance. The setter swaps the
            // whole object instead of changing its contents.
            get { return rollMainShowVM; }
            set
            {
                rollMainShowVM = value;
                NotifyOfPropertyChange(() => RollMainShowVM);
            }
        }

        /// <summary>
        /// 自定义文字logo
        /// </summary>
        private RollString rollMainStrVM = new RollString();

        /// <summary>
        /// 自定义文字logo
        /// </summary>
        public RollString RollMainStrVM
        {
            get { return rollMainStrVM; }
            set
            {
                rollMainStrVM = value;
                NotifyOfPropertyChange(() => RollMainStrVM);
            }
        }

        /// <summary>
        /// 窗口背景颜色
        /// </summary>
        private SolidColorBrush bgColor = new SolidColorBrush(Colors.White);

        /// <summary>
        /// 窗口背景颜色
        /// </summary>
        public SolidColorBrush BGColor
        {
            // Each window starts with its own white brush. Only replacing the brush raises a
            // notice; changing the existing brush's Color goes through the brush, not this
            // property.
            get { return bgColor; }
            set
            {
                bgColor = value;
                NotifyOfPropertyChange(() => BGColor);
            }
        }

        /// <summary>
        /// 窗口透明度
        /// </summary>
        private string wndOpacity = "1";

        /// <summary>
        /// 窗口透明度
        /// </summary>
        public string WndOpacity
        {
            // Opacity is kept as a string. IsPlayBack writes "0.1" or "1" here, so any later
            // IsPlayBack change overwrites a value set directly.
            get { return wndOpacity; }
            set
            {
                wndOpacity = value;
                NotifyOfPropertyChange(() => WndOpacity);
            }
        }


        private bool isSelected = false;

        /// <summary>
        /// 窗口是否选择标识
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                NotifyOfPropertyChange(() => IsSelected);
            }
        }

        private bool isNewWinEnabled = false;

        /// <summary>
        /// 窗口是否新开窗标识
        /// </summary>
        public bool IsNewWinEnabled
        {
            get { return isNewWinEnabled; }
            set
            {
                isNewWinEnabled = value;
                NotifyOfPropertyChange(() => IsNewWinEnabled);
            }
        }

        private bool isRLock = false;

        /// <summary>
        /// 窗口是否强制锁定标识
        /// </summary>
        public bool IsRLock
        {
            get { return isRLock; }
            set
            {
                isRLock = value;
                NotifyOfPropertyChange(() => IsRLock);
            }
        }

        /// <summary>
        /// 回显窗口是否回显(回显通道可用且用户手动设置)
        /// </summary>
        private bool isPlayBack = false;
        /// <summary>
        /// 回显窗口是否回显(回显通道可用且用户手动设置)
        /// </summary>
        public bool IsPlayBack
        {
            // Reads true only when the stored flag is set and IsUsedEcho currently holds, so a
            // change to WndType or Signal can flip the result without this setter running.
            // Example: stored true, with a Normal window whose signal name contains "Mode", reads
            // false.
            get { return IsUsedEcho && isPlayBack; }
            set
            {
                isPlayBack = value;

                // IsNewMode's getter refreshes IsNewModeVisibled, so these notices make bindings
                // re-read both after playback changes.
                NotifyOfPropertyChange(() => IsNewMode);
                NotifyOfPropertyChange(() => IsNewModeVisibled);
                NotifyOfPropertyChange(() => IsPlayBack);
                // Dims the window to 0.1 opacity while playback is on and restores 1 when it is
                // off. This test uses the stored flag, not the combined getter, so a window whose
                // IsUsedEcho is false still dims when the flag is set.
                if (isPlayBack) WndOpacity = "0.1";
                else WndOpacity = "1";
            }
        }

        private bool isUsedEcho;

        /// <summary>
        /// 是否切源
        /// </summary>
        public bool IsUsedEcho
        {
            get
            {
                // Only Normal and IP windows can qualify; every other WindowType returns false.
                switch (WndType)
                {
                    case WindowType.Normal:
                        {
                            // A name that is null or contains "mode" in any letter case
                            // disqualifies the window: "HDMI1" gives true, while "Mode2" or null
                            // gives false. Signal itself must be non-null, since Name is read from
                            // it.
                            if (Signal.Name == null || Signal.Name.ToLowerInvariant().Contains("mode"))
                            {
                                return false;
                            }
                            return true;
                        }
                    case WindowType.IP:
                        {
                            // Same name test as the Normal case.
                            if (Signal.Name == null || Signal.Name.ToLowerInvariant().Contains("mode"))
                            {
                                return false;
                            }
                            return true;
                        }
                    default:
                        return false;
                }
            }
        }

        public System.Windows.Controls.Image imgD3d;

        public IDX dx;

        /// <summary>
        /// 信号对象
        /// </summary>
        private BaseSignalViewModel signal;

        /// <summary>
        /// 信号对象
        /// </summary>
        public virtual BaseSignalViewModel Signal
        {
            get { return signal; }
            set
            {
                // The field is stored and notified even for null. SignalText and SignalBrush are
                // refreshed only for a non-null value, so clearing Signal leaves the previous text
                // and brush in place.
                signal = value;
                NotifyOfPropertyChange(() => Signal);
                if (value != null)
                {
                    // Level 3 signals display RemakName; every other level displays Name. For
                    // example, Level 2 with Name "In1" shows "In1".
                    if (value.Level == 3)
                    {
                        SignalText = value.RemakName;
                    }
                    else
                    {
                        SignalText = value.Name;
                    }

                    // Takes the signal's brush reference, so later changes made to that brush
                    // object show on this window too.
                    SignalBrush = value.SignalBrush;
                }
            }
        }


        private BaseSignalViewModel lastSignal;

        /// <summary>
        /// 上一个开窗信号
        /// </summary>
        public virtual BaseSignalViewModel LastSignal
        {
            // Plain store; nothing here sets it when Signal changes.
            get { return lastSignal; }
            set
            {
                lastSignal = value;
                NotifyOfPropertyChange(() => LastSignal);
            }
        }


        /// <summary>
        /// Read by IsNewModeMenuVisibled: for the Admin user, this flag alone decides
        /// IsNewModeVisibled.
        /// </summary>
        private bool isK4 = false;

        /// <summary>
        /// 是否多窗K4
        /// </summary>
        public bool IsK4
        {
            get { return isK4; }
            set
            {
                isK4 = value;
                NotifyOfPropertyChange(() => IsK4);
            }
        }

        /// <summary>
        /// IP是否自适应模式
        /// </summary>
        private bool isIPMode;

        /// <summary>
        /// IP是否自适应模式
        /// </summary>
        public bool IsIPMode
        {
            get { return isIPMode; }
            set
            {
                isIPMode = value;
                NotifyOfPropertyChange(() => IsIPMode);
            }
        }

        private int idMode;

        /// <summary>
        /// IP模式
        /// </summary>
        public int IdMode
        {
            get { return idMode; }
            set
            {
                idMode = value;
                NotifyOfPropertyChange(() => IdMode);
            }
        }

        /// <summary>
        /// Also written by IsNewModeMenuVisibled every time IsNewMode is read or set, which
        /// overrides a value set here directly.
        /// </summary>
        private bool isNewModeVisibled;

        /// <summary>
        /// 是否显示新开窗菜单
        /// </summary>
        public bool IsNewModeVisibled
        {
            get { return isNewModeVisibled; }
            set
            {
                isNewModeVisibled = value;
                NotifyOfPropertyChange(() => IsNewModeVisibled);
            }
        }

        /// <summary>
        /// 窗口ICON
        /// </summary>
        private string signalIco = "Pack://application:,,,/SpliceControlMgrRC;Component/Wnd/info.png";

        /// <summary>
        /// 窗口ICON
        /// </summary>
        public string SignalIco
        {
            // Pack URI default, as with LockIcon; the setter accepts any string.
            get { return signalIco; }
            set
            {
                signalIco = value;
                NotifyOfPropertyChange(() => SignalIco);
            }
        }




        /// <summary>
        /// Filled by the Signal setter. A value set directly stays until the next non-null Signal
        /// is assigned.
        /// </summary>
        private string signalText;

        /// <summary>
        /// 窗口信号显示文本
        /// </summary>
        public string SignalText
        {
            get { return signalText; }
            set
            {
                signalText = value;
                NotifyOfPropertyChange(() => SignalText);
            }
        }

        private Brush signalBrush;

        /// <summary>
        /// 信号颜色
        /// </summary>
        public Brush SignalBrush
        {
            get { return signalBrush; }
            set
            {
                signalBrush = value;
                NotifyOfPropertyChange(() => SignalBrush);
            }
        }

        /// <summary>
        /// Plain public fields; writing them raises no change notice.
        /// </summary>
        public bool isNewModelFlag;

        public bool isOpenNewModel;

        /// <summary>
        /// 展示分辨率信息
        /// </summary>
        private WindowSizeProperty wndSizeDisplayed = new WindowSizeProperty() { SizeType = 0 };

        /// <summary>
        /// 展示分辨率信息
        /// </summary>
        public WindowSizeProperty WndSizeDisplayed
        {
            // This object is created with SizeType 0 and the one for sending with SizeType 1.
            // ScaleFactor keeps both at the same factor.
            get { return wndSizeDisplayed; }
            set
            {
                wndSizeDisplayed = value;
                NotifyOfPropertyChange(() => WndSizeDisplayed);
            }
        }

        /// <summary>
        /// 下发分辨率信息
        /// </summary>
        private WindowSizeProperty wndSizeDataSend = new WindowSizeProperty() { SizeType = 1 };

        /// <summary>
        /// 下发分辨率信息
        /// </summary>
        public WindowSizeProperty WndSizeDataSend
        {
            get { return wndSizeDataSend; }
            set
            {
                wndSizeDataSend = value;
                NotifyOfPropertyChange(() => WndSizeDataSend);
            }
        }

        /// <summary>
        /// 窗口是否锁定行为，一旦开窗或者关窗则解锁
        /// </summary>
        private bool isWndLock;

        /// <summary>
        /// 窗口是否锁定行为，一旦开窗或者关窗则解锁
        /// </summary>
        public bool IsWndLock
        {
            get { return isWndLock; }
            set
            {
                isWndLock = value;
                NotifyOfPropertyChange(() => IsWndLock);
            }
        }

        public bool isHaveLast;

        /// <summary>
        /// The button, context menu and info icon flags from here down all default to true, so each
        /// of those parts shows until it is turned off.
        /// </summary>
        private bool isShowBtns = true;

        /// <summary>
        /// 窗口控制区按钮
        /// </summary>
        public bool IsShowBtns
        {
            get { return isShowBtns; }
            set
            {
                isShowBtns = value;
                NotifyOfPropertyChange(() => IsShowBtns);
            }
        }

        private bool isShowBtnClose = true;

        /// <summary>
        /// 关窗按钮
        /// </summary>
        public bool IsShowBtnClose
        {
            get { return isShowBtnClose; }
            set
            {
                isShowBtnClose = value;
                NotifyOfPropertyChange(() => IsShowBtnClose);
            }
        }

        private bool isShowBtnFull = true;

        /// <summary>
        /// 变全屏按钮
        /// </summary>
        public bool IsShowBtnFull
        {
            get { return isShowBtnFull; }
            set
            {
                isShowBtnFull = value;
                NotifyOfPropertyChange(() => IsShowBtnFull);
            }
        }

        private bool isShowBtnAdsorption = true;

        /// <summary>
        /// 吸附窗口
        /// </summary>
        public bool IsShowBtnAdsorption
        {
            get { return isShowBtnAdsorption; }
            set
            {
                isShowBtnAdsorption = value;
                NotifyOfPropertyChange(() => IsShowBtnAdsorption);
            }
        }

        private bool isShowBtnRestore = true;

        /// <summary>
        /// 还原窗口按钮
        /// </summary>
        public bool IsShowBtnRestore
        {
            get { return isShowBtnRestore; }
            set
            {
                isShowBtnRestore = value;
                NotifyOfPropertyChange(() => IsShowBtnRestore);
            }
        }

        private bool isShowContextMenu = true;

        /// <summary>
        /// 右键菜单
        /// </summary>
        public bool IsShowContextMenu
        {
            get { return isShowContextMenu; }
            set
            {
                isShowContextMenu = value;
                NotifyOfPropertyChange(() => IsShowContextMenu);
            }
        }

        private bool isShowInfo = true;

        /// <summary>
        /// 窗口信息图标
        /// </summary>
        public bool IsShowInfo
        {
            get { return isShowInfo; }
            set
            {
                isShowInfo = value;
                NotifyOfPropertyChange(() => IsShowInfo);
            }
        }

        /// <summary>
        /// 当前位置
        /// </summary>
        public Location lastLocation = new Location();

        /// <summary>
        /// 临时位置
        /// </summary>
        public Location tempLocation = new Location();

        /// <summary>
        /// Unlike lastLocation and tempLocation, which are bare fields, this flag raises a change
        /// notice when it is set.
        /// </summary>
        private bool isLocationChanged;

        /// <summary>
        /// 描述位置是否改变
        /// </summary>
        public bool IsLocationChanged
        {
            get { return isLocationChanged; }
            set
            {
                isLocationChanged = value;
                NotifyOfPropertyChange(() => IsLocationChanged);
            }
        }

        /// <summary>
        /// 是否测量窗口
        /// </summary>
        private bool isTestvisible = true;
        /// <summary>
        /// Defaults to true.
        /// </summary>
        public bool IsTestvisible
        {
            get
            {
                return isTestvisible;
            }

            set
            {
                isTestvisible = value;
                NotifyOfPropertyChange(() => IsTestvisible);
            }
        }

        /// <summary>
        /// 跨屏数
        /// </summary>
        private int spanHNum;
        /// <summary>
        /// SpanHNum and SpanVNum start at 0 and store whatever count is assigned, with no range
        /// check.
        /// </summary>
        public int SpanHNum
        {
            get
            {
                return spanHNum;
            }

            set
            {
                spanHNum = value;
                NotifyOfPropertyChange(() => SpanHNum);
            }
        }

        private int spanVNum;
        public int SpanVNum
        {
            get
            {
                return spanVNum;
            }

            set
            {
                spanVNum = value;
                NotifyOfPropertyChange(() => SpanVNum);
            }
        }

        /// <summary>
        /// Defaults to 100; a plain public field with no notification.
        /// </summary>
        public double designerItemMinSize = 100;

        /// <summary>
        /// 鼠标左键按下、移动状态
        /// </summary>
        public bool is_LeftButtonDown = false, is_LeftButtonMove = false;

        /// <summary>
        /// 移动时点下位置
        /// </summary>
        public System.Windows.Point downPt;

        /// <summary>
        /// 移动位置比例X
        /// </summary>
        private double perX;
        /// <summary>
        /// PerX, PerY, PerW and PerH each store the value as given. Nothing here computes them or
        /// limits them to a range.
        /// </summary>
        public double PerX
        {
            get
            {
                return perX;
            }

            set
            {
                perX = value;
                NotifyOfPropertyChange(() => PerX);
            }
        }

        /// <summary>
        /// 移动位置比例y
        /// </summary>
        private double perY;
        public double PerY
        {
            get
            {
                return perY;
            }

            set
            {
                perY = value;
                NotifyOfPropertyChange(() => PerY);
            }
        }

        /// <summary>
        /// 移动位置比例w
        /// </summary>
        private double perW;

        public double PerW
        {
            get
            {
                return perW;
            }

            set
            {
                perW = value;
                NotifyOfPropertyChange(() => PerW);
            }
        }

        /// <summary>
        /// 移动位置比例h
        /// </summary>
        private double perH;
        public double PerH
        {
            get
            {
                return perH;
            }

            set
            {
                perH = value;
                NotifyOfPropertyChange(() => PerH);
            }
        }

        private BaseWindowViewModel parentWnd;

        /// <summary>
        /// 合成大窗父窗口
        /// </summary>
        public BaseWindowViewModel ParentWnd
        {
            // Null until assigned.
            get { return parentWnd; }
            set
            {
                parentWnd = value;
                NotifyOfPropertyChange(() => ParentWnd);
            }
        }

        private bool isAREAwindow;

        /// <summary>
        /// Each window gets its own Overlay_Signal instance, so overlay parameters are not shared
        /// between windows.
        /// </summary>
        private Overlay_Signal wndOverlay = new Overlay_Signal();

        /// <summary>
        /// 叠加参数
        /// </summary>
        public Overlay_Signal WndOverlay
        {
            get { return wndOverlay; }
            set
            {
                wndOverlay = value;
                NotifyOfPropertyChange(() => WndOverlay);
            }
        }

        /// <summary>
        /// Each window gets its own DragWnd instance up front, even if it is never shown.
        /// </summary>
        private DragWnd newModeWnd = new DragWnd();

        /// <summary>
        /// 自适应窗口
        /// </summary>
        public DragWnd NewModeWnd
        {
            get { return newModeWnd; }
            set
            {
                newModeWnd = value;
                NotifyOfPropertyChange(() => NewModeWnd);
            }
        }

        /// <summary>
        /// 叠加上层窗口(自窗口，父窗口)透明
        /// </summary>
        private bool isTransOverlay;

        /// <summary>
        /// 叠加上层窗口(自窗口，父窗口)透明
        /// </summary>
        public bool IsTransOverlay
        {
            get { return isTransOverlay; }
            set
            {
                isTransOverlay = value;
                NotifyOfPropertyChange(() => IsTransOverlay);
            }
        }


        /// <summary>
        /// Height and width default to 1080 and 1920 until real values are assigned.
        /// </summary>
        private int resolutionHeight = 1080;

        /// <summary>
        /// 活动预览分辨率
        /// </summary>
        public int ResolutionHeight
        {
            get { return resolutionHeight; }
            set
            {
                resolutionHeight = value;
                NotifyOfPropertyChange(() => ResolutionHeight);
            }
        }

        private int resolutionWidth = 1920;

        /// <summary>
        /// 活动预览分辨率
        /// </summary>
        public int ResolutionWidth
        {
            get { return resolutionWidth; }
            set
            {
                resolutionWidth = value;
                NotifyOfPropertyChange(() => ResolutionWidth);
            }
        }

        /// <summary>
        /// 是否获取分辨率
        /// </summary>
        public bool isGetResolution = true;

        #endregion

        public bool GetSignalType()
        {
            // Returns true only for a Level 2 signal. Signal must be assigned, because Level is
            // read from it directly.
            if (Signal.Level != 2)
            {
                return false;
            }
            return true;
        }

        public bool IsAREAwindow
        {
            // Derived each time it is read: true whenever IsAREAWnd is false. For example, after
            // WndType becomes Overlay it reads false, and after Normal it reads true.
            get { return !IsAREAWnd; }
            set
            {
                isAREAwindow = !IsAREAWnd;
                NotifyOfPropertyChange(() => IsAREAwindow);
            }
        }

        /// <summary>
        /// Static, so a single value of 10 is shared by every window, and changing it affects all
        /// of them.
        /// </summary>
        public static double interval = 10;

        private bool isNewMode;

        /// <summary>
        /// 是否支持新开窗
        /// </summary>
        public bool IsNewMode
        {
            get
            {
                // Reading this property also recomputes IsNewModeVisibled, so any binding on
                // IsNewMode refreshes the menu flag as a side effect.
                IsNewModeMenuVisibled();
                // True for a Level 2 signal whose Type is not "CVBS_Q" and that has fewer than 4
                // children. Level 2, Type "HDMI" with 3 children gives true; the same with 4
                // children gives false; a null Signal gives false. The stored field is not
                // consulted here.
                if (Signal != null && Signal.Type != "CVBS_Q" && Signal.Children.Count < 4 && Signal.Level == 2)
                {
                    return true;
                }
                return false;
            }
            set
            {
                // Refreshes the menu flag before storing, as the getter does.
                IsNewModeMenuVisibled();
                isNewMode = value;
                NotifyOfPropertyChange(() => IsNewMode);
            }
        }

        private void IsNewModeMenuVisibled()
        {
            // The comparison is exact and case-sensitive. The Admin user sees the menu only when
            // IsK4 is set; any other user name sees it regardless of IsK4.
            if (Params.UserName == "Admin")
            {
                IsNewModeVisibled = false;
                //只给原生态的屏在预览窗开自窗口
                if (IsK4)
                {
                    IsNewModeVisibled = true;
                }
                else
                {
                    IsNewModeVisibled = false;
                }
            }
            else
            {
                IsNewModeVisibled = true;
            }
        }

        public bool GetSignalisNewMode()
        {
            // Same test as IsNewMode's getter, plus Type not "AREA", and it leaves
            // IsNewModeVisibled untouched. Example: Level 2, Type "AREA", 1 child gives false here
            // but true from IsNewMode.
            if (Signal != null && Signal.Type != "CVBS_Q" && Signal.Children.Count < 4 && Signal.Type != "AREA" && Signal.Level == 2)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Starts at -1 until a width is assigned; the height below does the same.
        /// </summary>
        private double captionMainWidth = -1;

        /// <summary>
        /// 主窗口自定义大屏(背景)宽度
        /// </summary>
        public double CaptionMainWidth
        {
            get { return captionMainWidth; }
            set
            {
                captionMainWidth = value;
                NotifyOfPropertyChange(() => CaptionMainWidth);
            }
        }

        private double captionMainHeight = -1;

        /// <summary>
        /// 主窗口自定义大屏(背景)高度
        /// </summary>
        public double CaptionMainHeight
        {
            get { return captionMainHeight; }
            set
            {
                captionMainHeight = value;
                NotifyOfPropertyChange(() => CaptionMainHeight);
            }
        }

        /// <summary>
        /// Does nothing in this class; because it is virtual, a subclass can override it to act
        /// when a resize drag completes.
        /// </summary>
        public virtual void WndResize_DragCompleted_Handled(Object sender)
        {
        }
    }

    /// <summary>
    /// Plain holder of four doubles with no change notification. Each window creates two of them,
    /// lastLocation and tempLocation.
    /// </summary>
    public class Location
    {
        public double lastTop;
        public double lastLeft;
        public double lastWidth;
        public double lastHeight;
    }
}
