using DMS.Module;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// Bindable state of the output management dialog: the walls copied from the pane, the
    /// controller's output cards and their channels.
    /// </summary>
    public class OutputManageViewModelProperty : Colleague
    {
        /// <summary>
        /// Static, so it is shared by all dialogs; GetMaxCH sets it from the cards the controller
        /// reports.
        /// </summary>
        private static int controlOutputNum = 50;
        public static int ControlOutputNum
        {
            get { return controlOutputNum; }
            set { controlOutputNum = value; }
        }

        /// <summary>
        /// Zero-based channels of the reported cards, in ascending order.
        /// </summary>
        protected List<int> lsEffectiveCH = new List<int>();

        private OutputManageViewModel ownerVM;
        public OutputManageViewModel OwnerVM
        {
            get { return ownerVM; }
            set { ownerVM = value; NotifyOfPropertyChange(() => OwnerVM); }
        }

        private SplicePaneViewModel splicePaneVM;
        internal SplicePaneViewModel SplicePaneVM
        {
            get { return splicePaneVM; }
            set { splicePaneVM = value; NotifyOfPropertyChange(() => SplicePaneVM); }
        }

        private ObservableCollection<OutputScreenWallViewModel> screenWallVMList = new ObservableCollection<OutputScreenWallViewModel>();
        public ObservableCollection<OutputScreenWallViewModel> ScreenWallVMList
        {
            get { return screenWallVMList; }
            set { screenWallVMList = value; NotifyOfPropertyChange(() => ScreenWallVMList); }
        }

        private ObservableCollection<OutputChannelViewModel> outputChannelVMList = new ObservableCollection<OutputChannelViewModel>();
        public ObservableCollection<OutputChannelViewModel> OutputChannelVMList
        {
            get { return outputChannelVMList; }
            set { outputChannelVMList = value; NotifyOfPropertyChange(() => OutputChannelVMList); }
        }

        private ObservableCollection<OutputCardViewModel> outputCardVMList = new ObservableCollection<OutputCardViewModel>();
        public ObservableCollection<OutputCardViewModel> OutputCardVMList
        {
            get { return outputCardVMList; }
            set { outputCardVMList = value; NotifyOfPropertyChange(() => OutputCardVMList); }
        }

        // 1是1*1拼墙，0是1*n拼墙
        private int isOne;
        public int IsOne
        {
            get { return isOne; }
            set { isOne = value; NotifyOfPropertyChange(() => IsOne); }
        }

        /// <summary>
        /// A W4 controller uses only the first two channels of each group of four.
        /// </summary>
        private bool isW4;
        public bool IsW4
        {
            get { return isW4; }
            set { isW4 = value; NotifyOfPropertyChange(() => IsW4); }
        }

        /// <summary>
        /// True when the last map reply carried the card types (the newer reply format).
        /// </summary>
        private bool isNewCmd;
        public bool IsNewCmd
        {
            get { return isNewCmd; }
            set { isNewCmd = value; NotifyOfPropertyChange(() => IsNewCmd); }
        }
    }
}
