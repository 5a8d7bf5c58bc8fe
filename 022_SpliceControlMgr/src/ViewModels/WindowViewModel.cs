using DMS.Splice;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// An entry of a splice wall's window list; its WndModel is the window of whatever kind the
    /// signal gave it.
    /// </summary>
    public class WindowViewModel : WindowViewModelProperty
    {
    }
}
