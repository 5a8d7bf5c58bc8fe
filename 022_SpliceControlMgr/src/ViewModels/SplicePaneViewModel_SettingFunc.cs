using Caliburn.Micro;
using DMS.Data;
using DMS.Module;
using DMS_Datas.Protocols;
using PELRIMEX.MVVMUtils.Controls;
using SpliceControlMgr.Views.Setting;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The controller settings menu (Splice_MenuSetting): connects and disconnects the controller
    /// and opens the setting dialogs, as SplicePaneViewModel_HelpFunc opens the help dialogs.
    /// </summary>
    public class SplicePaneViewModel_SettingFunc
    {
        /// <summary>
        /// DMS.Communicate, which links to the controller and sends its commands.
        /// </summary>
        private const int SendSocketTarget = 252706816;

        SplicePaneViewModel VM;
        public SplicePaneViewModel_SettingFunc(SplicePaneViewModel vm)
        {
            VM = vm;
        }

        /// <summary>
        /// The pane's link as the connect and disconnect commands take it: the address and port of a
        /// network link or the serial port and its baud rate (as the communication setting and the
        /// saved setting fill them), "true" for the network, slot 3 unread, "true" for the heartbeat.
        /// </summary>
        private string[] CommunicationParameters()
        {
            bool network = VM.CommType == CommType.Network;
            return new string[]
            {
                network ? VM.IpAddress : VM.Com,
                (network ? VM.IpPort : VM.BaudRate).ToString(),
                network ? "true" : "false",
                string.Empty,
                VM.IsHeartBeat ? "true" : "false"
            };
        }

        /// <summary>
        /// 连接控制器: from the menu or the status bar, under the code Communicate links on.
        /// </summary>
        public void Connect(int mode, object data)
        {
            VM.mediator.TargetColleagueReceive(SendSocketTarget, (int)MenuBarModes.MenuConnection, CommunicationParameters());
        }

        /// <summary>
        /// 断开控制器
        /// </summary>
        public void Disconnect(int mode, object data)
        {
            VM.mediator.TargetColleagueReceive(SendSocketTarget, (int)MenuBarModes.MenuDisConnection, CommunicationParameters());
        }

        /// <summary>
        /// Shows a setting view with its view model in a dialog owned by the main window.
        /// </summary>
        private void ShowDialog(object viewModel, ContentControl view, string titleKey)
        {
            ViewModelBinder.Bind(viewModel, view, null);
            InputDialog dialog = InputDFunc.NewDialog((string)Application.Current.TryFindResource(titleKey), null, view);
            dialog.IsShowBtns = false;
            WindowInteropHelper windowInteropHelper = new WindowInteropHelper(dialog) { Owner = Hwnd.TmpHandle };
            bool? dialogResult = dialog.ShowDialog();
        }

        /// <summary>
        /// 通讯设置
        /// </summary>
        public void CommunicationSetting(object data)
        {
            CommunicationSettingView view = new CommunicationSettingView();
            CommunicationSettingViewModel viewModel = new CommunicationSettingViewModel(VM.mediator, VM, view);
            ShowDialog(viewModel, view, "Lang_Splice_Controller_Communication");
        }

        /// <summary>
        /// 拼接设置
        /// </summary>
        public void SpliceSetting(object data)
        {
            SpliceSettingView view = new SpliceSettingView();
            SpliceSettingViewModel viewModel = new SpliceSettingViewModel(VM.mediator, VM);
            ShowDialog(viewModel, view, "Lang_Splice_Controller_Splice");
        }

        /// <summary>
        /// 输出管理
        /// </summary>
        public void OutputSetting(object data)
        {
            OutputManageView view = new OutputManageView(VM);
            OutputManageViewModel viewModel = new OutputManageViewModel(VM.ScreenWallVMList, VM);
            ShowDialog(viewModel, view, "Lang_Splice_Controller_Output");
        }

        /// <summary>
        /// 输入管理：矩阵输入
        /// </summary>
        public void InputSetting(object data)
        {
            MatrixSetting(data);
        }

        /// <summary>
        /// 矩阵设置
        /// </summary>
        public void MatrixSetting(object data)
        {
            MatrixSettingView view = new MatrixSettingView();
            MatrixSettingViewModel viewModel = new MatrixSettingViewModel(VM, VM.mediator);
            ShowDialog(viewModel, view, "Lang_Splice_Set_MS");
        }

        /// <summary>
        /// 高级设置：控制器定时开关机
        /// </summary>
        public void AdvancedSetting(object data)
        {
            TimeSettingONOFF view = new TimeSettingONOFF();
            AdvanceSettingViewModel viewModel = new AdvanceSettingViewModel(VM.mediator);
            // The inputs and their echo (SignalEnabledView, SignalEchoEnabledView) are the signal tree's own.
            viewModel.SignalEnabledVMList = VM.SignalVMList;
            ShowDialog(viewModel, view, "Lang_Splice_Controller_Advanced");
        }

        /// <summary>
        /// 显示器定时开关机
        /// </summary>
        public void MonitorSetting(object data)
        {
            ScreenTimeONOFF view = new ScreenTimeONOFF();
            AdvanceSettingViewModel viewModel = new AdvanceSettingViewModel(VM.mediator);
            ShowDialog(viewModel, view, "Lang_Splice_Controller_Advanced");
        }

        /// <summary>
        /// 软件设置
        /// </summary>
        public void SoftSetting(object data, IMediator mediator)
        {
            SoftSettingView view = new SoftSettingView();
            SoftSettingViewModel viewModel = new SoftSettingViewModel(mediator, VM.ParentVM.LeftModuleVM.ModuleVMList, VM);
            ShowDialog(viewModel, view, "Lang_Splice_Controller_Soft");
        }

        /// <summary>
        /// 屏幕控制
        /// </summary>
        public void ScreenCtrlSetting(object data)
        {
            ScreenControlView view = new ScreenControlView();
            ScreenControlViewModel viewModel = new ScreenControlViewModel(VM.mediator, VM, view);
            ShowDialog(viewModel, view, "Lang_Splice_Menu_ScreenCtrl");
        }

        /// <summary>
        /// 屏幕控制映射：各屏由哪一路输出控制
        /// </summary>
        public void ScreenControlMapSetting(object data)
        {
            ScreenMapManageView view = new ScreenMapManageView(VM);
            ScreenMapManageViewModel viewModel = new ScreenMapManageViewModel(VM.ScreenWallVMList, VM);
            ShowDialog(viewModel, view, "Lang_Splice_Menu_ScreenCtrl");
        }

        /// <summary>
        /// 控制器待机
        /// </summary>
        public void SleepSpliceControlSet(object data)
        {
            VM.mediator.TargetColleagueReceive(SendSocketTarget, (int)StatusBarModes.Sleep, new CMDStandByWake(0));
        }
    }
}
