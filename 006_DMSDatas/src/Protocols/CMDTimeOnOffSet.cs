/*
 * Holds an on/off schedule for one source (a status value plus on and off hour and minute) and
 * renders it as a "<timeonoff,...>" command; the parameterless constructor leaves all six at zero.
 */
using DMS_Datas;

namespace DMS_Datas.Protocols
{
    public class CMDTimeOnOffSet
    {
        public int nSrc_Num
        {
            get; set;
        }

        public int nStatus
        {
            get; set;
        }

        public int nOnHour
        {
            get; set;
        }

        public int nOnMinute
        {
            get; set;
        }

        public int nOffHour
        {
            get; set;
        }

        public int nOffMinute
        {
            get; set;
        }


        public CMDTimeOnOffSet()
        {

        }

        public CMDTimeOnOffSet(int Src_Num,int Status,int OnHour,int OnMinute,int OffHour,int OffMinute)
        {
            nSrc_Num = Src_Num;
            nStatus = Status;
            nOnHour = OnHour;
            nOnMinute = OnMinute;
            nOffHour = OffHour;
            nOffMinute = OffMinute;
        }

        /// <summary>
        /// Fields are written as plain integers with no zero padding or range check. Source 1,
        /// status 1, on at 8:05, off at 18:30 gives "&lt;timeonoff,1,1,8,5,18,30&gt;".
        /// </summary>
        public string GetProtocolString()
        {
            return "<timeonoff," + nSrc_Num.ToString() + "," + nStatus.ToString()+ "," + nOnHour.ToString()
                + "," + nOnMinute.ToString() + "," + nOffHour.ToString() + "," + nOffMinute.ToString() + ">";
        }
    }
}
