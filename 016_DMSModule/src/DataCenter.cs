/*
 * Builds a numbering scheme of int codes. Others supplies large base constants, MainModes
 * subtracts offsets from them to carve out one band per area, and each feature enum starts its
 * members a small offset above a MainModes, MenuSettingModes, SignalSettingModes or
 * OtherSettingModes value. Members without an initializer take the previous value plus one, so a
 * few explicit anchors, usually on 0x10 steps, place whole runs of codes. Some members are
 * assigned another member's value and therefore share it. The values fit the int mode parameter of
 * Notify, SendMessage and ReceiveMessage.
 */
using Caliburn.Micro;

namespace DMS.Module
{
    #region default information mode

    /// <summary>
    /// Codes start at SplicePane + 1 = 0x0FF00001. Each explicit anchor opens a new 0x10 block and
    /// the members after it count up by one, so SoftSet..DeleteAllWindow are +1..+9.
    /// </summary>
    public enum SplicePaneModes
    {
        SoftSet = (int)MainModes.SplicePane + 1,
        SendWallInedx,
        SoftPanelSet,
        Save,
        Read,
        ReadWallFromControl,
        DeleteAllWall,
        ReadWindowFromControl,
        DeleteAllWindow,
        /// <summary>
        /// Skips +0x0A..+0x0F. Each block here holds at most ten members, so adding to the end of a
        /// block stays unique until it reaches the next anchor, e.g. after Full_SceneWnd (+0x19) up
        /// to +0x1F.
        /// </summary>
        ReadOverlayWindowFromControl = (int)MainModes.SplicePane + 0x10,
        DeleteWallWindow,
        ModifWindowName,
        ChangeWndSignal,
        EdageChanged,
        ChangeSplice,
        Read_wnd,
        Open_Wait,
        Close_Wait,
        Full_SceneWnd,
        HeartBeat = (int)MainModes.SplicePane + 0x20,
        OpenHeartBeatWmd,
        CloseHeartBeatWmd,
        Fail_Conet,
        ReConnect,
        ReadIPVideoCardFromControl,
        VdNetStateAck,
        OpenIPCWindows,
        OpenIPVideoQueryState,
        Heart_Enable,
        VRComTest = (int)MainModes.SplicePane + 0x30,
        SyncPageStatus,
        SyncVdNetIpcMatrix,
        SyncPageStatusMatrix,
        CheckPowerRead,
        VdNetIpcRspAck,
        ResetIPVideoPage,
        OpenMenuToolTip,
        OpenContextualToolTip,
        ReadBGWndFromControl,
        ReadBGChenl = (int)MainModes.SplicePane + 0x40,
        ReadRollWnd,
        IsShowMainBG,
        IsShowMainRoll,
        AREABGSet,
        AREABGSigSet,
        AREAPicSet,
        SaveSplicePane,
        NorWndOverlay,
        AREASoftSet,
        ReadControlType = (int)MainModes.SplicePane + 0x50,
        ReadTemperature,
        SetTemperatureLimit,
        Wall1,
        Wall2,
        Wall3,
        Wall4,
        GetOverlayMode,
        SetOverlayMdoe,
        BGBitCleanRoll2,
        /// <summary>
        /// StopHeart = 0x0FF00060, and LoopFlag and GetOutList follow at 0x0FF00061 and 0x0FF00062.
        /// </summary>
        StopHeart = (int)MainModes.SplicePane + 0x60,
        LoopFlag, //loopflag
        GetOutList //get out_list
    }

    /// <summary>
    /// Each member has its own large explicit offset, at least 0x100 from the others apart from one
    /// duplicate. With MenuSetting = 0x0EA00000, Communication is 0x0EA41300 and SpliceSetting
    /// 0x0EA42100, and the *BtnModes enums add 1, 2, … to these.
    /// </summary>
    public enum MenuSettingModes
    {
        Communication = (int)MainModes.MenuSetting + 0x41300,
        SpliceSetting = (int)MainModes.MenuSetting + 0x42100,
        OutputManage = (int)MainModes.MenuSetting + 0x42200,
        MatrixSetting = (int)MainModes.MenuSetting + 0x43100,
        ScreenCtrl = (int)MainModes.MenuSetting + 0x43200,
        UserManage = (int)MainModes.MenuSetting + 0x44100,
        AdvanceSeeting = (int)MainModes.MenuSetting + 0x44200,
        SoftSetting = (int)MainModes.MenuSetting + 0x44300,
        /// <summary>
        /// SoftSetAREA has the same offset as SoftSetting, so both names are one value and compare
        /// equal; converting that value to a string can yield either name.
        /// </summary>
        SoftSetAREA = (int)MainModes.MenuSetting + 0x44300,
        TemperatureSet = (int)MainModes.MenuSetting + 0x44400,
        ScreenProtocolSet = (int)MainModes.MenuSetting + 0x44500,
        MenuWebSetting = (int)MainModes.MenuSetting + 0x44600
    }

