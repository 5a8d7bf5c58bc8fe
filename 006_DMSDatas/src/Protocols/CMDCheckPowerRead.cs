/*
 * Builds the fixed "<checkpower>" command string, which takes no parameters.
 */
namespace DMS_Datas.Protocols
{
    public class CMDCheckPowerRead
    {
        public CMDCheckPowerRead()
        {
        }
        public string GetProtocolString()
        {
            return "<checkpower>";
        }
    }
}
