/*
 * Holds one bindable message string that starts as the localized text under a resource key (null
 * when the key is missing) and notifies the view whenever it is replaced.
 */
using Caliburn.Micro;

namespace DeviceManagerMgr.ViewModels
{
    [PELRIMEX.MVVMUtils.View( typeof( DeviceManagerMgr.Views.Setting.GetDevideLoaded ), "LockVM" )]
    public class GetDeviceLoaded : PropertyChangedBase
    {
        public string Msg
        {
            get { return msg; }
            set
            {
                msg = value;
                NotifyOfPropertyChange( () => Msg );
            }
        }
        private string msg = (string)System.Windows.Application.Current.TryFindResource( "Lang_Device_SearchDevice" );
    }
}
