using System.Windows;
using System.Windows.Controls;

namespace DMS_Datas.Protocols
{
    /// <summary>
    /// Reset window window reset command
    /// </summary>
    public class CMDResetWindow
    {
        public CMDResetWindow() { }
        /// <summary>
        /// CMDResetWindow
        /// </summary>
        /// <param name="Wall_ID">ID</param>
        public CMDResetWindow(int Wall_ID)
        {
            this.nWall_ID = Wall_ID - 1;
        }
        /// <summary>
        /// GetProtocolString /<reset，Wall_ID>
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Example: new CMDResetWindow(1) gives "<reset,0>".
            return "<reset," + nWall_ID + ">";

        }


        public int nWall_ID { get; set; }
    }
}
