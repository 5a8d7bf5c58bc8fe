/*
 * Builds the fixed "<rescontroller>" command, which takes no parameters.
 */
namespace DMS_Datas.Protocols
{
    public class CMDRestartMachine
    {
        public CMDRestartMachine()
        {
        }
        public string GetProtocolString()
        {
            return "<rescontroller>";
        }
    }
}
