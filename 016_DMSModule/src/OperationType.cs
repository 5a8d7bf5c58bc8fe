namespace DMS.Module
{
    /// <summary>
    /// The device-side names of the interface codes that DMS.Communicate's operations switch on.
    /// Each is the code of the same action in the mode enums (DataCenter.cs).
    /// </summary>
    public enum OperationType
    {
        // The splice pane (SplicePaneModes).
        INTERACTED_DEFAULT_NETWORK_CONNECT_ACK = (int)SplicePaneModes.ReadOverlayWindowFromControl,
        INTERACTED_EDGESHIFT_EDGEEDGEUPDATE_SET = (int)SplicePaneModes.EdageChanged,
        INTERLIM_NETWORK_CONNECT_CONN = (int)SplicePaneModes.ReConnect,
        INTERLIM_NETWORK_CONNECT_CONN_ACK = (int)SplicePaneModes.Fail_Conet,
        INTERINTERNET_NETWORK_CONNECT_CONN = (int)SplicePaneModes.Heart_Enable,
        ADVANCED_BITCONFIG_OUTMATRIX_SENDVDNETMDGET = (int)SplicePaneModes.ReadIPVideoCardFromControl,
        ADVANCED_BITCONFIG_OUTMATRIX_SENDVDTNETSTATEACK = (int)SplicePaneModes.VdNetStateAck,
        MEDIA_SVCEDIT_OUTMATRIX_QUERYIPVIDEOSTATUS_SRCINFACK = (int)SplicePaneModes.OpenIPVideoQueryState,
        MEDIA_SVCEDIT_OUTMATRIX_QUERYIPVIDEOSTATUS_SRCINFACK_SYNCSTATE2 = (int)SplicePaneModes.SyncPageStatus,
        MEDIA_SVCEDIT_OUTMATRIX_QUERYIPSRCMATRIX_SRCINFACK_SYNCSTATE12 = (int)SplicePaneModes.SyncVdNetIpcMatrix,
        MEDIA_SVCEDIT_OUTMATRIX_QUERYIPSRCMATRIX_SRCINFACK = (int)SplicePaneModes.SyncPageStatusMatrix,
        SYSTEM_GETCHECKPOWERREAD = (int)SplicePaneModes.CheckPowerRead,
        SYSTEM_GETARZSTATE = (int)SplicePaneModes.ReadBGWndFromControl,
        ADVANCED_BITCONFIG_BGSETTING_SENDARZBG = (int)SplicePaneModes.AREABGSet,
        SYSTEM_GETCONTROLINFO = (int)SplicePaneModes.ReadControlType,
        SYSTEM_GETTEMPER = (int)SplicePaneModes.ReadTemperature,
        SYSTEM_SETTEMPER = (int)SplicePaneModes.SetTemperatureLimit,
        ADVANCED_BITCONFIG_AREATYPE_SET = (int)SplicePaneModes.SetOverlayMdoe,
        ADVANCED_BITCONFIG_ROLLPLAN_SENDCLEANROLL = (int)SplicePaneModes.BGBitCleanRoll2,
        ADVANCED_BITCONFIG_ROLLPLAN_SENDRPLYREAD = (int)SplicePaneModes.LoopFlag,

        // The status bar (StatusBarModes).
        INTERNET_HEART_CLEAR_WAKEHEART = (int)StatusBarModes.Sleep,
        INTERNET_WEB_GET_SOFTWAR = (int)StatusBarModes.Get_Web_Version,
        INTERNET_WEB_GET_INF = (int)StatusBarModes.Get_Web_Inf,
        INTERNET_WEB_SET_INF = (int)StatusBarModes.Set_Web_IP,

        // The roll (caption) wall (RollWallModes).
        INTERMULTIP_MARQUEE_CONTENTSETTING_SENDRLLSET = (int)RollWallModes.RollenSet,
        INTERMULTIP_MARQUEE_SWITCH_SENDOPEN = (int)RollWallModes.RollOpen,
        INTERMULTIP_MARQUEE_RESTART_SENDRESET = (int)RollWallModes.RollreSet,
        INTERMULTIP_MARQUEE_BGSWITCH_SENDSWITCH = (int)RollWallModes.RollSwitch,
        INTERMULTIP_MARQUEE_GETMARQUEE_SENDMARMESREAD = (int)RollWallModes.RollSet,
        INTERMULTIP_MARQUEE_SRCINFACK_SENDROLLATTRREAD = (int)RollWallModes.GetRollAttr,
        INTERMULTIP_MARQUEE_SENDROLLATTRSET = (int)RollWallModes.RollSetSpeed,
        INTERMULTIP_MARQUEE_SROLLATTRSET_CMDSETROLLINGDIRECTION = (int)RollWallModes.RollSetDirection,
        INTERMULTIP_MARQUEE_ROLLBG_SETTING = (int)RollWallModes.RollSetFrontcolor,
        INTERMULTIP_MARQUEE_PLLBK_SETTING = (int)RollWallModes.RollsetBackcolor,

        // Video programs (VideoProgModes).
        INTERINTERNET_VD_PREVIEW_SAVE = (int)VideoProgModes.VdNetSavePreMode,
        INTERINTERNET_VD_PREVIEW_DELETE = (int)VideoProgModes.VdNetDeletePreMode,
        INTERINTERNET_VD_PREVIEW_DELETEALL = (int)VideoProgModes.VdNetDelAllPreMode,
        INTERINTERNET_VD_PREVIEW_PREV = (int)VideoProgModes.VdNetGetPreMode,
        INTERINTERNET_VD_PREVIEW_SET = (int)VideoProgModes.VdNetPollTimeSet,
        INTERINTERNET_VD_PREVIEW_START = (int)VideoProgModes.VdNetPreStart,
        INTERINTERNET_VD_PREVIEW_STOP = (int)VideoProgModes.VdNetPreStop,
        INTERINTERNET_VD_PREVIEW_EXECUTE = (int)VideoProgModes.VdNetPreOpen,

        // Video decoders (VideoDecodeModes).
        INTERINTERNET_VD_CHINBLACK_EXECUTE = (int)VideoDecodeModes.VdNetRest,
        INTERINTERNET_VD_CHINFREEZE_EXECUTE = (int)VideoDecodeModes.VdNetfrcst,
        INTERINTERNET_VD_CHINRESET_EXECUTE = (int)VideoDecodeModes.VdNetRes,
        INTERINTERNET_VD_CHINLOGOSTATE_CONTROL = (int)VideoDecodeModes.VdNetChinf,
        INTERINTERNET_VD_IP_SETMODE = (int)VideoDecodeModes.VdNetIpCon,
        INTERINTERNET_VD_IP_SIGNAL_SETTING = (int)VideoDecodeModes.VdNetIpCrsp,
        INTERINTERNET_VD_IPSTR_SETTING = (int)VideoDecodeModes.VdNetIpCoff,
        INTERINTERNET_VD_NETMODE_SEARCH_EXECUTE = (int)VideoDecodeModes.VdNetMdGet,
        INTERINTERNET_VD_NETMODE_SETTING = (int)VideoDecodeModes.VdNetMdSet,
        INTERINTERNET_VD_NETMODE_SAVE = (int)VideoDecodeModes.VdNetMdSave,
        INTERINTERNET_VD_IP_SEARCH_EXECUTE = (int)VideoDecodeModes.VdNetIpInf,
        INTERINTERNET_VD_IP_SETTING = (int)VideoDecodeModes.VdNetIpSet,
        INTERINTERNET_VD_ADVATTR_SEARCH_EXECUTE = (int)VideoDecodeModes.VdNetRdGet,
        INTERINTERNET_VD_ADVATTR_SETTING = (int)VideoDecodeModes.VdNetRdSet,
        INTERINTERNET_VD_OUTSOLU_SEARCH_EXECUTE = (int)VideoDecodeModes.VdNetRtGet,
        INTERINTERNET_VD_OUTSOLU_SETTING = (int)VideoDecodeModes.VdNetRtSet,
        INTERINTERNET_VD_SEARCHWIN_EXECUTE = (int)VideoDecodeModes.VdNetMgGet,
        INTERINTERNET_VD_SETWIN_SETTING = (int)VideoDecodeModes.VdNetMgSet,
        INTERINTERNET_VD_SETWIN_SAVE = (int)VideoDecodeModes.VdNetMgSave,
        INTERINTERNET_VD_IPCONN_CONTRAL = (int)VideoDecodeModes.VdNetIpCallOff,
        INTERINTERNET_VD_AUTHOR_SEARCH_EXECUTE = (int)VideoDecodeModes.VdNetGetSoftVer,
        INTERINTERNET_IN_NETDEC_LOGIC = (int)VideoDecodeModes.NetLogin,
        INTERINTERNET_VD_CREATE_FPGA_NODE = (int)VideoDecodeModes.VdAddFpga,
        INTERINTERNET_VD_CREATE_VDDEL_NODE = (int)VideoDecodeModes.VdAddNetDec,
        INTERINTERNET_NETDEC_LOGIC = (int)VideoDecodeModes.OpenNet,
        INTERINTERNET_CLOSE_NETDEC_LOGIC = (int)VideoDecodeModes.ShutNet,
        INTERINTERNET_OPEN_NETDEC_LOGIC = (int)VideoDecodeModes.NetMode,
        INTERINTERNET_OPEN_CHILDWINNDOW = (int)VideoDecodeModes.ConChildWnd,
        INTERINTERNET_CLOSE_CHILDWINNDOW = (int)VideoDecodeModes.CloseChildWnd,
        INTERINTERNET_SET_CHILDWINNDOW_ZOOM = (int)VideoDecodeModes.ChildWndZoom,
        INTERINTERNET_SET_CHILDWINNDOW_RESIZE = (int)VideoDecodeModes.ChildWndZoomReset,
        INTERINTERNET_GETDAVICE_TYPE = (int)VideoDecodeModes.GetType,
        SYSTEM_SAERCHVDCall = (int)VideoDecodeModes.SearchDev,
        INTERINTERNET_GETRTSPURL = (int)VideoDecodeModes.GetRtspUrl,
        INTERINTERNET_SETIPCINFO = (int)VideoDecodeModes.IpcInfoSet,
        INTERINTERNET_SET_IPCALIVECHANGE = (int)VideoDecodeModes.IpcAliveChange,
        INTERINTERNET_IPCINFOSYNCACK = (int)VideoDecodeModes.IpcInfoSyncAck,
        INTERINTERNET_USER_EDIT = (int)VideoDecodeModes.UserEdit,
    }
}
