/*
 * Lets the user bind the output windows of each enabled splice wall to numbered output channels
 * and stores those bindings as ScreenControlMap records. The manage view model builds one
 * ScreenMapScreenWallViewModel per enabled wall and a channel list sized from the walls' rows and
 * columns. When the view loads, it sizes the walls, rebuilds their output windows, labels them
 * from the stored map and marks free channels. Reset, drag-and-drop and swap edits change the
 * in-memory map and write each change through SpliceControlIO. ControlOutputNum is static, so
 * every instance shares one channel count.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using DMS.Communicate;
using DMS.Models;
using DMS.Splice;
using PELRIMEX.IO;
using PELRIMEX.NLogger;
using SpliceControlMgr.Views.Setting;
using DMS.Interface;
using DMS.Module;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// Dialog view model; the base classes add shared helpers (Func) and bindable state (Property),
    /// and it passes itself as OwnerVM so the helpers can reach the pane and the wall list.
    /// </summary>
    public class ScreenMapManageViewModel : ScreenMapManageViewModelFunc
    {
        private AutoResetEvent AutoEvent = new AutoResetEvent(false);
        /// <summary>
        /// The order of steps matters: OwnerVM and SplicePaneVM must be set before InitScreenWalls,
        /// which reads OwnerVM.SplicePaneVM.mediator, and ControlOutputNum must be computed before
        /// InitViewModel, which sizes the channel list from it.
        /// </summary>
        public ScreenMapManageViewModel(ObservableCollection<ScreenWallViewModel> screenList, SplicePaneViewModel pane)
        {
            OwnerVM = this;
            this.SplicePaneVM = pane;
            InitScreenWalls(screenList, pane);
            // InitScreenWalls only adds walls it has marked enabled, so this count is the number
            // of walls that were built.
            int num = 0;
            foreach (ScreenMapScreenWallViewModel item in ScreenWallVMList)
            {
                if (item.IsEnabled)
                    num++;
            }
            // IsOne becomes 1 only when exactly one wall was built; zero walls or two or more give
            // 0.
            if (num == 1)
                IsOne = 1;
            else
                IsOne = 0;

            // The channel count is the sum of rows times columns over the enabled screens, e.g. a
            // 2x3 wall and a 1x4 wall give 6 + 4 = 10 channels.
            int TempControlOutputNum = 0;
            for (int iScreen = 0; iScreen < this.SplicePaneVM.AllScreenAttrVMList.Count; iScreen++)
            {
                if (this.SplicePaneVM.AllScreenAttrVMList[iScreen].ScreenVM.IsEnabled)
                {
                    TempControlOutputNum = TempControlOutputNum + this.SplicePaneVM.AllScreenAttrVMList[iScreen].ScreenVM.ScreenRow * this.SplicePaneVM.AllScreenAttrVMList[iScreen].ScreenVM.ScreenColumn;
                }
            }
            // The count is written to the static property, so it replaces the 50 default for every
            // instance.
            ScreenMapManageViewModelProperty.ControlOutputNum = TempControlOutputNum;

            InitViewModel();
        }
        /// <summary>
        /// 拼接墙显示
        /// </summary>
        public void ScreenWall_Loaded(object sender, RoutedEventArgs e)
        {
            // Resizing also rebuilds each wall's output windows, so this must run before
            // InitBGOutputSpliceWindow, which labels those windows from the stored map.
            ResetScreenWallSize(sender);
            // SearchScreenWndVMListChannel depends on the channel indexes written here to tell
            // which channels are held.
            InitBGOutputSpliceWindow();
            // 读取输出窗口绑定的输出通道，将其设置为占有状态
            SearchScreenWndVMListChannel();
        }

        /// <summary>
        /// 触发卸载事件
        /// </summary>
        public void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 初始化可输出通道列表
        /// </summary>
        public void InitViewModel()
        {
            // Builds channels 1..ControlOutputNum. When stored bindings exist, a channel is marked
            // unused if no record holds it, e.g. with 4 channels and records for 1 and 3, channels
            // 2 and 4 get IsNotUsed = true.
            if (SplicePaneVM.ScreenControlMapList != null && SplicePaneVM.ScreenControlMapList.Count > 0)
            {
                if (this.ScreenMapChannelVMList != null && this.ScreenMapChannelVMList.Count > 0)
                {
                    this.ScreenMapChannelVMList.Clear();
                }
                // Channel numbers are 1-based: ChannelIndex is the loop index plus one.
                for (int iChannel = 0; iChannel < ScreenMapManageViewModelProperty.ControlOutputNum; iChannel++)
                {
                    OutputChannelViewModel viewModel = new OutputChannelViewModel();
                    viewModel.ChannelIndex = iChannel + 1;
                    bool bExist = SearchChannelIndex(SplicePaneVM.ScreenControlMapList, viewModel.ChannelIndex);
                    viewModel.IsNotUsed = !bExist;
                    viewModel.IsVisible = true;
                    this.ScreenMapChannelVMList.Add(viewModel);
                    
                }
            }
            else
            {
                // With no stored bindings, each channel starts with IsNotUsed = false;
                // ScreenWall_Loaded later sets it to true for channels that no window holds.
                if (this.ScreenMapChannelVMList != null && this.ScreenMapChannelVMList.Count > 0)
                {
                    this.ScreenMapChannelVMList.Clear();
                }
                for (int iChannel = 0; iChannel < ScreenMapManageViewModelProperty.ControlOutputNum; ++iChannel)
                {
                    OutputChannelViewModel view = new OutputChannelViewModel();
                    view.ChannelIndex = iChannel + 1;
                    view.IsNotUsed = false;
                    view.IsVisible = true;                    
                    this.ScreenMapChannelVMList.Add(view);
                }
            }
           
        }

        /// <summary>
        /// 重置输出窗体绑定的输出通道
        /// </summary>
        public void ScreenMapReset_Click(object view, RoutedEventArgs e)
        {
            // Logs the action under the current user before reassigning the channels.
            Logger.Instance.AddLog(Application.Current.TryFindResource(" Lang_Splice_Set_MenuOutRe") as string,
                null, LogType.Function, Params.UserName, "SpliceControl_Name");
            // Reassigns channels to windows in order and saves them, then reapplies each window's
            // description and channel index.
            ReInitializationOutputChannel();
            RefreshOutputChannel();
        }

        /// <summary>
        /// 确定输出绑定
        /// </summary>
        public void ScreenMapOK_Click(object view, RoutedEvent e)
        {
            // Only closes the dialog; each drag, swap or reset has already been written through
            // SpliceControlIO when it happened.
            Logger.Instance.AddLog(Application.Current.TryFindResource(" Lang_Splice_Set_MenuOutOk") as string,
                null, LogType.Function, Params.UserName, "SpliceControl_Name");
            Window.GetWindow((ScreenMapManageView)view).Close();
        }

        /// <summary>
        /// 取消修改
        /// </summary>
        public void ScreenMapCancel_Click(object view, RoutedEvent e)
        {
            // Closes the hosting window without logging, and does not touch the bindings.
            Window.GetWindow((ScreenMapManageView)view).Close();
        }
    }

    /// <summary>
    /// Helpers shared by the dialog; they reach the pane, the walls and the channel list through
    /// OwnerVM and the inherited properties.
    /// </summary>
    public class ScreenMapManageViewModelFunc : ScreenMapManageViewModelProperty
    {
        #region initial

        /// <summary>
        /// 根据拼接墙参数初始化信号映射对象
        /// </summary>
        protected void InitScreenWalls(ObservableCollection<ScreenWallViewModel> screenList, SplicePaneViewModel pane)
        {
            // Reads the mediator through OwnerVM, so OwnerVM must already be set when this is
            // called.
            IMediator Media = OwnerVM.SplicePaneVM.mediator;
            ScreenWallVMList.Clear();
            // Walls are added in the order of AllScreenAttrVMList. An enabled screen with no wall
            // of the same Index in screenList gets no entry, and only the first match is copied.
            foreach (ScreenResolution item in pane.AllScreenAttrVMList)
            {
                if (item.ScreenVM.IsEnabled)
                {
                    foreach (ScreenWallViewModel screen in screenList)
                    {
                        if (item.ScreenVM.Index == screen.Index)
                        {
                            // Each copy gets the pane's mediator, and its splice wall registers
                            // itself with that mediator.
                            ScreenMapScreenWallViewModel mapScreen = new ScreenMapScreenWallViewModel(Media);
                            mapScreen.CopyForm(screen);
                            mapScreen.IsEnabled = true;
                            // Setting ParentVM also sets the base ParentVM to this dialog's
                            // SplicePaneVM.
                            mapScreen.ParentVM = OwnerVM;
                            ScreenWallVMList.Add(mapScreen);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 搜索数据库这个ChannelIndex是否存在
        /// </summary>
        public bool SearchChannelIndex(List<ScreenControlMap> lsSpliceBGWindow, int ChannelIndex)
        {
            // A linear scan that returns true on the first record with a matching ChannelIndex; a
            // null or empty list returns false.
            if (lsSpliceBGWindow != null && lsSpliceBGWindow.Count > 0)
            {
                for (int i = 0; i < lsSpliceBGWindow.Count; i++)
                {
                    if (lsSpliceBGWindow[i].ChannelIndex == ChannelIndex)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 自动调整屏幕大小
        /// </summary>
        protected void ResetScreenWallSize(object wall)
        {
            ScreenMapManageView NowView = wall as ScreenMapManageView;
            // The drawing area is the view size less 200 in width and 85 in height, e.g. a
            // 1200x800 view gives 1000x715. Every wall gets the same area.
            double newWidth = NowView.ActualWidth - 200;
            double newHeight = NowView.ActualHeight - 25 - 60;
            // 计算显示区域和拼接墙比
            foreach (ScreenMapScreenWallViewModel item in OwnerVM.ScreenWallVMList)
            {
                item.Width = newWidth;
                item.Height = newHeight;
                // Scale is computed before the splice wall is laid out, and the output windows are
                // rebuilt last from the new screen rectangles. ScreenWallEdgeChanged repeats the
                // scale and layout steps.
                item.SettingScreenWallScaleFator();
                item.ScreenWallEdgeChanged();
                item.SpliceWallVM.ResetSpliceWall(item);
                item.ResetScreenWndVMList();
            }
        }

        /// <summary>
        /// 初始化输出窗体和绑定输出通道
        /// </summary>
        public void InitBGOutputSpliceWindow()
        {
            // For each stored record, finds the window on the enabled wall whose Index equals
            // WallID and whose window Index equals NumIndex, then shows the channel number on it
            // and copies the channel index and uuid.
            if (SplicePaneVM.ScreenControlMapList != null && SplicePaneVM.ScreenControlMapList.Count > 0)
            {
                for (int i = 0; i < SplicePaneVM.ScreenControlMapList.Count; i++)
                {
                    ScreenControlMap scm = SplicePaneVM.ScreenControlMapList[i];
                    foreach (ScreenMapScreenWallViewModel screen in OwnerVM.ScreenWallVMList)
                    {
                        if (screen.IsEnabled)
                        {
                            int wallID = screen.Index;
                            foreach (OutputSpliceWindowViewModel outputwindow in screen.SpliceWallVM.ScreenWndVMList)
                            {
                                // Records whose ChannelIndex is 0 or negative leave the window as
                                // it was built.
                                if (wallID == scm.WallID && scm.NumIndex == outputwindow.Index && scm.ChannelIndex > 0)
                                {
                                    outputwindow.Description = Convert.ToString(SplicePaneVM.ScreenControlMapList[i].ChannelIndex);
                                    outputwindow.ChannelIndex = SplicePaneVM.ScreenControlMapList[i].ChannelIndex;
                                    outputwindow.UUID = SplicePaneVM.ScreenControlMapList[i].uuid;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 搜索输出通道是否被使用
        /// </summary>
        public void SearchScreenWndVMListChannel()
        {
            // Only sets IsNotUsed to true for channels that no output window holds; it never sets
            // it back to false.
            for (int i = 0; i < ScreenMapChannelVMList.Count; i++)
            {
                int ChannelID = ScreenMapChannelVMList[i].ChannelIndex;
                if (!SearchScreenWndVMListChannelIsUser(ChannelID))
                {
                    ScreenMapChannelVMList[i].IsNotUsed = true;
                }
            }
        }

        /// <summary>
        /// 搜索输出通道是否被窗体使用
        /// </summary>
        public bool SearchScreenWndVMListChannelIsUser(int ChannelID)
        {
            // Returns true on the first output window, on any enabled wall, whose ChannelIndex
            // matches.
            foreach (ScreenMapScreenWallViewModel screenWall in ScreenWallVMList)
            {
                if (screenWall.IsEnabled)
                {
                    for (int j = 0; j < screenWall.SpliceWallVM.ScreenWndVMList.Count; j++)
                    {
                        if (screenWall.SpliceWallVM.ScreenWndVMList[j].ChannelIndex == ChannelID)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        #endregion

        #region 校正重置输出窗口和设置绑定通用函数
        /// <summary>
        /// 重置输出通道
        /// </summary>
        public void ReInitializationOutputChannel()
        {
            // Rebuilds the whole map from scratch: the nth output window, counted over enabled
            // walls in order, gets the nth entry of the channel list. E.g. a 2x2 wall then a 1x2
            // wall with 6 channels gives the first wall's windows channels 1 to 4 and the second
            // wall's windows channels 5 and 6.
            OwnerVM.SplicePaneVM.ScreenControlMapList.Clear();
            int iWndNumTemp = 0;
            foreach (ScreenMapScreenWallViewModel screenWall in ScreenWallVMList)
            {
                if (screenWall.IsEnabled)
                {
                    foreach (OutputSpliceWindowViewModel item in screenWall.SpliceWallVM.ScreenWndVMList)
                    {
                        // Windows past ControlOutputNum, or past the end of an empty channel list,
                        // are shown as not set and get ChannelIndex -1.
                        if (ScreenMapChannelVMList != null && ScreenMapChannelVMList.Count > 0 && iWndNumTemp < ScreenMapManageViewModelProperty.ControlOutputNum)
                        {
                            OutputChannelViewModel viewModel = ScreenMapChannelVMList[iWndNumTemp];
                            // A hidden channel leaves its window unbound, but the position still
                            // counts, so the next window takes the next channel.
                            if (viewModel.IsVisible == true)
                            {
                                item.Description = viewModel.ChannelName;
                                item.ChannelIndex = viewModel.channelIndex;
                                viewModel.IsNotUsed = false; // 设置为已占用
                                int iWallID = screenWall.Index;
                                item.ToModel(iWallID);
                                // One record per bound window, keyed by wall index and window
                                // index, with the uuid read from the window after ToModel.
                                ScreenControlMap screenDBTemp = new ScreenControlMap();
                                screenDBTemp.WallID = iWallID;
                                screenDBTemp.NumIndex = item.Index;
                                screenDBTemp.ChannelIndex = item.ChannelIndex;
                                screenDBTemp.uuid = item.UUID;
                                OwnerVM.SplicePaneVM.ScreenControlMapList.Add(screenDBTemp);
                            }
                            else
                            {
                                item.Description = Application.Current.TryFindResource("Lang_Splice_Out_NotSet") as string;
                                item.ChannelIndex = -1;
                            }
                        }
                        else
                        {
                            item.Description = Application.Current.TryFindResource("Lang_Splice_Out_NotSet") as string;
                            item.ChannelIndex = -1;
                        }
                        // Counts every window visited, bound or not, so the count stays aligned
                        // with the channel list positions.
                        iWndNumTemp++;
                    }
                }
            }

            // 输出数据目前窗体不连续的话下一个输出通道要设置为未设定
            if (iWndNumTemp < ScreenMapManageViewModelProperty.ControlOutputNum)
            {
                for (int item = iWndNumTemp; item < ScreenMapManageViewModelProperty.ControlOutputNum; item++)
                {
                    // Guards against a channel list that is shorter than ControlOutputNum.
                    if (item < ScreenMapChannelVMList.Count)
                    {
                        ScreenMapChannelVMList[item].IsNotUsed = true;
                    }
                }
            }
            // Saves the complete rebuilt list in one call, after all records have been added.
            SpliceControlIO.SaveScreenControlMapData(OwnerVM.SplicePaneVM.ScreenControlMapList); // 存入数据
        }

        /// <summary>
        /// 刷新输出通道描述
        /// </summary>
        public void RefreshOutputChannel()
        {
            // Writes each window's current description and channel index back to it, so any work
            // done in those setters runs again.
            foreach (ScreenMapScreenWallViewModel screenWall in ScreenWallVMList)
            {
                if (screenWall.IsEnabled)
                {
                    foreach (OutputSpliceWindowViewModel item in screenWall.SpliceWallVM.ScreenWndVMList)
                    {
                        string tempName = item.Description;
                        int tempChannelIndex = item.ChannelIndex;
                        item.Description = tempName;
                        item.ChannelIndex = tempChannelIndex;
                    }
                }
            }
        }
        #endregion

    }

    /// <summary>
    /// Bindable state for the dialog; the property setters raise change notifications through the
    /// Colleague base.
    /// </summary>
    public class ScreenMapManageViewModelProperty : Colleague
    {
        /// <summary>
        /// Static and shared by all dialogs; it stays 50 until a ScreenMapManageViewModel
        /// constructor overwrites it.
        /// </summary>
        private static int controlOutputNum = 50;

        /// <summary>
        /// Sets the number of channels built by InitViewModel and the upper bound that drop and
        /// reset accept.
        /// </summary>
        public static int ControlOutputNum
        {
            get { return controlOutputNum; }
            set { controlOutputNum = value; }
        }
        /// <summary>
        /// 输出通道列表
        /// </summary>
        private ObservableCollection<OutputChannelViewModel> screenMapChannelVMList = new ObservableCollection<OutputChannelViewModel>();

        /// <summary>
        /// Replacing the collection raises a notification, while Clear and Add on the existing
        /// collection use its own change events.
        /// </summary>
        public ObservableCollection<OutputChannelViewModel> ScreenMapChannelVMList
        {
            get
            {
                return screenMapChannelVMList;
            }
            set
            {
                this.screenMapChannelVMList = value;
                this.NotifyOfPropertyChange(() => ScreenMapChannelVMList);
            }
        }


        /// <summary>
        /// 矩阵墙列表
        /// </summary>
        private ObservableCollection<ScreenMapScreenWallViewModel> screenWallVMList = new ObservableCollection<ScreenMapScreenWallViewModel>();

        /// <summary>
        /// Holds one entry per enabled wall, filled by InitScreenWalls.
        /// </summary>
        public ObservableCollection<ScreenMapScreenWallViewModel> ScreenWallVMList
        {
            get
            {
                return screenWallVMList;
            }
            set
            {
                this.screenWallVMList = value;
                this.NotifyOfPropertyChange(() => ScreenWallVMList);
            }
        }

        private ScreenMapScreenWallViewModel selectedScreenVM;
        /// <summary>
        /// 当前选中的拼接墙
        /// </summary>
        public ScreenMapScreenWallViewModel SelectedScreenVM
        {
            get
            {
                return this.selectedScreenVM;
            }
            set
            {
                this.selectedScreenVM = value;
                this.NotifyOfPropertyChange(() => SelectedScreenVM);
            }
        }

        /// <summary>
        /// Internal; set in the constructor before any helper reads ScreenControlMapList or
        /// AllScreenAttrVMList from it.
        /// </summary>
        private SplicePaneViewModel splicePaneVM;
        /// <summary>
        /// 拼接面板
        /// </summary>
        internal SplicePaneViewModel SplicePaneVM
        {
            get
            {
                return splicePaneVM;
            }
            set
            {
                this.splicePaneVM = value;
                this.NotifyOfPropertyChange(() => SplicePaneVM);
            }
        }

        /// <summary>
        /// Refers to the dialog itself, which gives the Func helpers a typed handle on the concrete
        /// view model.
        /// </summary>
        private ScreenMapManageViewModel ownerVM;
        /// <summary>
        /// 自身
        /// </summary>
        public ScreenMapManageViewModel OwnerVM
        {
            get
            {
                return ownerVM;
            }
            set
            {
                ownerVM = value;
                this.NotifyOfPropertyChange(() => OwnerVM);
            }
        }

        // 1是1*1拼墙，0是1*n拼墙
        private int isOne;
        /// <summary>
        /// Set only in the constructor, from the count of walls that were built.
        /// </summary>
        public int IsOne
        {
            get
            {
                return isOne;
            }
            set
            {
                isOne = value;
                this.NotifyOfPropertyChange(() => IsOne);
            }
        }

    }

    /// <summary>
    /// One wall in the dialog. The constructor sets OwnerVM before anything else so that later
    /// SpliceWallVM assignments can set their ParentVM to this wall.
    /// </summary>
    public class ScreenMapScreenWallViewModel : ScreenMapScreenWallViewModelFunc
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public ScreenMapScreenWallViewModel(IMediator media)
        {
            // OwnerVM is still null while the field initializer creates the first splice wall, so
            // its ParentVM is set directly in the next statement.
            OwnerVM = this;
            this.SpliceWallVM.ParentVM = this;
            this.mediator = media;
            // Registers the initial splice wall with the mediator; CopyForm later replaces it with
            // a new one that registers again.
            SpliceWallVM.InitData(media);
        }
    }

    /// <summary>
    /// Wall helpers for copying from a source wall and rebuilding its output windows.
    /// </summary>
    public class ScreenMapScreenWallViewModelFunc : ScreenMapScreenWallViewModelProperty
    {
        /// <summary>
        /// 拼接墙初始化
        /// </summary>
        public void CopyForm(ScreenWallViewModel screen)
        {
            this.UUID = screen.UUID;
            this.Index = screen.Index;
            this.Name = screen.Name;
            this.Title = screen.Title;
            this.IsEnabled = screen.IsEnabled;
            // The new splice wall is created before ScaleFactor is set, because the ScaleFactor
            // setter pushes the clamped value into SpliceWallVM.
            this.SpliceWallVM = new ScreenMapSpliceWallViewModel();
            this.SpliceWallVM.ParentVM = OwnerVM;
            this.SpliceWallVM.Index = screen.Index;
            // Takes the screen layout (NumVMList) from the source wall, and the output windows are
            // later built from that layout.
            this.SpliceWallVM.NumVMList = screen.SpliceWallVM.NumVMList;
            this.SpliceAttr = screen.SpliceAttr;
            this.ScaleFactor = screen.ScaleFactor;
            // Uses the source wall's mediator, not the one passed to the constructor.
            SpliceWallVM.InitData(screen.mediator);
        }

        /// <summary>
        /// 屏幕大小发生改动
        /// </summary>
        public void ScreenWallEdgeChanged()
        {
            // 计算缩放参数
            SettingScreenWallScaleFator();
            // 调整拼接窗体的位置
            SpliceWallVM.ResetSpliceWall(this);
        }

        /// <summary>
        /// 清除屏幕列表重新添加拼接墙
        /// </summary>
        public void ResetScreenWndVMList()
        {
            // Clearing the list drops all earlier channel bindings on the windows, so stored
            // bindings have to be applied again afterwards with InitBGOutputSpliceWindow.
            SpliceWallVM.ScreenWndVMList.Clear();
            // 添加输出窗体
            foreach (ScreenArea item in SpliceWallVM.ScreenVMList)
            {
                // Each ScreenArea becomes one output window at the same rectangle, and its Num
                // becomes the window Index that is stored as NumIndex.
                OutputSpliceWindowViewModel bgwindow = new OutputSpliceWindowViewModel();
                // ParentVM must already be set, since the window's ParentWall is the dialog's
                // pane.
                bgwindow.ParentWall = ParentVM.SplicePaneVM;
                bgwindow.Left = item.ScrnRect.Left;
                bgwindow.Top = item.ScrnRect.Top;
                bgwindow.Width = item.ScrnRect.Width;
                bgwindow.Height = item.ScrnRect.Height;
                bgwindow.Index = item.Num;
                SpliceWallVM.ScreenWndVMList.Add(bgwindow);
            }
        }
    }
    /// <summary>
    /// Wall properties that hide the base ParentVM and SpliceWallVM with types specific to the
    /// dialog.
    /// </summary>
    public class ScreenMapScreenWallViewModelProperty : BaseScreenWallViewModel
    {
        private ScreenMapManageViewModel parentVM;
        /// <summary>
        /// 父拼接墙
        /// </summary>
        public new ScreenMapManageViewModel ParentVM
        {
            get
            {
                return parentVM;
            }
            set
            {
                parentVM = value;
                // The value must not be null, because its SplicePaneVM is read to set the hidden
                // base ParentVM.
                base.ParentVM = value.SplicePaneVM;
                this.NotifyOfPropertyChange(() => ParentVM);
            }
        }

        private ScreenMapScreenWallViewModel ownerVM;
        /// <summary>
        /// 拼接墙本身
        /// </summary>
        public ScreenMapScreenWallViewModel OwnerVM
        {
            get
            {
                return ownerVM;
            }
            set
            {
                ownerVM = value;
                this.NotifyOfPropertyChange(() => OwnerVM);
            }
        }

        /// <summary>
        /// 拼接墙缩放比率
        /// </summary>
        public override double ScaleFactor
        {
            get
            {
                return scale_factor;
            }
            set
            {
                scale_factor = value;
                // Clamps the scale to the range [ScaleNormal, 1], e.g. 1.3 becomes 1 and a value
                // below ScaleNormal is raised to ScaleNormal.
                if (scale_factor > 1)
                {
                    scale_factor = 1;
                }
                else if (scale_factor < ScaleNormal)
                {
                    scale_factor = ScaleNormal;
                }
                // 缩放时要同时缩放拼接墙内部结构
                SpliceWallVM.ScaleFactor = scale_factor;
            }
        }

        private ScreenMapSpliceWallViewModel spliceWallVM = new ScreenMapSpliceWallViewModel();
        /// <summary>
        /// 拼接窗体视模型
        /// </summary>
        public new ScreenMapSpliceWallViewModel SpliceWallVM
        {
            get
            {
                return spliceWallVM;
            }
            set
            {
                spliceWallVM = value;
                // Links the new splice wall back to this wall; this only works once ownerVM has
                // been set.
                spliceWallVM.ParentVM = ownerVM;
                this.NotifyOfPropertyChange(() => SpliceWallVM);
            }
        }
    }
    /// <summary>
    /// The interactive splice wall in the dialog: drop binds a dragged channel, left-button down/up
    /// swaps two windows' channels, and leaving the canvas while pressed unbinds the pressed
    /// window.
    /// </summary>
    public class ScreenMapSpliceWallViewModel : ScreenMapSpliceWallViewModelFunc
    {
        #region Constructions

        /// <summary>
        /// 构造方法
        /// </summary>
        public ScreenMapSpliceWallViewModel()
        {
            // OwnerVM gives the handlers a path through ParentVM to the wall and then to the
            // dialog.
            OwnerVM = this;
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitData(IMediator mediator)
        {
            this.mediator = mediator;
            // Registers with the mediator every time it is called, so calling it twice registers
            // this instance twice.
            this.mediator.Registor(this as IColleague);
        }
        #endregion

        #region Events

        /// <summary>
        /// 拼接墙Drop事件
        /// </summary>
        public void ScreenMapCanvas_Drop(object sender, System.Windows.DragEventArgs e)
        {
            System.Windows.Controls.Canvas canvas = (System.Windows.Controls.Canvas)sender;
            // Finds the window under the drop point. Nothing changes unless both a window and an
            // OutputChannelViewModel payload are present.
            if (canvas == null) return;
            ScreenMapSpliceWallViewModel temModel = (ScreenMapSpliceWallViewModel)canvas.DataContext;
            var pos = e.GetPosition(canvas);
            PressedWnd = SelectedScreenWnd(pos);
            OutputChannelViewModel outputChannelViewModel = (OutputChannelViewModel)e.Data.GetData(typeof(OutputChannelViewModel));
            if (outputChannelViewModel == null || PressedWnd == null)
                return;
            int iOldChannelIndex = PressedWnd.ChannelIndex;
            // Accepts channel indexes from 0 to ControlOutputNum inclusive; a stored record is
            // then written only for a positive channel.
            if (outputChannelViewModel.ChannelIndex < 0 || outputChannelViewModel.ChannelIndex > ScreenMapManageViewModelProperty.ControlOutputNum)
                return;
            PressedWnd.ChannelIndex = outputChannelViewModel.ChannelIndex;

            // 重新生成通道号和绑定关系
            ReInitializationOutputChannel();
            if (PressedWnd.ChannelIndex > 0)
            {
                // The record is keyed by the owning wall's Index together with the window Index.
                int iWallID = ParentVM.Index;
                ChangeScreenControlMap(iWallID, PressedWnd);
            }
            // Clearing PressedWnd ends this interaction, so a later mouse-up does not act on this
            // window.
            PressedWnd = null;
        }

        /// <summary>
        /// 鼠标左键按下拼接窗体
        /// </summary>
        public void ScreenMapCanvas_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Windows.Controls.Canvas canvas = (System.Windows.Controls.Canvas)sender;
            if (canvas == null) return;
            ScreenMapSpliceWallViewModel temModel = (ScreenMapSpliceWallViewModel)canvas.DataContext;
            var pos = e.GetPosition(canvas);
            // Hit-tests the press position; PressedWnd may be null when the press is outside every
            // window.
            PressedWnd = SelectedScreenWnd(pos);
            IsLeftDown = false;
            if (temModel != null)
            {
                // A double-click does not arm a drag, so IsLeftDown stays false and the mouse-up
                // handler ignores it.
                if (e.ClickCount != 2)
                {
                    // downPoint is the point that MouseMove measures its drag offset from.
                    downPoint = pos;
                    IsDrag = false;
                    IsLeftDown = true;
                }
            }
        }

        /// <summary>
        /// 鼠标左键松开拼接窗体
        /// </summary>
        public void ScreenMapCanvas_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Acts only after a single-click press that MouseLeave has not cancelled.
            if (IsLeftDown)
            {
                if (PressedWnd == null)
                    return;
                System.Windows.Controls.Canvas canvas = (System.Windows.Controls.Canvas)sender;
                ScreenMapSpliceWallViewModel temModel = (ScreenMapSpliceWallViewModel)canvas.DataContext;
                var pos = e.GetPosition(canvas);
                if (temModel == null)
                    return;

                PressedWnd.IsPressed = false;

                IsDrag = false;

                OutputSpliceWindowViewModel overWnd = SelectedScreenWnd(pos);
                // Swaps only when releasing over a window whose channel differs from the pressed
                // one's, e.g. pressed channel 3 over channel 7 leaves the pressed window with 7
                // and the other with 3, descriptions included.
                if (overWnd != null && overWnd.ChannelIndex != PressedWnd.ChannelIndex)
                {
                    // 交换两方内容
                    int iTempChannel = overWnd.ChannelIndex;
                    string sTempName = overWnd.Description;
                    overWnd.ChannelIndex = PressedWnd.ChannelIndex;
                    overWnd.Description = PressedWnd.Description;
                    PressedWnd.ChannelIndex = iTempChannel;
                    PressedWnd.Description = sTempName;
                    // 数据库重新index赋值
                    if (overWnd.ChannelIndex > 0 && PressedWnd.ChannelIndex > 0)
                    {
                        if (overWnd.ChannelIndex > 0)
                        {
                            ChangeScreenControlMap(ParentVM.Index, overWnd);
                        }
                        Thread.Sleep(1);
                        if (PressedWnd.ChannelIndex > 0)
                        {
                            int iWallID = ParentVM.Index;
                            PressedWnd.WallIndex = iWallID;
                            ChangeScreenControlMap(ParentVM.Index, PressedWnd);
                        }
                    }
                    else  // 出现要修改一个删除掉了要重新添加的情况
                    {
                        overWnd.WallIndex = ParentVM.Index;
                        ChangeScreenControlMap(ParentVM.Index, PressedWnd);
                        PressedWnd.WallIndex = ParentVM.Index;
                        ChangeScreenControlMap(ParentVM.Index, overWnd);
                    }
                    // 修改输出通道的绑定情况
                    foreach (OutputSpliceWindowViewModel item in temModel.ScreenWndVMList)
                    {
                        if (item.Index == overWnd.Index && item.ChannelIndex != overWnd.ChannelIndex)
                        {
                            item.ChannelIndex = overWnd.ChannelIndex;
                        }
                        if (item.Index == PressedWnd.Index && item.ChannelIndex != PressedWnd.ChannelIndex)
                        {
                            item.ChannelIndex = PressedWnd.ChannelIndex;
                        }
                    }
                }
                PressedWnd = null;
            }
            IsLeftDown = false;
        }

        /// <summary>
        /// 鼠标移动事件
        /// </summary>
        public void ScreenMapCanvas_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Moves the drag preview only while the left button is held and a window was pressed.
            if (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed)
                return;
            if (PressedWnd != null)
            {
                System.Windows.Controls.Canvas canvas = (System.Windows.Controls.Canvas)sender;
                ScreenMapSpliceWallViewModel temModel = (ScreenMapSpliceWallViewModel)canvas.DataContext;
                var pos = e.GetPosition(canvas);
                // The first move creates the preview at 80% of the window size, centred on the
                // cursor, e.g. a 200x100 window with the cursor at (300,150) gives 160x80 at left
                // 220, top 110.
                if (!IsDrag)
                {
                    DragRect.RectWidth = PressedWnd.Width * 0.8;
                    DragRect.RectHeight = PressedWnd.Height * 0.8;
                    DragRect.RectLeft = pos.X - DragRect.RectWidth / 2;
                    DragRect.RectTop = pos.Y - DragRect.RectHeight / 2;

                    // tmpDragWnd keeps the starting rectangle so that later moves offset from it
                    // rather than building up error.
                    tmpDragWnd = new DragWnd();
                    tmpDragWnd.RectWidth = PressedWnd.Width * 0.8;
                    tmpDragWnd.RectHeight = PressedWnd.Height * 0.8;
                    tmpDragWnd.RectLeft = pos.X - DragRect.RectWidth / 2;
                    tmpDragWnd.RectTop = pos.Y - DragRect.RectHeight / 2;

                    IsDrag = true;
                }
                else
                {
                    // Later moves shift the preview by the cursor's distance from downPoint.
                    double fdXDistance = pos.X - downPoint.X;
                    double fdYDistance = pos.Y - downPoint.Y;
                    DragRect.RectLeft = tmpDragWnd.RectLeft + fdXDistance;
                    DragRect.RectTop = tmpDragWnd.RectTop + fdYDistance;
                }
            }
        }

        /// <summary>
        /// 鼠标离开窗体
        /// </summary>
        public void ScreenMapCanvas_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Leaving the canvas with the button pressed unbinds the pressed window's channel,
            // which lets the user drag a window off the wall to clear it.
            if (IsLeftDown)
            {
                System.Windows.Controls.Canvas canvas = (System.Windows.Controls.Canvas)sender;
                ScreenMapSpliceWallViewModel temModel = (ScreenMapSpliceWallViewModel)canvas.DataContext;
                if (temModel == null)
                    return;
                var pos = e.GetPosition(canvas);
                IsDrag = false;
                if (PressedWnd != null)
                {
                    PressedWnd.IsPressed = false;
                    // Unbound windows (0 or -1) have nothing to remove.
                    if (PressedWnd.ChannelIndex > 0)
                        RemoveOutputSpliceWindow(PressedWnd.ChannelIndex);
                }
                PressedWnd = null;
                IsLeftDown = false;
            }
        }

        /// <summary>
        /// 删除表内原来有的一个输出通道
        /// </summary>
        public bool RemoveOutputSpliceWindow(int ChannelIndex)
        {
            // Walks, through the owning wall, every wall in the dialog and clears only the first
            // window found holding the channel.
            foreach (ScreenMapScreenWallViewModel screenWall in OwnerVM.ParentVM.ParentVM.ScreenWallVMList)
            {
                if (screenWall != null && screenWall.IsEnabled)
                {
                    foreach (OutputSpliceWindowViewModel item in screenWall.SpliceWallVM.ScreenWndVMList)
                    {
                        if (ChannelIndex == item.ChannelIndex)
                        {
                            item.ChannelIndex = -1;
                            item.Description = Application.Current.TryFindResource("Lang_Splice_Out_NotSet") as string;
                            // 重新生成通道号和绑定关系
                            ReInitializationOutputChannel();
                            // 修改数据库中窗体对应关系
                            ChangeScreenControlMap(screenWall.Index, item);
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 修改uuid对应绑定通道信息
        /// </summary>
        public void ChangeScreenControlMap(int iWallID, OutputSpliceWindowViewModel Wnd)
        {
            bool bChange = false;
            // Looks up the record by wall index and window index; on a match it updates the
            // channel and writes that record, stopping at the first match.
            foreach (ScreenControlMap screenDBTemp in OwnerVM.ParentVM.ParentVM.SplicePaneVM.ScreenControlMapList)
            {
                if (iWallID == screenDBTemp.WallID && Wnd.Index == screenDBTemp.NumIndex)
                {
                    screenDBTemp.ChannelIndex = Wnd.ChannelIndex;
                    SpliceControlIO.UpdataScreenControlMap(screenDBTemp);
                    bChange = true;
                    break;
                }
            }
            // With no record yet, adds a new one with a fresh GUID both to the in-memory list and
            // through SpliceControlIO.
            if (!bChange)
            {
                ScreenControlMap screenDBTemp = new ScreenControlMap();
                screenDBTemp.WallID = iWallID;
                screenDBTemp.uuid = Guid.NewGuid().ToString();
                screenDBTemp.NumIndex = Wnd.Index;
                screenDBTemp.ChannelIndex = Wnd.ChannelIndex;
                OwnerVM.ParentVM.ParentVM.SplicePaneVM.ScreenControlMapList.Add(screenDBTemp);// 新增加
                SpliceControlIO.AddScreenControlMap(screenDBTemp);
            }
        }
        #endregion
    }

}