    /// <summary>
    /// Scene = LeftModule + 0xA0000 = 0x0FBA0000, so CreateScene is 0x0FBA0001, and the 0x10 anchor
    /// puts ScenePoll at 0x0FBA0010 and CreateEnd at 0x0FBA0014.
    /// </summary>
    public enum SceneModes
    {
        CreateScene = (int)MainModes.Scene + 1,
        SaveScene,
        CallScene,
        DeleteScene,
        ReadScene,
        SceneSync,
        SceneSync_Overlay,
        SaveSceneList,
        Save_delete,
        ScenePoll = (int)MainModes.Scene + 0x10,
        Scene_ScreenWall_SelectionChanged,
        Scene_Picture,
        Scene_Click_Picture,
        CreateEnd
    }

    /// <summary>
    /// Based on SignalTree = 0x0FBB0000; members run +1..+9, +0x10..+0x19 and +0x20..+0x27 before
    /// the explicit jumps below.
    /// </summary>
    public enum SignalTreeModes
    {
        Selection = (int)MainModes.SignalTree + 1,
        NameChanged,
        Delete,
        ReadInputChannel,
        ChangeInputParas,
        ResetVGAInput,
        GetSignalResolution,
        CreateSignalModel,
        DeleteSignalModel,
        SyncSignalModel = (int)MainModes.SignalTree + 0x10,
        SendUUID,
        GetWallID,
        AREAvisibleSet,
        SaveSignalTree,
        ReadSignalTree,
        GetInput,
        DeleteAllSignalTree,
        GetInputModel,
        SendInoutToPanel,
        GetFogParam = (int)MainModes.SignalTree + 0x20,
        SendFogParam,
        ReSetFogParam,
        SendUUID_Connet,
        SendIPUUID,
        SaveSignalTree_Com,
        AddSignalMode,
        SaveSingle,
        /// <summary>
        /// AddPVM (+0xA01) is declared before DelPVM (+0xA00), so it is numerically one higher.
        /// </summary>
        AddPVM = (int)MainModes.SignalTree + 0xA01,
        DelPVM = (int)MainModes.SignalTree + 0xA00,
        /// <summary>
        /// Without this explicit value GetSignalAngle would follow DelPVM as +0xA01 and equal
        /// AddPVM. Instead it continues at +0x28, right after SaveSingle (+0x27), and
        /// SetSignalAngle is +0x29.
        /// </summary>
        GetSignalAngle = (int)MainModes.SignalTree + 0x28,
        SetSignalAngle,
        /// <summary>
        /// UhdSwitchSignal = 0x0FBB0030; the six members after it take +0x31..+0x36.
        /// </summary>
        UhdSwitchSignal = (int)MainModes.SignalTree + 0x30,
        UhdGetSignal,
        MatrixlSignal,
        DeleteSignalChrild,
        SaveIPMode,//保存IP模式
        UhdLayoutSignal,//UHD直通源
        SetSignalModel,//VD显示模式设置
    }

    /// <summary>
    /// Echo = LeftModule + 0xE0000 = 0x0FBE0000; EchoInf..EchoSwitchInf are +1..+9, and EchoPVW and
    /// PvwSwitch are +0x10 and +0x11.
    /// </summary>
    public enum EchoModes
    {
        EchoInf = (int)MainModes.Echo + 1,
        EchoSet,
        EchoSetInf,
        EchoChSwitch,
        EchoChInf,
        EchoPixel,
        EchoPixelInf,
        EchoSwitch,
        EchoSwitchInf,
        EchoPVW = (int)MainModes.Echo + 0x10,
        PvwSwitch
    }

    /// <summary>
    /// Uses PVWSeting = H1FF - 0x900000 = 0x0E700000, not MainModes.PVW, so the codes run from
    /// EchoInfo at 0x0E700001 to EchoCard at 0x0E700007.
    /// </summary>
    public enum PVWSettingModes
    {
        EchoInfo = (int)MainModes.PVWSeting + 1,
        EchoCHInfo,
        EchoRST,
        EchoInfoSet,
        EchoCHSet,
        EchoSetCh,
        EchoCard
    }

    /// <summary>
    /// Based on SignalSettingModes.VideoDecode (0x0EBB0600), not on the same-named
    /// MainModes.VideoDecode (0x0EBC0000).
    /// </summary>
    public enum VideoDecodeButton
    {
        /// <summary>
        /// Declared first but numbered +0xA1 = 0x0EBB06A1; VdNetChinf restarts at +1, so the rest
        /// take 0x0EBB0601..0x0EBB0606 and stay clear of it.
        /// </summary>
        VdNetIPVideo = (int)SignalSettingModes.VideoDecode + 0xA1,
        VdNetChinf = (int)SignalSettingModes.VideoDecode + 1,
        VdNetMdGet,
        VdNetIpInf,
        VdNetRdGet,
        VdNetRtAck,
        VdNetRtGet,
    }

