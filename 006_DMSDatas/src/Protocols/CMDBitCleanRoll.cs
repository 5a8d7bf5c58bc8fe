namespace DMS_Datas.Protocols
{
    /// <summary>
    /// 清空保存列表指令
    /// </summary>
    public class CMDBitCleanRoll
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public CMDBitCleanRoll()
        {

        }

        /// <summary>
        /// 字符化
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // A fixed command with no parameters. It is a different command from <bitcleanbmp>.
            string res = "<bitcleanroll>";
            return res;
        }
    }
}
