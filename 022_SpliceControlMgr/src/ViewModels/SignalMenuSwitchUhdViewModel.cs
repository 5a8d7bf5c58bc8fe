/*
 * Backs the dialog that switches a UHD signal's window number and chooses its layout. Signals are
 * grouped four to a board: Index 1 to 4 belong to hardware ID 1, 5 to 8 to ID 2, and so on, and
 * every command goes to that board ID. The constructor registers with the mediator, fills the view
 * from the signal and sends a query whose UhdFrameReturnMode reply sets SignalNum. Confirm sends a
 * switch built from SignalNum and re-queries, while the four layout buttons each send one fixed
 * layout. The property base class holds the bound state.
 */
using DMS.Module;
using DMS.Splice;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using PELRIMEX.Files;
using SpliceControlMgr.Views.LeftSetting;
using System;
using System.Collections.ObjectModel;
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    public class SignalMenuSwitchUhdViewModel : SignalMenuSwitchUhdViewModelProperty
    {
        private const int SwitchUhdMode = 247138560;
        private const int UhdFrameReturnMode = 247138561;
        private const int UhdSwitchCmdMode = 263913520;
        private const int UhdFrameQueryCmdMode = 263913521;
        private const int UhdLayoutCmdMode = 263913525;

        #region 构造函数
        public SignalMenuSwitchUhdViewModel(SignalMenuSwitchUhdView view, BaseSignalViewModel Signal, IMediator mpater)
        {
            this.Mode = SwitchUhdMode;
            this.mediator = (IMediator)mpater;
            mpater.Registor(this);
            this.SwitchUhdView = (SignalMenuSwitchUhdView)view;
            this.CurrentSignal = Signal;
            this.InitData();
            // Read ignores its arguments, so calling it with nulls here just sends the initial
            // query.
            SignalUhdRead_Click(null, null);
        }
        #endregion

        #region 类内函数

        public void InitData()
        {
            this.SwitchUhdView.IndexBox.Text = this.CurrentSignal.Index.ToString();
            this.SwitchUhdView.TypeBox.Text = this.CurrentSignal.Type;
            this.Src_Num = this.CurrentSignal.Index.ToString();
            this.SignalType = this.CurrentSignal.Type;
        }

        public void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            this.mediator.UnRegistor(this);
        }
        #endregion

        #region 消息处理
        public override void SendMessage(int model, object data)
        {
            this.mediator.SendMessage(model, data);
        }
        public override void ReceiveMessage(int mode, object data)
        {
            // The payload must be an object array, or the cast throws; mode 0 and a null element 1
            // end handling early.
            object[] data2 = (object[])data;
            switch (mode)
            {
                case 0: return;
            }
            if (data == null || data2[1] == null)
            {
                return;
            } 
            switch (mode)
            {
                case UhdFrameReturnMode:
                    QueryUhdEnableReturns currentSwitchUHD = (QueryUhdEnableReturns)data2[1];
                    if (currentSwitchUHD != null)
                    {
                        // A positive channel ID becomes SignalNum; zero or negative sets 0, which
                        // isn't one of the SignalNumList choices 1 and 2.
                        if (currentSwitchUHD.nCh_ID > 0)
                        {
                            this.SignalNum = currentSwitchUHD.nCh_ID;
                        }
                        else
                        {
                            this.SignalNum = 0;
                        }
                    }
                    break;
            }
        }
        #endregion

        #region 界面事件
        public void SignalUhdCancel_Click(object view, RoutedEventArgs e)
        {
            Window.GetWindow((SignalMenuSwitchUhdView)view).Close();
        }

        public void SignalUhdRead_Click(object view, RoutedEventArgs e)
        {
            // The board ID comes from the 1-based signal index: Index 6 gives (6 - 1) / 4 + 1 = 2.
            CMDGetSignalUhd cmd = new CMDGetSignalUhd((this.CurrentSignal.Index - 1) / 4 + 1);
            this.SendMessage(UhdFrameQueryCmdMode, cmd);
        }

        public void SignalUhdConfirm_Click(object view, RoutedEventArgs e)
        {
            // With isSwitchClick at 0 the else branch applies: positions 0 and 1 on the board send
            // SignalNum + 1, and positions 2 and 3 send it unchanged. For example, Index 6 has
            // position 5 % 4 = 1, so SignalNum 1 is sent as 2 to board 2, while Index 7 has
            // position 2 and sends 1.
            int isSwitchClick = 0;
            int tmpSignalNum = this.SignalNum;
            int hardwareID = (this.CurrentSignal.Index - 1) / 4 + 1;
            int signalIndex = (this.CurrentSignal.Index - 1) % 4;
            if (isSwitchClick != 0)
            {
                if (signalIndex == 0 || signalIndex == 1)
                    tmpSignalNum--;
                else if (signalIndex == 2 || signalIndex == 3)
                    tmpSignalNum++;
            }
            else
            {
                if (signalIndex == 0 || signalIndex == 1)
                    tmpSignalNum++;
            }
            CMDUhdSwitchWindow cmd = new CMDUhdSwitchWindow(hardwareID, tmpSignalNum);
            this.SendMessage(UhdSwitchCmdMode, cmd);
            // Re-queries so the reply refreshes SignalNum from the board instead of leaving the
            // local value.
            this.SignalUhdRead_Click(null, null);       
        }
        public void SignalLayout1Confirm_Click(object view, RoutedEventArgs e)
        {
            // Each layout button builds the command from the board ID and SignalNum, sets the
            // layout values with CMDUhdLayoutWindow, and sends it under UhdLayoutCmdMode; no
            // re-query follows.
            int tmpSignalNum = this.SignalNum;
            int hardwareID = (this.CurrentSignal.Index - 1) / 4 + 1;
            CMDUhdSwitchWindow cmd = new CMDUhdSwitchWindow(hardwareID, tmpSignalNum);
            cmd.CMDUhdLayoutWindow(hardwareID, 0);
            this.SendMessage(UhdLayoutCmdMode, cmd);
        }
        public void SignalLayout2Confirm_Click(object view, RoutedEventArgs e)
        {
            int tmpSignalNum = this.SignalNum;
            int hardwareID = (this.CurrentSignal.Index - 1) / 4 + 1;
            CMDUhdSwitchWindow cmd = new CMDUhdSwitchWindow(hardwareID, tmpSignalNum);
            cmd.CMDUhdLayoutWindow(hardwareID, 1);
            this.SendMessage(UhdLayoutCmdMode, cmd);
        }
        public void SignalLayout3Confirm_Click(object view, RoutedEventArgs e)
        {
            int tmpSignalNum = this.SignalNum;
            int hardwareID = (this.CurrentSignal.Index - 1) / 4 + 1;
            CMDUhdSwitchWindow cmd = new CMDUhdSwitchWindow(hardwareID, tmpSignalNum);
            // This button passes 3 plus five further values, while the fourth layout button passes
            // 2.
            cmd.CMDUhdLayoutWindow(hardwareID, 3,3,1,1,1,1,1);
            this.SendMessage(UhdLayoutCmdMode, cmd);
        }
        public void SignalLayout4Confirm_Click(object view, RoutedEventArgs e)
        {
            int tmpSignalNum = this.SignalNum;
            int hardwareID = (this.CurrentSignal.Index - 1) / 4 + 1;
            CMDUhdSwitchWindow cmd = new CMDUhdSwitchWindow(hardwareID, tmpSignalNum);
            cmd.CMDUhdLayoutWindow(hardwareID, 2);
            this.SendMessage(UhdLayoutCmdMode, cmd);
        }

        #endregion
    }

    public class SignalMenuSwitchUhdViewModelProperty : Colleague
    {
        /// <summary>
        /// Choices for SignalNum, which starts at 1.
        /// </summary>
        private ObservableCollection<int> signalNumList = new ObservableCollection<int>() { 1, 2 };
        private int signalNum = 1;
        public SignalMenuSwitchUhdView SwitchUhdView;
        private BaseSignalViewModel currentSignal;
        private String src_Num = "0";
        private String signalType;
        /// <summary>
        /// Starts enabled, and nothing in this view model changes it.
        /// </summary>
        private Boolean srcUhdEnable = true;

        public BaseSignalViewModel CurrentSignal
        {
            get { return this.currentSignal; }
            set
            {
                this.currentSignal = value;
                NotifyOfPropertyChange(() => CurrentSignal);
            }
        }
        public ObservableCollection<int> SignalNumList
        {
            get { return signalNumList; }
            set
            {
                signalNumList = value;
                NotifyOfPropertyChange(() => SignalNumList);
            }
        }
        public int SignalNum
        {
            get { return signalNum; }
            set
            {
                signalNum = value;
                NotifyOfPropertyChange(() => SignalNum);
            }
        }
        public String Src_Num
        {
            get { return src_Num; }
            set
            {
                this.src_Num = value;
                NotifyOfPropertyChange(() => Src_Num);
            }
        }
        public String SignalType
        {
            get { return signalType; }
            set
            {
                this.signalType = value;
                NotifyOfPropertyChange(() => SignalType);
            }
        }
        public Boolean SrcUhdEnable
        {
            get { return srcUhdEnable; }
            set
            {
                this.srcUhdEnable = value;
                NotifyOfPropertyChange(() => SrcUhdEnable);
            }
        }
    }
}
