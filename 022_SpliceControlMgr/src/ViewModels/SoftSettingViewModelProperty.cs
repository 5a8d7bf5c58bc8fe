using DMS.Module;
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The soft setting's switches. Each is saved with MgrConfig under the name Readconfig reads
    /// it by, so the next start reads it back; SoftSet hands the pane's switches to the pane.
    /// </summary>
    public class SoftSettingViewModelProperty : Colleague
    {
        private SplicePaneViewModel pa;
        private ObservableCollection<BaseModuleViewModel> allModuleVMList = new ObservableCollection<BaseModuleViewModel>();
        private bool isWndOverspread;
        private bool wndIsTop;
        private bool isOpenMenuToolTip;
        private bool isOpenContextualToolTip;
        private bool isCheckPower;
        private bool isHeartBeat;
        private bool isShowBG;
        private bool isShowRoll;
        private bool isBGRGB;
        private string aREAColorStr;
        private bool screenCtrlType01;
        private bool isAutoIPMode;
        private bool isAdvSoftSet;
        private Brush borderBG = Brushes.SlateGray;

        public SplicePaneViewModel Pa
        {
            get { return pa; }
            set
            {
                pa = value;
                NotifyOfPropertyChange(() => Pa);
            }
        }

        /// <summary>
        /// Copies of the left modules; Enter_Click sends them.
        /// </summary>
        public ObservableCollection<BaseModuleViewModel> AllModuleVMList
        {
            get { return allModuleVMList; }
            set
            {
                allModuleVMList = value;
                NotifyOfPropertyChange(() => AllModuleVMList);
            }
        }

        public bool IsWndOverspread
        {
            get { return isWndOverspread; }
            set
            {
                isWndOverspread = value;
                NotifyOfPropertyChange(() => IsWndOverspread);
                MgrConfig.UpdateWriteXmlData("WndOverspread", value);
            }
        }

        public bool WndIsTop
        {
            get { return wndIsTop; }
            set
            {
                wndIsTop = value;
                NotifyOfPropertyChange(() => WndIsTop);
                MgrConfig.UpdateWriteXmlData("WndIsTop", value);
            }
        }

        public bool IsOpenMenuToolTip
        {
            get { return isOpenMenuToolTip; }
            set
            {
                isOpenMenuToolTip = value;
                NotifyOfPropertyChange(() => IsOpenMenuToolTip);
                MgrConfig.UpdateWriteXmlData("MenuTip", value);
            }
        }

        public bool IsOpenContextualToolTip
        {
            get { return isOpenContextualToolTip; }
            set
            {
                isOpenContextualToolTip = value;
                NotifyOfPropertyChange(() => IsOpenContextualToolTip);
                MgrConfig.UpdateWriteXmlData("ContextualTip", value);
            }
        }

        public bool IsCheckPower
        {
            get { return isCheckPower; }
            set
            {
                isCheckPower = value;
                NotifyOfPropertyChange(() => IsCheckPower);
                MgrConfig.UpdateWriteXmlData("CheckPower", value);
            }
        }

        public bool IsHeartBeat
        {
            get { return isHeartBeat; }
            set
            {
                isHeartBeat = value;
                NotifyOfPropertyChange(() => IsHeartBeat);
                MgrConfig.UpdateWriteXmlData("HeartBeat", value);
            }
        }

        public bool IsShowBG
        {
            get { return isShowBG; }
            set
            {
                isShowBG = value;
                NotifyOfPropertyChange(() => IsShowBG);
                MgrConfig.UpdateWriteXmlData("IsShowBG", value);
            }
        }

        public bool IsShowRoll
        {
            get { return isShowRoll; }
            set
            {
                isShowRoll = value;
                NotifyOfPropertyChange(() => IsShowRoll);
                MgrConfig.UpdateWriteXmlData("IsShowRoll", value);
            }
        }

        public bool IsBGRGB
        {
            get { return isBGRGB; }
            set
            {
                isBGRGB = value;
                NotifyOfPropertyChange(() => IsBGRGB);
                MgrConfig.UpdateWriteXmlData("IsBGRGB", value);
            }
        }

        public string AREAColorStr
        {
            get { return aREAColorStr; }
            set
            {
                aREAColorStr = value;
                NotifyOfPropertyChange(() => AREAColorStr);
                MgrConfig.WriteXmlStringData("AREAColorStr", value ?? string.Empty);
            }
        }

        public bool ScreenCtrlType01
        {
            get { return screenCtrlType01; }
            set
            {
                screenCtrlType01 = value;
                NotifyOfPropertyChange(() => ScreenCtrlType01);
                MgrConfig.UpdateWriteXmlData("ScreenCtrlType01", value);
            }
        }

        public bool IsAutoIPMode
        {
            get { return isAutoIPMode; }
            set
            {
                isAutoIPMode = value;
                NotifyOfPropertyChange(() => IsAutoIPMode);
                MgrConfig.UpdateWriteXmlData("IsAutoIPMode", value);
            }
        }

        /// <summary>
        /// Shows the advanced switches; AdvSoftSet_Click turns it over.
        /// </summary>
        public bool IsAdvSoftSet
        {
            get { return isAdvSoftSet; }
            set
            {
                isAdvSoftSet = value;
                NotifyOfPropertyChange(() => IsAdvSoftSet);
            }
        }

        /// <summary>
        /// The area colour as a brush, for the colour border.
        /// </summary>
        public Brush BorderBG
        {
            get { return borderBG; }
            set
            {
                borderBG = value;
                NotifyOfPropertyChange(() => BorderBG);
            }
        }

        /// <summary>
        /// Hands the pane's seven switches to the pane, in the order its SoftSet reads them.
        /// </summary>
        public void SoftSet()
        {
            SendMessage((int)SplicePaneModes.SoftSet, new object[] { IsWndOverspread, WndIsTop, IsHeartBeat, IsOpenMenuToolTip, IsOpenContextualToolTip, IsShowBG, IsShowRoll });
        }
    }
}
