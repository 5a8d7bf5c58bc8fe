namespace DMS_Datas.ReturnInfos
{
    /// <summary>
    /// Holds one device time reply. Every field is an int taken as given, with no range check.
    /// </summary>
    public class QueryTimeInfoReturns
    {
        /// <summary>
        /// 部分初始化
        /// </summary>
        /// <param name="Year"></param>
        /// <param name="Month"></param>
        /// <param name="Date"></param>
        /// <param name="Day"></param>
        /// <param name="Hour"></param>
        /// <param name="Minute"></param>
        /// <param name="Second"></param>
        public QueryTimeInfoReturns(int Year, int Month, int Date, int Day, int Hour, int Minute, int Second)
        {
            nYear = Year;
            nMonth = Month;
            nDate = Date;
            nDay = Day;
            nHour = Hour;
            nMinute = Minute;
            nSecond = Second;
        }
        /// <summary>
        /// 年份
        /// </summary>
        public int nYear { get; set; }
        /// <summary>
        /// 月份
        /// </summary>
        public int nMonth { get; set; }
        /// <summary>
        /// 日期序数
        /// </summary>
        public int nDate { get; set; }
        /// <summary>
        /// 星期
        /// </summary>
        public int nDay { get; set; }
        /// <summary>
        /// 时
        /// </summary>
        public int nHour { get; set; }
        /// <summary>
        /// 分
        /// </summary>
        public int nMinute { get; set; }
        /// <summary>
        /// 秒
        /// </summary>
        public int nSecond { get; set; }
    }
}