    /// <summary>
    /// BGUpload = 0x0ED51400, so NandInfo is 0x0ED51401 and BGSync 0x0ED51402.
    /// </summary>
    public enum BGUploadModes
    {
        NandInfo = (int)OtherSettingModes.BGUpload + 0x01,
        BGSync,

        /// <summary>
        /// RollNandInfo repeats NandInfo's value 0x0ED51401, so the two names cannot be told apart
        /// at runtime; a member added after it would take 0x0ED51402 and equal BGSync.
        /// </summary>
        RollNandInfo = (int)OtherSettingModes.BGUpload + 0x01,
    }

    public enum DataRWModes
    {
        SplicePaneData = (int)MainModes.DataRW + 1,
        SignalTreenData,
        Communication
    }

    /// <summary>
    /// Built on OverlayCard, which equals WindowAddSignal (0x0EBB0700), so the three members take
    /// 0x0EBB0701..0x0EBB0703.
    /// </summary>
    public enum OverlaySetModes
    {
        OverlaybkSet = (int)SignalSettingModes.OverlayCard + 1,
        OverlayGetPic,
        O
    }

    /// <summary>
    /// StatusBar = H2FF - 0x200000 = 0x0FD00000; the codes run from 0x0FD00001 to Set_Web_IP at
    /// 0x0FD00008.
    /// </summary>
    public enum StatusBarModes
    {
        WndSizeChanged = (int)MainModes.StatusBar + 1,
        Connection,
        Sleep,
        Rolling,
        Restart_Web,
        Get_Web_Version,
        Get_Web_Inf,
        Set_Web_IP
    }

    /// <summary>
    /// MenuBar = 0x0FA00000. Each explicit offset starts a group in its own 0x100 range (0x11xx,
    /// 0x12xx … 0x44xx), and the groups are declared out of numeric order, e.g. PreStatusScreenWall
    /// at +0x1501 comes after ScreenSettings at +0x1708.
    /// </summary>
    public enum MenuBarModes
    {
        /// <summary>
        /// MenuConnection is 0x0FA04101; FuncModes.Connection uses the same +0x4101 offset on
        /// SplicePane, giving 0x0FF04101, so the two codes differ.
        /// </summary>
        MenuConnection = (int)MainModes.MenuBar + 0x4101,
        MenuDisConnection,
        Communication,

        NewOneWind = (int)MainModes.MenuBar + 0x1101,
        CloseOneWind,
        ClearWallWind,
        LockScreenWall,
        /// <summary>
        /// Pinned to +0x1106, which leaves +0x1105 unassigned after LockScreenWall (+0x1104).
        /// </summary>
        SyncScreenWnd = (int)MainModes.MenuBar + 0x1106,

        ZIndexTop = (int)MainModes.MenuBar + 0x1201,
        ZIndexBottom,
        ZIndexUp,
        ZIndexDown,

        New = (int)MainModes.MenuBar + 0x1301,
        Save,
        Poll,

        DragScreenWall = (int)MainModes.MenuBar + 0x1404,

        /// <summary>
        /// ECHO and PVW are set to +0x1605 and +0x1606, above EdageScreenWall (+0x1601), which is
        /// declared later; +0x1602..+0x1604 are unassigned here.
        /// </summary>
        ECHO = (int)MainModes.MenuBar + 0x1605,
        PVW = (int)MainModes.MenuBar + 0x1606,

        ScreenOpen = (int)MainModes.MenuBar + 0x1703,
        ScreenClose,
        /// <summary>
        /// ScreenOpen is +0x1703 and ScreenClose +0x1704; ScreenSettings then jumps to +0x1708.
        /// </summary>
        ScreenSettings = (int)MainModes.MenuBar + 0x1708,

        PreStatusScreenWall = (int)MainModes.MenuBar + 0x1501,
        PreStatusCancle,
        PreStatusTake,

        EdageScreenWall = (int)MainModes.MenuBar + 0x1601,

        Sleep = (int)MainModes.MenuBar + 0x4404,
        TrancpOP//透传设置
    }

    /// <summary>
    /// SpliceSetting = 0x0EA42100, so SpliceSync..SetScreenWallMod are 0x0EA42101..0x0EA42109, and
    /// SetEnableWall restarts at 0x0EA42110.
    /// </summary>
    public enum SpliceSetBtnModes
    {
        SpliceSync = (int)MenuSettingModes.SpliceSetting + 1,
        SpliceComfirm,
        SpliceCancel,
        SpliceApply,
        DefaultSetting,
        ResolutionComfirm,
        ResolutionCancel,
        SetResolution,
        SetScreenWallMod,

        SetEnableWall = (int)MenuSettingModes.SpliceSetting + 0x10,
        ScreenPositionComfirm,
        LayoutScreenWallClear
    }

