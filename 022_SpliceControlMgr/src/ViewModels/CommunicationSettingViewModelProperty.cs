/*
 * Holds the bindable state for the communication settings: the socket address and port choices,
 * the serial port and baud rate, network adapter settings, and a list of NetDriver entries.
 * Setting PortStart rebuilds PortList through init. Selecting a NetDriver gives the view an
 * editable copy in TempNetDriver. NetDriver_Click copies one entry's values back into the parent
 * view model. The static fields hold one set of controller connection values shared by all
 * instances.
 */
using PELRIMEX.NLogger;
using SpliceControlMgr.Views.Setting;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using DMS.Module;

namespace SpliceControlMgr.ViewModels
{
    public class CommunicationSettingViewModelProperty : DMS.Module.Colleague
    {
        /// <summary>
        /// 通道监视UUID
        /// </summary>
        private string uuid;
        public string UUID
        {
            get { return uuid; }
            set
            {
                uuid = value;
                NotifyOfPropertyChange(() => UUID);
            }
        }
        #region 变量
        bool isSearchEnabled = true;
        public bool IsSearchEnabled
        {
            get { return isSearchEnabled; }
            set { isSearchEnabled = value; NotifyOfPropertyChange(() => IsSearchEnabled); }
        }
        //------------
        // socket部分
        //------------

