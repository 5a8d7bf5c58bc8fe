/*
 * Sets the angle of one input channel as "<setang,channel,angle>", with both values written as
 * plain integers and no range checks.
 */
using DMS_Datas;


namespace DMS_Datas.Protocols
{
    public class CMDSetSignalAngle
    {
        public int nSrc_ch
        {
            get; set;
        }

        public int nSrc_angle
        {
            get; set;
        }

        public CMDSetSignalAngle()
        { 
        }

        public CMDSetSignalAngle(int Src_Ch, int Src_angle)
        {
            nSrc_ch = Src_Ch;
            nSrc_angle = Src_angle;
        }

        /// <summary>
        /// Example: channel 1, angle 90 gives "&lt;setang,1,90&gt;"; a parameterless instance gives
        /// "&lt;setang,0,0&gt;".
        /// </summary>
        public string GetProtocolString()
        {
            return "<setang," + nSrc_ch.ToString() + "," + nSrc_angle.ToString() + ">";
        }
    }
}
