using System.Windows;
using System.Windows.Controls;

namespace DMS_Datas.Protocols
{
    /// <summary>
    /// Time setting Protocol时间设置协议
    /// </summary> 
    public class CMDTimeSet
    {
        public CMDTimeSet() { }
        /// <summary>
        /// CMDTimeSet
        /// </summary>
        /// <param name="Hour">Hour</param>
        /// <param name="Minute">Minute</param>
        /// <param name="Second">Second</param>
        /// <param name="Century">Century</param>
        /// <param name="Year">Year</param>
        /// <param name="Month">Month</param>
        /// <param name="Date">Date</param>
        /// <param name="Day">Day</param>
        public CMDTimeSet(int Hour, int Minute, int Second, int Century, int Year, int Month, int Date, int Day)
        {
            this.nHour = Hour;
            this.nMinute = Minute;
            this.nSecond = Second;
            this.nCentury = Century;
            this.nYear = Year;
            this.nMonth = Month;
            this.nDate = Date;
            this.nDay = Day;

        }
        /// <summary>
        /// GetProtocolString
        /// <example>"<timeset,"+nHour+","+nMinute+","+nSecond+","+nCentury+","+nYear+","+nMonth+","+nDate+","+nDay+">"</example>
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Example: 13:05:09 with century 20, year 24, month 6, date 15, day 6 gives
            // "<timeset,13,5,9,20,24,6,15,6>".
            return "<timeset," + nHour + "," + nMinute + "," + nSecond + "," + nCentury + "," + nYear + "," + nMonth + "," + nDate + "," + nDay + ">";

        }
        /// <summary>
        /// Hour
        /// </summary>
        public int nHour { get; set; }
        /// <summary>
        /// Minute
        /// </summary>
        public int nMinute { get; set; }

        /// <summary>
        /// Second
        /// </summary>
        public int nSecond { get; set; }

        /// <summary>
        /// Century
        /// </summary>
        public int nCentury { get; set; }

        /// <summary>
        /// Year
        /// </summary>
        public int nYear { get; set; }

        /// <summary>
        /// Month
        /// </summary>
        public int nMonth { get; set; }
        /// <summary>
        /// Date
        /// </summary>
        public int nDate { get; set; }

        /// <summary>
        /// Day
        /// </summary>
        public int nDay { get; set; }

    }
}
