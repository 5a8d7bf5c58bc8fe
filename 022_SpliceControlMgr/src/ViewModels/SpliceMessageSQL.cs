using DMS.Module;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// What the signal menus ask of the database colleague (DataRW), as its codes.
    /// </summary>
    public enum SpliceMessageSQL
    {
        Data_Save_Signal = (int)SignalTreeModes.SaveSingle
    }
}