    public enum AddSignalBtnModes
    {
        ReadResolution = (int)SignalSettingModes.AddSignalMode + 1
    }

    /// <summary>
    /// These small enums each start one above a SignalSettingModes base spaced 0x100 apart: OsdSave
    /// = StringOverlay + 1 = 0x0EBB0101, so ReadResolution here is 0x0EBB0104, unlike
    /// AddSignalBtnModes.ReadResolution at 0x0EBB0301.
    /// </summary>
    public enum StringOverlayBtnModes
    {
        OsdSave = (int)SignalSettingModes.StringOverlay + 1,
        ReadFontAttr,
        ReadFontChar,
        ReadResolution
    }

    public enum SignalAttributeBtnModes
    {
        ReadParameter = (int)SignalSettingModes.SignalAttribute + 1,
    }

    public enum PenetrateFogBtnModes
    {
        ReadFogParam = (int)SignalSettingModes.PenetrateFog + 0x01,
        ConfirmParam
    }

    /// <summary>
    /// AdvanceSeeting = 0x0EA44200; ReadTemperature..SetSignalEnabled take +1..+9, and
    /// ReadOnOffTime restarts at +0x10.
    /// </summary>
    public enum AdvancedBtnModes
    {
        ReadTemperature = (int)MenuSettingModes.AdvanceSeeting + 1,
        SetTemperature,
        ReadCtrlType,
        SetCtrlType,
        SignalEnabledSet,
        ReadTime,
        SetTime,
        SetCtrlTime,
        SetSignalEnabled,
        ReadOnOffTime = (int)MenuSettingModes.AdvanceSeeting + 0x10,
        QueryExCom,
        GetLicInfo,//设置授权信息请求
        /// <summary>
        /// Assigned GetLicInfo, so both are +0x12 (0x0EA44212); ClkInf continues from that shared
        /// value at +0x13, then ClkSet is +0x14 and GetLicKey +0x15.
        /// </summary>
        SetLicInfo = GetLicInfo,//设置授权信息应答
        ClkInf,
        ClkSet,
        GetLicKey,//获取序列码
    }

    /// <summary>
    /// Communication = 0x0EA41300; Lookbtn..ComConnect are +1..+9 and
    /// ComDisConnect..SetProtocolType are +0x10..+0x13, distinct from the same-named CtrlWallModes
    /// members.
    /// </summary>
    public enum CommBtnModes
    {
        Lookbtn = (int)MenuSettingModes.Communication + 1,
        Confirm,
        GetNetParameter,
        SetNetParameter,
        NetIpSearch,
        NetApply,
        ReadCommunication,
        NetLook,
        ComConnect,
        ComDisConnect = (int)MenuSettingModes.Communication + 0x10,
        ProtocolType,
        ReadScreenCom,
        SetProtocolType,
    }

    public enum OutputManageBtnModes
    {
        ReadWhiteBalance = (int)MenuSettingModes.OutputManage + 1,
        ReadBackgd,
    }

    /// <summary>
    /// The version, licence and software enums sit on OtherSettingModes bases 0x100 apart:
    /// VersionInf = 0x0ED51201, ContrlVersion = 0x0ED51301, LicenseInf = 0x0ED51501.
    /// </summary>
    public enum ControllerVersionModes
    {
        ContrlVersion = (int)OtherSettingModes.CtrlVersion + 0x01,
        ControlTypeData,
    }

    public enum ControllerLicense
    {
        LicenseInf = (int)OtherSettingModes.DeviceLic + 0x01,
        LicenseSet,
    }
    public enum SoftwareVersionModes
    {
        VersionInf = (int)OtherSettingModes.SoftVersion + 0x01
    }

    /// <summary>
    /// PanelApply = SoftSetting + 1 = 0x0EA44301 and AREAPanelApply = 0x0EA44302; the codes are the
    /// same whether SoftSetting or SoftSetAREA is the base.
    /// </summary>
    public enum SoftSettingBtnModes
    {
        PanelApply = (int)MenuSettingModes.SoftSetting + 1,
        AREAPanelApply
    }

