using DMS.Module;

namespace SpliceControlMgr.ViewModels
{
    // The message codes the splice pane (SplicePaneViewModelFunc) and its menu bar take and send,
    // under the names these files use. Each is the DataCenter (016) code of the same action, the
    // code its sender uses and MediatorPater routes; a colleague is the Mode it registers under.
    // The menu codes are the low 12 bits of the menu buttons' modes (MenuBarViewModelFunc): group
    // 0x100 steps, button 0x01 steps.

    public enum RuntimeHandlerType_SIGNALTREE
    {
        /// <summary>
        /// The signal tree's codes, matched on their low 12 bits (SignalTree_Handle).
        /// </summary>
        SIGNALTREE_SELECTED = (int)SignalTreeModes.Selection & 0xFFF,
        SIGNALTREE_SELECTED_OVERLAY = (int)SignalTreeModes.SendUUID & 0xFFF,
        SIGNALTREE_SELECTED_OVERLAY_TCP = (int)SignalTreeModes.SendUUID_Connet & 0xFFF,
        SIGNALTREE_SELECTED_IP = (int)SignalTreeModes.SendIPUUID & 0xFFF,
        SQM_GET_SIGNALUUID = (int)SignalTreeModes.SendInoutToPanel & 0xFFF,
        SQM_WINDOW_SCENE_SYCN = (int)SceneModes.SceneSync,
        SQM_WINDOW_SCENE_SYCN_OVERLAY = (int)SceneModes.SceneSync_Overlay,
        SQM_WINDOW_SCENE_BUTTON_DBCLICK_LAST = (int)SceneSettingModes.OpenScene
    }

    public enum RuntimeHandlerType
    {
        SQM_WINDOW_SCENE_BUTTON_DBCLICK_LAST = (int)SceneSettingModes.OpenScene,
        SQM_WINDOW_SCENE_BUTTON_SAVE_REQUEST = (int)SceneSettingModes.SaveScene,
        SQM_WINDOW_SCENE_EDIT = (int)SceneSettingModes.ModifyName,
        SQM_WINDOW_SCENE_DELETE = (int)SceneSettingModes.DeleteScene,
        SQM_WINDOW_SCENE_DELETE_ALL = (int)SceneSettingModes.DeleteAll,
        /// <summary>
        /// The walls' numbers, kept by the mediator until the signal tree asks for them (GetWallID).
        /// </summary>
        SQM_SCREENWALL_IP_BACKGROUND = (int)SplicePaneModes.SendWallInedx
    }

    public enum HandlerType
    {
        HEART_BEAT = (int)SplicePaneModes.HeartBeat
    }

    public enum HandlerType_SQM
    {
        SQM_WINDOW_PANEVM = (int)SplicePaneModes.Save
    }

    public enum ColleagueModule_Index
    {
        Module_SQM = (int)MainModes.DataRW,
        Module_SIGNALTREE = (int)MainModes.SignalTree
    }

    public enum TagthSendToSpliceWallPane
    {
        CLEAR_WND_BY_UUID = (int)SpliceWallModes.DeleteWallWnd,
        FC_ADD_WIN = (int)SpliceWallModes.OpenWnd
    }

    public enum TagRecvSender
    {
        AREA_WINDOW = (int)MainModes.DataRW
    }

    public enum TagthSendToCtrl
    {
        SAVE_NOW_SCENE_NUM = (int)SceneModes.CallScene
    }

    public enum TagthSendToLogicModel
    {
        SELECT_SCENE_WINDOWS = (int)SceneModes.Scene_Click_Picture
    }

    public enum TagStatusBarDisVM
    {
        /// <summary>
        /// Matched on the low 16 bits (StatusBar_Handle).
        /// </summary>
        WND_CHANGED = (int)StatusBarModes.WndSizeChanged & 0xFFFF,
        CONNECT_CHANGED = (int)StatusBarModes.Connection & 0xFFFF,
        ROLLING = (int)StatusBarModes.Rolling & 0xFFFF
    }

    public enum TagSettingPane
    {
        CONNECT = (int)FuncModes.Connection,
        DISCONNECT = (int)FuncModes.DisConnection,
        /// <summary>
        /// MediatorPater hands SplicePaneModes.SoftSet on under this code.
        /// </summary>
        SOFT_SET_NO_SOFT = (int)MenuSettingModes.SoftSetting,
        SOFT_SET_PANEL = (int)SoftSettingBtnModes.PanelApply,
        /// <summary>
        /// MediatorPater hands SplicePaneModes.AREASoftSet on under this code.
        /// </summary>
        SOFT_SET_NO_SOFT_AREA = (int)SoftSettingBtnModes.AREAPanelApply,
        SIGNAL_ENABLED = (int)AdvancedBtnModes.SetSignalEnabled
    }

