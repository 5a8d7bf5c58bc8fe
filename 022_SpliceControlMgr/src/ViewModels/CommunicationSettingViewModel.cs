/*
 * Drives a WPF settings screen that chooses between a serial and a network link to a splice
 * controller, finds controllers on the local network and edits their IP settings, and opens or
 * closes a screen-control serial port. CommunicationSettingViewModel talks to other parts of the
 * program only through the mediator: it registers in its constructor, sends commands with
 * SendMessage, and takes replies in ReceiveMessage, where each reply updates the bound properties
 * and the OutText log. Controller search runs through SendTogetControlNet, whose callback fills
 * NetDrivers. A chosen driver is copied into SelectNetDriver, and may be rewritten on the device.
 * CommUART holds one row of the screen-control protocol list and reaches back to its parent view
 * model for the touch-mode flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DMS.Splice;
using DMS.Module;
using System.Windows.Input;
using System.Windows;
using System.Windows.Controls;
using PELRIMEX.MVVMUtils.Controls;
using DMS.DatabaseRW;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using DMS.Limits;
using App = System.Windows.Application;
using PELRIMEX.NLogger;
using SpliceControlMgr.Views.Setting;
using DMS_Datas;
using DMS_Datas.Protocols;
using PELRIMEX.Tools;
using DMS.Models;
using DMS.Communicate;
using DMS.Data;
using DMS.SocketToController;
using global::SpliceControlMgr.Views;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// CommUart对象.
    /// </summary>
    public class CommUART : Caliburn.Micro.PropertyChangedBase
    {
        /// <summary>
        /// Backing fields for the bindable CommUART properties below. Each setter raises a change
        /// notification on every assignment, even when the value is the same.
        /// </summary>
        private int screenBaudrate;
        private string screenCom;
        private int screenIndex;
        private bool screenIsChecked;
        private string screenName;
        private bool screenIsEnabled;
        /// <summary>
        /// Owning view model. IsTouchMode reads through it, so it must be set before that property
        /// is read.
        /// </summary>
        private CommunicationSettingViewModel screenParentVM;

        #region 属性

        #region ScreenBaudrate
        public int ScreenBaudrate
        {
            get { return this.screenBaudrate; }
            set
            {
                this.screenBaudrate = value;
                this.NotifyOfPropertyChange(() => this.ScreenBaudrate);
            }
        }
        #endregion

        #region ScreenCom
        public string ScreenCom
        {
            get { return this.screenCom; }
            set
            {
                this.screenCom = value;
                this.NotifyOfPropertyChange(() => this.ScreenCom);
            }
        }
        #endregion

        #region ScreenIndex
        public int ScreenIndex
        {
            get { return this.screenIndex; }
            set
            {
                this.screenIndex = value;
                this.NotifyOfPropertyChange(() => this.ScreenIndex);
            }
        }
        #endregion  

        #region ScreenIsChecked
        public bool ScreenIsChecked
        {
            get { return this.screenIsChecked; }
            set
            {
                this.screenIsChecked = value;
                this.NotifyOfPropertyChange(() => this.ScreenIsChecked);
            }
        }
        #endregion  

        #region ScreenName
        public string ScreenName
        {
            get { return this.screenName; }
            set
            {
                this.screenName = value;
                this.NotifyOfPropertyChange(() => this.ScreenName);
            }
        }
        #endregion

        #region ScreenIsEnabled
        public bool ScreenIsEnabled
        {
            get { return this.screenIsEnabled; }
            set
            {
                this.screenIsEnabled = value;
                this.NotifyOfPropertyChange(() => this.ScreenIsEnabled);
            }
        }
        #endregion  

        #region ScreenParentVM
        public CommunicationSettingViewModel ScreenParentVM
        {
            get { return this.screenParentVM; }
            set
            {
                this.screenParentVM = value;
                this.NotifyOfPropertyChange(() => this.ScreenParentVM);
            }
        }
        #endregion

        #region IsTouchMode
        /// <summary>
        /// Read-only and computed on each read from the parent's mediator. It raises no
        /// notification of its own, so a binding only sees a new value when it reads again.
        /// </summary>
        public bool IsTouchMode
        {
            get { return this.ScreenParentVM.Mediator.IsTouchMode; }
        }
        #endregion  

        #endregion
    }

    public class CommunicationSettingViewModel : CommunicationSettingViewModelFunc
    {
        /// <summary>
        /// Assigned from the view's DataContext in Look. It is then passed to the mediator by
        /// FindDrivers_Click, and it is null there if Look has not run yet.
        /// </summary>
        private CommunicationSettingViewModel staticVM;
        /// <summary>
        /// Rebuilt on each GetEffectiveIPAddress call. A card is added once for every IPv4 address
        /// it carries, so the same card can appear more than once.
        /// </summary>
        private List<NetworkInterface> activeList;
        private InputDialog inputDialog;
        /// <summary>
        /// Gate for writing settings to a controller. EditIsModify_Click sets it together with
        /// IsModifyEnabled, and SelectNetDriverOperation clears it after sending the netset
        /// command.
        /// </summary>
        private bool IsDoubleModify;

        #region 构成

        /// <summary>
        /// Setup order matters here. The mediator registration and the base init run first, then
        /// the COM list is filled before it is used to pick COM. After that the view is stored, the
        /// screen-control sync is requested, and the local network ports are listed.
        /// </summary>
        public CommunicationSettingViewModel(IMediator mpater, SplicePaneViewModel VM, SpliceControlMgr.Views.Setting.CommunicationSettingView view)
        {
            // Identifies this colleague to the mediator. Registration on the next lines makes
            // ReceiveMessage reachable until UserControl_Unloaded unregisters it.
            Mode = (int)ColleagueModel.Communicaterr;
            mediator = mpater;
            mpater.Registor(this);
            // Six localized column labels. The list is cleared first so a second construction does
            // not append a second set.
            DirverNames.Clear();
            DirverNames.Add((string)App.Current.TryFindResource("Lang_Splice_Comm_Search"));
            DirverNames.Add((string)App.Current.TryFindResource("Lang_Splice_Comm_IPAddress"));
            DirverNames.Add((string)App.Current.TryFindResource("Lang_Splice_Comm_NetPort"));
            DirverNames.Add((string)App.Current.TryFindResource("Lang_Splice_Comm_SubNet"));
            DirverNames.Add((string)App.Current.TryFindResource("Lang_Splice_Comm_Gateway"));
            DirverNames.Add((string)App.Current.TryFindResource("Lang_Splice_Comm_MAC"));

            init();

            InitComs();
            IsSocket = VM.CommType == CommType.Network;
            IpAddress = VM.IpAddress;
            Port = VM.IpPort;
            PortStart = VM.PortStart;
            BaudRate = VM.BaudRate;
            // A saved COM name is kept only if InitComs found that port. Otherwise the first
            // listed port is used, which requires COMList to hold at least one entry.
            if (COMList.Contains(VM.Com))
            {
                COM = VM.Com;
            }
            else
            {
                COM = COMList.First();
            }
            // Stored after the values are read from the parameter. Look, ConnectScreen and the
            // other handlers use this field later.
            this.VM = VM;

            CommView = view;

            if (COMList != null && 0 < COMList.Count)
            {
                InitalCtrlComs(this);
            }

            // Asks the mediator for the current screen-control settings. The
            // CommunivationSettingsUartRadioUpdate case in ReceiveMessage is where such settings
            // are written into UartList.
            ReadScreenCtrl();

            GetEffectiveIPAddress();
        }

        /// <summary>
        /// Lists local adapters that are up and whose type name contains "ethernet" or "wireless"
        /// (case-insensitive). Each IPv4 address becomes one NetworkPortList entry of the form
        /// Name[address], and a default entry is chosen for NetworkPortValue. Entries are appended
        /// without clearing the list first, and any exception is swallowed, leaving whatever was
        /// added so far.
        /// </summary>
        public void GetEffectiveIPAddress()
        {
            try
            {
                string strDefaultEth = "";
                NetworkInterface[] nicArr = NetworkInterface.GetAllNetworkInterfaces();
                activeList = new List<NetworkInterface>();
                if (nicArr != null)
                {
                    foreach (NetworkInterface netCard in nicArr)
                    {
                        if (netCard.OperationalStatus == OperationalStatus.Up
                            && (netCard.NetworkInterfaceType.ToString().ToLowerInvariant().Contains("ethernet") || netCard.NetworkInterfaceType.ToString().ToLowerInvariant().Contains("wireless")))
                        {
                            foreach (UnicastIPAddressInformation item in netCard.GetIPProperties().UnicastAddresses)
                            {
                                if (item.Address.AddressFamily == AddressFamily.InterNetwork)
                                {
                                    activeList.Add(netCard);
                                    string NetString = netCard.Name + "[" + item.Address.ToString() + "]";
                                    NetworkPortList.Add(NetString);
                                    // Both branches store the same entry, so the default ends up
                                    // as the last entry whose name contains eth, 以太网 or wlan, in
                                    // enumeration order.
                                    if (netCard.Name.ToLowerInvariant().Contains("eth") || netCard.Name.Contains("以太网"))
                                    {
                                        strDefaultEth = NetString;
                                    }
                                    else if (netCard.Name.ToLowerInvariant().Contains("wlan"))
                                    {
                                        strDefaultEth = NetString;
                                    }
                                }
                            }
                        }
                    }
                    if (NetworkPortList.Count > 0)
                    {
                        // If no adapter name matched, the first entry is used. When the list is
                        // empty, NetworkPortValue is left unchanged.
                        if (strDefaultEth != "")
                        {
                            NetworkPortValue = strDefaultEth;
                        }
                        else
                        {
                            NetworkPortValue = NetworkPortList[0];
                        }

                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Copy constructor. It copies only the link fields, with no mediator, registration or
        /// view. The Bak copies are taken from the source's current IpAddress and PortStart, not
        /// from its own Bak values.
        /// </summary>
        public CommunicationSettingViewModel(CommunicationSettingViewModel temp)
        {
            this.IsSocket = temp.IsSocket;
            this.IpAddress = temp.IpAddress;
            this.IpAddressBak = temp.IpAddress;
            this.Port = temp.Port;
            this.PortStart = temp.PortStart;
            this.PortStartBak = temp.PortStart;
            this.COM = temp.COM;
            this.BaudRate = temp.BaudRate;
            this.SubNet = temp.SubNet;
            this.Gateway = temp.Gateway;
            this.Mac = temp.Mac;
        }

        static void FindEnabledChanged(DependencyObject property, DependencyPropertyChangedEventArgs args)
        {
        }

        /// <summary>
        /// 当在网络端口和串口中选择时，高级查找才显示.
        /// </summary>
        public void SearchButton_Click(object view, RoutedEventArgs e)
        {
            // The advanced network panel is shown only for the network link. AdvancedStr is then
            // set to the localized label either way.
            if (IsSocket)
            {
                IsShowNetAdvanced = true;
            }
            else
            {
                IsShowNetAdvanced = false;
            }
            AdvancedStr = (string)App.Current.TryFindResource("Lang_Splice_Comm_AdvancedSet");
        }

        public void ChangedNetRadio_Click(object view, RoutedEventArgs e)
        {
            IsShowNetAdvanced = true;
        }

        public void ChangedComRadio_Click(object view, RoutedEventArgs e)
        {
            IsShowNetAdvanced = false;
        }

        /// <summary>
        /// 点击查找控制器.
        /// </summary>
        public void FindDrivers_Click()
        {
            try
            {
                // Search is disabled until ipdr_IpdriversChanged runs and turns it back on.
                FindEnabled = false;
                SendTogetControlNet send = new SendTogetControlNet();
                // When a local port was picked, the search is bound to its address, taken from
                // "Name[address]". Without one, PortIP keeps whatever SendTogetControlNet starts
                // with.
                if (NetworkPortValue != null && NetworkPortValue != "")
                {
                    send.PortIP = BetweenArr(NetworkPortValue, "[", "]");
                }
                // The callback is attached before sending so that replies arriving during
                // SendTogetNet are not missed.
                send.IpdriversChanged += new SendTogetControlNet.IpdriversFindHandler(ipdr_IpdriversChanged);
                send.SetSendString("<netinf>");
                send.SendTogetNet();
                mediator.SendMessage((int)ColleagueModel.SplicerNetInf, staticVM);
            }
            catch
            {

            }
        }

        /// <summary>
        /// 取两个标记之间的字符串.
        /// </summary>
        public static string BetweenArr(string str, string leftstr, string rightstr)
        {
            int leftIndex = str.IndexOf(leftstr);
            int leftLength = leftstr.Length;
            int rightIndex = 0;
            rightIndex = str.IndexOf(rightstr, leftIndex + leftLength);
            return str.Substring(leftIndex + leftLength, rightIndex - leftIndex - leftLength);
        }

        public void OpenModifyEnable(object sender, MouseButtonEventArgs e)
        {
            // Toggles the edit panel. The label gets "<<" appended when the panel is open and ">>"
            // when it is closed.
            IsOpenModifyEnabled = !IsOpenModifyEnabled;
            OpenModifyIPStr = (string)App.Current.TryFindResource("Lang_Splice_ModifyIPStr");
            if (IsOpenModifyEnabled)
            {
                OpenModifyIPStr += "<<";
                return;
            }
            OpenModifyIPStr += ">>";
        }

        public void EditNetDirver_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (TempNetDriver == null)
            {
                return;
            }
            try
            {
                // Applies the clicked driver, and sends the netset command if edit mode was armed,
                // before any open dialog is closed. A failure shows a generic localized message
                // instead.
                SelectNetDriverOperation();
                if (inputDialog != null)
                {
                    inputDialog.Close();
                }
            }
            catch (Exception)
            {
                string caption = (string)App.Current.TryFindResource("Lang_Splice_Global_Information");
                ExMessageBox.Show("SettingCommunivation NetApply net setting \n" + (string)App.Current.TryFindResource("Lang_Splice_Exception"), Hwnd.TmpHandle, caption, PromptBoxButton.OK, PromptBoxImage.Information);
            }
        }

        public void EditNetDirver_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Acts only on a driver that already has ports. Unlike SelectNetDriverOperation,
                // this handler neither normalizes the ports nor sends anything.
                if (TempNetDriver != null && TempNetDriver.PortList != null && TempNetDriver.PortList.Count > 0)
                {
                    SelectNetDriver.Ip = TempNetDriver.Ip;
                    SelectNetDriver.Mac = TempNetDriver.Mac;
                    SelectNetDriver.Subnet = TempNetDriver.Subnet;
                    SelectNetDriver.Gateway = TempNetDriver.Gateway;
                    SelectNetDriver.PortList = TempNetDriver.PortList;
                    // This handler only copies the clicked controller into the selection and never
                    // sends a command, so OldMac stays the MAC the controller has.
                    SelectNetDriver.OldMac = TempNetDriver.OldMac;
                    // Leaves edit mode. IsDoubleModify is not reset here, so a later apply can
                    // still send if edit mode had been armed.
                    IsModifyEnabled = false;
                    IpAddress = SelectNetDriver.Ip;
                    if (SelectNetDriver.PortList.Count > 0)
                    {
                        // The first port of the controller becomes the connection port.
                        Port = SelectNetDriver.PortList.First();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Normalizes the driver's ports, copies the driver into SelectNetDriver and fills
        /// IpAddress and Port from it. When IsDoubleModify is set, it also writes the settings to
        /// the device. Both buttons, the edit button and the double-click, reach this path.
        /// </summary>
        private void SelectNetDriverOperation()
        {
            try
            {
                if (TempNetDriver != null && TempNetDriver.PortList != null)
                {
                    if (TempNetDriver.PortList.Count > 0)
                    {
                        // Any port other than 5000, 5100, 5200 or 5300 is replaced by 5000 +
                        // index*100. For example, [5000, 6000] becomes [5000, 5100]. An empty list
                        // gets all four values, so PortList[0] exists for getNetcmd and for the
                        // First() calls below.
                        for (int i = 0; i < TempNetDriver.PortList.Count; i++)
                        {
                            if (TempNetDriver.PortList[i] != 5000 && TempNetDriver.PortList[i] != 5100 && TempNetDriver.PortList[i] != 5200 && TempNetDriver.PortList[i] != 5300)
                            {
                                TempNetDriver.PortList[i] = 5000 + i * 100;
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            TempNetDriver.PortList.Add(5000 + i * 100);
                        }
                    }
                }
                if (TempNetDriver != null && TempNetDriver.PortList != null)
                {
                    SelectNetDriver.Ip = TempNetDriver.Ip;
                    SelectNetDriver.Mac = TempNetDriver.Mac;
                    SelectNetDriver.Subnet = TempNetDriver.Subnet;
                    SelectNetDriver.Gateway = TempNetDriver.Gateway;
                    SelectNetDriver.PortList = TempNetDriver.PortList;
                    SelectNetDriver.OldMac = TempNetDriver.OldMac;
                    if (IsDoubleModify)
                    {
                        SendTogetControlNet send = new SendTogetControlNet();
                        if (NetworkPortValue != null && NetworkPortValue != "")
                        {
                            send.PortIP = BetweenArr(NetworkPortValue, "[", "]");
                        }
                        // getNetcmd puts OldMac first, so it must still hold the previous MAC when
                        // the command is built. Updating both OldMac copies afterwards makes the
                        // next command start with the MAC that was just sent.
                        send.SetSendString(getNetcmd(TempNetDriver));
                        send.SendData();
                        // One send per arming. The user must click EditIsModify_Click again before
                        // another write.
                        IsDoubleModify = false;
                        TempNetDriver.OldMac = TempNetDriver.Mac;
                        SelectNetDriver.OldMac = TempNetDriver.Mac;
                    }
                    IpAddress = SelectNetDriver.Ip;
                    if (SelectNetDriver.PortList.Count > 0)
                    {
                        Port = SelectNetDriver.PortList.First();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void EditIsModify_Click(object view, RoutedEventArgs e)
        {
            // Toggles edit mode. Turning it off also disarms the write, and turning it on arms it.
            if (IsModifyEnabled)
            {
                IsModifyEnabled = false;
                IsDoubleModify = false;
                return;
            }
            IsModifyEnabled = true;
            IsDoubleModify = true;
        }

        public void EditNetDirver_Click(object view, RoutedEventArgs e)
        {
            if (TempNetDriver == null)
            {
                return;
            }
            try
            {
                // Applies the selection and leaves edit mode. The dialog is closed only after the
                // user confirms the completion message.
                SelectNetDriverOperation();
                IsModifyEnabled = false;
                string caption = (string)App.Current.TryFindResource("Lang_Splice_Global_Information");
                if (ExMessageBox.Show((string)App.Current.TryFindResource("Lang_Splice_Setting_Complete"), Hwnd.TmpHandle, caption, PromptBoxButton.OK, PromptBoxImage.Information) == PromptBoxResult.OK && inputDialog != null)
                {
                    inputDialog.Close();
                }
            }
            catch (Exception)
            {
                string caption = (string)App.Current.TryFindResource("Lang_Splice_Global_Information");
                ExMessageBox.Show("SettingCommunivation NetApply net setting \n" + (string)App.Current.TryFindResource("Lang_Splice_Exception"), Hwnd.TmpHandle, caption, PromptBoxButton.OK, PromptBoxImage.Information);
            }
        }

        public void RandomCreatMAC(object view, RoutedEventArgs e)
        {
            if (TempNetDriver != null)
            {
                // Only changes the in-memory driver. The new MAC reaches the device when an armed
                // apply sends getNetcmd.
                TempNetDriver.Mac = PELRIMEX.Tools.Tools.GetComMAC();
            }
        }

        public string getNetcmd(NetDriver Net)
        {
            return "<netset," + getcmd(Net.OldMac, false) + getcmd(Net.Ip, true) + getcmd(Net.Mac, false) + getcmd(Net.Subnet, true) + getcmd(Net.Gateway, true) + Net.PortList[0].ToString() + ">";
        }

        /// <summary>
        /// For IP addresses, each dot-separated part is copied as text with a trailing comma. For
        /// MACs, the separator is ':' if present and '-' otherwise, and each part is parsed as hex
        /// and written in decimal, so "0A-FF" gives "10,255,". The result starts as null, but
        /// concatenation treats null as empty.
        /// </summary>
        public string getcmd(string str, bool isIP)
        {
            string result = null;
            if (isIP)
            {
                foreach (string part in str.Split(new char[] { '.' }))
                {
                    result = result + part + ",";
                }
            }
            else
            {
                string[] parts = null;
                if (str.Contains(':'))
                {
                    parts = str.Split(new char[] { ':' });
                }
                else
                {
                    parts = str.Split(new char[] { '-' });
                }
                foreach (string part in parts)
                {
                    result = result + Convert.ToInt32(part, 16).ToString() + ",";
                }
            }
            return result;
        }

        private void ChangedAdvanced()
        {
            if (!IsSocket)
            {
                IsShowNetAdvanced = false;
            }
        }

        #region 查完之后回调显示

        private void ipdr_IpdriversChanged(List<DMS_Datas.ReturnInfos.SearchDriverReturns> drivers)
        {
            // The search callback runs outside the UI thread's control, so all collection and
            // property updates are marshalled through the dispatcher.
            App.Current.Dispatcher.Invoke(new Action(() =>
            {
                FindEnabled = true;
                NetDrivers.Clear();
                int index = 1;

                // The selection is cleared only when nothing answered. If every reply is skipped
                // below, the old selection is kept.
                if (drivers.Count == 0)
                {
                    SelectNetDriver = null;
                }

                if (drivers.Count > 1)
                {
                    drivers.Sort((net1, net2) =>
                    {
                        return net1.ip.CompareTo(net2.ip);
                    });
                }

                foreach (var driver in drivers)
                {
                    NetDriver driveInf = new NetDriver(this);
                    driveInf.Ip = driver.ip;
                    if (driveInf.Ip == "0.0.0.0")
                    {
                        continue;
                    }
                    driveInf.Gateway = driver.gateway;
                    driveInf.Subnet = driver.subnet;
                    driveInf.Mac = driver.mac;
                    driveInf.OldMac = driver.oldmac;
                    driveInf.Index = index++;
                    for (int i = 0; i < driver.port.Count; i++)
                    {
                        // Only ports from 5000 to 5399 are kept. For example, [5000, 80, 5300]
                        // keeps 5000 and 5300.
                        if (driver.port[i] >= 5000 && driver.port[i] < 5400)
                        {
                            driveInf.PortList.Add(driver.port[i]);
                        }
                    }
                    NetDrivers.Add(driveInf);
                }
                if (NetDrivers.Count > 0)
                {
                    // The first listed driver, which has the lowest IP string, starts out
                    // selected.
                    NetDrivers[0].IsSelected = true;
                }

            }), null);
        }

        #endregion

        /// <summary>
        /// 手动查找.
        /// </summary>
        public void Look(CommunicationSettingView v)
        {
            //日志
            Logger.Instance.AddLog((string)App.Current.TryFindResource("Lang_Splice_Set_MenuCheck"), null, LogType.User, DMS.Interface.Params.UserName, "SpliceControl_Name");
            // When the controller link is open, the mediator is told first, then the search
            // begins.
            if (VM.IsConnection)
            {
                mediator.SendMessage((int)ColleagueModel.SpliceCtrl, true);
            }
            // Search stays disabled until ReceiveMessage gets the matching result or failure and
            // turns it back on.
            IsSearchEnabled = false;
            string strOutText = (string)App.Current.TryFindResource("Lang_Splice_Comm_LookCommStart");
            staticVM = (v as CommunicationSettingView).DataContext as CommunicationSettingViewModel;
            // For the network link, the ports in PortList are probed at IpAddress. For the serial
            // link, the COM ports are listed instead.
            if (staticVM.IsSocket)
            {
                OutText = strOutText + "\n";
                CMDNetPortLook command = new CMDNetPortLook(this.PortList, this.IpAddress, true);
                mediator.SendMessage((int)ColleagueModel.UartMemberSocketPortLock, command);
                return;
            }
            strOutText = (string)App.Current.TryFindResource("Lang_Splice_Comm_LookNetStart");
            OutText = strOutText + "\n";
            mediator.SendMessage((int)ColleagueModel.UartMemberComList, false);
        }

        /// <summary>
        /// 确定并连接
        /// </summary>
        public void Connect(CommunicationSettingView v)
        {
            // The settings are published first, so the connect request that follows uses the
            // values just chosen.
            OK(v);
            mediator.SendMessage((int)ColleagueModel.UartMemberCommConnect, true);
        }

        /// <summary>
        /// 确定
        /// </summary>
        public void OK(CommunicationSettingView v)
        {
            //日志
            Logger.Instance.AddLog((string)App.Current.TryFindResource("Lang_Splice_Set_MenuOK"), null, LogType.User, DMS.Interface.Params.UserName, "SpliceControl_Name");
            CommunicationSettingViewModel temp = (v as CommunicationSettingView).DataContext as CommunicationSettingViewModel;
            // Seven fields in a fixed order: COM, baud rate, IP, port, start port, a link flag
            // that is the text "true" only for the network link, and a fixed identifier string.
            // The receiver reads them by position.
            string[] datas = new string[7] { temp.COM, temp.BaudRate.ToString(), temp.IpAddress, temp.Port.ToString(), temp.PortStart.ToString(), temp.IsSocket ? "true" : "fase", "8cce78c2-3c5b-45e2-9316-24f7f4e739dc" };
            mediator.SendMessage((int)ColleagueModel.UartMemberVMPropertyChanged, datas);
        }

        /// <summary>
        /// 取消
        /// </summary>
        public void Cancle()
        {
        }

        /// <summary>
        /// 点击读取控制器的通讯方式.
        /// </summary>
        public void Get(CommunicationSettingView v)
        {
            string strOutText = (string)App.Current.TryFindResource("Lang_Splice_Comm_GetNetStart");
            OutText = strOutText + "\n";
            CommunicationSettingViewModel temp = (v as CommunicationSettingView).DataContext as CommunicationSettingViewModel;
            // Nothing is queried without a COM port, because the controller's network settings are
            // read over the serial link. The result arrives as UartMemberRecvOverCommInfo.
            if (temp.COM == null || temp.COM == "")
            {
                return;
            }
            CMDQueryNetInfo command = new CMDQueryNetInfo(this.COM, BaudRate);
            mediator.SendMessage((int)ColleagueModel.SplicerReadParamenters, command);
        }

        /// <summary>
        /// 点击设置控制器的通讯方式.
        /// </summary>
        public void Set(CommunicationSettingView v)
        {
            string strOutText = (string)App.Current.TryFindResource("Lang_Splice_Comm_SetNetStart");
            OutText = strOutText + "\n";
            CommunicationSettingViewModel temp = (v as CommunicationSettingView).DataContext as CommunicationSettingViewModel;
            if (temp.COM == null || temp.COM == "")
            {
                return;
            }
            // Sends IpAddressBak and PortStartBak, not the edited IpAddress and PortStart,
            // together with the current MAC, subnet, gateway and baud rate. On success,
            // UartMemberRecvOverCommOrder copies the Bak values into the live properties.
            CMDCommParam command = new CMDCommParam(COM, IpAddressBak, Mac, this.SubNet, this.Gateway, PortStartBak, BaudRate);
            mediator.SendMessage((int)ColleagueModel.SplicerSendCommParam, command);
        }


        public void ConnectScreen(CommunicationSettingView v)
        {
            // Does nothing unless the pane uses the screen COM. It reuses the open/close toggle of
            // comBtn_Click.
            if (VM.IsScreenCom)
            {
                comBtn_Click(null, null);
            }
        }
        #endregion

        public override void SendMessage(int model, object data)
        {
            mediator.SendMessage(model, data);
        }

        /// <summary>
        /// 接受同事消息并处理.
        /// </summary>
        public override void ReceiveMessage(int mode, object data)
        {
            // Version messages are ignored. Every other message clears OutText before it is
            // handled, so the log shows only the latest result.
            if (mode == (int)ColleagueModel.DefaultVer)
            {
                return;
            }
            // A null payload means a search failed. Only the two search modes report it, and they
            // turn search back on. Other modes with null data just clear the log.
            if (data == null)
            {
                string temp = "";
                OutText = string.Empty;
                switch (mode)
                {
                    case (int)ColleagueModel.UartMemberComList:
                        temp = (string)App.Current.TryFindResource("Lang_Splice_Comm_LookFail");
                        OutText += temp + "\n";
                        IsSearchEnabled = true;
                        break;
                    case (int)ColleagueModel.UartMemberSocketPortLock:
                        temp = (string)App.Current.TryFindResource("Lang_Splice_Comm_LookNetFail");
                        OutText += temp + "\n";
                        IsSearchEnabled = true;
                        break;
                    default:
                        break;
                }
                return;
            }
            string strOutText = "";
            OutText = string.Empty;
            switch (mode)
            {
                case (int)ColleagueModel.UartMemberComList:
                    // Rebuilds COMList from the port-to-availability map. Each available port
                    // becomes COM, so the last available one in enumeration order wins. For
                    // example, {COM1: true, COM3: true} ends with COM = COM3.
                    Dictionary<string, bool> COMStates = (Dictionary<string, bool>)data;
                    COMList.Clear();
                    foreach (KeyValuePair<string, bool> comInf in COMStates)
                    {
                        COMList.Add(comInf.Key);
                        if (comInf.Value)
                        {
                            strOutText = (string)App.Current.TryFindResource("Lang_Splice_Comm_ComTip");
                            OutText += comInf.Key + strOutText + "\n";
                            COM = comInf.Key;
                        }
                        else
                        {
                            strOutText = (string)App.Current.TryFindResource("Lang_Splice_Comm_ComTip_Not");
                            OutText += comInf.Key + strOutText + "\n";
                        }
                    }
                    strOutText = (string)App.Current.TryFindResource("Lang_Splice_Comm_LookComplate");
                    OutText += strOutText;
                    IsSearchEnabled = true;
                    break;
                case (int)ColleagueModel.UartMemberSocketPortLock:
                    string temp2 = "";
                    int IsFirst = 0;
                    Dictionary<int, bool> IpStates = (Dictionary<int, bool>)data;
                    foreach (KeyValuePair<int, bool> ipState in IpStates)
                    {
                        if (ipState.Value)
                        {
                            temp2 = (string)App.Current.TryFindResource("Lang_Splice_Comm_ComTip");
                            OutText += ipState.Key.ToString() + temp2 + "\n";
                            // Only the first open port found becomes Port. Later open ports are
                            // just logged.
                            if (IsFirst == 0)
                            {
                                this.Port = ipState.Key;
                                IsFirst = 1;
                            }
                        }
                        else
                        {
                            temp2 = (string)App.Current.TryFindResource("Lang_Splice_Comm_ComTip_Not");
                            OutText += ipState.Key.ToString() + temp2 + "\n";
                        }
                    }
                    temp2 = (string)App.Current.TryFindResource("Lang_Splice_Comm_LookNetComplate");
                    OutText += temp2 + "\n";
                    IsSearchEnabled = true;
                    break;
                case (int)ColleagueModel.UartMemberRecvOverCommInfo:
                    object[] objarr = (object[])data;
                    // The query result is the second element of the array. If it is missing, a
                    // failure is logged and the properties stay unchanged.
                    if (data == null || objarr[1] == null)
                    {
                        strOutText = (string)App.Current.TryFindResource("Lang_Splice_Comm_GetNetFail");
                        OutText += strOutText + "\n";
                        return;
                    }
                    DMS_Datas.ReturnInfos.QueryNetInfoReturns CommInfor = (DMS_Datas.ReturnInfos.QueryNetInfoReturns)objarr[1];
                    strOutText = (string)App.Current.TryFindResource("Lang_Splice_Comm_GetNetComplate");
                    IpAddress = CommInfor.strIp;
                    IpAddressBak = CommInfor.strIp;
                    // The read values go into both the live and the Bak properties, so a following
                    // Set writes back what was read unless the Bak values change first. lstPort
                    // must not be empty.
                    PortStart = CommInfor.lstPort.First();
                    PortStartBak = CommInfor.lstPort.First();
                    SubNet = CommInfor.strMask;
                    Gateway = CommInfor.strGate;
                    Mac = CommInfor.strMac;
                    PortList.Clear();
                    // The last four entries of lstPort are left out, and zeros are skipped. For
                    // example, 8 entries with the first two non-zero give PortList [p0, p1].
                    // First() below needs at least one such port.
                    for (int i = 0; i < CommInfor.lstPort.Count() - 4; i++)
                    {
                        if (CommInfor.lstPort[i] != 0)
                        {
                            PortList.Add(CommInfor.lstPort[i]);
                        }
                    }
                    Port = PortList.First();
                    OutText += strOutText + "\n";
                    break;
                case (int)ColleagueModel.UartMemberRecvOverCommOrder:
                    if (!(bool)data)
                    {
                        strOutText = (string)App.Current.TryFindResource("Lang_Splice_Comm_SetNetFail");
                        OutText += strOutText + "\n";
                    }
                    else
                    {
                        strOutText = (string)App.Current.TryFindResource("Lang_Splice_Comm_SetNetSuceess");
                        // Success promotes the Bak values to the live settings. Port is taken from
                        // PortList, which was filled by the last read.
                        this.IpAddress = IpAddressBak;
                        this.PortStart = PortStartBak;
                        this.Port = PortList.First();
                        OutText += strOutText;
                    }
                    break;
                case (int)ColleagueModel.SpliceCtrlOpenSuccess:
                    // The screen COM is now open. The button turns into Close, and the port
                    // choices are locked so they cannot change while the port is open.
                    CommunicationSettingViewModelProperty.IsCtrlConnected = true;
                    CommView.comBtn.Content = (string)App.Current.TryFindResource("Lang_Splice_Menu_Close");
                    CommView.cbxCom.IsEnabled = false;
                    CommView.cbxBaudRate.IsEnabled = false;
                    UartListIsEnabled(false);
                    break;
                case (int)ColleagueModel.ScreenCOMSessionTriggerGettingCommportinfoData:
                    // Only a true payload counts as closed. It unlocks the same controls and the
                    // button turns back into Open.
                    if ((bool)data)
                    {
                        CommunicationSettingViewModelProperty.IsCtrlConnected = false;
                        CommView.comBtn.Content = (string)App.Current.TryFindResource("Lang_Splice_Menu_Open");
                        CommView.cbxCom.IsEnabled = true;
                        CommView.cbxBaudRate.IsEnabled = true;
                        UartListIsEnabled(true);
                    }
                    break;
                case (int)ColleagueModel.CommunivationSettingsUartRadioUpdate:
                    // Expects exactly three strings: protocol index, baud rate and COM name.
                    // int.Parse throws if either of the first two is not a number.
                    string[] obarr = (string[])data;
                    if (3 != obarr.Count())
                    {
                        return;
                    }
                    if (obarr[0] != string.Empty && obarr[1] != string.Empty)
                    {
                        CommunicationSettingViewModelProperty.CtrlProtocolType = int.Parse(obarr[0]);
                        // Any index above 1 is clamped to 1, so "3" becomes 1.
                        CommunicationSettingViewModelProperty.CtrlProtocolType = CommunicationSettingViewModelProperty.CtrlProtocolType > 1 ? 1 : CommunicationSettingViewModelProperty.CtrlProtocolType;
                        CommunicationSettingViewModelProperty.CtrlBaudRate = int.Parse(obarr[1]);
                        CommunicationSettingViewModelProperty.strCtrlCOM = obarr[2];
                        // An empty COM name falls back to "COM1".
                        if ("" == obarr[2])
                        {
                            CommunicationSettingViewModelProperty.strCtrlCOM = "COM1";
                        }
                        if (null == UartList)
                        {
                            return;
                        }
                        if (0 >= UartList.Count)
                        {
                            return;
                        }
                        //屏控协议端口超过预定端口范围.
                        if (CommunicationSettingViewModelProperty.CtrlProtocolType > UartList.Count)
                        {
                            return;
                        }
                        // Only indices 0 to 3 are applied. That row is checked, given the COM and
                        // baud rate, and becomes SelectedUART.
                        if (CommunicationSettingViewModelProperty.CtrlProtocolType >= 0 && CommunicationSettingViewModelProperty.CtrlProtocolType < 4)
                        {
                            UartList[CommunicationSettingViewModelProperty.CtrlProtocolType].ScreenIsChecked = true;
                            UartList[CommunicationSettingViewModelProperty.CtrlProtocolType].ScreenCom = CommunicationSettingViewModelProperty.strCtrlCOM;
                            UartList[CommunicationSettingViewModelProperty.CtrlProtocolType].ScreenBaudrate = CommunicationSettingViewModelProperty.CtrlBaudRate;
                            SelectedUART = UartList[CommunicationSettingViewModelProperty.CtrlProtocolType];
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 卸载时注销事件.
        /// </summary>
        public void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Matches the Registor call in the constructor. After this the view model gets no more
            // mediator messages.
            mediator.UnRegistor(this);
        }

        #region 读取屏控协议
        /// <summary>
        /// 读取屏控协议.
        /// </summary>
        public void ReadScreenCtrl()
        {
            SendMessage((int)ColleagueModel.CommunivationSettingsUartRadioSync, true);
        }
        /// <summary>
        /// 屏控协议Radio选择.
        /// </summary>
        public void RadioButton_Click(object sender, RoutedEventArgs e)
        {
            CommUART inst = FindSelectedUart();
            // Rows with ScreenIndex above 1 disable the serial settings group. For example, index
            // 2 locks it and index 1 unlocks it. The chosen row is then published.
            if (inst.ScreenIndex > 1)
            {
                CommView.comgp.IsEnabled = false;
            }
            else
            {
                CommView.comgp.IsEnabled = true;
            }
            GetSerialPortInfo(inst);
        }
        /// <summary>
        /// 屏幕部分的串口打开命令.
        /// </summary>
        public void comBtn_Click(object sender, RoutedEventArgs e)
        {
            // The chosen row is published before the command is built, so the command carries its
            // COM, baud rate and index.
            CommUART inst = FindSelectedUart();
            GetSerialPortInfo(inst);
            CMDScreenComm cmdscreencomm = new CMDScreenComm((int)global::DMS.Comm.Model.CommunicationControl.Open,
                                                             CommunicationSettingViewModelProperty.strCtrlCOM, CommunicationSettingViewModelProperty.CtrlBaudRate, CommunicationSettingViewModelProperty.CtrlProtocolType);
            // The same Open-valued command goes out as either an opening or a closing message,
            // depending on IsCtrlConnected. That flag changes only when ReceiveMessage gets the
            // matching success message, not here.
            if (!CommunicationSettingViewModelProperty.IsCtrlConnected)
            {
                SendMessage((int)ColleagueModel.ScreenCOMSessionTriggerScreenCOMOpeningCommand, cmdscreencomm);
            }
            else
            {
                SendMessage((int)ColleagueModel.ScreenCOMSessionTriggerScreenCOMClosingCommand, cmdscreencomm);
            }
        }
        /// <summary>
        /// 获取串口信息.
        /// </summary>
        public void GetSerialPortInfo(CommUART uart)
        {
            // Copies the row into the shared CommunicationSettingViewModelProperty values, which
            // comBtn_Click and ReceiveMessage also read. Then it sends the protocol index to the
            // mediator.
            CommunicationSettingViewModelProperty.strCtrlCOM = uart.ScreenCom;
            CommunicationSettingViewModelProperty.CtrlBaudRate = uart.ScreenBaudrate;
            CommunicationSettingViewModelProperty.CtrlProtocolType = uart.ScreenIndex;
            SendMessage((int)ColleagueModel.ScreenCOMSessionGetCommportinfo, CommunicationSettingViewModelProperty.CtrlProtocolType);
        }

        #endregion
    }
}
