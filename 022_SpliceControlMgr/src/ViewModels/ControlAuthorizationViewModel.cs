/*
 * Shows and sets the licence state of a splice controller. The constructor registers with the
 * mediator, takes the server address from the parent pane, and then either queries at once or
 * first opens its own server link. A query only blanks the shown fields and sends a request.
 * ReceiveMessage fills the fields in when the reply message arrives. Setting a key sends the key
 * with today's date and then queries again. Closing drops only a link this view model opened, and
 * Unloaded removes the view model from the mediator.
 */
using System;
using System.IO.Ports;
using System.Windows;
using System.Printing;
using PELRIMEX.MVVMUtils;
using DMS.Module;
using DMS.Data;
using DMS.Interface;
using PELRIMEX.NLogger;
using DMS.Models;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using PELRIMEX.VisualUtils;
using PELRIMEX.MVVMUtils.Controls;
using System.Windows.Controls;
using SpliceControlMgr.NET;
using SpliceControlMgr.Views.Setting;

namespace SpliceControlMgr.ViewModels
{
    public class ControlAuthorizationViewModel : ControlAuthorizationViewModelFunc
    {
        /// <summary>
        /// 控制器授权ViewModel构造函数，构造执行初始化参数 传入父类ViewModel句柄，实现对父类的访问
        /// </summary>
        /// <param name="mpater"></param>
        public ControlAuthorizationViewModel(IMediator mpater, SplicePaneViewModel Panel)
        {
            this.Mode = 248845568;
            this.mediator = mpater;
            // Registered before the first request below is sent; UserControl_Unloaded removes it
            // again.
            mpater.Registor(this);

            VM = Panel;

            // Replaces the default licence server address with the pane's address; the port keeps
            // its default.
            IpLicAddress = VM.IpAddress;

            // When the pane already has a link, the query goes out directly and IsConectLic stays
            // false, so Close_Click will not disconnect it. Otherwise ConnectLicNet opens a link
            // and queries afterwards.
            if (VM.IsConnection)
            {
                GetControlLicInfo_Click(null, null);
            }
            else
            {
                ConnectLicNet(null, null);
            }
        }


        public override void SendMessage(int model, object data)
        {
            this.mediator.SendMessage(model, data);
        }

        public void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            this.mediator.UnRegistor(this);
        }

        public override void ReceiveMessage(int mode, object data)
        {
            // The payload arrives as an object array whose second element carries the reply. When
            // data is null the cast gives null, and the null test below stops before any indexing.
            object[] _data = (object[])data;

            if (mode == 0)
            {
                //未知值，不处理
                return;
            }

            #region 数据异常（未集成UDP消息错误数据/接收错误数据）
            // A null or empty reply is reported only for the licence reply mode, where a failure
            // box is shown and both fields are cleared. For any other mode it is dropped silently.
            if (data == null || _data[1] == null || _data[1].ToString() == "")
            {
                //提示服务器连接不存在 通知等待时间到失败
                if (mode == (int)SeriaNumberDefinition.HelpControlVersionViewModel)
                {
                    //提示连接失败
                    string caption = (string)Application.Current.TryFindResource("Lang_Splice_Global_Information");
                    ExMessageBox.Show((string)Application.Current.TryFindResource("Lang_Splice_Help_LicenseGetFail"), Hwnd.TmpHandle, caption, PromptBoxButton.OK, PromptBoxImage.Exclamation);
                    LicenseInfo = string.Empty;
                    DeviceID = string.Empty;
                }
                return;
            }
            #endregion

            #region 请求获取母卡授权信息应答
            if (mode == (int)SeriaNumberDefinition.HelpControlVersionViewModel)
            {
                // Status "0" means authorised. Any other status shows the unauthorised text with
                // sDate appended straight after it, with no separator. The device id is taken in
                // both cases.
                QueryLicInfoReturns licInfo = (QueryLicInfoReturns)_data[1];
                string lang = string.Empty;
                if (licInfo.nStatus == "0")
                {
                    //授权
                    lang = (string)Application.Current.TryFindResource("Lang_Splice_LangTip_Authorized");
                    LicenseInfo = lang;
                }
                else
                {
                    //未授权
                    lang = (string)Application.Current.TryFindResource("Lang_Splice_LangTip_Unauthorized");
                    LicenseInfo = lang + licInfo.sDate;
                }
                DeviceID = licInfo.sID;
            }
            #endregion
        }