    public enum TagMenuCtrlVM
    {
        COMMUNICAT = (int)CommBtnModes.Confirm,
        COMM_CONFIG = (int)CommBtnModes.ReadCommunication,
        COMM_CONNECTED = (int)CommBtnModes.ComConnect,
        COMM_DISCONNECT = (int)CommBtnModes.ComDisConnect,
        SAVE_CHANGE = (int)SpliceSetBtnModes.SpliceComfirm
    }

    public enum TagSendProperty
    {
        TAG_SECTION_PROPERTY_SELECT = MessageDef.SPLICEPANE_LAYOUT
    }

    public static class MessageDef
    {
        public const int SPLICEPANE_READY = (int)SplicePaneModes.Read;
        public const int SPLICEPANE_WALLS_READY = (int)SplicePaneModes.ReadWallFromControl;
        public const int SPLICEPANE_CONTROL_WND_WDATA_READY = (int)SplicePaneModes.ReadWindowFromControl;
        public const int SPLICEPANE_CONTROL_OVL_WDATA_READY = (int)SplicePaneModes.ReadOverlayWindowFromControl;
        public const int SPLICEPANE_CONTROL_SELECT_CHANGE = (int)SplicePaneModes.ModifWindowName;
        public const int SPLICEPANE_CONTROL_SIGNAL_SELECT_MODIFY = (int)SplicePaneModes.ChangeWndSignal;
        public const int SPLICEPANE_LAYOUT = (int)SplicePaneModes.ChangeSplice;
        public const int SPLICEPANE_READ_SQL = (int)SplicePaneModes.Read_wnd;
        public const int SPLICEPANE_SPLIT_READ_SQL = (int)SplicePaneModes.Open_Wait;
        public const int SPLICEPANE_SPLIT_READ_SQL_CLOSE = (int)SplicePaneModes.Close_Wait;
        public const int SPLICEPANE_SPLIT_SCREEN_WALLS_READY_SETTING = (int)SplicePaneModes.Full_SceneWnd;
        public const int SPLICEPANE_IPVIDEO_HEART_BEAT_READY = (int)SplicePaneModes.OpenHeartBeatWmd;
        public const int SPLICEPANE_IPVIDEO_RECONNECT_READY = (int)SplicePaneModes.ReConnect;
        public const int SPLICEPANE_SELECT_IPVIDEO_ADAPTER = (int)SplicePaneModes.ReadIPVideoCardFromControl;
        public const int SplicePane_Search_Window = (int)SplicePaneModes.VdNetStateAck;
        public const int SplicePane_Open_IPVideoWindow = (int)SplicePaneModes.OpenIPCWindows;
        public const int SplicePane_Search_IpcDecodeState = (int)SplicePaneModes.OpenIPVideoQueryState;
        public const int SPLICEPANE_IPVIDEO_CONNECT_STATE = (int)SplicePaneModes.VRComTest;
        public const int SplicePane_Receive_IPVideoSyncPageStatus = (int)SplicePaneModes.SyncPageStatus;
        public const int SplicePane_Receive_SyncVdNetIpcMatrix = (int)SplicePaneModes.SyncVdNetIpcMatrix;
        public const int SplicePane_Receive_SyncPageStatusMatrix = (int)SplicePaneModes.SyncPageStatusMatrix;
        public const int SPLICEPANE_IPVIDEO_QUERYCHECKPOWER_READY = (int)SplicePaneModes.CheckPowerRead;
        public const int SplicePane_Update_IpcRspAck = (int)SplicePaneModes.VdNetIpcRspAck;
        public const int SplicePane_Receive_ResetIPVideoPage = (int)SplicePaneModes.ResetIPVideoPage;
        public const int SPLICEPANE_WINDOW_READY = (int)SplicePaneModes.ReadBGWndFromControl;
        public const int SPLICEPANE_CONTROL_BGCHANNEL_READY = (int)SplicePaneModes.ReadBGChenl;
        public const int SPLICEPANE_ROLLING_WINDOW_PARAMETER_READY = (int)SplicePaneModes.ReadRollWnd;
        public const int SPLICEPANE_SPLIT_GET_LIST = (int)SplicePaneModes.GetOutList;
        /// <summary>
        /// The stored background windows, as the database colleague answers them (MODULE_OUTWALL.READSPLICEBGWINDOW).
        /// </summary>
        public const int SPLIT_OUT_SPLICEWALL_BGWINDOW = (int)MainModes.OutSpliceWall + 0x100;
        public const int CONTROL_REQADD_WINDOW_INFO = (int)SpliceWallModes.QueryWindowInfo;
    }

