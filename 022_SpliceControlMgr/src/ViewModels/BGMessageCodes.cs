using DMS.Module;

namespace SpliceControlMgr.ViewModels
{
    // The names under which the background, caption and area-background code addresses the
    // mediator's colleagues and their message codes: each is the code of that action in DMS.Module.

    /// <summary>
    /// 区域背景设置(BGSetViewModel)与本地图片(BGModulePicLoadViewModel)的消息
    /// </summary>
    public enum ModuleMsg
    {
        MENUVIEW_LOADDATATOSCREEN = (int)OverlaySetModes.OverlaybkSet,
        DMD_VIEW_LOADDATA = (int)OverlaySetModes.OverlayGetPic,
        UI_UPDATEAREABG = (int)SplicePaneModes.AREABGSet,
        UI_UPDATEAREABG_SIGNAL = (int)SplicePaneModes.AREABGSigSet,
        UI_UPDATEAREABG_PIC = (int)SplicePaneModes.AREAPicSet,
        SPLICEVIEW_UPDATE_SP = (int)SplicePaneModes.SaveSplicePane,
        SPLICEVIEW_UPDATESIGNAL = (int)SignalTreeModes.SaveSingle,
        BGVIEW_ADDPIC = (int)BGWallModes.DBPicAdd,
        BGVIEW_DELPIC = (int)BGWallModes.DBPicDel
    }

    public enum ColleagueMode
    {
        SPLICEPANEMENU = (int)MainModes.DataRW,
        PANEVIEW = (int)MainModes.SplicePane
    }

    public enum EColleagueType
    {
        BACKGROUNDPIC = (int)BGUploadModes.NandInfo,
        COMMUNICATION = (int)MainModes.Communication
    }

    public enum EMediatorProcedure
    {
        PICTURELISTEXPORTPACK = (int)BGWallModes.PicUpload
    }

    /// <summary>
    /// 背景命令的接收者
    /// </summary>
    public class CollInfosID
    {
        public const int SplicePaneCollInfoID = (int)MainModes.Communication;
        public const int SettingPaneCollInfoID = (int)MainModes.DataRW;
    }

    /// <summary>
    /// 背景命令
    /// </summary>
    public class MSG_Col_Splice
    {
        public const int BGPicEnabled_Splice = (int)BGWallModes.PicSet;
        public const int PicLock_Splice = (int)BGWallModes.PicLock;
        public const int BGModeChange_Splice = (int)BGWallModes.PicMode;
        public const int PIC_SendBGPicBar_Splice = (int)BGWallModes.PicOpen;
        public const int BGModeCls_Splice = (int)BGWallModes.PicReset;
        public const int PicBitSend_Splice = (int)BGWallModes.BitChange;
        public const int UpdateCaptionDataForSending_Splice = (int)BGWallModes.DBUpdateRoll;
    }

    /// <summary>
    /// 拼接面板收到的背景与字幕消息(BGSpliceWall_Handle)
    /// </summary>
    public enum EM_Function
    {
        NandInfoCallback = (int)BGWallModes.PicSync,
        BGPicInfoCallback = (int)BGWallModes.ReadPicInf,
        BGRollInfoCallback = (int)BGWallModes.ReadRollInf,
        RollTextBatchCallBack = (int)BGWallModes.QueryRollAttrAck,
        SetRollDirection = (int)BGWallModes.RollDirection,
        SetRollMode = (int)BGWallModes.RollMode,
        SetRollSpeed = (int)BGWallModes.RollSpeed,
        SetForeColorRoll = (int)BGWallModes.ForeBrush,
        SetBackColorRoll = (int)BGWallModes.BackBrush,
        SrtNotSentClear = (int)BGWallModes.BGBitCleanBmp,
        RollStrSentClear = (int)BGWallModes.BGBitCleanRoll
    }

    public enum EM_MediatorColleague
    {
        CAPTION_CONTROLLER = (int)MainModes.DataRW
    }

    public enum SP_MSG_KEY
    {
        SPLICE_PANE_GET_CAPTION_DATA = (int)BGWallModes.DBUpdateRoll,
        SPLICE_PANE_CLR_ROLLTEXT = (int)BGWallModes.DBClearRoll
    }

    public enum WCMessages
    {
        SET_INIT_CAPTION = (int)BGWallModes.ResetCaptionText,
        COPY_SCREENS = (int)SplicePaneModes.SendWallInedx
    }

    public enum SwitchType
    {
        Off, On
    }

    public enum BitType
    {
        E_BITTYPE_PIC = 1
    }
}
