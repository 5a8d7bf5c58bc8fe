/*
 * Holds the bindable state of the controller licence dialog. Every setter stores the value and
 * raises a change notification unconditionally, even when the value is unchanged. The function and
 * view model classes derive from this class to read and write these properties.
 */
using DMS.Data;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using DMS.Module;
using DMS.Models;

namespace SpliceControlMgr.ViewModels
{
    public class ControlAuthorizationViewModelProperty : DMS.Module.Colleague
    {
        /// <summary>
        /// The parent splice pane; the view model constructor reads its address and connection
        /// state.
        /// </summary>
        private SpliceControlMgr.ViewModels.SplicePaneViewModel vm;
        /// <summary>
        /// licenseInfo starts as empty text, while deviceID and deviceKey start as null until set.
        /// </summary>
        private string licenseInfo = "";
        private string deviceID;
        private string deviceKey;

        /// <summary>
        /// Port choices offered for the licence server; the default port below is the last of the
        /// four.
        /// </summary>
        private ObservableCollection<int> portList = new ObservableCollection<int>() { 5000, 5100, 5200, 5300 };
        /// <summary>
        /// Replaced by the pane's address in the view model constructor.
        /// </summary>
        private string ipLicAddress = "192.168.1.128";
        private int ipLicPort = 5300;
        /// <summary>
        /// True only while a link opened by this view model is up; ConnectLicNet sets it from the
        /// connect result and DisConnectLicNet clears it.
        /// </summary>
        private bool isConectLic = false;

        public SpliceControlMgr.ViewModels.SplicePaneViewModel VM
        {
            get { return vm; }
            set
            {
                vm = value;
                NotifyOfPropertyChange(() => VM);
            }
        }

        public string LicenseInfo
        {
            get
            {
                return licenseInfo;
            }
            set
            {
                licenseInfo = value;
                NotifyOfPropertyChange(() => LicenseInfo);
            }
        }

        public string DeviceID
        {
            get
            {
                return deviceID;
            }
            set
            {
                deviceID = value;
                NotifyOfPropertyChange(() => DeviceID);
            }
        }

        /// <summary>
        /// The comma-separated key the user enters; SetControlLicInfo_Click checks its part count
        /// and sends it whole.
        /// </summary>
        public string DeviceKey
        {
            get
            {
                return deviceKey;
            }
            set
            {
                deviceKey = value;
                NotifyOfPropertyChange(() => DeviceKey);
            }
        }

        public ObservableCollection<int> PortList
        {
            get
            {
                return portList;
            }
            set
            {
                portList = value;
                NotifyOfPropertyChange(() => PortList);
            }
        }

        public string IpLicAddress
        {
            get
            {
                return ipLicAddress;
            }
            set
            {
                ipLicAddress = value;
                NotifyOfPropertyChange(() => IpLicAddress);
            }
        }

        public int IpLicPort
        {
            get
            {
                return ipLicPort;
            }
            set
            {
                ipLicPort = value;
                NotifyOfPropertyChange(() => IpLicPort);
            }
        }

        public bool IsConectLic
        {
            get
            {
                return isConectLic;
            }
            set
            {
                isConectLic = value;
                NotifyOfPropertyChange(() => IsConectLic);
            }
        }
    }
}
