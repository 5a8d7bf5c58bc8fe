/*
 * Provides two fixed queries without parameters: "<typeask>", and "<clkinf>" from
 * GetClockProtocolString.
 */
namespace DMS_Datas.Protocols
{
    public class CMDTypeAsk
    {
        public CMDTypeAsk()
        {
        }
        public string GetProtocolString()
        {
            return "<typeask>";
        }
        public string GetClockProtocolString()
        {
            return "<clkinf>";
        }
    }
}
