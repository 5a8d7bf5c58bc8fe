using DMS.Module;

namespace DMS.DatabaseRW
{
    /// <summary>
    /// The message codes DataRW and its helpers answer. They are the codes of DataCenter (016)
    /// under the names this part uses: each module is its MainModes base, so the mask tests in
    /// DataRW.CommandHandle route them, and a request is the DataCenter code of the same action
    /// where one stands there. Codes DataCenter lacks count on from base + 0x100 (0x200 on the
    /// splice wall, whose codes reach 0x113).
    /// </summary>
    public enum MODULE
    {
        SplicePane = (int)MainModes.SplicePane,
        MenuBar = (int)MainModes.MenuBar,
        SceneSignalTree = (int)MainModes.LeftModule,
        Scene = (int)MainModes.Scene,
        SignalTree = (int)MainModes.SignalTree,
        SpliceWall = (int)MainModes.SpliceWall,
        BGSpliceWall = (int)MainModes.BGSpliceWall,
        OutWall = (int)MainModes.OutSpliceWall,
        DataCache = (int)MainModes.DataRW,
        MenuSetting = (int)MainModes.MenuSetting,
        Setting = (int)MainModes.LeftModuleMenu,
        SignalSetting = (int)MainModes.SignalSetting,
        IPVideoSetting = (int)MainModes.VideoDecode
    }

    public enum WALL
    {
        INSERT_WINDOW = (int)SpliceWallModes.OpenWnd,
        MOVE_WINDOWS = (int)SpliceWallModes.WndSizeChanged,
        SAVE_WALL_WINDOW = (int)SpliceWallModes.SaveAllWind,
        DELETE_WALL_WINDOW = (int)SpliceWallModes.DeleteWallWnd,
        SAVE_OLD_SEED_LOCATION = (int)MODULE.SpliceWall + 0x200
    }

    public enum MODULE_SPLICEWALL
    {
        DeleteAllWindow = (int)MenuBarModes.ClearWallWind,
        ReadOpWndSaveToSQL = (int)SpliceWallModes.DeleteWnd,
        SaveWindowsToDB_Com = (int)SpliceWallModes.WndSizeChanged_Com,
        SaveOverlayWindowsToDB_Com = (int)SpliceWallModes.OverlayWndSizeChanged_Com,
        OpenIPCWindows = (int)SpliceWallModes.OpenIPCWindows,
        SaveSceneWindows = (int)SpliceWallModes.SaveSceneWnd,
        DeleteSpliceWallTable = (int)SpliceWallModes.DeleteSpliceWallTable,
        DeleteAllOverlay = (int)SpliceWallModes.ClearAllOverlay,
        DISPLAYOVERLAY = (int)SpliceWallModes.ClearOverlayFromParent,
        SaveIPCWnd2DB = (int)WALL.SAVE_OLD_SEED_LOCATION + 1,
        SaveWindowToDB,
        /// <summary>
        /// The answer to OpenIPCWindows.
        /// </summary>
        READ_IPVIDEO,
        /// <summary>
        /// The mode of the colleague that takes the decoder list: the network video module.
        /// </summary>
        READ_NET_DECODING = (int)MainModes.NetVideo
    }

    public enum MODULE_SPLICETREE
    {
        SAVESIGNALTREE = (int)SignalTreeModes.SaveSignalTree,
        SAVESIGNALTREE_COM = (int)SignalTreeModes.SaveSignalTree_Com,
        DeleteAllSignalTree = (int)SignalTreeModes.DeleteAllSignalTree,
        SETSIGMODE = (int)SignalTreeModes.DeleteSignalModel,
        SAVESIGNALTREEBYID = (int)SignalTreeModes.SaveSingle,
        DELETEALLSIG = (int)SignalTreeModes.DeleteSignalChrild,
        COPYCHILD = (int)MODULE.SignalTree + 0x100
    }

    public enum MODULE_SCENE
    {
        ADD_SCENE = (int)SceneModes.SaveScene,
        ADD_SCENE_COM = (int)SceneModes.SaveSceneList,
        INSERT_SAVE_DELETE = (int)SceneModes.Save_delete,
        DELETE_ALL_SCENE = (int)SceneModes.SceneSync,
        READ_POSTION = (int)SceneModes.DeleteScene,
        READ_POSTION_0 = (int)MODULE.Scene + 0x100,
        READ_POSTION_1,
        READ_POSTION_2
    }

