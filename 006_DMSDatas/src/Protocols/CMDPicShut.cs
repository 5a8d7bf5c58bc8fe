using DMS_Datas.Constants;

namespace DMS_Datas.Protocols
{
    /// <summary>
    /// 关闭指定窗口指令
    /// </summary>
    public class CMDPicShut
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public CMDPicShut()
        {

        }

        /// <summary>
        /// 部分初始化
        /// </summary>
        /// <param name="Wall_ID"></param>
        /// <param name="Window_ID"></param>
        public CMDPicShut(int Wall_ID, int Window_ID)
        {
            nWall_ID = Wall_ID;
            // Setting nWindow_ID directly after construction needs the already-shifted value.
            nWindow_ID = Window_ID + CommonConstants.BG_WindID_Offset;
        }

        /// <summary>
        /// 字符化
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            string res = "<picshut," +
                nWall_ID.ToString() + "," +
                nWindow_ID.ToString() + ">";
            return res;
        }

        /// <summary>
        /// 显示墙 ID
        /// </summary>
        public int nWall_ID { get; set; }
        /// <summary>
        /// 窗口序号，数值等于窗口 ID + 60000
        /// </summary>
        public int nWindow_ID { get; set; }
    }
}
