/*
 * Builds a readsc command for one wall. The ID is sent unchanged, for example "<readsc,3>" for
 * wall 3.
 */
using System.Windows;
using System.Windows.Controls;

namespace DMS_Datas.Protocols
{
    public class CMDReadScene
    {
        public CMDReadScene() { }

        public CMDReadScene(int Wall_ID)
        {
            this.nWall_ID = Wall_ID;
        }
        /// <summary>
        /// GetProtocolString <readsc,Wall_ID>
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            return "<readsc," + nWall_ID + ">";

        }

        public int nWall_ID { get; set; }
    }
}
