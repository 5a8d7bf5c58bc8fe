using Caliburn.Micro;
using DMS.Splice;
using System.Collections.ObjectModel;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// One wall in the splice setting: its screens (ScreenVM), the resolutions it may take
    /// (ScreenResolutionVMList, one per entry of the resolution list) and the chosen one
    /// (ResolutionIndex, SelectedRes).
    /// </summary>
    public class ScreenResolution : PropertyChangedBase
    {
        private SpliceSettingViewModel parentVM;
        public SpliceSettingViewModel ParentVM
        {
            get { return parentVM; }
            set { parentVM = value; NotifyOfPropertyChange(() => ParentVM); }
        }

        private ScreenAttr screenVM;
        public ScreenAttr ScreenVM
        {
            get { return screenVM; }
            set { screenVM = value; NotifyOfPropertyChange(() => ScreenVM); }
        }

        private bool isEnable;
        public bool IsEnable
        {
            get { return isEnable; }
            set { isEnable = value; NotifyOfPropertyChange(() => IsEnable); }
        }

        private ObservableCollection<AttrResolution> screenResolutionVMList = new ObservableCollection<AttrResolution>();
        public ObservableCollection<AttrResolution> ScreenResolutionVMList
        {
            get { return screenResolutionVMList; }
            set { screenResolutionVMList = value; NotifyOfPropertyChange(() => ScreenResolutionVMList); }
        }

        private int resolutionIndex;
        public int ResolutionIndex
        {
            get { return resolutionIndex; }
            set
            {
                resolutionIndex = value;
                NotifyOfPropertyChange(() => ResolutionIndex);
                NotifyOfPropertyChange(() => SelectedRes);
            }
        }

        /// <summary>
        /// The list entry at ResolutionIndex; null while the index is outside the list.
        /// </summary>
        public AttrResolution SelectedRes
        {
            get
            {
                if (resolutionIndex >= 0 && resolutionIndex < screenResolutionVMList.Count)
                {
                    return screenResolutionVMList[resolutionIndex];
                }
                return null;
            }
        }
    }
}
