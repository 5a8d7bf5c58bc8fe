/*
 * Builds an rdinput command that asks for the signal on one input channel. The channel number is
 * sent as given.
 */
using System.Windows;
using System.Windows.Controls;

namespace DMS_Datas.Protocols
{
    /// <summary>
    /// 读取某通道信号
    /// </summary>
    public class CMDReadInputChannel
    {
        /// <summary>
        /// Leaves nSrc_Ch at 0, so GetProtocolString returns "&lt;rdinput,0&gt;" unless the
        /// property is set.
        /// </summary>
        public CMDReadInputChannel() { }

        public CMDReadInputChannel(int Src_Ch)
        {
            this.nSrc_Ch = Src_Ch;
        }
        /// <summary>
        /// GetProtocolString <rdinput,Src_Ch>
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            return "<rdinput," + nSrc_Ch + ">";

        }

        public int nSrc_Ch { get; set; }
    }
}
