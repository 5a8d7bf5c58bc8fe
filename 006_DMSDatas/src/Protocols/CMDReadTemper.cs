/*
 * Builds the fixed "<readtemper>" query, which takes no parameters.
 */
namespace DMS_Datas.Protocols
{
    public class CMDReadTemper
    {
        public CMDReadTemper()
        {

        }
        public string GetProtocolString()
        {
            return "<readtemper>";
        }
    }
}
