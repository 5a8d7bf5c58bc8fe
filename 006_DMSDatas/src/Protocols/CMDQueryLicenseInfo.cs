/*
 * Stateless; each of the two methods returns its own fixed query text and takes no parameters.
 */
namespace DMS_Datas.Protocols
{
    public class CMDQueryLicenseInfo
    {
        public CMDQueryLicenseInfo() { }

        public string GetProtocolString()
        {
            return "<limitask>";
        }

        public string GetIDProtocolString()
        {
            return "<lergbkeyfunction,1001>";
        }
    }
}