    /// <summary>
    /// Band bases are computed from Others by subtraction, e.g. SplicePane = H2FF = 0x0FF00000,
    /// MenuBar = 0x0FF00000 - 0x500000 = 0x0FA00000, SpliceWall = 0x0F800000. A feature enum stays
    /// inside its band only while its offsets stay below the gap to the next base.
    /// </summary>
    public enum MainModes
    {
        SplicePane = (int)Others.H2FF,
        MenuBar = (int)Others.H2FF - 0x500000,
        LeftModule = (int)Others.H2FF - 0x400000,
        LeftModuleMenu = (int)Others.H1FF - 0x500000,
        /// <summary>
        /// Scene..VideoProgSetting step LeftModule (0x0FB00000) by 0x10000, from 0x0FBA0000 to
        /// 0x0FBF0000.
        /// </summary>
        Scene = LeftModule + 0xA0000,
        SignalTree = LeftModule + 0xB0000,
        NetVideo = LeftModule + 0xC0000,
        VideoProg = LeftModule + 0xD0000,
        Echo = LeftModule + 0xE0000,
        VideoProgSetting = LeftModule + 0xF0000,
        StatusBar = (int)Others.H2FF - 0x200000,
        ScreenWall = (int)Others.H2FF - 0x600000,
        SpliceWall = (int)Others.H2FF - 0x700000,
        CtrlSpliceWall = (int)Others.H2FF - 0x800000,
        BGSpliceWall = (int)Others.H2FF - 0x900000,
        OutSpliceWall = (int)Others.H2FF - 0xA00000,
        Communication = (int)Others.H2FF - 0xE00000,
        DataRW = (int)Others.H2FF - 0xD00000,

        MenuSetting = (int)Others.H1FF - 0x600000,
        /// <summary>
        /// SceneSetting = 0x0EBA0000 = LeftModuleMenu + 0xA0000, with SignalSetting and VideoDecode
        /// following at +0xB0000 and +0xC0000, mirroring Scene, SignalTree and NetVideo on
        /// LeftModule.
        /// </summary>
        SceneSetting = (int)Others.H1FF - 0x460000,
        SignalSetting = (int)Others.H1FF - 0x450000,
        OtherSetting = (int)Others.H1FF - 0x300000,
        RollSpliceWall = (int)Others.H2FF - 0xC00000,
        VideoDecode = (int)Others.H1FF - 0x440000,
        PVW = (int)Others.H1FF - 0x700000,
        SpliceWnd = (int)Others.H1FF - 0x800000,
        /// <summary>
        /// PVWSeting = 0x0E700000 is the lowest base here; no enum in this file builds on PVW
        /// (0x0E900000).
        /// </summary>
        PVWSeting = (int)Others.H1FF - 0x900000,
    }

    /// <summary>
    /// RollSpliceWall = H2FF - 0xC00000 = 0x0F300000; RollenSet..RollSetDirection are +1..+9 and
    /// the two colour members are +0x10 and +0x11.
    /// </summary>
    public enum RollWallModes
    {
        RollenSet = (int)MainModes.RollSpliceWall + 1,
        RollOpen,
        RollreSet,
        RollInf,
        RollSwitch,
        RollSet,
        GetRollAttr,
        RollSetSpeed,
        RollSetDirection,
        RollSetFrontcolor = (int)MainModes.RollSpliceWall + 0x10,
        RollsetBackcolor,
    }

    /// <summary>
    /// Based on BGSpliceWall = 0x0F600000; Open..PicShut are +1..+9.
    /// </summary>
    public enum BGWallModes
    {
        Open = (int)MainModes.BGSpliceWall + 1,
        Close,
        Clear,
        SwitchChannel,
        PicSet,
        PicLock,
        PicMode,
        PicOpen,
        PicShut,
        /// <summary>
        /// PicReset = PicOpen + 8 = +8 + 8 = +0x10, so the next run starts on the 0x10 boundary
        /// just past PicShut (+9), and PicInf..ReadPicInf take +0x11..+0x19.
        /// </summary>
        PicReset = PicOpen + 8,
        PicInf,
        PicSwitch,
        PicUpload,
        PicSync,
        DBPicAdd,
        DBPicDel,
        BGDeleteSeverPic,
        DBClearSeverPic,
        ReadPicInf,
        CloseBGWindow = (int)MainModes.BGSpliceWall + 0x20,
        OpenBGWindow,
        RollUpload,
        ReadRollInf,
        RollStyleSet,
        RollStyleRead,
        QueryRollAttrAck,
        RollReset,
        RollOpenWindows,
        StaticOpenWindows,
        BitChange = (int)MainModes.BGSpliceWall + 0x30,
        BGPicLock,
        /// <summary>
        /// Jumps to +0x245; RollSpeed lands on +0x249, and ForeBrush = RollSpeed + 7 = +0x250
        /// starts the next row.
        /// </summary>
        RollEnSet = (int)MainModes.BGSpliceWall + 0x245,
        SpliceBGWall,
        RollDirection,
        RollMode,
        RollSpeed,
        ForeBrush = RollSpeed + 7,
        BackBrush,
        BGScreenWall,
        DBDeleteRoll,
        DBClearRoll,
        DBUpdateRoll,
        ResetCaptionText,
        CloseRollWnd,
        /// <summary>
        /// Equals CloseRollWnd (+0x257), so ChannelStyle and SetAllChannelStyle take +0x258 and
        /// +0x259, just below BGBitCleanBmp at +0x260; one more implicit member here would collide
        /// with it.
        /// </summary>
        ChangeCaptionWnd = CloseRollWnd,
        ChannelStyle,
        SetAllChannelStyle,
        BGBitCleanBmp = (int)MainModes.BGSpliceWall + 0x260,
        BGBitCleanRoll,
    }

