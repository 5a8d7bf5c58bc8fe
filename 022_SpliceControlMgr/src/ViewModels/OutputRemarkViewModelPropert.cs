/*
 * Holds the bindable state for the remark dialog: the pane it saves through, the walls it reads
 * screens from, and the rows shown for editing. Every setter raises a property-change
 * notification. Replacing a whole collection therefore rebinds the view, while edits inside an
 * OutScreenRemark row notify field by field.
 */
using Caliburn.Micro;
using DMS.Module;
using System.Collections.ObjectModel;

namespace SpliceControlMgr.ViewModels
{
    public class OutputRemarkViewModelPropert : Colleague
    {
        public OutputSpliceWindowViewModel OutputSpliceWindowVM;

        /// <summary>
        /// Pane that owns the walls and the remark file. The save handler calls its save and reload
        /// methods, and the constructor assigns it before any click handler can run.
        /// </summary>
        private SplicePaneViewModel paneVM;

        /// <summary>
        /// The constructor refills this list in place through Clear and Add rather than assigning a
        /// new collection, so the bound instance stays the same.
        /// </summary>
        private ObservableCollection<OutScreenRemark> screenRemarkList = new ObservableCollection<OutScreenRemark>();

        private ObservableCollection<ScreenWallViewModel> screenWallVMList = new ObservableCollection<ScreenWallViewModel>();

        internal SplicePaneViewModel PaneVM
        {
            get
            {
                return paneVM;
            }
            set
            {
                paneVM = value;
                NotifyOfPropertyChange(() => PaneVM);
            }
        }

        public ObservableCollection<OutScreenRemark> ScreenRemarkList
        {
            get
            {
                return screenRemarkList;
            }
            set
            {
                screenRemarkList = value;
                NotifyOfPropertyChange(() => ScreenRemarkList);
            }
        }

        public ObservableCollection<ScreenWallViewModel> ScreenWallVMList
        {
            get
            {
                return screenWallVMList;
            }
            set
            {
                screenWallVMList = value;
                NotifyOfPropertyChange(() => ScreenWallVMList);
            }
        }
    }

    /// <summary>
    /// One editable row. WallIndex and ScreenID form the key used to find the matching screen on
    /// save, Index is only the running row number, and ScreenRemark is the text copied back.
    /// OutputRemarkViewModel fills Index, WallIndex, ScreenID and ScreenRemark.
    /// </summary>
    public class OutScreenRemark : PropertyChangedBase
    {
        private int index;

        private int wallIndex;

        private string wallName;

        private int screenID;

        private int outputID;

        private string screenRemark;

        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
                NotifyOfPropertyChange(() => Index);
            }
        }

        public int WallIndex
        {
            get
            {
                return wallIndex;
            }
            set
            {
                wallIndex = value;
                NotifyOfPropertyChange(() => WallIndex);
            }
        }

        public string WallName
        {
            get
            {
                return wallName;
            }
            set
            {
                wallName = value;
                NotifyOfPropertyChange(() => WallName);
            }
        }

        public int ScreenID
        {
            get
            {
                return screenID;
            }
            set
            {
                screenID = value;
                NotifyOfPropertyChange(() => ScreenID);
            }
        }

        public int OutputID
        {
            get
            {
                return outputID;
            }
            set
            {
                outputID = value;
                NotifyOfPropertyChange(() => OutputID);
            }
        }

        public string ScreenRemark
        {
            get
            {
                return screenRemark;
            }
            set
            {
                screenRemark = value;
                NotifyOfPropertyChange(() => ScreenRemark);
            }
        }
    }
}
