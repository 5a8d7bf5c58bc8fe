namespace DMS_Datas.Protocols
{
    /// <summary>
    /// 清除窗口指令
    /// </summary>
    public class CMDPicReset
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public CMDPicReset()
        {

        }

        /// <summary>
        /// Builds the command that clears all windows on the given wall.
        /// </summary>
        public CMDPicReset(int Wall_ID)
        {
            nWall_ID = Wall_ID;
        }

        /// <summary>
        /// 字符化
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Produces text of the form <picreset,wall>.
            string res = "<picreset," +
                nWall_ID.ToString() + ">";
            return res;
        }

        /// <summary>
        /// 显示墙 ID
        /// </summary>
        public int nWall_ID { get; set; }
    }
}
