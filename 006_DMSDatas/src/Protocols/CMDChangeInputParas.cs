/*
 * Holds nine input-channel settings and renders them as one "<wrinput,...>" text command. Callers
 * fill the properties, either with the nine-argument constructor or one at a time, then call
 * GetProtocolString. No value is range-checked or adjusted, so each one reaches the string exactly
 * as set.
 */
namespace DMS_Datas.Protocols
{
    public class CMDChangeInputParas             
    {
        public  CMDChangeInputParas()
        {

        }
    
        public  CMDChangeInputParas(int Src_Ch, int Contrast, int Brightness, int Freq, int Phase, int De_x0, 
            int De_y0, int De_width, int De_height)              
        {
            this.nSrc_Ch = Src_Ch;
            this.nContrast = Contrast;
            this.nBrightness = Brightness;
            this.nFreq = Freq;
            this.nPhase = Phase;
            this.nDe_x0 = De_x0;
            this.nDe_y0 = De_y0;
            this.nDe_width = De_width;
            this.nDe_height = De_height;
        }

        /// <summary>
        /// The command is positional: channel, contrast, brightness, frequency, phase, then the x,
        /// y, width and height of the active area. Reordering the concatenation changes which value
        /// lands in which slot.
        /// </summary>
        public string GetProtocolString()
        {
            string protoString = "<wrinput," + this.nSrc_Ch + "," + this.nContrast + "," + this.nBrightness + "," 
                + this.nFreq + "," +  this.nPhase + "," +  this.nDe_x0 + "," +  this.nDe_y0 + "," + 
                this.nDe_width + "," + this.nDe_height + ">";
            return protoString;
        }
         
        public int nSrc_Ch { get; set; }  //通道号
        public int nContrast { get; set; }
        public int nBrightness { get; set; }
        public int nFreq { get; set; }
        public int nPhase { get; set; }
        public int nDe_x0 { get; set; }
        public int nDe_y0 { get; set; }
        public int nDe_width { get; set; }
        public int nDe_height { get; set; }
    }
}