    /// <summary>
    /// Based on CtrlSpliceWall = 0x0F700000. Members are declared out of numeric order and many are
    /// pinned, so a member's value must be traced from the nearest explicit anchor above it.
    /// </summary>
    public enum CtrlWallModes
    {
        Open = (int)MainModes.CtrlSpliceWall + 1,
        Close,
        SelectOneDisplay,
        CancelOneDisplay,
        SelectAllDisplay,
        CancelAllDisplay,
        BrightnessInc,
        BrightnessDec,
        ContrastInc = (int)MainModes.CtrlSpliceWall + 0x10,
        /// <summary>
        /// Pinned to +0x15, leaving +0x11..+0x14 unassigned; PositionAdjustment and
        /// WhiteBalanceAdjustment follow at +0x16 and +0x17, while +0x18 and +0x19 go to
        /// SignalSource and MenuCall further down.
        /// </summary>
        ContrastDec = (int)MainModes.CtrlSpliceWall + 0x15,
        PositionAdjustment,
        WhiteBalanceAdjustment,
        /// <summary>
        /// +0x26 sits just after Exit (+0x25), which is declared below; the gain, offset and clock
        /// run ends with VGAClock_Del at +0x39, before HorizontalPosition_Add at +0x40.
        /// </summary>
        RGain_Add = (int)MainModes.CtrlSpliceWall + 0x26,
        RGain_Del,
        GGain_Add,
        GGain_Del,
        BGain_Add = (int)MainModes.CtrlSpliceWall + 0x30,
        BGain_Del,
        ROffset_Add,
        ROffset_Del,
        GOffset_Add,
        GOffset_Del,
        BOffset_Add,
        BOffset_Del,
        VGAClock_Add,
        VGAClock_Del,
        HorizontalPosition_Add = (int)MainModes.CtrlSpliceWall + 0x40,
        HorizontalPosition_Del,
        HorizontalScaling_Add,
        HorizontalScaling_Del,
        VerticalPosition_Add,
        VerticalPosition_Del,
        VerticalScaling_Add,
        VerticalScaling_Del,
        SignalSource = (int)MainModes.CtrlSpliceWall + 0x18,
        MenuCall,
        Up = (int)MainModes.CtrlSpliceWall + 0x20,
        Down,
        Left,
        Right,
        Confirm,
        Exit,
        /// <summary>
        /// Declared before DisplayNumber (+0x48) and StillImage (+0x50), but ComConnect below is
        /// built on it.
        /// </summary>
        ScreenDisplay = (int)MainModes.CtrlSpliceWall + 0x60,
        DisplayNumber = (int)MainModes.CtrlSpliceWall + 0x48,
        HideNumber,
        StillImage = (int)MainModes.CtrlSpliceWall + 0x50,
        UnStillImage,
        RestoreFactorySettings,
        RestartSplicingUnit,
        BlueScreen_On,
        BlueScreen_Off,
        ScreenDisplay_On,
        ScreenDisplay_Off,
        NoSignalHint_On,
        NoSignalHint_Off,
        /// <summary>
        /// ComConnect = ScreenDisplay + 1 = +0x61, running on to IllSwitch at +0x65.
        /// </summary>
        ComConnect = ScreenDisplay + 1,
        ComDisConnect,
        ProtocolType,
        FogSwitch,
        IllSwitch,
        /// <summary>
        /// FogDemo = FogSwitch + 3 = +0x67, which skips +0x66; FogStrength is +0x69, and
        /// FogStrengthReset = FogStrength + 7 = +0x70.
        /// </summary>
        FogDemo = FogSwitch + 0x03,
        FogAuto,
        FogStrength,
        FogStrengthReset = FogStrength + 0x7,
        UnitSelected,
        UnitSelectedNone,
        KeyFactory,
        ReadScreenCom,
        SetProtocolType,
        HDMI,
        DVI,
        VGA,
        Custom,
        /// <summary>
        /// FogStrengthReset + 0x10 = +0x80, which clears Custom at +0x79; the six power codes are
        /// +0x80..+0x85.
        /// </summary>
        POWER1_ON = FogStrengthReset + 0x10,
        POWER1_OFF,
        POWER2_ON,
        POWER2_OFF,
        POWER3_ON,
        POWER3_OFF
    }

    //Screen
    public enum ScreenWallModes
    {
        Selection = (int)MainModes.ScreenWall + 1,
        Save
    }
    /// <summary>
    /// SceneSetting = 0x0EBA0000; OpenScene..StopLoopScene are +1..+9, and ReadLoopScene restarts
    /// at +0x10.
    /// </summary>
    public enum SceneSettingModes
    {
        OpenScene = (int)MainModes.SceneSetting + 1,
        SaveScene,
        ModifyName,
        DeleteScene,
        DeleteAll,
        StopSceneRoll,
        SceneSelete,

