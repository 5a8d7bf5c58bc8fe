using DMS_Datas.Constants;

namespace DMS_Datas.Protocols
{
    /// <summary>
    /// 切换窗口图片指令
    /// </summary>
    public class CMDPicSwitch
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public CMDPicSwitch()
        {

        }

        /// <summary>
        /// 部分初始化
        /// </summary>
        /// <param name="Wall_ID"></param>
        /// <param name="Window_ID"></param>
        /// <param name="Src_Ch"></param>
        /// <param name="Src_hsize"></param>
        /// <param name="Src_vsize"></param>
        public CMDPicSwitch(int Wall_ID, int Window_ID, int Src_Ch, int Src_hsize, int Src_vsize)
        {
            nWall_ID = Wall_ID;
            nWindow_ID = Window_ID + CommonConstants.BG_WindID_Offset;
            nSrc_Ch = Src_Ch + CommonConstants.BG_SchCh_Offset;
            nSrc_hsize = Src_hsize;
            nSrc_vsize = Src_vsize;
        }

        /// <summary>
        /// 字符化
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Produces text of the form <picswitch,wall,window,source,hsize,vsize>.
            string res = "<picswitch," +
                nWall_ID.ToString() + "," +
                nWindow_ID.ToString() + "," +
                nSrc_Ch.ToString() + "," +
                nSrc_hsize.ToString() + "," +
                nSrc_vsize.ToString() + ">";
            return res;
        }

        /// <summary>
        /// 显示墙 ID
        /// </summary>
        public int nWall_ID { get; set; }
        /// <summary>
        /// 窗口号，数值等于窗口 ID + 60000
        /// </summary>
        public int nWindow_ID { get; set; }
        /// <summary>
        /// 源通道序号，等于图片编号 + 60000
        /// </summary>
        public int nSrc_Ch { get; set; }
        /// <summary>
        /// 图片水平尺寸
        /// </summary>
        public int nSrc_hsize { get; set; }
        /// <summary>
        /// 图片垂直尺寸
        /// </summary>
        public int nSrc_vsize { get; set; }
    }
}
