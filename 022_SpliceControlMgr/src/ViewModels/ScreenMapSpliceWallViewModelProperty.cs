/*
 * Holds the bindable state of one splice wall: its links to the parent screen wall and the owning
 * splice view model, the windows shown on it, the pressed window, the drag rectangle and the mouse
 * flags. Each setter stores its value and raises a change notification through the base
 * NotifyOfPropertyChange, so bound views refresh. The ScaleFactor setter also passes the new scale
 * to OwnerVM for ParentVM, so OwnerVM must be assigned before any scale is set.
 */
using DMS.Splice;
using PELRIMEX.MVVMUtils;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// 控制基础类成员属性
    /// </summary>
    public class ScreenMapSpliceWallViewModelProperty : BaseWallViewModel
    {
        /// <summary>
        /// Passed to both OwnerVM handlers whenever the scale changes, so the owner is told which
        /// screen wall was rescaled.
        /// </summary>
        private ScreenMapScreenWallViewModel parentVM;
        private ScreenMapSpliceWallViewModel ownerVM;

        /// <summary>
        /// 屏幕墙的对象的实体
        /// </summary>
        public ScreenMapScreenWallViewModel ParentVM
        {
            set
            {
                this.parentVM = value;
                base.NotifyOfPropertyChange(() => this.ParentVM);
            }
            get
            {
                return this.parentVM;
            }
        }

        /// <summary>
        /// 拼接中控的实体
        /// </summary>
        public ScreenMapSpliceWallViewModel OwnerVM
        {
            set
            {
                this.ownerVM = value;
                base.NotifyOfPropertyChange(() => this.OwnerVM);
            }
            get
            {
                return this.ownerVM;
            }
        }

        /// <summary>
        /// 缩放比变化
        /// </summary>
        public override double ScaleFactor
        {
            set
            {
                // Only the setter is overridden, so reads go to the base property backed by
                // scaleFactor. Notification comes first, then the two OwnerVM handlers run in this
                // order. A null OwnerVM throws here after the value has already been stored.
                base.scaleFactor = value;
                base.NotifyOfPropertyChange(() => this.ScaleFactor);
                this.OwnerVM.BaseWallScaleFactorChanged(this.ParentVM);
                this.OwnerVM.GroundScaleFactorChanged(this.ParentVM);
            }
        }

        /// <summary>
        /// Channel bookkeeping reads the ChannelIndex of each window in this collection. Replacing
        /// the collection through the setter swaps the whole set and raises one notification.
        /// </summary>
        private ObservableCollection<OutputSpliceWindowViewModel> screenWndVMList = new ObservableCollection<OutputSpliceWindowViewModel>();
        /// <summary>
        /// 窗口集合
        /// </summary>
        public ObservableCollection<OutputSpliceWindowViewModel> ScreenWndVMList
        {
            set
            {
                this.screenWndVMList = value;
                base.NotifyOfPropertyChange(() => this.ScreenWndVMList);
            }
            get
            {
                return this.screenWndVMList;
            }
        }

        private OutputSpliceWindowViewModel pressedWnd;
        /// <summary>
        /// 被选中窗口
        /// </summary>
        public OutputSpliceWindowViewModel PressedWnd
        {
            set
            {
                this.pressedWnd = value;
                base.NotifyOfPropertyChange(() => this.PressedWnd);
            }
            get
            {
                return this.pressedWnd;
            }
        }

        private DragWnd dragRect = new DragWnd();
        /// <summary>
        /// 框选区域的大小
        /// </summary>
        public DragWnd DragRect
        {
            set
            {
                this.dragRect = value;
                base.NotifyOfPropertyChange(() => this.DragRect);
            }
            get
            {
                return this.dragRect;
            }
        }

        /// <summary>
        /// 当处于框选状态时，重置属性
        /// </summary>
        private bool isDrag;
        /// <summary>
        /// 是否处于拖动状态
        /// </summary>
        public bool IsDrag
        {
            set
            {
                this.isDrag = value;
                base.NotifyOfPropertyChange(() => this.IsDrag);
                // Leaving drag mode shrinks the rectangle to zero size after subscribers have been
                // notified; setting the flag to true keeps the previous size.
                if (!value)
                {
                    this.DragRect.RectWidth = 0;
                    this.DragRect.RectHeight = 0;
                }
            }
            get
            {
                return this.isDrag;
            }
        }
        /// <summary>
        /// 下压的点
        /// </summary>
        public Point downPoint { set; get; }
        /// <summary>
        /// 临时变量
        /// </summary>
        public DragWnd tmpDragWnd { set; get; }
        /// <summary>
        /// 最后一次下压的坐标
        /// </summary>
        public Point _lastMouseDown { set; get; }
        public List<int> IsFindOutList = new List<int>();
        public List<int> IsFindOutTempList = new List<int>();
        private bool isLeftDown;
        /// <summary>
        /// 鼠标左键是否按下
        /// </summary>
        public bool IsLeftDown
        {
            set
            {
                this.isLeftDown = value;
                base.NotifyOfPropertyChange(() => this.IsLeftDown);
            }
            get
            {
                return this.isLeftDown;
            }
        }
    }
}
