
/*
 * View-model state for a WPF video wall that shows screens, grid lines, number labels and spliced
 * windows, with change notification through Caliburn.Micro. BaseWallViewModelProperty holds the
 * wall's size, its collections, the selected window and the mouse position, and every property
 * setter raises a change notification for bindings. Three setters do more than store: IsEnabled
 * pushes its value into each window in SpliceWindowVMList, SelectedWindowVM moves MousePoint and
 * sends a command through OwnerVM, and MousePoint forwards itself through the inherited mediator.
 * WallUI carries drawing styles, and NumViewModel is a label whose position is stored unscaled and
 * shown multiplied by ScaleFactor.
 */
namespace DMS.Splice
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DMS.Module;
    using System.Windows;
    using System.Collections.ObjectModel;
    using System.Windows.Media.Animation;
    using System.Windows.Media;
    using System.Windows.Interop;
    using Caliburn.Micro;

    /// <summary>
    /// Bindable state shared by wall view models; as a Colleague it can reach other colleagues
    /// through the inherited mediator field, which MousePoint uses.
    /// </summary>
    public class BaseWallViewModelProperty : Colleague
    {
        public BaseWallViewModelProperty()
        {
        }

        /// <summary>
        /// 父对象
        /// </summary>
        private BaseScreenWallViewModel parentVM;
        public virtual BaseScreenWallViewModel ParentVM
        {
            get
            {
                return parentVM;
            }
            set
            {
                parentVM = value;
                NotifyOfPropertyChange(() => this.ParentVM);
            }
        }
        /// <summary>
        /// 父对象
        /// </summary>
        private BaseWallViewModel ownerVM;
        /// <summary>
        /// SelectedWindowVM calls OwnerVM.SendMediationCmd with no null check, so OwnerVM must be
        /// assigned before any selection is set, including a reset to null.
        /// </summary>
        public virtual BaseWallViewModel OwnerVM
        {
            get
            {
                return ownerVM;
            }
            set
            {
                ownerVM = value;
                NotifyOfPropertyChange(() => this.OwnerVM);
            }
        }

        /// <summary>
        /// A public field, so code that writes scaleFactor directly skips the ScaleFactor
        /// notification and bindings keep the old value until something else raises it.
        /// </summary>
        public double scaleFactor = 0.3;
        
        public virtual double ScaleFactor
        {
            get { return scaleFactor; }
            set
            {
                scaleFactor = value;
                NotifyOfPropertyChange(() => this.ScaleFactor);
            }
        }

        private string uuid;
        public virtual string UUID
        {
            get { return uuid; }
            set
            {
                uuid = value;
                NotifyOfPropertyChange(() => this.UUID);
            }
        }
        private int index;
        public virtual int Index
        {
            get { return index; }
            set
            {
                index = value;
                NotifyOfPropertyChange(() => this.Index);
            }
        }

        private string name;
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                NotifyOfPropertyChange(() => this.Name);
            }
        }

        private string title;
        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                NotifyOfPropertyChange(() => this.Title);
            }
        }

        private bool isEnabled = true;
        /// <summary>
        /// Only SpliceWindowVMList is walked; windows in the background and cap lists keep their
        /// own state.
        /// </summary>
        public virtual bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                isEnabled = value;
                // Each window gets the same flag for enabled, visible and context menu, so
                // disabling the wall hides every window in SpliceWindowVMList and removes their
                // menus in one step.
                foreach (WindowViewModelProperty wnd in this.SpliceWindowVMList)
                {
                    wnd.WndModel.IsEnabled = isEnabled;
                    wnd.WndModel.IsVisible = isEnabled;
                    wnd.WndModel.IsShowContextMenu = isEnabled;
                }
                NotifyOfPropertyChange(() => this.IsEnabled);
            }
        }

        private bool isEdgeEnable = true;
        public bool IsEdgeEnable
        {
            get { return isEdgeEnable; }
            set
            {
                isEdgeEnable = value;
                NotifyOfPropertyChange(() => this.IsEdgeEnable);
            }
        }

        private bool isPreOperation = false;
        /// <summary>
        /// 是否预演模式
        /// </summary>
        public bool IsPreOperation
        {
            get { return isPreOperation; }
            set
            {
                isPreOperation = value;
                NotifyOfPropertyChange(() => this.IsPreOperation);
            }
        }

        /// <summary>
        /// Defaults give a transparent background with gray grid lines one unit wide; BorderBrush
        /// and the logic line brush stay null until set.
        /// </summary>
        private WallUI uiattr = new WallUI() { Background = Brushes.Transparent, LineBrush = Brushes.Gray, LineWidth = 1 };
        public WallUI UIAttr
        {
            get { return uiattr; }
            set
            {
                uiattr = value;
                NotifyOfPropertyChange(() => this.UIAttr);
            }
        }

        private Point mousePoint;
        public Point MousePoint
        {
            get { return mousePoint; }
            set
            {
                //小数点截取
                mousePoint = new Point(Math.Truncate(value.X), Math.Truncate(value.Y));
                NotifyOfPropertyChange(() => this.MousePoint);
                // Forwarded only while a mediator is attached; without one the point is stored and
                // bound but no other colleague hears of it.
                if (this.mediator != null)
                {
                    this.mediator.TargetColleagueReceive(265289728, 260112383, value);
                }
            }
        }
        /// <summary>
        /// Width and Height start at 2, not 0, and carry no link to AllScreenWidth or
        /// AllScreenHeight; whoever builds the wall sets them.
        /// </summary>
        private double width = 2;
        public double Width
        {
            get { return width; }
            set
            {
                width = value;
                NotifyOfPropertyChange(() => this.Width);
            }
        }
        private double height = 2;
        public double Height
        {
            get { return height; }
            set
            {
                height = value;
                NotifyOfPropertyChange(() => this.Height);
            }
        }
        //整墙分辨率(所有屏的分辨率之和）
        private int allScreenWidth;
        public int AllScreenWidth
        {
            get { return allScreenWidth; }
            set
            {
                allScreenWidth = value;
                NotifyOfPropertyChange(() => this.AllScreenWidth);
            }
        }

        private int allScreenHeight;
        public int AllScreenHeight
        {
            get { return allScreenHeight; }
            set
            {
                allScreenHeight = value;
                NotifyOfPropertyChange(() => this.AllScreenHeight);
            }
        }
        /// <summary>
        /// Each collection setter swaps the whole instance and raises one notification; adding to
        /// or removing from the current instance is reported by ObservableCollection itself.
        /// </summary>
        private ObservableCollection<NumViewModel> numVMList = new ObservableCollection<NumViewModel>();
        public ObservableCollection<NumViewModel> NumVMList
        {
            get { return numVMList; }
            set
            {
                numVMList = value;
                NotifyOfPropertyChange(() => this.NumVMList);
            }
        }
        private ObservableCollection<LineViewModel> bgSLineVMList = new ObservableCollection<LineViewModel>();
        public ObservableCollection<LineViewModel> BGSLineVMList
        {
            get { return bgSLineVMList; }
            set
            {
                bgSLineVMList = value;
                NotifyOfPropertyChange(() => this.BGSLineVMList);
            }
        }
        private ObservableCollection<LineViewModel> bgVLineVMList = new ObservableCollection<LineViewModel>();
        public ObservableCollection<LineViewModel> BGVLineVMList
        {
            get { return bgVLineVMList; }
            set
            {
                bgVLineVMList = value;
                NotifyOfPropertyChange(() => this.BGVLineVMList);
            }
        }
        private ObservableCollection<LineViewModel> bgLineVMList = new ObservableCollection<LineViewModel>();
        public ObservableCollection<LineViewModel> BGLineVMList
        {
            get { return bgLineVMList; }
            set
            {
                bgLineVMList = value;
                NotifyOfPropertyChange(() => this.BGLineVMList);
            }
        }
        private ObservableCollection<ScreenArea> screenVMList = new ObservableCollection<ScreenArea>();
        public ObservableCollection<ScreenArea> ScreenVMList
        {
            get { return screenVMList; }
            set
            {
                screenVMList = value;
                NotifyOfPropertyChange(() => this.ScreenVMList);
            }
        }

        private ObservableCollection<Rect> spliceScreenList = new ObservableCollection<Rect>();
        public ObservableCollection<Rect> SpliceScreenList
        {
            get { return spliceScreenList; }
            set
            {
                spliceScreenList = value;
                NotifyOfPropertyChange(() => this.SpliceScreenList);
            }
        }
        private ObservableCollection<WindowViewModelProperty> spliceWindowVMList = new ObservableCollection<WindowViewModelProperty>();
        /// <summary>
        /// IsEnabled iterates whatever instance this holds when it is set, so a list assigned later
        /// does not pick up the current flag until IsEnabled is set again.
        /// </summary>
        public virtual ObservableCollection<WindowViewModelProperty> SpliceWindowVMList
        {
            get { return spliceWindowVMList; }
            set
            {
                spliceWindowVMList = value;
                NotifyOfPropertyChange(() => this.SpliceWindowVMList);
            }
        }
        private ObservableCollection<WindowViewModelProperty> spliceBGWindowVMList = new ObservableCollection<WindowViewModelProperty>();
        /// <summary>
        /// Kept apart from SpliceWindowVMList, so the IsEnabled cascade does not reach these
        /// windows.
        /// </summary>
        public virtual ObservableCollection<WindowViewModelProperty> SpliceBGWindowVMList
        {
            get { return spliceBGWindowVMList; }
            set
            {
                spliceBGWindowVMList = value;
                NotifyOfPropertyChange(() => this.SpliceBGWindowVMList);
            }
        }
        private ObservableCollection<WindowViewModelProperty> spliceCapWindowVMList = new ObservableCollection<WindowViewModelProperty>();
        public ObservableCollection<WindowViewModelProperty> SpliceCapWindowVMList
        {
            get { return spliceCapWindowVMList; }
            set
            {
                spliceCapWindowVMList = value;
                NotifyOfPropertyChange(() => this.SpliceCapWindowVMList);
            }
        }
        private WindowViewModelProperty selectedWindowVM;
        /// <summary>
        /// 选中的窗口
        /// </summary>
        public WindowViewModelProperty SelectedWindowVM
        {
            get { return selectedWindowVM; }
            // The field is stored first, so handlers reached through MousePoint or the command
            // already see the new selection.
            set
            {
                selectedWindowVM = value;
                // Clearing the selection resets MousePoint to (0, 0) and always sends the command,
                // with null as its argument.
                if (selectedWindowVM == null)
                {
                    this.MousePoint = new Point();
                    this.OwnerVM.SendMediationCmd(260108014, value);
                }
                else
                {
                    // The mouse point moves to the selected window's unscaled top-left corner,
                    // taken from OriginalLeft and OriginalTop; MousePoint then truncates it and
                    // raises its own mediator message before the command below goes out.
                    this.MousePoint = new Point(value.WndModel.WndSizeDisplayed.OriginalLeft, value.WndModel.WndSizeDisplayed.OriginalTop);
                    // Windows flagged IsAREAWnd update MousePoint but send no command, so
                    // selecting them stays local to this view model.
                    if (!value.WndModel.IsAREAWnd)
                    {
                        this.OwnerVM.SendMediationCmd(260108014, value);
                    }
                }
                NotifyOfPropertyChange(() => this.SelectedWindowVM);
            }
        }
        private ObservableCollection<WindowViewModelProperty> preStatusspliceWindowVMList = new ObservableCollection<WindowViewModelProperty>();
        public ObservableCollection<WindowViewModelProperty> PreStatusspliceWindowVMList
        {
            get { return preStatusspliceWindowVMList; }
            set
            {
                preStatusspliceWindowVMList = value;
                NotifyOfPropertyChange(() => this.PreStatusspliceWindowVMList);
            }
        }

        /// <summary>
        /// Starts as a fresh DragWnd rather than null, so bindings on its members can resolve
        /// before any drag.
        /// </summary>
        private DragWnd newWnd = new DragWnd();
        public DragWnd NewWnd
        {
            get { return newWnd; }
            set
            {
                newWnd = value;
                NotifyOfPropertyChange(() => this.NewWnd);
            }
        }
        private bool isTestvisible = true;
        public bool IsTestvisible
        {
            get { return isTestvisible; }
            set
            {
                isTestvisible = value;
                NotifyOfPropertyChange(() => this.IsTestvisible);
            }
        }

        protected bool is_LeftButtonDown;
        protected bool is_LeftButtonMove;
        protected Point downPt;
        protected BaseWindowViewModel swvm;

        private ImageSource wallImageSource;
        public ImageSource WallImageSource
        {
            get { return wallImageSource; }
            set
            {
                wallImageSource = value;
                NotifyOfPropertyChange(() => this.WallImageSource);
            }
        }

        private MousePosition mPosition;
        public MousePosition MPosition
        {
            get { return mPosition; }
            set
            {
                mPosition = value;
                NotifyOfPropertyChange(() => this.MPosition);
            }
        }

        /// <summary>
        /// 鼠标移动在哪个窗口上
        /// </summary>
        public BaseWindowViewModel MouseOnWnd { get; set; }
        /// <summary>
        /// 鼠标移动在墙上的x偏移量
        /// </summary>
        private double mOffsetX;
        public double MOffsetX
        {
            get { return mOffsetX; }
            set
            {
                mOffsetX = value;
                NotifyOfPropertyChange(() => this.MOffsetX);
            }
        }
        /// <summary>
        /// 鼠标移动在墙上的y偏移量
        /// </summary>
        private double mOffsetY;
        public double MOffsetY
        {
            get { return mOffsetY; }
            set
            {
                mOffsetY = value;
                NotifyOfPropertyChange(() => this.MOffsetY);
            }
        }

        private bool isShowLedScreen;
        public bool IsShowLedScreen
        {
            get { return isShowLedScreen; }
            set
            {
                isShowLedScreen = value;
                NotifyOfPropertyChange(() => this.IsShowLedScreen);
            }
        }

        /// <summary>
        /// A plain public list with no change notification; it starts empty and views see edits
        /// only when they read it again.
        /// </summary>
        public List<WndZindex> WndLockZIdList = new List<WndZindex>();
        /// <summary>
        /// Static, so every wall shares these eight colours and any edit to the collection is seen
        /// by all instances; the strings are parsed once when the type is first used.
        /// </summary>
        public static ObservableCollection<Color> bgColorList = new ObservableCollection<Color>()
            {
                (Color)ColorConverter.ConvertFromString("#FF4682B4"),
                (Color)ColorConverter.ConvertFromString("#FF548B54"),
                (Color)ColorConverter.ConvertFromString("#FFFF6347"),
                (Color)ColorConverter.ConvertFromString("#FF8470FF"),
                (Color)ColorConverter.ConvertFromString("#FF6E8B3D"),
                (Color)ColorConverter.ConvertFromString("#FFD2691E"),
                (Color)ColorConverter.ConvertFromString("#FF668B8B"),
                (Color)ColorConverter.ConvertFromString("#FF2F4F4F"),
            };
    }

    /// <summary>
    /// A plain pair with no change notification, since it does not derive from PropertyChangedBase.
    /// </summary>
    public class WndZindex
    {
        public int Zid { get; set; }

        public bool Exist { get; set; }
    }

    /// <summary>
    /// Style settings for drawing a wall; brushes start null and widths zero unless a creator such
    /// as the uiattr initializer sets them.
    /// </summary>
    public class WallUI : PropertyChangedBase
    {
        public WallUI() { }

        private Brush background;
        public Brush Background
        {
            get { return background; }
            set
            {
                background = value;
                NotifyOfPropertyChange(() => this.Background);
            }
        }

        private Brush borderBrush;
        public Brush BorderBrush
        {
            get { return borderBrush; }
            set
            {
                borderBrush = value;
                NotifyOfPropertyChange(() => this.BorderBrush);
            }
        }

        private Thickness borderWidth;
        public Thickness BorderWidth
        {
            get { return borderWidth; }
            set
            {
                borderWidth = value;
                NotifyOfPropertyChange(() => this.BorderWidth);
            }
        }

        private Brush lineBrush;
        public Brush LineBrush
        {
            get { return lineBrush; }
            set
            {
                lineBrush = value;
                NotifyOfPropertyChange(() => this.LineBrush);
            }
        }

        private double lineWidth;
        public double LineWidth
        {
            get { return lineWidth; }
            set
            {
                lineWidth = value;
                NotifyOfPropertyChange(() => this.LineWidth);
            }
        }

        private Brush logicLineBrush;
        public Brush LogicLineBrush
        {
            get { return logicLineBrush; }
            set
            {
                logicLineBrush = value;
                NotifyOfPropertyChange(() => this.LogicLineBrush);
            }
        }

        private double logicLineWidth;
        public double LogicLineWidth
        {
            get { return logicLineWidth; }
            set
            {
                logicLineWidth = value;
                NotifyOfPropertyChange(() => this.LogicLineWidth);
            }
        }

        /// <summary>
        /// Default font family and size for number labels; both can be replaced per wall through
        /// this object.
        /// </summary>
        private string numFamily = "宋体";
        public string NumFamily
        {
            get { return numFamily; }
            set
            {
                numFamily = value;
                NotifyOfPropertyChange(() => this.NumFamily);
            }
        }

        private double numFontSize = 50;
        public double NumFontSize
        {
            get { return numFontSize; }
            set
            {
                numFontSize = value;
                NotifyOfPropertyChange(() => this.NumFontSize);
            }
        }



    }

    /// <summary>
    /// A number label placed on the wall; the stored position is in wall units and the exposed Left
    /// and Top are in display units after scaling.
    /// </summary>
    public class NumViewModel : PropertyChangedBase
    {
        public NumViewModel() { }

        /// <summary>
        /// Starting at 1 makes Left equal OriginalLeft and Top equal OriginalTop until a scale is
        /// applied.
        /// </summary>
        protected double scalefactor = 1;
        public double ScaleFactor
        {
            get { return scalefactor; }
            set
            {
                scalefactor = value;
                // Left and Top depend on the factor, so they are raised here even though their
                // backing fields do not change; Width and Height are also raised but do not scale.
                NotifyOfPropertyChange(() => this.Left);
                NotifyOfPropertyChange(() => this.Top);
                NotifyOfPropertyChange(() => this.ScaleFactor);
                NotifyOfPropertyChange(() => this.Width);
                NotifyOfPropertyChange(() => this.Height);
            }
        }
        private int index = 1;
        public int Index
        {
            get { return index; }
            set
            {
                index = value;
                NotifyOfPropertyChange(() => this.Index);
            }
        }

        /// <summary>
        /// One field backs both OriginalLeft and Left; OriginalLeft reads and writes it raw, Left
        /// applies the factor.
        /// </summary>
        private double left;
        public double OriginalLeft
        {
            get { return left; }
            set
            {
                left = value;
                NotifyOfPropertyChange(() => this.OriginalLeft);
                NotifyOfPropertyChange(() => this.Left);
            }
        }
        /// <summary>
        /// With left 1000 and ScaleFactor 0.3, Left reads 300; setting Left to 150 stores 150 / 0.3
        /// = 500, so the unscaled value survives later scale changes.
        /// </summary>
        public double Left
        {
            get { return left * this.ScaleFactor; }
            set
            {
                // The guard compares scaled values, so assigning the value already shown raises no
                // notification; a change too small to alter the product is also ignored.
                if (this.Left == value)
                {
                    return;
                }
                // Dividing by the factor turns the display position back into wall units, the
                // inverse of the getter.
                left = value / this.ScaleFactor;
                NotifyOfPropertyChange(() => this.Left);
                NotifyOfPropertyChange(() => this.OriginalLeft);
            }
        }
        private double top;
        /// <summary>
        /// Works like OriginalLeft: the raw field is written, and both OriginalTop and the scaled
        /// Top are raised.
        /// </summary>
        public double OriginalTop
        {
            get { return top; }
            set
            {
                top = value;
                NotifyOfPropertyChange(() => this.OriginalTop);
                NotifyOfPropertyChange(() => this.Top);
            }
        }
        /// <summary>
        /// Same scaling as Left: with top 200 and factor 0.5, Top reads 100, and setting Top to 60
        /// stores 120.
        /// </summary>
        public double Top
        {
            get { return top * this.ScaleFactor; }
            set
            {
                if (this.Top == value)
                {
                    return;
                }
                top = value / this.ScaleFactor;
                NotifyOfPropertyChange(() => this.Top);
                NotifyOfPropertyChange(() => this.OriginalTop);
            }
        }

        /// <summary>
        /// Width and Height are not multiplied by ScaleFactor, so a label keeps its 40 by 40 size
        /// while its position scales.
        /// </summary>
        private double width = 40;
        public double Width
        {
            get { return width; }
            set
            {
                width = value;
                NotifyOfPropertyChange(() => this.Width);
            }
        }
        private double height = 40;
        public double Height
        {
            get { return height; }
            set
            {
                height = value;
                NotifyOfPropertyChange(() => this.Height);
            }
        }
    }

}