        StartLoopScene,
        StopLoopScene,
        ReadLoopScene = (int)MainModes.SceneSetting + 0x10,
        PauseLoopScene,
        RestoreLoopScene
    }

    /// <summary>
    /// Each member adds 0x100 to the previous one, starting at 0x0EBB0100, so VideoDecode is
    /// 0x0EBB0600. OverlayCard equals WindowAddSignal (0x0EBB0700), which keeps EditSignalAngle at
    /// 0x0EBB0800 and, with the pinned +0x900 and +0xA00, holds every member on the same 0x100
    /// grid.
    /// </summary>
    public enum SignalSettingModes
    {
        StringOverlay = (int)MainModes.SignalSetting + 0x100,
        ModifySignalName = StringOverlay + 0x100,
        AddSignalMode = ModifySignalName + 0x100,
        SignalAttribute = AddSignalMode + 0x100,
        PenetrateFog = SignalAttribute + 0x100,
        VideoDecode = PenetrateFog + 0x100,
        WindowAddSignal = VideoDecode + 0x100,
        OverlayCard = WindowAddSignal,
        EditSignalAngle = OverlayCard + 0x100,
        EditSignalUndCh = (int)MainModes.SignalSetting + 0x900,
        SwitchMode = (int)MainModes.SignalSetting + 0xA00
    }

    /// <summary>
    /// OutSpliceWall = 0x0F500000; OutputMap..OutSet are +1..+9 and OutGet..OutGetList are
    /// +0x10..+0x17.
    /// </summary>
    public enum OutSpliceWallModes
    {
        OutputMap = (int)MainModes.OutSpliceWall + 1,
        Update,
        UpdateChannelIndex,
        AddOutSpliceWall,
        RemoveSpliceWall,
        IsRepeatSplice,
        OutputListRead,
        SyncOutSpliceWall,
        OutSet,
        OutGet = (int)MainModes.OutSpliceWall + 0x10,
        ResultGet,
        InitCard,
        SetOutMap,
        ResetInitCard,
        OutSetClear,
        OutSetReset,
        OutGetList
    }

    /// <summary>
    /// Based on SpliceWall = 0x0F800000. MouseMove (+0xFFFF) and Selected (+0xEEEE) are pinned far
    /// above the command codes, which start again at OpenWnd = +1.
    /// </summary>
    public enum SpliceWallModes
    {
        MouseMove = (int)MainModes.SpliceWall + 0xFFFF,
        Selected = (int)MainModes.SpliceWall + 0xEEEE,
        OpenWnd = (int)MainModes.SpliceWall + 0x1,
        DeleteWnd,
        Clear,
        SwitchSignal,
        WndSizeChanged,
        OverlayWndSizeChanged,
        ZIndexChanged,
        SetPreOperation,
        TakePreOperation,
        /// <summary>
        /// TakePreOperation + 7 = +9 + 7 = +0x10, so EdgeShift..DeleteWallWnd take +0x11..+0x14.
        /// </summary>
        CancelPreOperation = TakePreOperation + 0x7,
        EdgeShift,
        EdgeState,
        SaveAllWind,
        DeleteWallWnd,
        /// <summary>
        /// OutputMap is +0x113 and OutputWhitebalance +0x114; OutputWhitebalanceGet then drops back
        /// to +0x15, right after DeleteWallWnd (+0x14), and OutputBackgdset..FindOut take
        /// +0x16..+0x18.
        /// </summary>
        OutputMap = (int)MainModes.SpliceWall + 0x113,
        OutputWhitebalance,
        OutputWhitebalanceGet = (int)MainModes.SpliceWall + 0x15,
        OutputBackgdset,
        OutputBackgdparaGet,
        FindOut,
        /// <summary>
        /// OutputTestSrc (+0x1A) and QueryWallInfo (+0x19) follow FindOut (+0x18) in swapped
        /// declaration order.
        /// </summary>
        OutputTestSrc = (int)MainModes.SpliceWall + 0x1A,
        QueryWallInfo = (int)MainModes.SpliceWall + 0x19,
        QuerySrcInfo = (int)MainModes.SpliceWall + 0x20,
        QueryWindowInfo,
        QueryNetInfo,
        QueryTimeInfo,
        QueryVerInfo,
        ComLook,
        NetSet,
        TimeSet,
        ReadTemper = (int)MainModes.SpliceWall + 0x30,
        TemperSet,
        BeepSet,
        TimeOnOffSet = (int)MainModes.SpliceWall + 0x80033,
        GetTimeOnOff = (int)MainModes.SpliceWall + 0x34,
        StandByWake,
        ControlTypeSet,
        ControlTypeRead,
        FontSend,
        GetFontChar,
        GetFontAttrAck = (int)MainModes.SpliceWall + 0x40,
        FontSet,
        AreaOpenWin,
        AreaMoveWin,
        AreaSwitchWinSignal,
        AreaChangeZindex,
        AreaCloseWin,
        AreaCloseWins,
        AreaInfo,
        SetExCom,
        Overlay_OpenWnd = (int)MainModes.SpliceWall + 0x50,
        Overlay_DeleteWnd,
        Overlay_WndSizeChanged,
        Overlay_ZIndexChanged,
        Overlay_SwitchSignal,
        DeleteSpliceWallTable,
        /// <summary>
        /// Pinned to +0x58, which skips +0x56 and +0x57 after DeleteSpliceWallTable (+0x55).
        /// </summary>
        QuerySrcInfo_Sys = (int)MainModes.SpliceWall + 0x58,
        QueryPower,
        ClearAllOverlay = (int)MainModes.SpliceWall + 0x60,
        SaveSceneWnd,
        OpenIPCWindows,
        WndSizeChanged_Com,
        OverlayWndSizeChanged_Com,
        QueryEXCom,
        Overlay_DeleteWndBG,
        Overlay_OpenWndBG,
        Overlay_ChangeWndSigBG,
        ZIndexChanged_SQL,
        OverlayCardSave = (int)MainModes.SpliceWall + 0x70,
        ClearOverlayFromParent,
        NorWndArea,
        CloseArea,
        ADevide,
        ScreenTimeOnOffSet,
        ReadScreenTimeOnOff,
        RestMachine,
        InitFactory,
        QueryOutInfo,
        /// <summary>
        /// Restarts at +0x81 after QueryOutInfo (+0x79); the run ends with DevIDSet at +0x89.
        /// </summary>
        ControlBgChSet = (int)MainModes.SpliceWall + 0x81,
        DevTypeAsk,
        DevTypeSet,
        LimitAsk,
        LimitSet,
        ClkSet,
        Clkinf,
        DevIDAsk,
        DevIDSet
    }

