/*
 * Builds a resinput command for one input channel. The channel is written as given, so channel 4
 * gives "<resinput,4>".
 */
using System.Windows;
using System.Windows.Controls;

namespace DMS_Datas.Protocols
{
    /// <summary>
    /// Reset VGA input command重置VGA输入命令
    /// </summary>
    public class CMDResetVGAInput
    {

        /// <summary>
        /// Leaves nSrc_Ch at 0 until the property is assigned.
        /// </summary>
        public CMDResetVGAInput() { }

        public CMDResetVGAInput(int Src_Ch)
        {
            this.nSrc_Ch = Src_Ch;

        }
        /// <summary>
        /// GetProtocolString
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            return "<resinput," + nSrc_Ch + ">";

        }

        public int nSrc_Ch { get; set; }
    }



}
