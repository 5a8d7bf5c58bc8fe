using DMS.DatabaseRW;
using DMS.Module;

namespace SpliceControlMgr.ViewModels
{
    // The message codes and modes the walls and their windows send and compare, under the names
    // these files use. Each message code is the DataCenter (016) code of the same action, as
    // MediatorPater routes it and its receiver answers it; a colleague is the Mode it registers
    // under.

    /// <summary>
    /// The splice wall's commands: a window opened, the pre-set state set, taken or cancelled, the
    /// restored window list saved, and an IP sub-stream prepared on the controller.
    /// </summary>
    public enum ModuleMsgEnum
    {
        CmdOpenWindow = (int)SpliceWallModes.OpenWnd,
        CmdSetScreenPreOpen = (int)SpliceWallModes.SetPreOperation,
        CmdTakeScreenPre = (int)SpliceWallModes.TakePreOperation,
        CmdCancelScreenPre = (int)SpliceWallModes.CancelPreOperation,
        CmdScreenJumpTo = (int)SpliceWallModes.SaveAllWind,
        CmdWallModule = (int)MainModes.Communication,
        CmdSendVDNetOpenPre = (int)VideoProgModes.VdNetPreOpen
    }

    /// <summary>
    /// A wall's layout (SpliceAttr.SpliceMode: a grid of equal screens, or each screen placed by
    /// its own rectangle, 252 and 253) and the layouts of one signal over the whole wall (FULL_1
    /// one window, FULL_2 four per screen, FULL_3 one per screen).
    /// </summary>
    public enum SplcControlEnum
    {
        Empty = 0,
        FULL_1 = 1,
        FULL_2 = 2,
        FULL_3 = 3,
        Bezel = 252,
        Stretch = 253
    }

    /// <summary>
    /// The same two layouts of placed screens, as the background wall names them.
    /// </summary>
    public static class SpliceModeProtocol
    {
        public enum SpliceModeEnum
        {
            SPLICEMODE_SINGLE_SCREEN = SplcControlEnum.Bezel,
            SPLICEMODE_DUOLIANPING = SplcControlEnum.Stretch
        }
    }

    /// <summary>
    /// A background wall's picture mode (ShowMode, as the controller numbers it) under the names
    /// the background wall uses; None is no picture.
    /// </summary>
    public enum BackModeSplice
    {
        None = 0,
        Multi = ShowMode.Full,
        Single = ShowMode.Single,
        Gather = ShowMode.Clear
    }

    public static class PLAYBACKProtocol
    {
        /// <summary>
        /// The mode a picture dropped on the background wall is placed in: a window of its own.
        /// </summary>
        public enum BGMode
        {
            CONTENT_MODE = ShowMode.Clear
        }
    }

    /// <summary>
    /// The control wall's commands to the controller's screens: switched on or off, one selected
    /// by the dragged rectangle, the selection shown again.
    /// </summary>
    public enum MessageToolOrSplicePanel
    {
        ScreenOpen = (int)CtrlWallModes.Open,
        ScreenClose = (int)CtrlWallModes.Close,
        SelectedScreenByRect = (int)CtrlWallModes.SelectOneDisplay,
        ResetInputShow = (int)CtrlWallModes.CancelAllDisplay
    }

    /// <summary>
    /// The Mode a screen wall registers under.
    /// </summary>
    public enum MessageSpliceReceive
    {
        ScreenWall = (int)MainModes.ScreenWall
    }

    /// <summary>
    /// The background wall's receivers: the controller link, and the pane's menu bar, which
    /// shows the caption tool bar ChangeToolCaption hands on (under BackSourceState).
    /// </summary>
    public enum MessageModuleID
    {
        SpliceWall = (int)MainModes.Communication,
        SplicePane = (int)MainModes.MenuBar
    }

    public enum MessageSpliceToSend
    {
        BackGroundSend = (int)BGWallModes.PicShut
    }

    public enum MessageEquipCtrlToSplicePane
    {
        BackSourceState = (int)BGWallModes.SpliceBGWall
    }

    /// <summary>
    /// The pane's messages after reading the controller: the pane, the read walls' windows and
    /// background windows to the database, an area signal's use to the signal tree.
    /// </summary>
    public enum ColleagueID
    {
        SplicePane = (int)MainModes.DataRW,
        SpliceSetting = (int)SplicePaneModes.Save,
        Database = (int)ModeType.StorageSpliceBGWindow,
        SpliceWindow = (int)SpliceWallModes.WndSizeChanged_Com,
        SignalGroup = (int)MainModes.SignalTree,
        SignalOccupied = (int)SignalTreeModes.SendUUID
    }
}
