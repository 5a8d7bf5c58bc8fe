namespace DMS_Datas.ReturnInfos
{
    /// <summary>
    /// Describes one input's signal model and its crop area.
    /// </summary>
    public class SyncSignalModelReturns
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public SyncSignalModelReturns()
        {
        }

        /// <summary>
        /// 带值初始化
        /// </summary>
        /// <param name="Src_Ch"></param>
        /// <param name="SubSrc_Num"></param>
        /// <param name="Src_hstart"></param>
        /// <param name="Src_vstart"></param>
        /// <param name="Src_hsize"></param>
        /// <param name="Src_vsize"></param>
        /// <param name="AreaCode"></param>
        public SyncSignalModelReturns(int Src_Ch, int SubSrc_Num, int Src_hstart, int Src_vstart, int Src_hsize, int Src_vsize, string AreaCode)
        {
            nSrc_Ch = Src_Ch;
            nSubSrc_Num = SubSrc_Num;
            nSrc_hstart = Src_hstart;
            nSrc_vstart = Src_vstart;
            nSrc_hsize = Src_hsize;
            nSrc_vsize = Src_vsize;
            // A null or empty area code marks standard source mode.
            strAreaCode = AreaCode;
        }

        /// <summary>
        /// 视频源通道号
        /// </summary>
        public int nSrc_Ch { get; set; }
        /// <summary>
        /// 视频子源数量
        /// </summary>
        public int nSubSrc_Num { get; set; }
        /// <summary>
        /// 视频源水平位置
        /// </summary>
        public int nSrc_hstart { get; set; }
        /// <summary>
        /// 视频源垂直位置
        /// </summary>
        public int nSrc_vstart { get; set; }
        /// <summary>
        /// 视频源水平尺寸
        /// </summary>
        public int nSrc_hsize { get; set; }
        /// <summary>
        /// 视频源垂直尺寸
        /// </summary>
        public int nSrc_vsize { get; set; }
        /// <summary>
        /// 背景/特征地域码，若无代号表示规范源模式
        /// </summary>
        public string strAreaCode { get; set; }
    }
}
