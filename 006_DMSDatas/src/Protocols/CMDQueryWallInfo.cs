/*
 * Builds a wallinf query for one wall. The ID is sent exactly as given, with no offset.
 */
using System.Windows;
using System.Windows.Controls;
using System.Net.Sockets;

namespace DMS_Datas.Protocols
{
    public class CMDQueryWallInfo
    {
        public CMDQueryWallInfo() { }

        public CMDQueryWallInfo(int Wall_ID)
        {
            this.nWall_ID = Wall_ID;
        }
        /// <summary>
        /// GetProtocolString /<wallinf,Wall_ID>
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Writes the ID in decimal, so wall 2 gives "<wallinf,2>". The parameterless
            // constructor leaves the ID at 0.
            return "<wallinf," + nWall_ID + ">";

        }

        /// <summary>
        ///ID
        /// </summary>
        public int nWall_ID { get; set; }
    }
}
