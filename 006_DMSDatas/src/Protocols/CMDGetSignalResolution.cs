/*
 * Builds the resolution query for one input channel: channel 4 gives "<getres,4>", and an unset
 * channel gives "<getres,0>".
 */
using DMS_Datas;


namespace DMS_Datas.Protocols
{
    public class CMDGetSignalResolution
    {
        public int nSrc_ch
        {
            get; set;
        }
        public CMDGetSignalResolution()
        { }

        public CMDGetSignalResolution(int Src_Ch)
        {
            nSrc_ch = Src_Ch;
        }

        public string GetProtocolString()
        {
            return "<getres," + nSrc_ch.ToString() + ">";
        }
    }
}