    public enum COMMUNICATION_SIGNAL
    {
        DVM = (int)StringOverlayBtnModes.OsdSave
    }

    public enum IPVIDEO_SETTING
    {
        SaveClientSetDataToDB2 = (int)VideoDecodeModes.IpcConnectedOpen,
        ClientDisConnect = (int)VideoDecodeModes.IpcConnectedClose,
        CloseAllIPC = (int)VideoDecodeModes.IpcConnectedCloseAll,
        SaveIPVideoCard = (int)VideoDecodeModes.SaveIPVideoDB,
        UpdatePVideoState = (int)VideoDecodeModes.SaveIPVideoStateAckDB,
        UpdateIPVideoPage = (int)VideoDecodeModes.UpdateIPVideoPage,
        UpdateWinID_Bak = (int)VideoDecodeModes.UpdateIPCWinID,
        UpdateDisplayOneWindow = (int)VideoDecodeModes.DisplayOneWindow,
        UpdateNetDecodingStatus = (int)VideoDecodeModes.UpdateVideoStatusDB,
        UpdateNetDecodingIPCID = (int)VideoDecodeModes.UpdateVideoIPC_Id,
        ReadNetDecodingList = (int)VideoDecodeModes.ReadAllVideoDecoding,
        UpdateNetDecodingIndexCH = (int)VideoDecodeModes.UpdateVideoInedxCH
    }

    public enum MODULE_MENU
    {
        READCOMMUNICATION = (int)CommBtnModes.ReadCommunication,
        /// <summary>
        /// The confirmed communication setting (MediatorPater's MenuSettingColleague hands storage the
        /// converted record under this code).
        /// </summary>
        SaveCommunicationSettingClick = (int)CommBtnModes.Confirm,
        /// <summary>
        /// The pane with its walls as the splice setting applied them (MediatorPater's ScreenWallColleague).
        /// </summary>
        SaveSpliceSettingClick = (int)SpliceSetBtnModes.SpliceApply,
        SETHEARTBEAT = (int)MODULE.MenuSetting + 0x103,
        /// <summary>
        /// The splice setting's confirmed resolution, which the mediator hands on as a Resolution.
        /// </summary>
        SAVERESOLUTION = (int)SpliceSetBtnModes.ResolutionComfirm
    }

    public enum MODULE_SPLICEPANE
    {
        SAVESPLICEPANE = (int)SplicePaneModes.Save,
        READSPLICEPANE = (int)SplicePaneModes.Read,
        DELETEALLWALL = (int)SplicePaneModes.DeleteAllWall,
        DELETEALLWINDOW = (int)SplicePaneModes.DeleteAllWindow,
        SAVE_PANE = (int)SplicePaneModes.SaveSplicePane,
        ADDNEWBACKUPCHANNEL = (int)MODULE.SplicePane + 0x100,
        DELETECURRENTBACKUPCHANNEL
    }

    public enum MODULE_OUTWALL
    {
        READSPLICEBGWINDOW = (int)MODULE.OutWall + 0x100
    }

    public enum ModeType
    {
        UpdataSpliceBGWindow = (int)OutSpliceWallModes.Update,
        UpdataSplicebgWindowChannelIndex = (int)OutSpliceWallModes.UpdateChannelIndex,
        InsertSpliceBGWindow = (int)OutSpliceWallModes.AddOutSpliceWall,
        RemoveSpliceBGWindow = (int)OutSpliceWallModes.RemoveSpliceWall,
        StorageSpliceBGWindow = (int)MODULE_OUTWALL.READSPLICEBGWINDOW + 1,
        ImportSpliceBGWindow,
        AckLoadSpliceBGWin,
        /// <summary>
        /// The mode of the colleague that takes the loaded background windows: the output
        /// management dialog, which also takes the output replies (OutSpliceWallModes.ResultGet).
        /// </summary>
        CreateInterSpliceBGWin = (int)OutSpliceWallModes.ResultGet
    }

    public enum BGWall
    {
        SAVEBGPIC = (int)BGWallModes.DBPicAdd,
        DELETEBGPIC = (int)BGWallModes.DBPicDel,
        SAVEROLLTEXT = (int)BGWallModes.DBUpdateRoll,
        DELETEROLLTEXT = (int)BGWallModes.DBDeleteRoll,
        DELETEALLROLLTEXT = (int)BGWallModes.DBClearRoll
    }
}
