namespace DMS_Datas.Protocols
{
    /// <summary>
    /// 关窗指令
    /// </summary>
    public class CMDCloseCaptionWind
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public CMDCloseCaptionWind()
        {

        }

        /// <summary>
        /// 部分初始化
        /// </summary>
        /// <param name="Wall_ID"></param>
        /// <param name="Window_ID"></param>
        public CMDCloseCaptionWind(int Wall_ID, int Window_ID)
        {
            nWall_ID = Wall_ID;
            // 65000 here stands for the current window, so passing Window_ID 1 acts on the current
            // window.
            nWindow_ID = Window_ID - 1 + 65000;
        }

        /// <summary>
        /// 字符化
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            string res = "<rollshut," +
                nWall_ID.ToString() + "," +
                nWindow_ID.ToString() + ">";
            return res;
        }

        /// <summary>
        /// 显示墙 ID
        /// </summary>
        public int nWall_ID { get; set; }
        /// <summary>
        /// 窗口 ID，65000 为操作当前窗口
        /// </summary>
        public int nWindow_ID { get; set; }
    }
}
