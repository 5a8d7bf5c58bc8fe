/*
 * Builds the getfontattr query for a parent channel and a sub-channel, written in that order, e.g.
 * (1,2) gives "<getfontattr,1,2>".
 */
using System;

namespace DMS_Datas.Protocols
{
    public class CMDGetFontAttrAck
    {
        public CMDGetFontAttrAck(int Src_ch, int Sub_ch)
        {
            this.nSrc_Ch = Src_ch;
            this.nSub_ch = Sub_ch;
        }
        public string GetProtocolString()
        {
            return "<getfontattr," + Convert.ToString(nSrc_Ch) + "," + Convert.ToString(nSub_ch) + ">";
        }
        public int nSrc_Ch { get; set; } //母通道
        public int nSub_ch { get; set; } //子通道
    }
}
