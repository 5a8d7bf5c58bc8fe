using DMS.Module;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// Messages of the programme menus.
    /// </summary>
    public enum SVMMessageMenu
    {
        /// <summary>
        /// The programme numbers an IP signal already uses, sent to the programme dialog.
        /// </summary>
        SEND_PROGNODEPARENT_ID = (int)VideoProgModes.GetEmptyProgID,
        /// <summary>
        /// The network video module, told when a programme poll starts or stops.
        /// </summary>
        SEND_PROGNODE_ID = (int)MainModes.NetVideo
    }
}
