/*
 * Routes commands to a controller over either a socket or a serial port. The transport is chosen
 * once per instance through the socket flag. Each instance connect, disconnect and send call then
 * branches to SocketController or SerialPortController with the stored address and port. The
 * connected flag, timeout and delay are static, so all instances share them. Static helpers list
 * the serial ports, find ports that can be opened, and probe each port with a command, marking a
 * port true when its reply contains a fixed marker text.
 */
using DMS.Data;
using DMS.SerialPortHelper;
using DMS.SerialPortToController;
using DMS.SocketToController;
using DMS_Datas;
using System;
using System.Collections.Generic;

using System.IO.Ports;

namespace MyCommandSender
{
    /// <summary>
    /// NET Socket/SerialPort通信调用
    /// </summary>
    public class CMDSender
    {
        public string ADDRESS;
        public int PORT;
        public bool isSocket;
        /// <summary>
        /// Shared by every instance. In this class it is only written by SetTimeOut and read back
        /// by GetTimeOut.
        /// </summary>
        private static int TimeOut = 300;
        private static int DelayTime = 100;

        /// <summary>
        /// Static, so Connect or DisConnect on any instance changes what isConnected reports for
        /// all of them; ScreenConnect and the static DisConnect(string) never touch it.
        /// </summary>
        private static bool IsConnected = false;

        #region 构造函数
        /// <summary>
        /// Besides the instance fields, the settings are copied into the Port.Instance singleton,
        /// so the most recently constructed instance's address, port and transport are the ones
        /// held there.
        /// </summary>
        public CMDSender(string address, int port, bool socket = false)
        {
            ADDRESS = address;
            PORT = port;
            isSocket = socket;
            //控制器使用到的参数全部保存下来(全局配置信息)
            Port.Instance.Address = address;
            Port.Instance.aPort = port;
            Port.Instance.IsSocket = socket;
        }
        public string ScreenCom;
        public int ScreenBaud;
        /// <summary>
        /// This constructor fills only ScreenCom and ScreenBaud and leaves ADDRESS null, PORT 0 and
        /// isSocket false, so from such an instance only ScreenConnect has meaningful settings;
        /// Port.Instance is not updated.
        /// </summary>
        public CMDSender(string com,int baud)
        {
            ScreenCom=com;
            ScreenBaud=baud;
        }

        public CMDSender()
        {
        }
        #endregion
        #region 初始化CMD指令发送
        //INIT AND SET TIMEOUT
        /// <summary>
        /// 设置timeout USB模式 数值必须大于100
        /// </summary>
        /// <param name="timeout"></param>
        public static void SetTimeOut(int timeout)
        {
            TimeOut = timeout;
        }
        /// <summary>
        /// 设置timeout COM2模式 速度200以内
        /// </summary>
        /// <param name="timeout"></param>
        public static void SetTimeOutModel(int timeout)
        { 
            // This timeout goes to SerialPortController and is separate from the TimeOut field
            // above; GetComms sets it to 80 and leaves it there.
            SerialPortController.SetTimeOut(timeout);
        }
        /// <summary>
        /// 设置delaytime
        /// </summary>
        /// <param name="delaytime"></param>
        public static void SetDelayTime(int delaytime)
        {
            DelayTime = delaytime;
        }
        /// <summary>
        ///  获取timeout
        /// </summary>
        /// <returns></returns>
        public static int GetTimeOut()
        {
            return TimeOut;
        }
        /// <summary>
        /// 获取delaytime
        /// </summary>
        /// <returns></returns>
        public static int GetDelayTime()
        {
            return DelayTime;
        }
        /// <summary>
        /// 控制器是否连接
        /// </summary>
        /// <returns></returns>
        public static bool isConnected()
        {
            return IsConnected;
        }

        /// <summary>
        /// 连接控制器
        /// </summary>
        /// <returns></returns>
        public bool Connect()
        {
            string js = string.Empty;
            if (isSocket)
            {
                // On the socket path ADDRESS and PORT are a host and port; on the serial path the
                // same SerialPortController.Connect that ScreenConnect calls with a COM name and
                // baud rate receives them, so there they act as port name and baud.
                IsConnected = SocketController.Connect(ADDRESS, PORT);
                
            }
            else
            {
                IsConnected = SerialPortController.Connect(ADDRESS, PORT);
            }
            return IsConnected;
        }


