namespace DMS_Datas.Protocols
{
    /// <summary>
    /// 查询Nand信息指令
    /// </summary>
    public class CMDNandInf
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public CMDNandInf()
        {

        }

        /// <summary>
        /// 字符化
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // A fixed query with no parameters.
            string res = "<nandinf>";
            return res;
        }
    }
}
