using DMS.Module;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The colleagues and messages of the video programme tree: a colleague is its MainModes base,
    /// a message the VideoProgModes code of the same action.
    /// </summary>
    public enum WinViewMode
    {
        /// <summary>
        /// Communicate, which sends the programme commands to the controller.
        /// </summary>
        Video = (int)MainModes.Communication,
        NetVideo = (int)MainModes.NetVideo,
        Splice_VideoProg = (int)MainModes.VideoProg,
        /// <summary>
        /// OptProgrammeViewModel, the dialog that makes a programme.
        /// </summary>
        Splice_Video = (int)MainModes.VideoProgSetting,
        /// <summary>
        /// The signal tree, which holds the IP signals.
        /// </summary>
        IPVideo = (int)MainModes.SignalTree,
        /// <summary>
        /// The signal tree's answer: the IP signals.
        /// </summary>
        Video_IPVideo = (int)VideoProgModes.SetSignalData,
        VdNetSaveVideoProg = (int)VideoProgModes.AddProgSignal,
        Video_Preview = (int)VideoProgModes.VdNetAsyncAllProg,
        Video_VideoProgRemark = (int)VideoProgModes.GetEmptyProgID
    }
}
