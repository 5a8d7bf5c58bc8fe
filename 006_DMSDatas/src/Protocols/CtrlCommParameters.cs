/*
 * Plain holder for one control connection's settings: type index, connected and in-use flags,
 * protocol type, serial port name, baud rate and control way. Its fields are public and mutable,
 * and the seven-argument constructor copies its arguments in order without checks.
 */
using System;

namespace DMS_Datas.Protocols
{
    public class CtrlCommParameters
    {
        public int TypeIndex;//总类编号，暂时分为模拟与Tcp-ip两类，画面模式是0，Mcu模式是1
        public bool isCtrlConnected;//已连接
        public bool isStartUsing;//启动控制
        public int ctrlProtocolType;//协议类型
        public string ctrlCOM;//串口
        public int ctrlBaudRate;// 波特率
        public int controlWay;//控制方式

        public CtrlCommParameters()
        {

        }

        //------------有参构造函数---------
        public CtrlCommParameters(int Index, bool connect, bool startusing, int ProtocolType, string COM, int BaudRate, int nControlWay)
        {
            this.TypeIndex = Index;
            this.isCtrlConnected = connect;
            this.isStartUsing = startusing;
            this.ctrlProtocolType = ProtocolType;
            this.ctrlCOM = COM;
            this.ctrlBaudRate = BaudRate;
            this.controlWay = nControlWay;
        }

    }
}
