/*
 * Builds the findout command from an output channel number and a second channel number, both set
 * by the only constructor and written in that order, e.g. (2,5) gives "<findout,2,5>".
 */
using System;

namespace DMS_Datas.Protocols
{
    public class CMDFindOut
    {
        /// <summary>
        /// <findout,Out_ch>  
        /// </summary>
        /// <param name="Out_ch"></param>
        public CMDFindOut(int Out_ch, int EnOut_ch)
        {
            this.nOut_ch = Out_ch;
            this.nEnOut_ch = EnOut_ch;
        }
        public string GetProtocolString()
        {
            return "<findout," + Convert.ToString(nOut_ch) + "," + Convert.ToString(nEnOut_ch) + ">";
        }
        public int nOut_ch { get; set; }  //输出通道号
        public int nEnOut_ch { get; set; } //抽帧通道号
    }
}