    /// <summary>
    /// OtherSetting = 0x0ED00000, so WndProperty is 0x0ED12500; SoftVersion (0x0ED51200),
    /// CtrlVersion, BGUpload and DeviceLic are chained 0x100 apart.
    /// </summary>
    public enum OtherSettingModes
    {
        WndProperty = (int)MainModes.OtherSetting + 0x12500,
        SecenePolling = (int)MainModes.OtherSetting + 0x13300,
        SeceneSync = SecenePolling + 0x100,
        BGAddPic = (int)MainModes.OtherSetting + 0x24100,
        /// <summary>
        /// BGAddPic + 0x10000 = 0x0ED34100.
        /// </summary>
        CaptionAdd = BGAddPic + 0x10000,
        SoftVersion = (int)MainModes.OtherSetting + 0x51200,
        CtrlVersion = SoftVersion + 0x100,
        BGUpload = CtrlVersion + 0x100,
        DeviceLic = BGUpload + 0x100
    }

    #endregion

    #region SQL

    /// <summary>
    /// Unlike the mode enums, CMDTYPE and ACKMODE hold small literal values from 0 and do not
    /// depend on the Others bases.
    /// </summary>
    public enum CMDTYPE
    {
        COMM = 0x00,
        LOG = 0x01,
        DATABASE = 0x02
    }

    public enum EditSignalAngleModes
    {
        /// <summary>
        /// EditSignalAngle + 1 = 0x0EBB0801, a different value from SignalTreeModes.GetSignalAngle
        /// (0x0FBB0028) despite the shared name.
        /// </summary>
        GetSignalAngle = (int)SignalSettingModes.EditSignalAngle + 0x01,
        SetSignalAngle,
    }
    public enum EditSignalUhdChModes
    {
        /// <summary>
        /// EditSignalUndCh = 0x0EBB0900, giving 0x0EBB0901 and 0x0EBB0902.
        /// </summary>
        GetSignalUhdCh = (int)SignalSettingModes.EditSignalUndCh + 0x01,
        SetSignalUhdCh,
    }
    public enum ACKMODE
    {
        BACK = 0x00,
        TRANS = 0x01
    }

    #endregion

    /// <summary>
    /// H100 = 0x10000000 and AllFF = H100 - 1 = 0x0FFFFFFF; every other member in this file stays
    /// below H100, so all of them are positive ints.
    /// </summary>
    public enum Others
    {
        H100 = 0x10000000,
        H1FF = 0x0F000000,
        H2FF = 0x0FF00000,
        H3FF = 0x0FFF0000,
        AllFF = H100 - 1
    }

    public enum FuncModes
    {
        /// <summary>
        /// H2FF + 0x4101 = 0x0FF04101, inside the SplicePane band but well above its highest
        /// member, GetOutList (0x0FF00062).
        /// </summary>
        Connection = (int)Others.H2FF + 0x4101,
        DisConnection,
    }
}
