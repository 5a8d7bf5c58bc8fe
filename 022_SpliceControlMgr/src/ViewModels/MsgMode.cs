using DMS.DatabaseRW;
using DMS.Module;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The codes the output management dialog sends and takes: its own colleague mode, the
    /// controller's output commands (OutSpliceWallModes) and DataRW's stored output windows.
    /// </summary>
    public static class MsgMode
    {
        public const int WND_SETTINGOUTMAP = (int)OutSpliceWallModes.ResultGet;
        public const int WND_SENDCOMMAND = (int)OutSpliceWallModes.OutputMap;
        public const int WND_OUTCARDTYPE = (int)OutSpliceWallModes.OutGet;
        public const int WND_OUTMAPLIST = (int)OutSpliceWallModes.OutGetList;
        public const int WND_GETOUTMAP = (int)OutSpliceWallModes.OutGetList;
        /// <summary>
        /// Asked of DataRW with "ControlTpye"; it answers under the same code with the stored
        /// controller type and output windows.
        /// </summary>
        public const int WND_CONTROLTPYE = (int)ModeType.AckLoadSpliceBGWin;
        public const int WND_INIT_OUTCARDMODE = (int)ModeType.AckLoadSpliceBGWin;
        public const int WND_CLOSE_GRAPHIC = (int)ModeType.RemoveSpliceBGWindow;
        public const int WND_INIT_SCREENWALL = (int)OutSpliceWallModes.SyncOutSpliceWall;
    }
}
