using Caliburn.Micro;
using DMS.Models;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DeviceManagerMgr.ViewModels
{
    public class EditAuthUserViewModelProperty : PropertyChangedBase
    {
        private SearchDeviceViewModel parent;
        private ObservableCollection<AuthUserProperty> authUsrList = new ObservableCollection<AuthUserProperty> { new AuthUserProperty { } };
        public ObservableCollection<AuthUserProperty> AuthUsrList
        {
            get
            {
                return authUsrList;
            }
            set
            {
                authUsrList = value;
                NotifyOfPropertyChange(() => AuthUsrList);
            }
        }

        public SearchDeviceViewModel Parent
        {
            get
            {
                return parent;
            }
            set
            {
                parent = value;
                NotifyOfPropertyChange(() => Parent);
            }
        }

        public List<AuthFirmProperty> AuthFirmList = new List<AuthFirmProperty>();
    }
}
