/*
 * Holds the editable settings of one matrix device for binding: identity, type and model, channel
 * counts, serial-line parameters, network endpoint, delay, address and control code. Each setter
 * raises a Caliburn.Micro change notification. Fields start with defaults, such as a TCP
 * connection on port 5000, hex commands, 32 inputs and outputs, and a 9600-baud, 8-data-bit,
 * 1-stop-bit, no-parity serial setting. The non-bound lists supply the choices for the serial
 * settings, and each serial default appears in its matching list.
 */
using DMS.Module;
using System;
using System.Collections.ObjectModel;
using Caliburn.Micro;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// 矩阵厂商视图模型
    /// </summary>
    public class MatrixVenderViewModelProperty : PropertyChangedBase
    {
        #region 属性变更通知属性
        private bool isSelected;
        /// <summary>
        /// 矩阵是否被选中
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; NotifyOfPropertyChange(() => IsSelected); }
        }

        /// <summary>
        /// Starts at 2. The mapping methods do not copy it, so every view model built by FromModel
        /// starts with 2.
        /// </summary>
        private int outputText = 2;
        public int OutputText
        {
            get { return outputText; }
            set { outputText = value; NotifyOfPropertyChange(() => OutputText); }
        }

        /// <summary>
        /// Starts at 3 and, like OutputText, is not carried through FromModel or ToModel.
        /// </summary>
        private int inputText = 3;
        public int InputText
        {
            get { return inputText; }
            set { inputText = value; NotifyOfPropertyChange(() => InputText); }
        }

        private string outputCode;
        public string OutputCode
        {
            get { return outputCode; }
            set { outputCode = value; NotifyOfPropertyChange(() => OutputCode); }
        }


        /// <summary>
        /// A fresh GUID identifies a newly created matrix; FromModel replaces it with the stored
        /// uuid.
        /// </summary>
        private string uuid = Guid.NewGuid().ToString();
        /// <summary>
        /// 矩阵唯一标识
        /// </summary>
        public string UUID
        {
            get { return uuid; }
            set { uuid = value; NotifyOfPropertyChange(() => UUID); }
        }

        /// <summary>
        /// New matrices default to the VGA type.
        /// </summary>
        private string type = "VGA";
        /// <summary>
        /// 矩阵类型
        /// </summary>
        public string Type
        {
            get { return type; }
            set { type = value; NotifyOfPropertyChange(() => Type); }
        }

        private string model;
        /// <summary>
        /// 矩阵型号
        /// </summary>
        public string Model
        {
            get { return model; }
            set { model = value; NotifyOfPropertyChange(() => Model); }
        }

        private string name;
        /// <summary>
        /// 矩阵名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; NotifyOfPropertyChange(() => Name); }
        }

        /// <summary>
        /// A plain string, so the setter accepts any text; the default is TCP.
        /// </summary>
        private string connectionMode = "TCP";
        /// <summary>
        /// 矩阵连接方式
        /// </summary>
        public string ConnectionMode
        {
            get { return connectionMode; }
            set { connectionMode = value; NotifyOfPropertyChange(() => ConnectionMode); }
        }

        /// <summary>
        /// Defaults to true, so control codes are treated as hex unless changed.
        /// </summary>
        private bool isHex = true;
        /// <summary>
        /// 矩阵命令是否为hex类型
        /// </summary>
        public bool IsHex
        {
            get { return isHex; }
            set { isHex = value; NotifyOfPropertyChange(() => IsHex); }
        }

        /// <summary>
        /// 32 input channels by default, the same as the output default.
        /// </summary>
        private int input = 32;
        /// <summary>
        /// 矩阵输入通道
        /// </summary>
        public int Input
        {
            get { return input; }
            set { input = value; NotifyOfPropertyChange(() => Input); }
        }

        private int output = 32;
        /// <summary>
        /// 矩阵输出通道
        /// </summary>
        public int Output
        {
            get { return output; }
            set { output = value; NotifyOfPropertyChange(() => Output); }
        }

        /// <summary>
        /// Null until set; there is no default serial port.
        /// </summary>
        private string com;
        /// <summary>
        /// 矩阵串口号
        /// </summary>
        public string COM
        {
            get { return com; }
            set { com = value; NotifyOfPropertyChange(() => COM); }
        }

        /// <summary>
        /// The default 9600 is one of the entries in BaudRateList.
        /// </summary>
        private int baudRate = 9600;
        /// <summary>
        /// 矩阵波特率
        /// </summary>
        public int BaudRate
        {
            get { return baudRate; }
            set { baudRate = value; NotifyOfPropertyChange(() => BaudRate); }
        }

        private int dataBit = 8;
        /// <summary>
        /// 矩阵数据位
        /// </summary>
        public int DataBit
        {
            get { return dataBit; }
            set { dataBit = value; NotifyOfPropertyChange(() => DataBit); }
        }

        /// <summary>
        /// A double, because 1.5 is one of the stop-bit choices in StopBitList.
        /// </summary>
        private double stopBit = 1;
        /// <summary>
        /// 矩阵停止位
        /// </summary>
        public double StopBit
        {
            get { return stopBit; }
            set { stopBit = value; NotifyOfPropertyChange(() => StopBit); }
        }

        /// <summary>
        /// Held as text and not checked by the setter; the default NONE matches an entry of
        /// CheckBitList.
        /// </summary>
        private string checkBit = "NONE";
        /// <summary>
        /// 矩阵校验位
        /// </summary>
        public string CheckBit
        {
            get { return checkBit; }
            set { checkBit = value; NotifyOfPropertyChange(() => CheckBit); }
        }

        /// <summary>
        /// Null until set; unlike the port, there is no default address.
        /// </summary>
        private string ipAddress;
        /// <summary>
        /// 矩阵网络地址
        /// </summary>
        public string IpAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; NotifyOfPropertyChange(() => IpAddress); }
        }

        /// <summary>
        /// Defaults to port 5000.
        /// </summary>
        private int port = 5000;
        /// <summary>
        /// 矩阵网络端口
        /// </summary>
        public int Port
        {
            get { return port; }
            set { port = value; NotifyOfPropertyChange(() => Port); }
        }

        /// <summary>
        /// Defaults to 100.
        /// </summary>
        private int delay = 100;
        /// <summary>
        /// 矩阵延时
        /// </summary>
        public int Delay
        {
            get { return delay; }
            set { delay = value; NotifyOfPropertyChange(() => Delay); }
        }

        /// <summary>
        /// Defaults to 1.
        /// </summary>
        private int address = 1;
        /// <summary>
        /// 矩阵地址
        /// </summary>
        public int Address
        {
            get { return address; }
            set { address = value; NotifyOfPropertyChange(() => Address); }
        }
        /// <summary>
        /// Null until set or loaded from a model.
        /// </summary>
        private string code;
        /// <summary>
        /// 矩阵控制指令
        /// </summary>
        public string Code
        {
            get { return code; }
            set { code = value; NotifyOfPropertyChange(() => Code); }
        }
        #endregion

        #region 非绑定属性
        /// <summary>
        /// Assigning a new list raises a change notification for the property. Adding or removing
        /// entries is reported by ObservableCollection itself.
        /// </summary>
        private ObservableCollection<int> baudRateList = new ObservableCollection<int> { 1200, 2400, 4800, 9600, 14400, 19200, 38400, 57600, 115200 };
        /// <summary>
        /// 矩阵波特率列表
        /// </summary>
        public ObservableCollection<int> BaudRateList
        {
            get { return baudRateList; }
            set
            {
                baudRateList = value;
                NotifyOfPropertyChange(() => BaudRateList);
            }
        }

        /// <summary>
        /// Listed from 8 down to 5, so the default of 8 comes first.
        /// </summary>
        private ObservableCollection<int> databitList = new ObservableCollection<int> { 8, 7, 6, 5 };
        /// <summary>
        /// 数据位列表
        /// </summary>
        public ObservableCollection<int> DatabitList
        {
            get { return databitList; }
            set
            {
                databitList = value;
                NotifyOfPropertyChange(() => DatabitList);
            }
        }

        /// <summary>
        /// Offers 1, 1.5 and 2 stop bits; this is the reason StopBit is a double.
        /// </summary>
        private ObservableCollection<double> stopBitList = new ObservableCollection<double> { 1, 1.5, 2 };
        /// <summary>
        /// 矩阵停止位列表
        /// </summary>
        public ObservableCollection<double> StopBitList
        {
            get { return stopBitList; }
            set
            {
                stopBitList = value;
                NotifyOfPropertyChange(() => StopBitList);
            }
        }

        /// <summary>
        /// Offers the three parity names that CheckBit is expected to hold, with NONE as its
        /// default.
        /// </summary>
        private ObservableCollection<string> checkBitList = new ObservableCollection<string> { "NONE", "ODD", "EVEN" };
        /// <summary>
        /// 矩阵校验位列表
        /// </summary>
        public ObservableCollection<string> CheckBitList
        {
            get { return checkBitList; }
            set
            {
                checkBitList = value;
                NotifyOfPropertyChange(() => CheckBitList);
            }
        }
        #endregion
    }
}
