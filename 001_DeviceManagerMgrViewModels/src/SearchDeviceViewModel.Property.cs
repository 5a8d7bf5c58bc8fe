using Caliburn.Micro;
using DMS.Models;
using PELRIMEX.MVVMUtils.Controls;
using System.Collections.ObjectModel;

namespace DeviceManagerMgr.ViewModels
{
    public class SearchDeviceViewModelProperty : PropertyChangedBase
    {
        private MainControlViewModel parent;
        private ObservableCollection<DeviceViewModel> deviceVMList = new ObservableCollection<DeviceViewModel>();
        public ObservableCollection<DeviceViewModel> DeviceVMList
        {
            get
            {
                return deviceVMList;
            }
            set
            {
                deviceVMList = value;
                NotifyOfPropertyChange(() => DeviceVMList);
            }
        }
        private ObservableCollection<SignalItemBaseViewModel> main_LookVMList = new ObservableCollection<SignalItemBaseViewModel>();
        public ObservableCollection<SignalItemBaseViewModel> Main_LookVMList
        {
            get
            {
                return  main_LookVMList;
            }
            set
            {
                main_LookVMList = value;
                NotifyOfPropertyChange(() => Main_LookVMList);
            }
        }
        public MainControlViewModel Parent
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

        private int selectedIndex;
        public int SelectedIndex
        {
            get
            {
                return selectedIndex;
            }
            set
            {
                selectedIndex = value;
                NotifyOfPropertyChange(() => SelectedIndex);
            }
        }

        private string text_Search = "";
        public string Text_Search
        {
            get
            {
                return text_Search;
            }
            set
            {
                text_Search = value;
                NotifyOfPropertyChange(() => Text_Search);
            }
        }
        private bool isEnable = true;
        public bool IsEnable
        {
            get
            {
                return isEnable;
            }
            set
            {
                isEnable = value;
                NotifyOfPropertyChange(() => IsEnable);
            }
        }
        private GetDeviceLoaded lockViewM;
        public GetDeviceLoaded LockViewM
        {
            get
            {
                return lockViewM;
            }
            set
            {
                lockViewM = value;
                NotifyOfPropertyChange(() => LockViewM);
            }
        }
        private string users;
        public string Users
        {
            get
            {
                return users;
            }
            set
            {
                users = value;
                NotifyOfPropertyChange(() => Users);
            }
        }
        private string passwords;
        public string Passwords
        {
            get
            {
                return passwords;
            }
            set
            {
                passwords = value;
                NotifyOfPropertyChange(() => Passwords);
            }
        }

        private ObservableCollection<string> firmList = new ObservableCollection<string> { };
        public ObservableCollection<string> FirmList
        {
            get { return firmList; }
            set
            {
                firmList = value;
                NotifyOfPropertyChange(() => FirmList);
            }
        }

        private ObservableCollection<fir> a_firmList = new ObservableCollection<fir> { };
        public ObservableCollection<fir> A_FirmList
        {
            get { return a_firmList; }
            set
            {
                a_firmList = value;
                NotifyOfPropertyChange(() => A_FirmList);
            }
        }
        private bool isOpen;
        public bool IsOpen
        {
            get { return isOpen; }
            set
            {
                isOpen = value;
                NotifyOfPropertyChange(() => IsOpen);
            }
        }
        private SearchDeviceViewModel ower;
        public SearchDeviceViewModel Ower
        {
            get
            {
                return ower;
            }
            set
            {
                ower = value;
                NotifyOfPropertyChange(() => Ower);
            }
        }


    }


    public class fir : PropertyChangedBase
    {
        private SearchDeviceViewModel parent;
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

        private string firm;
        public string Firm
        {
            get { return firm; }
            set
            {
                firm = value;
                NotifyOfPropertyChange(() => Firm);
            }
        }
        private bool ischeck;
        public bool Ischeck
        {
            get { return ischeck; }
            set
            {
                ischeck = value;
                NotifyOfPropertyChange(() => Ischeck);
            }
        }

        public void Check(object sender)
        {
            Parent.SelectionChanged_Firm(sender);
        }
    }
}
