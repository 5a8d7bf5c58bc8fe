/*
 * Builds the temperset command from one integer temperature with no range check, e.g. 40 gives
 * "<temperset,40>".
 */
namespace DMS_Datas.Protocols
{
    public class CMDTemperSet
    {
        public CMDTemperSet(int temperature)
        {
            this.nTemperature = temperature;
        }
        public string GetProtocolString()
        {
            return "<temperset," + nTemperature.ToString() + ">";
        }
        public int nTemperature { get; set; }
    }
}