        /// <summary>
        /// 连接控制器
        /// </summary>
        /// <returns></returns>
        public bool ScreenConnect()
        {
            bool isConnect = false;

            // The result is only returned, not stored in IsConnected, so isConnected does not
            // reflect the screen port.
            isConnect = SerialPortController.Connect(ScreenCom, ScreenBaud);
            return isConnect;
        }
        /// <summary>
        /// 断开控制器连接
        /// </summary>
        /// <returns></returns>
        public bool DisConnect()
        {
            bool ok;
            if (isSocket)
                ok = SocketController.DisConnect();
            else
                ok = SerialPortController.Disconnect(ADDRESS);
            // Returns whatever the disconnect call reports; on success the shared "connected"
            // flag is cleared.
            if (ok)
                IsConnected = false;
            return ok;
        }

        /// <summary>
        /// 断开控制器连接
        /// </summary>
        /// <param name="com"></param>
        public static bool DisConnect(string com)
        {
            // Closes a named serial port without changing IsConnected; GetComms calls it after
            // probing each port.
            return SerialPortController.Disconnect(com);
        }

        /// <summary>
        /// 发送控制指令
        /// </summary>
        /// <param name="cmdstring">指令字符串 如:0xcc 0x01 0x0d 0x00 0x00 0x00 0x00 0xdd 0xee 0xff</param>
        /// <param name="strcom">侦听端口 COM0,COM1,COM2...</param>
        /// <param name="baudrate">侦听波特率 115200,9600...</param>
        public static string SendCommand(string cmdstring,string strcom,int baudrate)
        {
            return SerialPortController.SendCMDStrToController(cmdstring, strcom, baudrate);
        }

        /// <summary>
        /// 发送控制指令并侦听数据返回(目录备份时将返回读取结果)
        /// </summary>
        /// <param name="cmdstring">指令字符串 如:0xcc 0x01 0x0d 0x00 0x00 0x00 0x00 0xdd 0xee 0xff</param>
        /// <param name="bRead">是否读取返回值</param>
        /// <returns>返回结果</returns>
        public string SendCommand(string cmdstring,bool bRead=false)
        {
            if (isSocket)
            {
                // Only the socket path forwards bRead; the serial call below has no read flag.
                return SocketController.SendCMDStrToController(cmdstring, ADDRESS, PORT,bRead);
            }
            else
                return SerialPortController.SendCMDStrToController(cmdstring, ADDRESS, PORT);
        }

        /// <summary>
        /// 发送十六进制字符串指令集
        /// </summary>
        /// <param name="bArray"></param>
        /// <param name="bRead"></param>
        /// <returns></returns>
        public string Send_HexString_Command(byte[] bArray,bool bRead=false)
        {
            if (isSocket)
            {
                return SocketController.SendCMDStrToController(bArray, ADDRESS, PORT, bRead);
            }
            else
            {
                // Passes count 0 and offset 0, the same values SendCommand(byte[]) forwards when
                // called with its defaults for the whole array.
                return SerialPortController.SendCMDStrToController(bArray, ADDRESS, PORT, 0, 0);
            }

        }

