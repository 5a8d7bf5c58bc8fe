/*
 * Describes one IP input signal as a tree node. The constructor that takes a mediator tags the
 * node as type IP at level 2, gives it a fresh UUID and builds its right-click menu from a config
 * flag and the inherited IsPenetrateFog flag. BaseSignalToSignal overwrites this node's identity
 * and display state from another signal view model. VideoProgramme opens that menu on a mouse
 * click. The IP-specific data (window number, IP_Signal, mode list and programme IDs) sits in
 * plain fields behind pass-through properties.
 */
using DMS.Module;
using DMS.Splice;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using SpliceControlMgr.General;

namespace SpliceControlMgr.ViewModels
{
    public class IPSignalViewModel : BaseSignalViewModel
    {
        private int winNum; //窗口号

        private IP_Signal ipSignal; //IP信号信息

        private List<IPModeSignalViewModel> ipModeList = new List<IPModeSignalViewModel>(); //IP模式列表

        /// <summary>
        /// Starts empty, and BaseSignalToSignal does not copy it, so a converted node keeps its own
        /// list.
        /// </summary>
        private List<int> progIDList = new List<int>(); //task.967



        #region 构造

        /// <summary>
        /// 构造函数
        /// </summary>
        public IPSignalViewModel()
            : base()
        {

        }

        #region 预览视频响应

        /// <summary>
        /// Mouse-button handler that shows the node's own context menu, and does nothing when Item
        /// is null. PlacementTarget is set before IsOpen so the popup opens anchored to Item.
        /// </summary>
        public void VideoProgramme(object sener, MouseButtonEventArgs e) //task.1324 
        {

            if (this.Item != null)
            {
                Item.ContextMenu.PlacementTarget = Item;
                Item.ContextMenu.IsOpen = true;
            }

        }



        #endregion


        public IPSignalViewModel(IMediator mediator)
            : base()
        {
            // Of the view models in this group, only this one stores the mediator in the inherited
            // field; the menu items still receive it directly.
            this.mediator = mediator;
            this.Type = "IP";                    //信号类型为IP  task.967
            this.SigIco = "pack://application:,,,/SpliceControlMgrRC;component/Signal/IP.png"; // task.967 

            this.Level = 2;                      //层级为2
            this.UUID = Guid.NewGuid().ToString();   //uuid

            //右键菜单
            this.ContextMenu = new ObservableCollection<BaseSignalMenuViewModel>();   //[桌面端组件]【转发软接、编码器、输入信号】右键菜单整合成“快捷操作”显示
            // Menu items appear in the order they are added. Remark and network-property items are
            // always present; the fog and PVW items are added only when their flags are true, so
            // with both flags false the menu has two entries.
            this.ContextMenu.Add(new SignalMenuModifyRemark(mediator));

            //【IP、SDI转发器】增加软接显示设置，可根据该设置配置该信号是否允许上屏；默认为允许上屏
            bool IsSoftEnableView = MgrConfig.GetXmlData("IsSoftEnableView");

            this.ContextMenu.Add(new SignalMenuNetpropertySet(this, mediator));
            if (IsPenetrateFog)
            {
                this.ContextMenu.Add(new SignalMenuPenetrateFogSet(mediator));         //【轮巡穿透雾系列】增加穿透雾配置菜单
            }

            if (IsSoftEnableView)
            {
                this.ContextMenu.Add(new SignalMenuAddPVW(mediator));                  //【IP、SDI转发器】增加软接显示设置，可根据该设置配置该信号是否允许上屏；默认为允许上屏
            }
        }
        #endregion

        #region 转化

        /// <summary>
        /// 通过基类对象的属性构建IP信号对象
        /// </summary>
        /// <param name="VM"></param>
        public void BaseSignalToSignal(BaseSignalViewModel VM)
        {
            // A null source leaves this object unchanged.
            if (VM == null) return;

            // The Guid made in the constructor is discarded, so this node takes the source's
            // identity.
            this.UUID = VM.UUID;
            this.Name = VM.Name;
            this.Parent = VM.Parent;
            this.ParentUUID = VM.ParentUUID;
            this.Type = VM.Type;
            this.Level = VM.Level;
            this.Index = VM.Index;
            this.Size.AlongY = VM.Size.AlongY;
            this.Size.AlongX = VM.Size.AlongX;
            this.Size.Width = VM.Size.Width;
            this.Size.Height = VM.Size.Height;
            this.Video.Contrast = VM.Video.Contrast;
            this.Video.Brightness = VM.Video.Brightness;
            this.Video.Freq = VM.Video.Freq;
            this.Video.Phase = VM.Video.Phase;
            this.Video.ColorMode = VM.Video.ColorMode;
            this.TreeIndex = VM.TreeIndex;
            this.ParentIndex = VM.ParentIndex;
            this.RemakName = VM.RemakName;
            this.FogIll = VM.FogIll;
            this.IsExpanded = VM.IsExpanded;
            // The brush is recomputed from the source instead of being copied.
            this.SignalBrush = RWCFG.GetSignalBrush(VM);
            this.Belong = VM.Belong;

            // The IP-only fields are taken only when the source is itself an IP signal; any other
            // source leaves ipSignal, SubIndex and winNum as they were.
            if (VM != null && VM is IPSignalViewModel)
            {
                IPSignalViewModel IpVM = (IPSignalViewModel)VM;
                this.ipSignal = IpVM.ipSignal;
                this.SubIndex = IpVM.SubIndex;
                this.winNum = IpVM.winNum;
            }
        }

        #endregion

        public List<IPModeSignalViewModel> IPModeList
        {
            get { return ipModeList; }
            set { ipModeList = value; }
        }

        public int WinNum
        {
            get { return winNum; }
            set { winNum = value; }
        }

        public IP_Signal IpSignal
        {
            get { return ipSignal; }
            set { ipSignal = value; }
        }
        public List<int> ProgIDList
        {
            get { return progIDList; }
            set { progIDList = value; }
        }
    }
}
