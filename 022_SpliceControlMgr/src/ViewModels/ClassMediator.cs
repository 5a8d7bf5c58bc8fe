using DMS.DatabaseRW;
using DMS.Module;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The codes under which the pane's IP signal and overlay updates reach the database
    /// (DataRW): an IP signal's sub-signals deleted (through the signal tree's route) and created,
    /// and the overlay windows read from the controller saved.
    /// </summary>
    public static class ClassMediator
    {
        public enum Command
        {
            DelIPSignal = (int)SignalTreeModes.DeleteSignalChrild,
            CreateSignal = (int)MODULE_SPLICETREE.COPYCHILD
        }

        public enum AboutSet
        {
            ReadOverlayWindowFromControl = (int)MODULE_SPLICEWALL.SaveOverlayWindowsToDB_Com
        }
    }
}
