/*
 * Builds the screenonf command for one schedule entry: entry number, status, then the on and off
 * times as separate hour and minute fields.
 */
namespace DMS_Datas.Protocols
{
    public class CMDScreenTimeOnOffSet
    {
        public CMDScreenTimeOnOffSet(int num, int status, int on_hour, int on_minute, int off_hour, int off_minute)
        {
            this.n_Num = num;
            this.nStatus = status;
            this.nOnHour = on_hour;
            this.nOnMinute = on_minute;
            this.nOffHour = off_hour;
            this.nOffMinute = off_minute;
        }
        public string GetProtocolString()
        {
            // No range check is made; (1,1,8,30,18,0) gives "<screenonf,1,1,8,30,18,0>", and
            // minutes are not zero-padded, so 5 goes out as 5.
            return "<screenonf," + n_Num.ToString() + "," + nStatus.ToString() + "," + nOnHour.ToString() + "," + nOnMinute.ToString() + ","
                + nOffHour.ToString() + "," + nOffMinute.ToString() + ">";
        }
        public int n_Num { get; set; }
        public int nStatus { get; set; }
        public int nOnHour { get; set; }
        public int nOnMinute { get; set; }
        public int nOffHour { get; set; }
        public int nOffMinute { get; set; }
    }
}
