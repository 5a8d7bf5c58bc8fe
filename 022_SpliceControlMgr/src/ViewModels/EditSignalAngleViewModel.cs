/*
 * Backs the dialog that reads and sets one signal's rotation angle. The constructor registers with
 * the mediator, copies the signal's index and type into the view and the bound properties, then
 * sends an angle query; the AngleReturnMode reply updates SignalAngle and SrcAngleEnable. Read
 * repeats the query, Confirm sends the current SignalAngle, Cancel closes the hosting window, and
 * unloading unregisters. The property base class holds the bound state and the angle choices 0,
 * 90, 180 and 270.
 */
using DMS.Module;
using DMS.Splice;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using PELRIMEX.Files;
using SpliceControlMgr.Views.LeftSetting;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    public class EditSignalAngleViewModel : EditSignalAngleViewModelProperty
    {
        private const int SetAngleMode = 247138304;
        private const int AngleReturnMode = 247138305;
        private const int AngleQueryCmdMode = 263913512;
        private const int AngleSetCmdMode = 263913513;

        #region 构造函数
        public EditSignalAngleViewModel(EditSignalAngleView view, BaseSignalViewModel Signal, IMediator mpater)
        {
            this.Mode = SetAngleMode;
            this.mediator = (IMediator)mpater;
            mpater.Registor(this);
            this.SingleAngleView = (EditSignalAngleView)view;
            this.CurrentSignal = Signal;
            this.InitData();
            CMDGetSignalAngle cmd = new CMDGetSignalAngle(this.CurrentSignal.Index);
            // The query reply later overwrites the values that InitData derived from the cached
            // signal.
            this.SendMessage(AngleQueryCmdMode, cmd);
        }
        #endregion

        #region 类内函数

        public void InitData()
        {
            this.SingleAngleView.IndexBox.Text = this.CurrentSignal.Index.ToString();
            this.SingleAngleView.TypeBox.Text = this.CurrentSignal.Type;
            this.Src_Num = this.CurrentSignal.Index.ToString();
            this.SignalType = this.CurrentSignal.Type;
            // An angle of 360 is shown as 0 but still counts as enabled, because SrcAngleEnable
            // depends only on the raw angle being above 0; an angle of 0 or less leaves it
            // disabled.
            this.SignalAngle = this.CurrentSignal.Angle == 360 ? 0 : this.CurrentSignal.Angle;
            this.SrcAngleEnable = this.CurrentSignal.Angle > 0;
        }

        public void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            this.mediator.UnRegistor(this);
        }
        #endregion

        #region 消息处理
        public override void SendMessage(int model, object data)
        {
            // Forwards to the mediator's SendMessage rather than TargetColleagueReceive, so
            // commands carry only the mode and no target colleague.
            this.mediator.SendMessage(model, data);
        }
        public override void ReceiveMessage(int mode, object data)
        {
            // The payload must be an object array, or the cast throws; mode 0 and a missing
            // element 1 are ignored before the reply is read.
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
                case AngleReturnMode:
                    QuerySignalAngleReturns currentSignalAngle = (QuerySignalAngleReturns)data2[1];
                    if (currentSignalAngle != null)
                    {
                        // Follows the same rule as InitData: a positive angle enables rotation
                        // with 360 folded to 0, so 90 stays 90 and 360 becomes 0. Zero or negative
                        // disables rotation and resets the angle to 0.
                        if (currentSignalAngle.nAngle > 0)
                        {
                            this.SrcAngleEnable = true;
                            this.SignalAngle = currentSignalAngle.nAngle == 360 ? 0 : currentSignalAngle.nAngle;
                        }
                        else
                        {
                            this.SrcAngleEnable = false;
                            this.SignalAngle = 0;
                        }
                    }
                    break;
            }
        }
        #endregion

        #region 界面事件
        public void SignalAngleCancel_Click(object view, RoutedEventArgs e)
        {
            // The argument must be the EditSignalAngleView, because it is cast to find the window
            // to close.
            Window.GetWindow((EditSignalAngleView)view).Close();
        }

        public void SignalAngleRead_Click(object view, RoutedEventArgs e)
        {
            CMDGetSignalAngle cmd = new CMDGetSignalAngle(this.CurrentSignal.Index);
            this.SendMessage(AngleQueryCmdMode, cmd);
        }

        public void SignalAngleConfirm_Click(object view, RoutedEventArgs e)
        {
            // Only SignalAngle is sent, since SrcAngleEnable isn't part of the command, and the
            // dialog stays open without re-reading.
            int srcAngle = this.SignalAngle;
            CMDSetSignalAngle cmd = new CMDSetSignalAngle(this.CurrentSignal.Index, srcAngle);
            this.SendMessage(AngleSetCmdMode, cmd);
        }

        #endregion
    }

    public class EditSignalAngleViewModelProperty : Colleague
    {
        private ObservableCollection<int> signalAngleList = new ObservableCollection<int>() { 0, 90, 180, 270 };
        public EditSignalAngleView SingleAngleView;
        private BaseSignalViewModel currentSignal;
        private int signalAngle;
        private String src_Num = "0";
        private String signalType;
        private Boolean srcAngleEnable;

        public BaseSignalViewModel CurrentSignal
        {
            get { return this.currentSignal; }
            set
            {
                this.currentSignal = value;
                NotifyOfPropertyChange(() => CurrentSignal);
            }
        }
        public ObservableCollection<int> SignalAngleList
        {
            get { return signalAngleList; }
            set
            {
                signalAngleList = value;
                NotifyOfPropertyChange(() => SignalAngleList);
            }
        }
        public int SignalAngle
        {
            get { return signalAngle; }
            set
            {
                signalAngle = value;
                NotifyOfPropertyChange(() => SignalAngle);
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
        public Boolean SrcAngleEnable
        {
            get { return srcAngleEnable; }
            set
            {
                this.srcAngleEnable = value;
                NotifyOfPropertyChange(() => SrcAngleEnable);
            }
        }
    }
}
