namespace DMS_Datas.Protocols
{
    /// <summary>
    /// 墙体有效信息指令
    /// </summary>
    public class CMDPicSet
    {

        /// <summary>
        /// 初始化
        /// </summary>
        public CMDPicSet()
        {

        }

        /// <summary>
        /// 部分初始化
        /// </summary>
        /// <param name="Wall_ID"></param>
        /// <param name="Pic_Enable"></param>
        public CMDPicSet(int Wall_ID, int Pic_Enable)
        {
            // Anyone setting nWall_ID directly after construction must already supply the
            // zero-based value.
            nWall_ID = Wall_ID - 1;
            nPic_Enable = Pic_Enable;
        }

        /// <summary>
        /// 字符化
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            string res = "<picset," +
            nWall_ID.ToString() + "," +
            nPic_Enable.ToString() + ">";
            return res;
        }

        /// <summary>
        /// 显示墙 ID
        /// </summary>
        public int nWall_ID { get; set; }
        /// <summary>
        /// 墙体有效控制
        /// </summary>
        public int nPic_Enable { get; set; }
    }
}
