/*
 * Builds the fixed "<reinitrom>" command, which takes no parameters.
 */
namespace DMS_Datas.Protocols
{
    public class CMDInitFactory
    {
        public CMDInitFactory()
        {
        }
        public string GetProtocolString()
        {
            return "<reinitrom>";
        }
    }
}
