using DMS.DatabaseRW;
using DMS.Module;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The colleagues the pane's IP window code addresses: SpliceControlMgr is the plugin's
    /// database colleague (DataRW), MasterControlMgr the controller link (Communicate), which
    /// reads the decoder mode of an IP signal's windows under Send_Sync_IPCWindows.
    /// </summary>
    public static class Module
    {
        public enum ModuleType
        {
            SpliceControlMgr = (int)MODULE.DataCache,
            MasterControlMgr = (int)MainModes.Communication
        }

        public static class MasterControlMgr
        {
            public enum Command
            {
                Send_Sync_IPCWindows = (int)OperationType.ADVANCED_BITCONFIG_OUTMATRIX_SENDVDNETMDGET
            }
        }
    }
}
