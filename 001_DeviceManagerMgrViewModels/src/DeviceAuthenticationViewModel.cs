using System.Collections.Generic;
using System.Collections.ObjectModel;
using Caliburn.Micro;

namespace DeviceManagerMgr.ViewModels
{
    /// <summary>
    /// The device information dialog of the search (DeviceAuthenticationView): a copy of the found
    /// devices with their logins and state, and their makers.
    /// </summary>
    public class DeviceAuthenticationViewModel : PropertyChangedBase
    {
        private SearchDeviceViewModel parent;
        public SearchDeviceViewModel Parent
        {
            get { return parent; }
            set { parent = value; NotifyOfPropertyChange(() => Parent); }
        }

        private ObservableCollection<DeviceViewModel> seleteDeviceVMList = new ObservableCollection<DeviceViewModel>();
        public ObservableCollection<DeviceViewModel> SeleteDeviceVMList
        {
            get { return seleteDeviceVMList; }
            set { seleteDeviceVMList = value; NotifyOfPropertyChange(() => SeleteDeviceVMList); }
        }

        private List<AuthFirmProperty> afirmlList = new List<AuthFirmProperty>();
        public List<AuthFirmProperty> AfirmlList
        {
            get { return afirmlList; }
            set { afirmlList = value; NotifyOfPropertyChange(() => AfirmlList); }
        }
    }
}
