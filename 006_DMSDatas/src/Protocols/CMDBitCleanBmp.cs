namespace DMS_Datas.Protocols
{
    /// <summary>
    /// 清除图片列表指令
    /// </summary>
    public class CMDBitCleanBmp
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public CMDBitCleanBmp()
        {

        }

        /// <summary>
        /// 字符化
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // A fixed command with no parameters.
            string res = "<bitcleanbmp>";
            return res;
        }
    }
}
