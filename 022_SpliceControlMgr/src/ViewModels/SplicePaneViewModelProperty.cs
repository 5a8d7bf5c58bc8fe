using DMS.Models;
using DMS.Module;
using DMS.Splice;
using DMS_Datas.Protocols;
using SpliceControlMgr.Views.Others;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Threading;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The splice pane's state: its walls, background walls and channels, the link to the
    /// controller, the options read from the configuration and the echo card's state. The pane's
    /// functions (SplicePaneViewModelFunc) and the menus read and set it.
    /// </summary>
    public class SplicePaneViewModelProperty : BaseScreenWallPaneViewModel
    {
        /// <summary>
        /// What the controller's background window numbers, caption window numbers and channel
        /// numbers are past the pane's own: CMDPicOpen sends window Index + 59999, CMDRollOpen
        /// 65000 + Index - 1, and both the channel's Index + 59999.
        /// </summary>
        public const int BGWnd = 59999;
        public const int BGWinoffNum = 64999;
        public const int BGChannelOff = 59999;

        /// <summary>
        /// The UUIDs of the four walls a controller holds, wall 1 first.
        /// </summary>
        public readonly string[] SplicePaneUUIDs = new string[]
        {
            "5B0E2C1A-7D4F-4E61-9A3B-2F8C6D1E0A01",
            "5B0E2C1A-7D4F-4E61-9A3B-2F8C6D1E0A02",
            "5B0E2C1A-7D4F-4E61-9A3B-2F8C6D1E0A03",
            "5B0E2C1A-7D4F-4E61-9A3B-2F8C6D1E0A04"
        };

        #region 父对象
        private SplicePaneViewModel ownerVM;
        /// <summary>
        /// The pane itself, as the functions hand it on.
        /// </summary>
        public SplicePaneViewModel OwnerVM
        {
            get { return ownerVM; }
            set { ownerVM = value; NotifyOfPropertyChange(() => OwnerVM); }
        }

        private SpliceControlMgrMainViewModel parentVM;
        public SpliceControlMgrMainViewModel ParentVM
        {
            get { return parentVM; }
            set { parentVM = value; NotifyOfPropertyChange(() => ParentVM); }
        }
        #endregion

        #region 拼接墙
        private ObservableCollection<ScreenWallViewModel> screenWallVMList = new ObservableCollection<ScreenWallViewModel>();
        public ObservableCollection<ScreenWallViewModel> ScreenWallVMList
        {
            get { return screenWallVMList; }
            set { screenWallVMList = value; NotifyOfPropertyChange(() => ScreenWallVMList); }
        }

        private ScreenWallViewModel selectedScreenWall;
        public ScreenWallViewModel SelectedScreenWall
        {
            get { return selectedScreenWall; }
            set { selectedScreenWall = value; NotifyOfPropertyChange(() => SelectedScreenWall); }
        }

        private int selectedScreenWallIndex;
        public int SelectedScreenWallIndex
        {
            get { return selectedScreenWallIndex; }
            set { selectedScreenWallIndex = value; NotifyOfPropertyChange(() => SelectedScreenWallIndex); }
        }

        /// <summary>
        /// The wall selected when the pane was last closed, counted from 0.
        /// </summary>
        public int SelectScreenNum { get; set; }

        private ObservableCollection<ScreenResolution> allScreenAttrVMList = new ObservableCollection<ScreenResolution>();
        public ObservableCollection<ScreenResolution> AllScreenAttrVMList
        {
            get { return allScreenAttrVMList; }
            set { allScreenAttrVMList = value; NotifyOfPropertyChange(() => AllScreenAttrVMList); }
        }

        /// <summary>
        /// Each wall's edge state, at the wall's Index - 1.
        /// </summary>
        public bool[] IsEdg = new bool[4];

        /// <summary>
        /// Which walls a user other than Admin may use, at the wall's Index - 1.
        /// </summary>
        public bool[] WallIsEnable = new bool[4];

        /// <summary>
        /// 1 while walls, or windows, read from the controller are to replace the pane's.
        /// </summary>
        public int IsFromControl_wall;
        public int IsFromControl_wnd;

        /// <summary>
        /// The walls' scenes and logic rows and columns, kept while walls are read from the controller.
        /// </summary>
        public List<SpliceScenesViewModel> Scen = new List<SpliceScenesViewModel>();
        public List<Logic_> Logic_RW = new List<Logic_>();

        /// <summary>
        /// The resolution file's name and keys.
        /// </summary>
        public SETTINGS_RESOLTION ResultionSet = new SETTINGS_RESOLTION();

        protected List<ResolutionConfig> listResolutionInfo = new List<ResolutionConfig>();
        /// <summary>
        /// The resolution templates of the resolution file.
        /// </summary>
        public List<ResolutionConfig> ListResolutionInfo
        {
            get { return listResolutionInfo; }
            set { listResolutionInfo = value; }
        }

        public List<SpliceBGWindow> SpliceBGWindowls = new List<SpliceBGWindow>();

        public List<ScreenControlMap> ScreenControlMapList { get; set; }

        public DEVREMARK DevRemark = new DEVREMARK();

        /// <summary>
        /// The controller's card type, picture and caption counts.
        /// </summary>
        public MSPType PanelMspType = new MSPType();
        #endregion

        #region 背景墙
        private ObservableCollection<BGScreenWallViewModel> bGScreenWallVMList = new ObservableCollection<BGScreenWallViewModel>();
        public ObservableCollection<BGScreenWallViewModel> BGScreenWallVMList
        {
            get { return bGScreenWallVMList; }
            set { bGScreenWallVMList = value; NotifyOfPropertyChange(() => BGScreenWallVMList); }
        }

        private BGScreenWallViewModel selectedBGScreenWall;
        public BGScreenWallViewModel SelectedBGScreenWall
        {
            get { return selectedBGScreenWall; }
            set { selectedBGScreenWall = value; NotifyOfPropertyChange(() => SelectedBGScreenWall); }
        }

        private ObservableCollection<BGChannelViewModel> bGChannelVMList = new ObservableCollection<BGChannelViewModel>();
        public ObservableCollection<BGChannelViewModel> BGChannelVMList
        {
            get { return bGChannelVMList; }
            set { bGChannelVMList = value; NotifyOfPropertyChange(() => BGChannelVMList); }
        }

        private BGChannelViewModel selectedBGChannel;
        public BGChannelViewModel SelectedBGChannel
        {
            get { return selectedBGChannel; }
            set { selectedBGChannel = value; NotifyOfPropertyChange(() => SelectedBGChannel); }
        }

        /// <summary>
        /// The channels the controller reports, with their pictures' names and sizes.
        /// </summary>
        public List<SeverBGPicViewModel> BGCH = new List<SeverBGPicViewModel>();

        private ObservableCollection<BGPicViewModel> bGModuleVMList = new ObservableCollection<BGPicViewModel>();
        public ObservableCollection<BGPicViewModel> BGModuleVMList
        {
            get { return bGModuleVMList; }
            set { bGModuleVMList = value; NotifyOfPropertyChange(() => BGModuleVMList); }
        }

        private ObservableCollection<SeverBGPicViewModel> severPicList = new ObservableCollection<SeverBGPicViewModel>();
        public ObservableCollection<SeverBGPicViewModel> SeverPicList
        {
            get { return severPicList; }
            set { severPicList = value; NotifyOfPropertyChange(() => SeverPicList); }
        }

        private ObservableCollection<SeverBGPicViewModel> severAllPicList = new ObservableCollection<SeverBGPicViewModel>();
        public ObservableCollection<SeverBGPicViewModel> SeverAllPicList
        {
            get { return severAllPicList; }
            set { severAllPicList = value; NotifyOfPropertyChange(() => SeverAllPicList); }
        }

        private ObservableCollection<SeverBGPicViewModel> rollPicList = new ObservableCollection<SeverBGPicViewModel>();
        public ObservableCollection<SeverBGPicViewModel> RollPicList
        {
            get { return rollPicList; }
            set { rollPicList = value; NotifyOfPropertyChange(() => RollPicList); }
        }

        private ObservableCollection<SeverBGPicViewModel> staticPicList = new ObservableCollection<SeverBGPicViewModel>();
        public ObservableCollection<SeverBGPicViewModel> StaticPicList
        {
            get { return staticPicList; }
            set { staticPicList = value; NotifyOfPropertyChange(() => StaticPicList); }
        }

        private ObservableCollection<SeverBGPicViewModel> rollOrStaticPicList = new ObservableCollection<SeverBGPicViewModel>();
        public ObservableCollection<SeverBGPicViewModel> RollOrStaticPicList
        {
            get { return rollOrStaticPicList; }
            set { rollOrStaticPicList = value; NotifyOfPropertyChange(() => RollOrStaticPicList); }
        }

        public SeverBGPicViewModel LastPic { get; set; }

        public List<RollText> CaptionList = new List<RollText>();

        /// <summary>
        /// True while the background pictures are edited, false while the captions are.
        /// </summary>
        private bool isBgmap;
        public bool IsBgmap
        {
            get { return isBgmap; }
            set { isBgmap = value; NotifyOfPropertyChange(() => IsBgmap); }
        }

        private bool isShowBG;
        public bool IsShowBG
        {
            get { return isShowBG; }
            set { isShowBG = value; NotifyOfPropertyChange(() => IsShowBG); }
        }

        private bool isShowRoll;
        public bool IsShowRoll
        {
            get { return isShowRoll; }
            set { isShowRoll = value; NotifyOfPropertyChange(() => IsShowRoll); }
        }

        public bool IsCaptionWindMove { get; set; }
        public bool IsPreviewCaptionWind { get; set; }
        public bool IsStaticCaption { get; set; }

        private bool channelIsEnabled;
        public bool ChannelIsEnabled
        {
            get { return channelIsEnabled; }
            set { channelIsEnabled = value; NotifyOfPropertyChange(() => ChannelIsEnabled); }
        }

        public static bool CreateRollIsEnabled { get; set; }

        /// <summary>
        /// True while the walls are locked (Splice_Menu_Lock).
        /// </summary>
        public bool WindowsLockEnable { get; set; }

        /// <summary>
        /// Which module the pane shows: the walls (main), the background or caption editor, or
        /// the screen control.
        /// </summary>
        private bool isMainModule = true;
        public bool IsMainModule
        {
            get { return isMainModule; }
            set { isMainModule = value; NotifyOfPropertyChange(() => IsMainModule); }
        }

        private bool isControlModule;
        public bool IsControlModule
        {
            get { return isControlModule; }
            set { isControlModule = value; NotifyOfPropertyChange(() => IsControlModule); }
        }
        #endregion

        #region 通信
        public CommType CommType { get; set; }
        public bool IsNetConnect { get; set; }
        public string IpAddress { get; set; }
        public int IpPort { get; set; }
        public int PortStart { get; set; }
        public string Address { get; set; }
        public string Com { get; set; }
        /// <summary>
        /// The network port, or the baud rate on a serial link.
        /// </summary>
        public int Port { get; set; }
        public int BaudRate { get; set; }
        public int Comcount { get; set; }
        public bool IsScreenCom { get; set; }
        public List<ScreenComParameter> CtrlComParametersList = new List<ScreenComParameter>();

        private bool isHeartBeat;
        public bool IsHeartBeat
        {
            get { return isHeartBeat; }
            set { isHeartBeat = value; NotifyOfPropertyChange(() => IsHeartBeat); }
        }

        private bool isCheckPower;
        public bool IsCheckPower
        {
            get { return isCheckPower; }
            set { isCheckPower = value; NotifyOfPropertyChange(() => IsCheckPower); }
        }

        /// <summary>
        /// True while the IP video link is down.
        /// </summary>
        public bool IsVCom { get; set; }
        public int Overlay_Com { get; set; }

        public WaitControl Read_SQL;
        public WaitControl wati;
        #endregion

        #region 配置
        public bool IsOSDAdd { get; set; }
        public bool IsSignalMode { get; set; }
        public bool IsSignalAngle { get; set; }
        public bool IsOutputResolution { get; set; }
        public bool IsEdgeShielded { get; set; }
        public bool IsMultiScreen { get; set; }
        public bool IsOutputCardMode { get; set; }
        public bool IsWndIsTop { get; set; }
        public bool OpenMenuToolTip { get; set; }
        public bool OpenContextualToolTip { get; set; }
        public bool EnableTest { get; set; }
        public bool ForcedEnableTxtPic { get; set; }
        public bool IsAutoIPMode { get; set; }
        public bool IsW4 { get; set; }
        public bool ScreenCtrlType01 { get; set; }
        #endregion

        #region 场景轮询
        public DispatcherTimer PollTimer { get; set; }
        public int PollNum { get; set; }
        public bool IsStop { get; set; }
        public bool IsStar { get; set; }
        public bool IsEnableLoopStatus { get; set; }
        #endregion

        #region 回显卡
        public List<ECHO_CARD> ECHO_Cards = new List<ECHO_CARD>();
        public List<int> ListEchoCard = new List<int>();
        public List<PVWPORT> PVW_Ports = new List<PVWPORT>();
        public bool IsReaded_ECHO_Card { get; set; }
        public bool IsOpened_ECHO { get; set; }
        public bool IsOpenedPVW { get; set; }
        public bool IsPausePvw { get; set; }
        public bool IsRestarted { get; set; }
        public bool IsUsed_PVW_Channel { get; set; }
        public bool IsWndCreating { get; set; }
        /// <summary>
        /// The windows whose signals play back on the echo card.
        /// </summary>
        public List<BaseWindowViewModel> EchoList = new List<BaseWindowViewModel>();
        #endregion
            #region 窗口
        /// <summary>
        /// Puts newWnd in oldWnd's place in its wall's window list.
        /// </summary>
        public void Switch_AREAToNor(BaseWindowViewModel oldWnd, BaseWindowViewModel newWnd)
        {
            foreach (WindowViewModelProperty window in oldWnd.ParentWall.SpliceWindowVMList)
            {
                if (window.WndModel == oldWnd)
                {
                    window.WndModel = newWnd;
                    break;
                }
            }
        }
        #endregion

        #region 通信
        /// <summary>
        /// Hands the reconnect, with its link settings, on to the controller colleague.
        /// </summary>
        protected void ReConnect_Handle(object data)
        {
            mediator.TargetColleagueReceive((int)MainModes.Communication, (int)SplicePaneModes.ReConnect, data);
        }

        #endregion

        #region 配置
        /// <summary>
        /// Keeps the selected wall in the remark file's settings, for the next start.
        /// </summary>
        public void SaveDateToInif()
        {
            string path = System.Windows.Forms.Application.StartupPath + DevRemark.FILENAME;
            if (System.IO.File.Exists(path))
            {
                IniFile ini = new IniFile(path);
                ini.IniWriteValue(DevRemark.SETTINGS, "SelectScreenNum", SelectedScreenWallIndex.ToString());
            }
        }
        #endregion

        #region 回显卡
        // The echo card is a capture box that plays signals back in the windows and the preview
        // list (DMS.Splice's BaseScreenWallPaneViewModel.Echo is its stand-in). These calls change
        // no picture; IsUsedEchoCard stays false unless a caller sets it.

        public void Setting_ECHO_Channels_Switch(ECHOMODE mode)
        {
            Setting_ECHO_Channels_Switch(mode, 0);
        }

        public void Add_SG_TO_PVW(BaseSignalViewModel signal)
        {
        }

        public void CMD_Echo_Channel(ObservableCollection<ECHOCardProperty> cards)
        {
        }

        public void ConnectWndEcho(IntPtr hWnd, IntPtr addr, int cardId, int port, int mode)
        {
        }

        public void Get_Wall_Echo_Wnds()
        {
        }

        public void Changed_PVW_Status()
        {
        }

        public void Clear_SG_ECHO_LIST()
        {
        }

        public void Stop_ECHO_And_Clear()
        {
            IsStarted_ECHO = false;
            IsRuned_ECHO_Task = false;
        }

        public void Task_Waitting_Restart()
        {
        }
        #endregion
    }
}
