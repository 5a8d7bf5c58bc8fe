/*
 * Collects command builders for login, serial-port settings, output boards and wall background and
 * mapping, plus three plain data holders. Each builder takes values through a constructor or
 * public members, and GetProtocolString writes them after a keyword, comma-separated, inside angle
 * brackets, without range checks. CMDCommParam, CMDNetPortLook and CMDScreenComm have no protocol
 * method and only hold values.
 */
using System;

namespace DMS_Datas.Protocols
{
    public class CMDNetLogin
    {
        /// <summary>
        /// '实际用户输入的账号
        /// </summary>
        private string user;
        /// <summary>
        /// '实际用户输入的账号
        /// </summary>
        public string User { get => user; set => user = value; }

        /// <summary>
        /// '实际用户输入的密码
        /// </summary>
        private string pwd;
        /// <summary>
        /// '实际用户输入的密码
        /// </summary>
        public string Pwd { get => pwd; set => pwd = value; }

        /// <summary>
        /// Both strings must be non-null, because GetProtocolString calls ToString on them and that
        /// throws NullReferenceException on null.
        /// </summary>
        public CMDNetLogin(string user, string pwd)
        {
            User = user;
            Pwd = pwd;
        }

        /// <summary>
        /// 获取软件命令协议字符串
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Account and password go out as plain text separated by one comma, so a comma inside
            // either value shifts the fields; for example, "a" and "b" give "<login,a,b>".
            return "<login," + User.ToString() + "," + Pwd.ToString() + ">";
        }
    }

    public class CMDCommParam
    {
        public string strCom;
        public string lstIp;
        public string lstMac;
        public string lstMask;
        public string lstGar;
        public int nPort;
        public int baudrate;

        public CMDCommParam() { }
        /// <summary>
        /// Copies the seven values into public fields as they are, with nothing parsed or checked.
        /// </summary>
        public CMDCommParam(string com, string ip, string mac, string mask, string gar, int port, int baud)
        {
            strCom = com;
            lstIp = ip;
            lstMac = mac;
            lstMask = mask;
            lstGar = gar;
            nPort = port;
            baudrate = baud;
        }
    }

    /// <summary>
    /// 处理器发送双网口设备的网口端口给设备端，设备端查询端口回复包
    /// 以太网端口查回命令类
    /// </summary>
    public class CMDNetPortLook
    {
        /// <summary>
        /// '端口列表
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<Int32> portList = new System.Collections.ObjectModel.ObservableCollection<Int32>();

        public string ipAddress { get; set; }
        public bool isSocket { get; set; }

        public CMDNetPortLook() { }

        /// <summary>
        /// 更新端口和IP状态
        /// </summary>
        /// <param name="PortList"></param>
        /// <param name="IpAddress"></param>
        /// <param name="IsSocket"></param>
        public CMDNetPortLook(System.Collections.ObjectModel.ObservableCollection<Int32> PortList, string IpAddress, bool IsSocket)
        {
            // Copies the elements one by one into this object's own collection, keeping order and
            // duplicates. Later changes to the caller's collection therefore do not reach
            // portList, and a null PortList throws on the foreach.
            foreach (int i in PortList) { portList.Add(i); }
            ipAddress = IpAddress;
            isSocket = IsSocket;
        }
    }


    /// <summary>
    /// 处理器主动查询网络设备的自定义1-5串口类型
    /// </summary>
    public class CMDQueryExCom
    {
        public CMDQueryExCom() { }

        /// <summary>
        /// 获取软件命令协议字符串
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Every value after the keyword is fixed, so this query takes no parameters.
            return "<ctrcmdbox,235,162,10,131,1>";
        }
    }

    /// <summary>
    /// 设置大屏串口波特率
    /// 大屏串口设置的数据类型
    /// </summary>
    public class CMDScreenComm
    {
        public string strCom;
        public int baudrate;
        public int ctrlProtocolType;
        public int ctrlTypeIndex;

        public CMDScreenComm() { }
        public CMDScreenComm(int index, string com, int baud, int ProtocolType)
        {
            ctrlTypeIndex = index;
            strCom = com;
            baudrate = baud;
            ctrlProtocolType = ProtocolType;
        }
    };

    public class CMDSetExCom
    {
        public CMDSetExCom(int ntype, int nportnum, int nvalue)
        {
            Type = ntype;
            PortNum = nportnum;
            Value = nvalue;
        }
        /// <summary>
        /// 获取软件命令协议字符串
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Type is added to 129 to form the fourth value, followed by a constant 1, Value,
            // PortNum and a constant 150, with PortNum written after Value, the reverse of the
            // constructor order. Example: type 2, port 3, value 9600 gives
            // "<ctrcmdbox,235,162,4,131,1,9600,3,150>".
            return "<ctrcmdbox,235,162,4," + (129 + Type).ToString() + ",1," + Value.ToString() + "," + PortNum.ToString() + ",150>";
        }
        public int Type { get; set; }
        public int PortNum { get; set; }
        public int Value { get; set; }
    };

    /// <summary>
    /// 按输出口查询输出信息命令
    /// </summary>
    public class CMDOutget
    {
        public CMDOutget() { }

        public CMDOutget(int Board_id)
        {
            nBoard_id = Board_id;
        }

        /// <summary>
        /// 获取软件命令协议字符串
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Example: board 5 gives "<outget,5>".
            return "<outget," + nBoard_id.ToString() + ">";
        }

        public int nBoard_id { get; set; }

    }

    /// <summary>
    /// 输出板在大屏上的背景色查询命令
    /// </summary>
    public class CMDOutputBackgdparaGet
    {
        public CMDOutputBackgdparaGet() { }

        public CMDOutputBackgdparaGet(int Wall_ID)
        {
            nWall_ID = Wall_ID;
        }

        /// <summary>
        /// 获取软件命令协议字符串
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Uses the same keyword as PublicAREABGRead, but no 100 is added to the wall id here,
            // so wall 2 gives "<getbackgdpara,2>".
            return "<getbackgdpara," + nWall_ID.ToString() + ">";
        }

        public int nWall_ID { get; set; }

    }

    /// <summary>
    /// 设置输出板大屏背景色命令
    /// </summary>
    public class CMDOutputBackgdset
    {
        public CMDOutputBackgdset() { }

        public CMDOutputBackgdset(int Wall_ID, int R, int G, int B)
        {
            nWall_ID = Wall_ID;
            // The colour parts are ints, so unlike the byte array in PublicAREABGSet nothing keeps
            // them within 0-255 before they are written.
            nR = R; nG = G; nB = B;
        }

        /// <summary>
        /// 获取软件命令协议字符串
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            return "<backgdset ," + nWall_ID.ToString() + "," + nR.ToString() + "," + nG.ToString() + "," + nB.ToString() + ">";
        }

        public int nWall_ID { get; set; }
        public int nR { get; set; }
        public int nG { get; set; }
        public int nB { get; set; }
    }

    /// <summary>
    /// 清除输出板大屏背景色
    /// </summary>
    public class CMDOutsetReset
    {
        public CMDOutsetReset() { }

        public CMDOutsetReset(int Wall_id)
        {
            nWall_id = Wall_id;
        }

        /// <summary>
        /// 获取软件命令协议字符串
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Only the wall id varies and the two values after it are fixed, so wall 1 gives
            // "<outset,1,65535,65535>".
            return "<outset," + nWall_id.ToString() + ",65535,65535>";
        }

        public int nWall_id { get; set; }
    }

    /// <summary>
    /// 清除输出板大屏背景色
    /// </summary>
    public class CMDOutsetClear
    {
        public CMDOutsetClear() { }

        public CMDOutsetClear(int Wall_id)
        {
            nWall_id = Wall_id;
        }

        /// <summary>
        /// 获取软件命令协议字符串
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Only the wall id varies and the two values after it are fixed, so wall 1 gives
            // "<outmap,1,255,255>".
            return "<outmap," + nWall_id.ToString() + ",255,255>";
        }

        public int nWall_id { get; set; }
    }

    /// <summary>
    /// 设置输出母图命令 (802)
    /// </summary>
    public class CMDSetOutMap
    {
        public CMDSetOutMap(int Wall_ID, System.Collections.Generic.List<string> _subLogic)
        {
            // The stored wall id is one less than the given one, so wall 1 is sent as 0.
            nWall_ID = Wall_ID - 1;
            // The list is kept by reference rather than copied, so items added or removed after
            // construction appear in the next GetProtocolString result.
            subLogic = _subLogic;
        }

        /// <summary>
        /// Joins the items with commas and leaves no trailing comma, so an empty list gives an
        /// empty string.
        /// </summary>
        private string GreateMessage(System.Collections.Generic.List<string> _subLogic)
        {
            string ctrlMessage = string.Empty;

            if (_subLogic.Count > 0)
            {
                for (int i = 0; i < _subLogic.Count; i++)
                {
                    string item = _subLogic[i];
                    if (i != (_subLogic.Count - 1))
                    {
                        ctrlMessage += item + ",";
                    }
                    else
                    {
                        ctrlMessage += item;
                    }
                }
            }

            return ctrlMessage;
        }

        public string GetProtocolString()
        {
            // Example: wall 2 with items "a" and "b" gives "<setoutmap,1,2,a,b>". An empty list
            // gives "<setoutmap,1,0,>", and a null subLogic throws on Count.
            return "<setoutmap," + nWall_ID.ToString() + "," + subLogic.Count.ToString() + "," + GreateMessage(subLogic) + ">";
        }

        public int nWall_ID { get; set; }
        public System.Collections.Generic.List<string> subLogic { get; set; }
    }
}
