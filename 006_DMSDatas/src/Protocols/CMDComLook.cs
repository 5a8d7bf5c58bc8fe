/*
 * Produces the fixed, parameterless "<comlook>" command string and keeps no state.
 */
namespace DMS_Datas.Protocols
{
    public class CMDComLook
    {
        public CMDComLook()
        {
        }

        public string GetProtocolString()
        {
            string protoString = "<comlook>";
            return protoString;
        }    
    }
}