        /// <summary>
        /// 发送十六进制字符串指令集
        /// </summary>
        /// <param name="strCom">指定发送指令端口</param>
        /// <param name="Port">指定发送指令波特率</param>
        /// <param name="bArray">发送指令数据</param>
        /// <param name="bRead"></param>
        /// <returns></returns>
        public string Send_HexString_Command(string strCom,int Port,byte[] bArray, bool bRead = false)
        {
            // Always uses the serial path with the given port and baud, regardless of isSocket;
            // bRead is not forwarded.
            return SerialPortController.SendCMDStrToController(bArray, strCom, Port, 0, 0);
        }
        /// <summary>
        /// 从字节数组的指定偏移位置发送count个字节到控制器
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offset"></param>
        /// <param name="count"></param>
        /// <param name="bread"></param>
        /// <returns></returns>
        public string SendCommand(byte[] bytes, int offset = 0, int count = 0,bool bread = false)
        {
            if (isSocket)
            {
                // Either value being nonzero selects the slice: offset 2, count 3 copies bytes[2],
                // bytes[3], bytes[4]. An offset with count 0 yields an empty array, and offset +
                // count beyond the array length throws IndexOutOfRangeException.
                if (offset != 0 || count != 0)
                {
                    byte[] nbytes = new byte[count];
                    for (int i = 0; i < count; i++)
                    {
                        nbytes[i] = bytes[i + offset];
                    }
                    return SocketController.SendCMDStrToController(nbytes, ADDRESS, PORT, bread);
                }
                else
                {
                    return SocketController.SendCMDStrToController(bytes, ADDRESS, PORT, bread);
                }
            }
            else
            {
                // The serial path does no slicing here and hands count and offset to
                // SerialPortController unchanged.
                return SerialPortController.SendCMDStrToController(bytes, ADDRESS, PORT, count, offset);
            }
        }

        /// <summary>
        /// 获取计算机所有串口
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllSerialPorts()
        {
            // The result is never empty: when SerialPortUtil reports null or no ports, "COM1" is
            // supplied as the single entry.
            List<string> list = new List<string>();
            string[] ports = SerialPortUtil.GetPortNames();
            if (ports != null)
            {
                list.AddRange(ports);
                if (ports.Length == 0)
                    list.Add("COM1");
            }
            else
                list.Add("COM1");
            return list;
        }

        /// <summary>
        /// 获取返回所有可用串口集
        /// </summary>
        /// <returns></returns>
        public static List<string> GetFreeSerialPort()
        {
            List<string> list = new List<string>();
            // Enumerates through System.IO.Ports directly and opens each port with default
            // settings; a port that throws on Open, for example because it is already in use, is
            // left out.
            string[] ports = SerialPort.GetPortNames();
            SerialPort serialPort;
            foreach (string portName in ports)
            {
                try
                {
                    serialPort = new SerialPort(portName);
                    serialPort.Open();
                    if (serialPort.IsOpen)
                    {
                        list.Add(portName);
                        serialPort.Close();
                    }
                }
                catch (Exception)
                {
                    continue; }

            }
            return list;
        }

        /// <summary>
        /// 探测可用串口返回探测结果
        /// 【Key:串口名_COM1】【Value:true/false】
        /// </summary>
        /// <param name="str">探测指令</param>
        /// <returns>探测结果（全部串口,true表示指令反馈正常）</returns>
        public static Dictionary<string, bool> GetComms(string str)
        {
            Dictionary<string, bool> dictionary = new Dictionary<string, bool>();
            // GetComms probes whatever GetAllSerialPorts returns, so with no real ports it probes
            // "COM1".
            List<string> portList = MyCommandSender.CMDSender.GetAllSerialPorts();
            string js = "this com is correct";
            if (portList == null)
            {
                return null;
            }
            else
            {
                foreach (string portname in portList)
                {   
                    // Every probe uses the 80 timeout and a fixed 115200 baud, and that timeout
                    // stays in effect on SerialPortController after the loop.
                    MyCommandSender.CMDSender.SetTimeOutModel(80);
                    string client = MyCommandSender.CMDSender.SendCommand(str, portname, 115200);
                    // A reply such as "...this com is correct..." maps to true; any other reply,
                    // or null, maps to false.
                    if (client != null)
                    {
                        if (client.Contains(js))
                        {
                            dictionary.Add(portname, true);
                        }
                        else
                        {
                            dictionary.Add(portname, false);
                        }
                    }
                    else
                    { 
                        dictionary.Add(portname, false); 
                    }
                    // Each port is closed and followed by a 100 ms pause before the next probe.
                    DisConnect(portname);
                    System.Threading.Thread.Sleep(100);

                }
                return dictionary;
            }
        }
        #endregion
    }

}
