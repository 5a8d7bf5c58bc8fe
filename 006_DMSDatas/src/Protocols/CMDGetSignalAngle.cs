/*
 * Builds the angle query for one input channel: channel 4 gives "<getang,4>", and an unset channel
 * gives "<getang,0>".
 */
using DMS_Datas;


namespace DMS_Datas.Protocols
{
    public class CMDGetSignalAngle
    {
        public int nSrc_ch
        {
            get; set;
        }
        public CMDGetSignalAngle()
        { 
        }

        public CMDGetSignalAngle(int Src_Ch)
        {
            nSrc_ch = Src_Ch;
        }

        public string GetProtocolString()
        {
            return "<getang," + nSrc_ch.ToString() + ">";
        }
    }
}