    public static class SplicePaneMsgDef
    {
        public const int WND_CHANGE_BEGIN = (int)SpliceWallModes.WndSizeChanged;
    }

    public static class ColleagueDef
    {
        public const int SPLICE_COLLEAGUE = (int)MainModes.Communication;
    }

    public static class DecalSplicePane
    {
        public const int COMMUNION_READ_BG_PHOTO_INF = (int)BGWallModes.PicSync;
        public const int COMMUNION_READ_BG_PHOTO = (int)BGWallModes.ReadPicInf;
        public const int SPLICE_COMMUNION_READ_ROLL_WINDOW = (int)BGWallModes.ReadRollInf;
        public const int COMMUNION_READSET_STYLE_READ_DATA = (int)BGWallModes.RollStyleRead;
        public const int COMMUNION_SERVERDRIVE_RECIVE_SELECT_STYLE = (int)BGWallModes.QueryRollAttrAck;
    }

    /// <summary>
    /// The colleagues the pane's soft settings and controller reads go to.
    /// </summary>
    public static class Collea
    {
        public const int 算法协调类 = (int)MainModes.Communication;
        public const int 数据库操作类 = (int)MainModes.DataRW;
        public const int 菜单栏类 = (int)MainModes.MenuBar;
        public const int 工具牌类 = (int)MainModes.Scene;
        public const int 无边窗类 = (int)MainModes.LeftModule;
    }

    public static class Colleas
    {
        public const int 镜像通道区域列表 = (int)SplicePaneModes.ReadOverlayWindowFromControl;
        public const int 插入窗口 = (int)SpliceWallModes.OpenWnd;
        public const int 查预案插入 = (int)SpliceWallModes.WndSizeChanged_Com;
        public const int 菜单栏 = (int)SplicePaneModes.OpenMenuToolTip;
        public const int 软面工具牌 = (int)SplicePaneModes.OpenContextualToolTip;
        public const int 背景面板状态 = (int)SplicePaneModes.SaveSplicePane;
        public const int 算法配置 = (int)SplicePaneModes.SetOverlayMdoe;
        public const int 同步更新工具 = (int)SplicePaneModes.SoftPanelSet;
    }

    /// <summary>
    /// The menu bar's top menus, ORed onto MainModes.MenuBar.
    /// </summary>
    public enum enSPLICE_MENU_MODE
    {
        Main = 0x1000,
        BackGround = 0x2000,
        Caption = 0x3000,
        Setting = 0x4000,
        New = (int)MenuBarModes.NewOneWind,
        Lock = (int)MenuBarModes.LockScreenWall,
        Save = (int)MenuBarModes.Save,
        Loop = (int)MenuBarModes.Poll,
        MemoryVisible = (int)MenuBarModes.PreStatusScreenWall,
        CancleOut = (int)MenuBarModes.PreStatusCancle,
        TakeEnter = (int)MenuBarModes.PreStatusTake,
        WndMode = (int)MainModes.MenuBar + 0x1701,
        WakeSleep = (int)MenuBarModes.Sleep
    }

    public enum MenuMainMsg
    {
        NewMenu = 0x101,
        CloseMenu = 0x102,
        ClearMenu = 0x103,
        LockMenu = 0x104,
        WndMenu = 0x105,
        SyncMenu = 0x106,
        TopMenu = 0x201,
        BottomMenu = 0x202,
        UpMenu = 0x203,
        DownMenu = 0x204,
        PropertyMenu = 0x205,
        KeysMenu = 0x206,
        New1Menu = 0x301,
        StoreMenu = 0x302,
        PollMenu = 0x303,
        SyncMenu1 = 0x304,
        UseMenu = 0x305,
        New4Menu = 0x306,
        ZoonInMenu = 0x401,
        ZoonOutMenu = 0x402,
        RestoreMenu = 0x403,
        WallDragMenu = 0x404,
        ForwardMenu = 0x501,
        CancelMenu = 0x502,
        TakeMenu = 0x503,
        SyncAdvanceMenu = 0x504,
        EdageMenu = 0x601,
        WndSetMenu = 0x602,
        WndPriorMenu = 0x603,
        ControlTemperatureMenu = 0x604,
        ECHOMenu = 0x605,
        PVWMenu = 0x606,
        WndCtrlMenu = 0x701,
        ScreenSwitchONMenu = 0x703,
        ScreenSwitchOFFMenu = 0x704,
        ScreenSwitchHDMIMenu = 0x705,
        ScreenSwitchDPMenu = 0x706,
        ScreenSwitchDVIMenu = 0x707,
        ScreenSwitchSettingsMenu = 0x708,
        ScreenSwitchVGAMenu = 0x709,
        ScreenSwitchHDMI1Menu = 0x70A,
        ScreenSwitchHDMI2Menu = 0x70B,
        /// <summary>
        /// The caption menu's tab, compared with the full mode of the tab left.
        /// </summary>
        ContextualMbmu = (int)MainModes.MenuBar | (int)enSPLICE_MENU_MODE.Caption
    }

