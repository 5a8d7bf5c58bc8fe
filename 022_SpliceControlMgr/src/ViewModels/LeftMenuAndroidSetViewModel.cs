/*
 * Dialog view model for a signal's UHD switch setting, exchanging commands with the device through
 * the mediator. The constructor registers with the mediator, fills the display fields from the
 * chosen signal and at once sends a query keyed by the signal's card index. The reply comes back
 * through ReceiveMessage, which updates SignalNum and possibly the signal's Name. Setting sends
 * the chosen number and then queries again, so the shown value is refreshed from the device's
 * reply. The dialog's Unloaded handler undoes the registration, and the base class holds the
 * bindable state.
 */
using DMS.Module;
using DMS.Splice;
using DMS_Datas;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using SpliceControlMgr.Views.LeftSetting;
using System;
using System.Collections.ObjectModel;
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    public class SignalMenuAndroidSetViewModel : SignalMenuAndroidSetViewModelProperty
    {
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="view"></param>
        /// <param name="Signal"></param>
        /// <param name="mpater"></param>
        public SignalMenuAndroidSetViewModel(SignalAndroidSettingsView view,BaseSignalViewModel Signal, DMS.Module.IMediator mpater)
        {
            Mode = 247138560;
            this.mediator = mpater;
            mpater.Registor(this);
            SwitchUhdView = view;
            CurrentSignal = Signal;
            InitData();
            // The query is sent during construction, so SignalNum keeps its default of 1 until a
            // reply arrives.
            GetSignalNetInfo_Click(null, null);
        }

        /// <summary>
        /// 初始化数值显示
        /// </summary>
        public void InitData()
        {
            Src_Num = CurrentSignal.Index.ToString();
            SignalType = CurrentSignal.Type;
        }

        /// <summary>
        /// 窗体关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Pairs with the Registor call in the constructor, so the view must wire its Unloaded
            // event here.
            mediator.UnRegistor(this);
        }


        public override void SendMessage(int model, object data)
        {
            mediator.SendMessage(model, data);
        }

        public override void ReceiveMessage(int mode, object data)
        {
            // Data is expected as an object array with the payload at slot 1; casting null yields
            // null, and the data null test short-circuits before tmp[1] is read.
            object[] tmp = (object[])data;
            if (mode == 0) { return; }
            if ((data == null) || (tmp[1] == null)) { return; }
            if (mode == 247138561)
            {
                QueryUhdEnableReturns gUnIF = (QueryUhdEnableReturns)tmp[1];
                if(gUnIF!=null)
                {
                    // Only a positive channel id counts as assigned; zero or less sets SignalNum
                    // to 0 and leaves Name unchanged.
                    if(gUnIF.nCh_ID>0)
                    {
                        SignalNum = gUnIF.nCh_ID;
                        // With nCh_ID 2, no remark and Type "HDMI", the name becomes "2-HDMI"; a
                        // non-empty remark replaces the name outright.
                        if ((CurrentSignal.RemakName == "") || (CurrentSignal.RemakName == null))
                        {
                            CurrentSignal.Name = SignalNum.ToString()+"-" + CurrentSignal.Type;
                        }
                        else
                        {
                            CurrentSignal.Name = CurrentSignal.RemakName;
                        }
                    }
                    else
                    {
                        SignalNum = 0;
                    }
                  
                }
            }
        }
        /// <summary>
        /// 关闭当前窗口
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void CloseSignalSettings_Click(object view, RoutedEventArgs e)
        {
            Window.GetWindow((SignalAndroidSettingsView)view).Close();
        }

        /// <summary>
        /// 获取网络达发设置
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void GetSignalNetInfo_Click(object view, RoutedEventArgs e)
        {
            // The request is addressed by CardIndex, not by Index, which is what Src_Num displays.
            CMDGetSignalUhd cmd = new CMDGetSignalUhd(CurrentSignal.CardIndex);
            SendMessage(263913521, cmd);
        }

        /// <summary>
        /// 设置网络达发设置
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void SetSignalNetInfo_Click(object view, RoutedEventArgs e)
        {
            // SignalNum holds whatever the bound selector last set, which may be 0 after a reply
            // with no channel.
            int MyNum = SignalNum;          
            CMDUhdSwitchWindow cmd = new CMDUhdSwitchWindow(CurrentSignal.CardIndex, MyNum);
            SendMessage(263913520, cmd);
            // Querying again right after the set makes the next reply overwrite SignalNum with the
            // device's actual value.
            GetSignalNetInfo_Click(null, null);
        }
    }
    public class SignalMenuAndroidSetViewModelProperty : Colleague
    {
        public SignalAndroidSettingsView SwitchUhdView;
        private BaseSignalViewModel currentSignal;
        public BaseSignalViewModel CurrentSignal { get { return currentSignal; } set { currentSignal = value; NotifyOfPropertyChange(() => CurrentSignal); } }


        /// <summary>
        /// Only 1 and 2 are offered, while ReceiveMessage can set SignalNum to 0, a value outside
        /// this list.
        /// </summary>
        private ObservableCollection<Int32> signalNumList = new ObservableCollection<int>() { 1, 2 };
        public ObservableCollection<int> SignalNumList { get { return signalNumList; } set { signalNumList = value; NotifyOfPropertyChange(() => SignalNumList); } }
        private int signalNum=1;
        public int SignalNum { get { return signalNum; } set { signalNum = value; NotifyOfPropertyChange(() => SignalNum); } }

        private string src_Num = "0";
        public string Src_Num { get { return src_Num; } set { src_Num = value; NotifyOfPropertyChange(() => Src_Num); } }

        private string signalType;
        public string SignalType { get { return signalType; }            set { signalType = value; NotifyOfPropertyChange(() => SignalType); }        }

        private bool srcUhdEnable = true;
        public bool SrcUhdEnable { get { return srcUhdEnable; } set { srcUhdEnable = value;NotifyOfPropertyChange(()=> SrcUhdEnable); } }

    }
}
