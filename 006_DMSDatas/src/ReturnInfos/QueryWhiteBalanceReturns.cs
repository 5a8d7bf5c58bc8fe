namespace DMS_Datas.ReturnInfos
{
    /// <summary>
    /// 白平衡查询反馈参数
    /// </summary>
    public class QueryWhiteBalanceReturns
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public QueryWhiteBalanceReturns()
        {

        }
        /// <summary>
        /// 部分初始化
        /// </summary>
        /// <param name="Out_ch"></param>
        /// <param name="R"></param>
        /// <param name="G"></param>
        /// <param name="B"></param>
        public QueryWhiteBalanceReturns(int Out_ch, int R, int G, int B)
        {
            nOut_ch = Out_ch;
            nR = R;
            nG = G;
            nB = B;
        }
        /// <summary>
        /// 输出通道
        /// </summary>
        public int nOut_ch { get; set; }
        /// <summary>
        /// R
        /// </summary>
        public int nR { get; set; }
        /// <summary>
        /// G
        /// </summary>
        public int nG { get; set; }
        /// <summary>
        /// B
        /// </summary>
        public int nB { get; set; }
    }
}
