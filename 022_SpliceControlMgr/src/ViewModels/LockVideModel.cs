using Caliburn.Micro;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The lock screen (LockView) that SpliceControlMgrMainViewModel shows over the plugin while
    /// LockViewM is set.
    /// </summary>
    public class LockVideModel : PropertyChangedBase
    {
    }
}