        bool isSocket = true;
        public bool IsSocket
        {
            get { return isSocket; }
            set
            {
                isSocket = value;
                // Turning socket mode on forces the advanced network section to be shown. Turning
                // it off leaves IsShowNetAdvanced as it was.
                if (isSocket)
                {
                    IsShowNetAdvanced = true;
                }
                NotifyOfPropertyChange(() => IsSocket);
            }
        }
        string ipAddress = "192.168.1.128";
        public string IpAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; NotifyOfPropertyChange(() => IpAddress); }
        }
        /// <summary>
        /// Starts empty. The PortStart field initializer does not call init, so the list stays
        /// empty until PortStart is set or init is called directly.
        /// </summary>
        ObservableCollection<int> portList = new ObservableCollection<int>();
        public ObservableCollection<int> PortList
        {
            get { return portList; }
            set { portList = value; NotifyOfPropertyChange(() => PortList); }
        }

        int port = 5000;
        public int Port
        {
            get { return port; }
            set { port = value; NotifyOfPropertyChange(() => Port); }
        }

        //-----------
        // Com 部门
        //-----------

        List<string> _COMList = new List<string>();
        public List<string> COMList
        {
            get { return _COMList; }
            set { _COMList = value; NotifyOfPropertyChange(() => COMList); }
        }

        string _COM;
        public string COM
        {
            get { return _COM; }
            set { _COM = value; NotifyOfPropertyChange(() => COM); }
        }
        /// <summary>
        /// Offers two rates, and the default BaudRate below is the second of them.
        /// </summary>
        ObservableCollection<int> baudRateList = new ObservableCollection<int>() { { 9600 }, { 115200 } };
        public ObservableCollection<int> BaudRateList
        {
            get { return baudRateList; }
            set { baudRateList = value; NotifyOfPropertyChange(() => BaudRateList); }
        }

        int baudRate = 115200;
        public int BaudRate
        {
            get { return baudRate; }
            set { baudRate = value; NotifyOfPropertyChange(() => BaudRate); }
        }
        //-----------
        //高级部门
        //-----------
        string ipAddressBak = "192.168.1.128";
        public string IpAddressBak
        {
            get { return ipAddressBak; }
            set { ipAddressBak = value; NotifyOfPropertyChange(() => IpAddressBak); }
        }
        int portStart = 5000;
        public int PortStart
        {
            get { return portStart; }
            // init runs before the notification, so PortList already holds the new ports when
            // PortStart listeners are told of the change. For example, 6000 gives 6000, 6100, 6200
            // and 6300.
            set { portStart = value; init(); NotifyOfPropertyChange(() => PortStart); }
        }

        /// <summary>
        /// Assigning this does not rebuild PortList; only PortStart does.
        /// </summary>
        int portStartBak = 5000;
        public int PortStartBak
        {
            get { return portStartBak; }
            set { portStartBak = value; NotifyOfPropertyChange(() => PortStartBak); }
        }

        string subNet = "255.255.255.0";
        public string SubNet
        {
            get { return subNet; }
            set { subNet = value; NotifyOfPropertyChange(() => SubNet); }
        }

        string gateway = "192.168.1.1";
        public string Gateway
        {
            get { return gateway; }
            set { gateway = value; NotifyOfPropertyChange(() => Gateway); }
        }

        string mac = "00-42-66-88-53-12";
        public string Mac
        {
            get { return mac; }
            set { mac = value; NotifyOfPropertyChange(() => Mac); }
        }

        string advancedStr = System.Windows.Application.Current.TryFindResource("Lang_Splice_Comm_AdvancedSet") as string + ">>";
        public string AdvancedStr
        {
            get { return advancedStr; }
            set { advancedStr = value; NotifyOfPropertyChange(() => AdvancedStr); }
        }

        string openModifyIPStr = System.Windows.Application.Current.TryFindResource("Lang_Splice_ModifyIPStr") as string + ">>";
        public string OpenModifyIPStr
        {
            get { return openModifyIPStr; }
            set { openModifyIPStr = value; NotifyOfPropertyChange(() => OpenModifyIPStr); }
        }

        bool isShowNetAdvanced = true;
        public bool IsShowNetAdvanced
        {
            get { return isShowNetAdvanced; }
            set { isShowNetAdvanced = value; NotifyOfPropertyChange(() => IsShowNetAdvanced); }
        }


        //-------
        // 修改部门
        //-------
        string outText = "";
        public string OutText
        {
            get { return outText; }
            set { outText = value; NotifyOfPropertyChange(() => OutText); }
        }
        ObservableCollection<NetDriver> netDrivers = new ObservableCollection<NetDriver>();
        public ObservableCollection<NetDriver> NetDrivers
        {
            get { return netDrivers; }
            set { netDrivers = value; NotifyOfPropertyChange(() => NetDrivers); }
        }
        ObservableCollection<string> dirverNames = new ObservableCollection<string>();
        public ObservableCollection<string> DirverNames
        {
            get { return dirverNames; }
            set { dirverNames = value; NotifyOfPropertyChange(() => DirverNames); }
        }
        NetDriver selectNetDriver;
        public NetDriver SelectNetDriver
        {
            get { return selectNetDriver; }
            set
            {
                selectNetDriver = value;
                // Clearing the selection also clears the editable copy.
                if (value == null) TempNetDriver = null;
                else
                {
                    // Only the shown fields are copied, so IsShowPopup and IsSelected start false
                    // on the copy. The string fields can be edited independently of the original.
                    // PortList is the same collection object, so changes to its contents show in
                    // both entries.
                    NetDriver tt = new NetDriver(value.ParentVM);
                    tt.Index = value.Index;
                    tt.Ip = value.Ip;
                    tt.Gateway = value.Gateway;
                    tt.Subnet = value.Subnet;
                    tt.PortList = value.PortList;
                    tt.Mac = value.Mac;
                    tt.OldMac = value.OldMac;
                    TempNetDriver = tt;
                }
                // Raised after TempNetDriver is replaced, so views bound to the copy have already
                // refreshed.
                NotifyOfPropertyChange(() => SelectNetDriver);
            }
        }
        NetDriver tempNetDriver;
        public NetDriver TempNetDriver
        {
            get { return tempNetDriver; }
            set { tempNetDriver = value; NotifyOfPropertyChange(() => TempNetDriver); }
        }

        bool findEnabled = true;
        public bool FindEnabled
        {
            get { return findEnabled; }
            set { findEnabled = value; NotifyOfPropertyChange(() => FindEnabled); }
        }
        bool isModifyEnabled = true;
        public bool IsModifyEnabled
        {
            get { return isModifyEnabled; }
            set { isModifyEnabled = value; NotifyOfPropertyChange(() => IsModifyEnabled); }
        }
        bool isOpenModifyEnabled;
        public bool IsOpenModifyEnabled
        {
            get { return isOpenModifyEnabled; }
            set { isOpenModifyEnabled = value; NotifyOfPropertyChange(() => IsOpenModifyEnabled); }
        }
        SplicePaneViewModel vm;
        //--------------
        // 标准
        //--------------



        ObservableCollection<CommUART> uartList = new ObservableCollection<CommUART>();
        public ObservableCollection<CommUART> UartList
        {
            get { return uartList; }
            set { uartList = value; NotifyOfPropertyChange(() => UartList); }
        }
        private CommUART selectedUART;
        public CommUART SelectedUART
        {
            get { return selectedUART; }
            set { selectedUART = value; NotifyOfPropertyChange(() => SelectedUART); }
        }

        /// <summary>
        /// socket协议端口
        /// </summary>
        private string networkPortValue;
        public string NetworkPortValue
        {
            get { return networkPortValue; }
            set { networkPortValue = value; NotifyOfPropertyChange(() => NetworkPortValue); }
        }
        /// <summary>
        ///  socket协议端口列表
        /// </summary>
        private ObservableCollection<string> networkPortList = new ObservableCollection<string>();
        public ObservableCollection<string> NetworkPortList
        {
            get { return networkPortList; }
            set { networkPortList = value; NotifyOfPropertyChange(() => NetworkPortList); }
        }


        #endregion
       
        /// <summary>
        /// 通讯设置界面
        /// </summary>
        public SpliceControlMgr.Views.Setting.CommunicationSettingView CommView;
        #region Init方法
        /// <summary>
        /// Clears the list and then adds four ports 100 apart, starting at PortStart. Repeated
        /// calls replace the contents rather than adding to them.
        /// </summary>
        public void init()
        {
            PortList.Clear();

            PortList.Add(PortStart);
            PortList.Add(PortStart + 100);
            PortList.Add(PortStart + 200);
            PortList.Add(PortStart + 300);
        }
        #endregion



        /// <summary>
        /// This field and the three below are static, so every instance reads and writes the same
        /// controller connection values.
        /// </summary>
        public static bool IsCtrlConnected = false;
        public static string strCtrlCOM = string.Empty;
        public static int CtrlBaudRate = 115200;
        public static int CtrlProtocolType = (int)ProtocolTypeEnum.Protocol_Client_1000B;

        public SplicePaneViewModel VM
        {
            get { return vm; }
            set { vm = value; NotifyOfPropertyChange(() => VM); }
        }
    }

    /// <summary>
    /// 串口列表
    /// </summary>
    public class PortType
    {
        public int ID { get; set; }
        public Int32 Value { get; set; }
        public string Name { get; set; }

    }

    /// <summary>
    /// One network adapter entry in NetDrivers. It keeps a reference to the view model that owns it
    /// so it can push its values there.
    /// </summary>
    public class NetDriver : Caliburn.Micro.PropertyChangedBase
    {

        /// <summary>
        /// The reference is stored as given. NetDriver_Click needs it to be non-null.
        /// </summary>
        public NetDriver(CommunicationSettingViewModel vm)
        {
            this.ParentVM = vm;
        }
        public CommunicationSettingViewModel ParentVM { get; set; }

        private bool isShowPopup;
        public bool IsShowPopup
        {
            get { return isShowPopup; }
            set { isShowPopup = value; NotifyOfPropertyChange(() => IsShowPopup); }
        }
        private bool isSelected;
        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; NotifyOfPropertyChange(() => IsSelected); }
        }
        private int index;
        public int Index
        {
            get { return index; }
            set { index = value; NotifyOfPropertyChange(() => Index); }
        }
        private string gateway;
        public string Gateway
        {
            get { return gateway; }
            set { gateway = value; NotifyOfPropertyChange(() => Gateway); }
        }
        private string subnet;
        public string Subnet
        {
            get { return subnet; }
            set { subnet = value; NotifyOfPropertyChange(() => Subnet); }
        }
        private string mac;
        public string Mac
        {
            get { return mac; }
            set { mac = value; NotifyOfPropertyChange(() => Mac); }
        }
        private string Oldmac;
        public string OldMac
        {
            get { return Oldmac; }
            set { Oldmac = value; NotifyOfPropertyChange(() => OldMac); }
        }
        private string ip = "192.168.1.128";
        public string Ip
        {
            get { return ip; }
            set { ip = value; NotifyOfPropertyChange(() => Ip); }
        }
        private System.Collections.ObjectModel.ObservableCollection<int> portList = new System.Collections.ObjectModel.ObservableCollection<int>();
        public System.Collections.ObjectModel.ObservableCollection<int> PortList
        {
            get { return portList; }
            set { portList = value; NotifyOfPropertyChange(() => PortList); }
        }
        public void LookIp_Click(object view)
        {
            // The argument is ignored. Nothing in this class sets IsShowPopup back to false.
            IsShowPopup = true;
        }
        public void NetDriver_Click(object sender)
        {
            // Copies this entry into the parent's editable address fields. Port and PortStart are
            // not touched.
            ParentVM.IpAddress = Ip;
            ParentVM.SubNet = Subnet;
            ParentVM.Gateway = Gateway;
            ParentVM.Mac = Mac;
            // Assigns the collection itself, not a copy. After this, a PortStart change on the
            // parent runs init, which clears and refills this entry's PortList too.
            ParentVM.PortList = PortList;
        }

    }
}
