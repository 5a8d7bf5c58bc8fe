/*
 * Holds the external control link settings for binding: communication type, connection and applied
 * flags, protocol type, port name, baud rate and control way. Each property setter stores the
 * value and then raises NotifyOfPropertyChange with its own name, so bound views refresh. The
 * setters don't compare against the old value and check no range. Assigning the same value still
 * raises a notification, and an out-of-range number such as 2 for TypeIndex or ControlWay is kept
 * as given. The class holds no logic of its own beyond storing values and raising these
 * notifications.
 */
using DMS.Models;

namespace SpliceControlMgr.ViewModels
{
    public class ScreenComParameter : DMS.Module.Colleague
    {
        /// <summary>
        /// Starts at 0. Per the property comment, 0 means baud rate and 1 means network port.
        /// </summary>
        private int typeIndex;
        /// <summary>
        /// 外控通讯类型（0波特率，1网口）
        /// </summary>
        public int TypeIndex
        {
            get { return typeIndex; }
            set
            {
                typeIndex = value;
                this.NotifyOfPropertyChange(() => TypeIndex);
            }
        }

        /// <summary>
        /// Starts false and is only changed by whatever assigns the property.
        /// </summary>
        private bool isCtrlConnected;
        /// <summary>
        /// 外控制板是否连接
        /// </summary>
        public bool IsCtrlConnected
        {
            get { return isCtrlConnected; }
            set
            {
                isCtrlConnected = value;
                this.NotifyOfPropertyChange(() => IsCtrlConnected);
            }
        }


        private bool isStartUsing;
        /// <summary>
        /// 是否已应用控制连接方式
        /// </summary>
        public bool IsStartUsing
        {
            get { return isStartUsing; }
            set
            {
                isStartUsing = value;
                this.NotifyOfPropertyChange(() => IsStartUsing);
            }
        }


        private int ctrlProtocolType;
        /// <summary>
        /// 外控协议类型
        /// </summary>
        public int CtrlProtocolType
        {
            get { return ctrlProtocolType; }
            set
            {
                ctrlProtocolType = value;
                this.NotifyOfPropertyChange(() => CtrlProtocolType);
            }
        }

        /// <summary>
        /// Starts as an empty string rather than null, so readers can use it without a null check
        /// before a port is chosen.
        /// </summary>
        private string ctrlCOM = string.Empty;
        /// <summary>
        /// 外控制口号
        /// </summary>
        public string CtrlCOM
        {
            get { return ctrlCOM; }
            set
            {
                ctrlCOM = value;
                this.NotifyOfPropertyChange(() => CtrlCOM);
            }
        }

        /// <summary>
        /// Starts at 115200, so a serial setup that never sets the rate uses that value.
        /// </summary>
        private int ctrlBaudRate = 115200;
        /// <summary>
        /// 外控波特率，默认115200
        /// </summary>
        public int CtrlBaudRate
        {
            get { return ctrlBaudRate; }
            set
            {
                ctrlBaudRate = value;
                this.NotifyOfPropertyChange(() => CtrlBaudRate);
            }
        }


        /// <summary>
        /// Starts at 0. Per the property comment, 0 means serial and 1 means network port.
        /// </summary>
        private int controlWay;
        /// <summary>
        /// 控制方式（0串口，1网口）
        /// </summary>
        public int ControlWay
        {
            get { return controlWay; }
            set
            {
                controlWay = value;
                this.NotifyOfPropertyChange(() => ControlWay);
            }
        }
    }
}
