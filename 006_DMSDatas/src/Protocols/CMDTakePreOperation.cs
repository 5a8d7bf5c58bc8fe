/*
 * Builds a take-pre command for one wall. The ID is written unchanged, for example "<take-pre,2>".
 */
using System.Windows;
using System.Windows.Controls;

namespace DMS_Datas.Protocols
{
    public class CMDTakePreOperation
    {
        public CMDTakePreOperation() { }

        public CMDTakePreOperation(int Wall_ID)
        {
            this.nWall_ID = Wall_ID;
        }
        /// <summary>
        /// GetProtocolString
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            return "<take-pre," + nWall_ID + ">";

        }

        public int nWall_ID { get; set; }
    }
}
