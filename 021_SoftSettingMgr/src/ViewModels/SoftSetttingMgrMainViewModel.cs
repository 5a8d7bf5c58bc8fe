/*
 * Closing hook that MainViewModel calls when the main view unloads; its body is empty.
 */
namespace SoftSettingMgr.ViewModels
{
    using Caliburn.Micro;
    using DMS.Limits;

    public class SoftSetttingMgrMainViewModel : PropertyChangedBase
    {
        public void OnClosing()
        {
        }
    }
}
