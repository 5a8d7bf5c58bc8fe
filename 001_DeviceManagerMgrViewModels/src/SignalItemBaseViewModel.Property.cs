using System;
using System.Collections.ObjectModel;

namespace DeviceManagerMgr.ViewModels
{
    public class SignalItemBaseViewModelProperty : DeviceViewModel
    {
        private string uuid = Guid.NewGuid().ToString();
        public string UUID
        {
            get
            {
                return uuid;
            }
            set
            {
                uuid = value;
                NotifyOfPropertyChange(() => UUID);
            }
        }

        private string puuid;
        public string PUUID
        {
            get
            {
                return puuid;
            }
            set
            {
                puuid = value;
                NotifyOfPropertyChange(() => PUUID);
            }
        }

        private uint level;
        public uint Level
        {
            get
            {
                return level;
            }
            set
            {
                level = value;
                NotifyOfPropertyChange(() => Level);
            }
        }

        private uint idex;
        public uint Idex
        {
            get
            {
                return idex;
            }
            set
            {
                idex = value;
                NotifyOfPropertyChange(() => Idex);
            }
        }

        private SignalItemBaseViewModel parentVM;
        public SignalItemBaseViewModel ParentVM
        {
            get
            {
                return parentVM;
            }
            set
            {
                parentVM = value;
                NotifyOfPropertyChange(() => ParentVM);
            }
        }

        private ObservableCollection<SignalMenuViewModel> contextMenu;
        public ObservableCollection<SignalMenuViewModel> ContextMenu
        {
            get
            {
                return contextMenu;
            }
            set
            {
                contextMenu = value;
                NotifyOfPropertyChange(() => ContextMenu);
            }
        }

        private bool isExpanded = true;
        public bool IsExpanded
        {
            get
            {
                return isExpanded;
            }
            set
            {
                isExpanded = value;
                NotifyOfPropertyChange(() => IsExpanded);
            }
        }

        private bool isSelected;
        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                isSelected = value;
                NotifyOfPropertyChange(() => IsSelected);
            }
        }

        private MainControlViewModel parent;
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

        private int unclassified_Index;
        public int Unclassified_Index
        {
            get
            {
                return unclassified_Index;
            }
            set
            {
                unclassified_Index = value;
                NotifyOfPropertyChange(() => Unclassified_Index);
            }
        }
    }
}
