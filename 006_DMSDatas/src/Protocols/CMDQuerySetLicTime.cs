/*
 * Builds a limitset command from string parts. The year is split into two two-character halves,
 * and the key is appended only when one is set.
 */
namespace DMS_Datas.Protocols
{
    public class CMDQuerySetLicTime
    {
        public CMDQuerySetLicTime() { }

        public CMDQuerySetLicTime(string isEnable, string year, string month, string day, string key)
        {
            sEnable = isEnable;
            // year needs at least four characters, because Substring throws
            // ArgumentOutOfRangeException when it is shorter and a null year throws
            // NullReferenceException; "1234" becomes "12" and "34".
            sYear1 = year.Substring(0, 2);
            sYear2 = year.Substring(2, 2);
            sMonth = month;
            sDay = day;
            sKey = key;
        }

        /// <summary>
        /// Leaves sKey null, which makes GetProtocolString take the form without the key.
        /// </summary>
        public CMDQuerySetLicTime(string isEnable, string year, string month, string day)
        {
            sEnable = isEnable;
            sYear1 = year.Substring(0, 2);
            sYear2 = year.Substring(2, 2);
            sMonth = month;
            sDay = day;
        }

        public string GetProtocolString()
        {
            // A null or empty key drops the trailing field. Other null parts are concatenated as
            // empty text and do not throw.
            if (string.IsNullOrEmpty(sKey)) return "<limitset," + sEnable + "," + sYear1 + "," + sYear2 + "," + sMonth + "," + sDay + ">";
            else return "<limitset," + sEnable + "," + sYear1 + "," + sYear2 + "," + sMonth + "," + sDay + "," + sKey + ">";
        }

        public string sEnable { get; set; }
        public string sYear1 { get; set; }
        public string sYear2 { get; set; }
        public string sMonth { get; set; }
        public string sDay { get; set; }
        public string sKey { get; set; }
    }
}
