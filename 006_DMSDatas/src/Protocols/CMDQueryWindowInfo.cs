using System.Windows;
using System.Windows.Controls;

namespace DMS_Datas.Protocols
{
    /// <summary>
    /// Query window information
    /// </summary>
    public class CMDQueryWindowInfo
    {
        /// <summary>
        /// Unlike several other commands, this one does not convert the wall ID to zero-based.
        /// </summary>
        public CMDQueryWindowInfo() { }
        /// <summary>
        /// CMDQueryWindowsInfo
        /// </summary>
        /// <param name="Wall_ID">Id</param>
        public CMDQueryWindowInfo(int Wall_ID)
        {
            this.nWall_ID = Wall_ID;
        }
        /// <summary>
        /// GetProtocolString ,<winf,Wall_ID>
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Example: wall 3 gives "<winf,3>".
            return "<winf," + nWall_ID + ">";

        }

        /// <summary>
        /// Id
        /// </summary>
        public int nWall_ID { get; set; }
    }
}