    public enum MenuBGMsg
    {
        StartEditMenu = 0x101,
        StopEditMenu = 0x102,
        OpenMenu = 0x201,
        CloseMenu = 0x202,
        ClearMenu = 0x203,
        PictureLoad = 0x204,
        PictureLock = 0x205,
        BGSingleMode = 0x301,
        BGFullMode = 0x302
    }

    public enum MenuCaptionMsg
    {
        StartEditMenu = 0x101,
        StopEditMenu = 0x102,
        OpenMenu = 0x201,
        CloseMenu = 0x202,
        ClearMenu = 0x203,
        StaticCaption = 0x204,
        RollingCaption = 0x205,
        CaptionSingleMode = 0x301,
        CaptionFullMode = 0x302,
        ClearMenu1 = 0x303,
        CaptionMenu = 0x401,
        StaticMenu = 0x402,
        RollingMenu = 0x403
    }

    public enum MenuSettingMsg
    {
        CommConnectMenu = 0x101,
        CommDisconnectMenu = 0x102,
        CommunicationMenu = 0x103,
        SpliceMenu = 0x201,
        OutputMenu = 0x202,
        InputMenu = 0x203,
        AdvancedMenu = 0x204,
        SoftMenu = 0x205,
        MatrixMenu = 0x301,
        ScreenCtrlMenu = 0x302,
        SwitchMonitorMenu = 0x303,
        ScreenControlMapMenu = 0x304,
        OutPutMenu = 0x305,
        SleepMenu21 = 0x403,
        SleepMenu22 = (int)MenuBarModes.Sleep & 0xFFF,
        AdvancedMenu84 = 0x410,
        SoftMenu84 = 0x420
    }

    public enum MenuHelpMsg
    {
        UserMenu = 0x101,
        VersionMenu = 0x103,
        CertificateMenu = 0x104,
        DebugMenu = 0x105,
        OperationLogMenu = 0x107,
        UpdataMenu = 0x201
    }

    public enum MenuBarMVMsg
    {
        BGMenu = (int)MainModes.MenuBar | (int)enSPLICE_MENU_MODE.BackGround,
        ReceiveMenuBarSettingValue = (int)MainModes.MenuBar,
        OverlaySignal_UUIDSet = (int)MainModes.SignalTree
    }

    public enum MenuBarOPMsg
    {
        ShowTitle = (int)MainModes.StatusBar
    }

    public enum MsgAlarmProperty
    {
        /// <summary>
        /// The menu bar, which ends the editing of the background or caption tab left.
        /// </summary>
        MsgAlarmOfMsgHead = (int)MainModes.MenuBar
    }

    public enum MsgMenuBarTreeSignal
    {
        SignalOverlayResult = (int)SignalTreeModes.AREAvisibleSet
    }

    public enum MsgSpliceBase
    {
        /// <summary>
        /// The link settings as the communication setting confirms them, network flag at [5].
        /// </summary>
        MsgToolBarSettingResult = (int)CommBtnModes.Confirm,
        Msg_SetSplice_DefaultValue_AndSure = (int)ScreenWallModes.Save
    }

    public enum MsgSetting
    {
        SeverBGPicture = (int)MainModes.Communication
    }

    public enum MenuOptBase
    {
        SendCommandToCommModule = (int)MainModes.Communication,
        ClearSeverPic = (int)BGWallModes.DBClearSeverPic,
        ClearSeverPic1 = (int)BGWallModes.BGBitCleanRoll
    }

    public enum MessageEvent
    {
        DeleteBitSeverPictureCmd = (int)BGWallModes.BGDeleteSeverPic
    }

    /// <summary>
    /// The kind of a signal tree entry, by its Type text.
    /// </summary>
    public enum DeviceType
    {
        Card
    }
}
