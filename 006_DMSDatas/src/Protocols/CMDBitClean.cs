/*
 * Produces the fixed, parameterless "<bitclean>" command string; no state is kept.
 */
namespace DMS_Datas.Protocols
{
    /// <summary>
    /// 清除构建指令
    /// </summary>
    public class CMDBitClean
    {
        public CMDBitClean()
        {

        }
        public string GetProtocolString()
        {
            string res = "<bitclean>";
            return res;
        }
    }
}
