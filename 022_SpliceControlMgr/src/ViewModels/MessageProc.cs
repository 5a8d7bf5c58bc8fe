using DMS.Module;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// MSG_SHOW_VIDEO_PROG: a programme node was selected in the programme tree.
    /// </summary>
    public enum MessageProc
    {
        MSG_SHOW_VIDEO_PROG = (int)VideoProgModes.VdNetPreOpen
    }
}
