using SQLite;
namespace DMS.Models
{
    /// <summary>
    /// 硬件解码卡
    /// </summary>
    public class IPVideoCard
    {
        /// <summary>
        /// 唯一ID
        /// </summary>
        [PrimaryKey]
        public string uuid { get; set; }
        /// <summary>
        /// 信号源 ID
        /// </summary>
        public int SrcID { get; set; }
        /// <summary>
        /// 大屏 ID
        /// </summary>
        public int WallID { get; set; }
        /// <summary>
        /// 窗口 ID
        /// </summary>
        public int WinID { get; set; }
        /// <summary>
        /// 是否启用
        /// </summary>
        public bool IsConnected { get; set; }
        /// <summary>
        /// IP地址
        /// </summary>
        public string Ip_Net { get; set; }
        /// <summary>
        /// IPSAN摄像机编号
        /// </summary>
        public int IPC_Id { get; set; }
        /// <summary>
        /// 端口号
        /// </summary>
        public int Port_Net { get; set; }
        /// <summary>
        /// 登录用户名
        /// </summary>
        public string UserName_Net { get; set; }
        /// <summary>
        /// 登录密码
        /// </summary>
        public string Password_Net { get; set; }
        /// <summary>
        /// 厂商
        /// </summary>
        public string Brand { get; set; }
        /// <summary>
        /// 型号
        /// </summary>
        public string Model { get; set; }
        /// <summary>
        /// 别名
        /// </summary>
        public string Alias { get; set; }
        /// <summary>
        /// RTSP
        /// </summary>
        public string RTSP { get; set; }
        /// <summary>
        /// 子码流
        /// </summary>
        public string SubRTSP { get; set; }
        /// <summary>
        /// 通道个数
        /// </summary>
        public int ChannelCount { get; set; }
        /// <summary>
        /// 起始通道
        /// </summary>
        public int ChannelStart { get; set; }
        /// <summary>
        /// 通道序号  原先的程序里对应的通道号带有"H_"如H_0
        /// 只需把“H_"去掉，存入int型的数值
        /// </summary>
        public int ChannelIndex { get; set; }
        /// <summary>
        /// 页数
        /// </summary>
        public int Page { get; set; }
        /// <summary>
        /// 信号源画刷
        /// </summary>
        public string SignalBrush { get; set; }
        /// <summary>
        /// 显示窗口状态 0 是关闭窗口 1是打开窗口
        /// </summary>
        public int DisplayWindow { get; set; }
    }
    /// <summary>
    /// 节目库结点
    /// </summary>
    public class ProgNodeInfo
    {
        /// <summary>
        /// 唯一ID
        /// </summary>
        [PrimaryKey]
        public string uuid { get; set; }
        /// <summary>
        /// 父节点ID
        /// </summary>
        public string puuid { get; set; }
        /// <summary>
        /// 终端ID
        /// </summary>
        public int Idex { get; set; }     //      终端ID
        /// <summary>
        /// 节点显示名称
        /// </summary>
        public string Remark { get; set; }          //节点显示名称
        /// <summary>
        /// 节点类型 1 表示 机器  4 表示 对应屏  5 表示 对应窗口
        /// </summary>
        public int NodeType { get; set; }         //节点类型 1 表示 机器  4 表示 对应屏  5 表示 对应窗口
        /// <summary>
        /// 节目ID
        /// </summary>
        public int SignalID { get; set; }         //节目ID

        /// <summary>
        /// sqlite-net needs a parameterless constructor to build objects from rows.
        /// </summary>
        public ProgNodeInfo() { }

        /// <summary>
        /// This constructor leaves uuid and puuid null. Set the primary key before inserting, or
        /// the insert has no key. NodeType uses 1 for a machine, 4 for a screen and 5 for a window.
        /// </summary>
        public ProgNodeInfo(int _Idex, string _Remark, int _NodeType,
            int _SignalID)
        {
            this.Idex = _Idex;
            this.Remark = _Remark;
            this.NodeType = _NodeType;
            this.SignalID = _SignalID;
        }

    }

    /// <summary>
    /// 解码器
    /// </summary>
    public class NetDecoding
    {
        /// <summary>
        /// 唯一ID
        /// </summary>
        [PrimaryKey]
        public string uuid { get; set; }
        /// <summary>
        /// 父节点ID
        /// </summary>
        public string puuid { get; set; }
        /// <summary>
        /// 解码器ID
        /// </summary>
        public int ipc_id { get; set; }
        /// <summary>
        /// IP地址
        /// </summary>
        public string Ipaddr { get; set; }
        /// <summary>
        /// 端口
        /// </summary>
        public int Ipport { get; set; }
        /// <summary>
        /// 用户名
        /// </summary>
        public string User { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// 令牌名称
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 厂商
        /// </summary>
        public string Firm { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// 型号
        /// </summary>
        public string Model { get; set; }
        /// <summary>
        /// RTSP
        /// </summary>
        public string RTSP { get; set; }
        /// <summary>
        /// 子码流
        /// </summary>
        public string SubRTSP { get; set; }
        /// <summary>
        /// 通道
        /// </summary>
        public int CountCH { get; set; }
        /// <summary>
        /// 通道序号
        /// </summary>
        public int IndexCH { get; set; }
        /// <summary>
        /// 起始通道
        /// </summary>
        public int StartCH { get; set; }
        /// <summary>
        /// 是否在线
        /// </summary>
        public bool IsLine { get; set; }
        /// <summary>
        /// zNode
        /// </summary>
        public string Node { get; set; }
        /// <summary>
        /// 等级
        /// </summary>
        public int Level { get; set; }
        /// <summary>
        /// id
        /// </summary>
        public int Idex { get; set; }
    }
}
