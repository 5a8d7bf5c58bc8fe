using DMS.Module;
using DMS_Datas.Protocols;
using System.Collections.Generic;
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The screen protocol setting (ScreenProtocolSetView): the serial port, baud rate and
    /// protocol type the screens are driven with (a ScreenComParameter), and the link to them.
    /// </summary>
    public class ScreenProtocolSetViewModel : Colleague
    {
        public ScreenProtocolSetViewModel(IMediator mpater)
        {
            Mode = (int)MenuSettingModes.ScreenProtocolSet;
            mediator = mpater;
            mpater.Registor(this);
            COMList = ScreenControlViewModelFunc.GetAllSerialPorts();
            Parameter.CtrlCOM = COMList[0];
        }

        public List<string> COMList { get; set; }

        public List<int> BaudrateList { get; set; } = new List<int>() { 1200, 2400, 4800, 9600, 19200, 115200 };

        /// <summary>
        /// 0 raw bytes on the serial port, 1 framed for the controller's command port.
        /// </summary>
        public List<int> ProtocolTypeList { get; set; } = new List<int>() { 0, 1, 2, 3 };

        public ScreenComParameter Parameter { get; set; } = new ScreenComParameter();

        public override void SendMessage(int mode, object data)
        {
            mediator.SendMessage(mode, data);
        }

        public void ProtocolType_Click(object view, RoutedEventArgs e)
        {
            SendMessage((int)CtrlWallModes.ProtocolType, Parameter.CtrlProtocolType);
        }

        public void Connect_Click(object view, RoutedEventArgs e)
        {
            SendMessage((int)CtrlWallModes.ComConnect, new CMDScreenComm(Parameter.TypeIndex, Parameter.CtrlCOM, Parameter.CtrlBaudRate, Parameter.CtrlProtocolType));
        }

        public void DisConnect_Click(object view, RoutedEventArgs e)
        {
            SendMessage((int)CtrlWallModes.ComDisConnect, new CMDScreenComm(Parameter.TypeIndex, Parameter.CtrlCOM, Parameter.CtrlBaudRate, Parameter.CtrlProtocolType));
        }

        public void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            mediator.UnRegistor(this);
        }
    }
}