        /// <summary>
        /// 获取设备有效性
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void GetControlLicInfo_Click(object view, RoutedEventArgs e)
        {
            // Both fields are blanked first so old values do not stay on screen; they are filled
            // only when ReceiveMessage handles the reply.
            LicenseInfo = "";
            DeviceID = "";
            //发送查询
            CMDQueryLicenseInfo queryLicenseInfo = new CMDQueryLicenseInfo();
            SendMessage((int)SeriaNumberDefinition.HandnalLicViewModelGetLic, queryLicenseInfo);
        }

        /// <summary>
        /// 设置外部授权
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void SetControlLicInfo_Click(object view, RoutedEventArgs e)
        {
            // An empty or null key returns before anything is sent, so no re-query follows either.
            if (DeviceKey == null || DeviceKey == "")
            {
                return;
            }
            string[] key = new string[12];
            // Only the count of comma-separated parts is checked: 12 or more parts pass and 11
            // fail. The full unsplit key is what gets sent. After a send or a rejected key, the
            // method still queries again so the shown state refreshes.
            if (DeviceKey.Split(',').Length < 12)//12个粒度
            {
                MessageBox.Show("注册码不符合规范！");
            }
            else
            {
                // 取当前年月日
                // (授权类型)
                string LicType = "0";

                // 长授权，
                string year = System.DateTime.Now.ToString("yyyy");
                // Today's local date as zero-padded text, so month 3 becomes "03" and day 5
                // becomes "05"; the licence type is always "0".
                string month = System.DateTime.Now.ToString("MM");
                string day = System.DateTime.Now.ToString("dd");

                CMDQuerySetLicTime setLicTime = new CMDQuerySetLicTime(LicType, year, month, day, DeviceKey);
                SendMessage((int)SeriaNumberDefinition.HandnalLicViewModelSetLic, setLicTime);
            }

            //重新获取授权
            GetControlLicInfo_Click(null, null);
        }

        /// <summary>
        /// 连接授权服务端
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void ConnectLicNet(object view, RoutedEventArgs e)
        {
            string[] IpPortName = new string[3];
            // Arguments go as address, port text and the flag "true"; DisConnectLicNet builds the
            // same array.
            IpPortName[0] = IpLicAddress;
            IpPortName[1] = IpLicPort.ToString();
            IpPortName[2] = "true";
            bool connectStatus = SendToServerService.SendConnect(IpPortName);

            // The returned status is stored, and the licence query below is sent even when the
            // connection failed.
            IsConectLic = connectStatus;
            //连接完成重新发送一次授权
            GetControlLicInfo_Click(null, null);
        }

        /// <summary>
        /// 断开授权服务端
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void DisConnectLicNet(object view, RoutedEventArgs e)
        {
            string[] IpPortName = new string[3];
            IpPortName[0] = IpLicAddress;
            IpPortName[1] = IpLicPort.ToString();
            IpPortName[2] = "true";

            SendToServerService.SendDisconnect(IpPortName);
            // Cleared whatever the disconnect call did.
            IsConectLic = false;
        }

        public void Close_Click(object view, RoutedEventArgs e)
        {
            // The licence link this window opened is closed with it; a link the pane had is kept.
            if (IsConectLic)
                DisConnectLicNet(null, null);//关闭连接
            // The view passed in must be a ControlAuthorizationView, and the window hosting it is
            // closed.
            ControlAuthorizationView txb = (ControlAuthorizationView)view;
            Window win = Window.GetWindow(txb);
            win.Close();
        }
    }

    public class ControlAuthorizationViewModelFunc : ControlAuthorizationViewModelProperty
    {
        public void initalList()
        {
            _ = (string)Application.Current.TryFindResource("Lang_Splice_Set_MC");
            _ = (string)Application.Current.TryFindResource("Lang_Splice_Set_IC");
            _ = (string)Application.Current.TryFindResource("Lang_Splice_Set_OC");
        }
    }
}
