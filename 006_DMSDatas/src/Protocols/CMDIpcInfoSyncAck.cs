namespace DMS_Datas.Protocols
{
    /// <summary>
    /// '同步IPC解码器响应'命令类，回复为 QueryIpcInfoSyncAck
    /// </summary>
    public class CMDIpcInfoSyncAck
    {
        private int src_Ch;

        /// <summary>
        /// 获取软件命令协议字符串 &lt;ipcinfosyncack,ch&gt;
        /// </summary>
        public string GetProtocolString()
        {
            return "<ipcinfosyncack," + Src_Ch.ToString() + ">";
        }

        /// <summary>
        /// 解码器输入通道
        /// </summary>
        public int Src_Ch { get => src_Ch; set => src_Ch = value; }
    }
}
