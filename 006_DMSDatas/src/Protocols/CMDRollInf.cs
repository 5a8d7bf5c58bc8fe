namespace DMS_Datas.Protocols
{
    /// <summary>
    /// Builds the query command for one wall, taking the wall id as given with no offset.
    /// </summary>
    public class CMDRollInf
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public CMDRollInf()
        {

        }

        /// <summary>
        /// 部分初始化
        /// </summary>
        /// <param name="Wall_ID"></param>
        public CMDRollInf(int Wall_ID)
        {
            nWall_ID = Wall_ID;
        }

        /// <summary>
        /// 字符化
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Produces text of the form <rollinf,wall>.
            string res = "<rollinf," +
                nWall_ID.ToString() + ">";
            return res;
        }

        /// <summary>
        /// 显示墙 ID
        /// </summary>
        public int nWall_ID { get; set; }
    }
}
