using DMS.Module;

namespace ConstValue
{
    /// <summary>
    /// The background and caption wall actions that BGSpliceWallOperation switches on: each is
    /// the code of that action in BGWallModes.
    /// </summary>
    public class NDmsXmlMsgProperty
    {
        public const int I_MODE_MSG_SPLICEWALL_ENABLED = (int)BGWallModes.PicSet;
        public const int I_MODE_MSG_SPLICEWALL_LOCK = (int)BGWallModes.PicLock;
        public const int I_MODE_MSG_SPLICEWALL_MODE = (int)BGWallModes.PicMode;
        public const int I_MODE_MSG_SPLICEWALL_OPEN = (int)BGWallModes.PicOpen;
        public const int I_MODE_MSG_SPLICEWALL_SHUT = (int)BGWallModes.PicShut;
        public const int I_MODE_MSG_SPLICEWALL_CLEANWIN = (int)BGWallModes.PicReset;
        public const int I_MODE_MSG_SPLICEWALL_INFO = (int)BGWallModes.PicInf;
        public const int I_MODE_MSG_SPLICEWALL_SWITCHMODE = (int)BGWallModes.PicSwitch;
        public const int I_MODE_MSG_SPLICEWALL_DATA = (int)BGWallModes.PicUpload;
        public const int I_MODE_MSG_SPLICEWALL_QUERYSPACE = (int)BGWallModes.PicSync;
        public const int I_MODE_MSG_SPLICEWALL_DATA_DELETE = (int)BGWallModes.BGDeleteSeverPic;
        public const int I_MODE_MSG_SPLICEWALL_DATA_CLEAN = (int)BGWallModes.DBClearSeverPic;
        public const int I_MODE_MSG_SPLICEWALL_OBTAININFO = (int)BGWallModes.ReadPicInf;
        public const int I_MODE_MSG_SPLICEWALL_ROLL_SHUT = (int)BGWallModes.CloseBGWindow;
        public const int I_MODE_MSG_ROLL_OPEN = (int)BGWallModes.OpenBGWindow;
        public const int I_MODE_MSG_SPLICEWALL_DATA_NEW = (int)BGWallModes.RollUpload;
        public const int I_MODE_MSG_SPLICEWALL_ROLLINFO = (int)BGWallModes.ReadRollInf;
        public const int I_MODE_MSG_ROLL_SETROLLSTYLE = (int)BGWallModes.RollStyleSet;
        public const int GetRollAttr = (int)BGWallModes.QueryRollAttrAck;
        public const int GetRollGetrollAttr = (int)BGWallModes.RollStyleRead;
        public const int I_MODE_MSG_ROLL_cleanWin = (int)BGWallModes.RollReset;
        public const int I_MODE_MSG_ROLL_OPENWINDOW = (int)BGWallModes.RollOpenWindows;
        public const int I_MODE_MSG_SHADOWBLOCKPROPERTY = (int)BGWallModes.BitChange;
        public const int I_MODE_MSG_ROLL_LOCK = (int)BGWallModes.BGPicLock;
        public const int I_MODE_MSG_SET_ROLL_ENABLE = (int)BGWallModes.RollEnSet;
        public const int Close_CaptionWind = (int)BGWallModes.CloseRollWnd;
        public const int ClearBitsMap = (int)BGWallModes.BGBitCleanBmp;
        public const int I_MODE_MSG_ROLL_cleanBit = (int)BGWallModes.BGBitCleanRoll;
    }
}
