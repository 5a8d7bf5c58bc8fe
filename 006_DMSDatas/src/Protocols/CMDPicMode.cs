using DMS_Datas.Constants;

namespace DMS_Datas.Protocols
{
    /// <summary>
    /// 直通开窗指令
    /// </summary>
    public class CMDPicMode
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public CMDPicMode()
        {

        }

        /// <summary>
        /// 部分初始化
        /// </summary>
        /// <param name="Wall_ID"></param>
        /// <param name="Mode_Num"></param>
        /// <param name="Src_Ch"></param>
        /// <param name="Src_hsize"></param>
        /// <param name="Src_vsize"></param>
        public CMDPicMode(int Wall_ID, int Mode_Num, int Src_Ch, int Src_hsize, int Src_vsize)
        {
            nWall_ID = Wall_ID;
            nMode_Num = Mode_Num;
            nSrc_Ch = Src_Ch;
            nSrc_hsize = Src_hsize;
            nSrc_vsize = Src_vsize;
        }

        /// <summary>
        /// 字符化
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // The channel is offset here, so channel 1 is sent as 60000. Setting nSrc_Ch already
            // shifted would shift it twice.
            string res = "<picmode," +
                nWall_ID.ToString() + "," +
                nMode_Num.ToString() + "," +
                (nSrc_Ch + CommonConstants.BG_SchCh_Offset).ToString() + "," +
                nSrc_hsize.ToString() + "," +
                nSrc_vsize.ToString() + ">";
            return res;
        }

        /// <summary>
        /// 显示墙 ID
        /// </summary>
        public int nWall_ID { get; set; }
        /// <summary>
        /// 直通模式序号
        /// </summary>
        public int nMode_Num { get; set; }
        /// <summary>
        ///通道号， >=65000 为内部源矩阵
        /// </summary>
        public int nSrc_Ch { get; set; }
        /// <summary>
        /// 水平尺寸
        /// </summary>
        public int nSrc_hsize { get; set; }
        /// <summary>
        /// 垂直尺寸
        /// </summary>
        public int nSrc_vsize { get; set; }
    }
}
