/*
 * Has no state, so every instance returns the same fixed srcinf query text.
 */
using System.Windows;
using System.Windows.Controls;

namespace DMS_Datas.Protocols
{
    public class CMDQuerySrcInfo
    {
        public CMDQuerySrcInfo() { }
        /// <summary>
        /// GetProtocolString
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            return "<srcinf>";

        }
    }

}
