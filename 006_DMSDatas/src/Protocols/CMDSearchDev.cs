namespace DMS_Datas.Protocols
{
    /// <summary>
    /// '搜索设备'命令类，回复为 QuerySearchDev
    /// </summary>
    public class CMDSearchDev
    {
        private int devType;

        /// <summary>
        /// 获取软件命令协议字符串 &lt;searchdev,type&gt;
        /// </summary>
        public string GetProtocolString()
        {
            return "<searchdev," + DevType.ToString() + ">";
        }

        /// <summary>
        /// 设备类型
        /// </summary>
        public int DevType { get => devType; set => devType = value; }
    }
}
