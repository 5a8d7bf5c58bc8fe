namespace DMS_Datas.ReturnInfos
{
    /// <summary>
    /// 输入源默认值
    /// </summary>
    public class ReadInputReturns
    {
        /// <summary>
        /// 部分初始化
        /// </summary>
        /// <param name="ValidID"></param>
        /// <param name="Contrast"></param>
        /// <param name="Bright"></param>
        /// <param name="Freq"></param>
        /// <param name="Phase"></param>
        /// <param name="De_x0"></param>
        /// <param name="De_y0"></param>
        /// <param name="De_width"></param>
        /// <param name="De_height"></param>
        public ReadInputReturns(int ValidID, int Contrast, int Bright, int Freq, int Phase, int De_x0, int De_y0, int De_width, int De_height)
        {
            nValidID = ValidID;
            nContrast = Contrast;
            nBright = Bright;
            nFreq = Freq;
            nPhase = Phase;
            nDe_x0 = De_x0;
            // The active-area rectangle is given as origin plus size, not two corners. For example
            // 0,0,1920,1080 covers 0..1919 by 0..1079.
            nDe_y0 = De_y0;
            nDe_width = De_width;
            nDe_height = De_height;
        }

        /// <summary>
        /// 源模式接入的源ID
        /// </summary>
        public int nValidID { get; set; }
        /// <summary>
        /// 输入信号对比度
        /// </summary>
        public int nContrast { get; set; }
        /// <summary>
        /// 输入信号亮度
        /// </summary>
        public int nBright { get; set; }
        /// <summary>
        /// 输入信号频率
        /// </summary>
        public int nFreq { get; set; }
        /// <summary>
        /// 输入信号相位
        /// </summary>
        public int nPhase { get; set; }
        /// <summary>
        /// 多路源有效区域起始坐标x
        /// </summary>
        public int nDe_x0 { get; set; }
        /// <summary>
        /// 多路源有效区域起始坐标y
        /// </summary>
        public int nDe_y0 { get; set; }
        /// <summary>
        /// 多路源有效区域宽度
        /// </summary>
        public int nDe_width { get; set; }
        /// <summary>
        /// 多路源有效区域高度
        /// </summary>
        public int nDe_height { get; set; }
    }
}
