/*
 * Collects one channel's fog and illumination settings as eight integers (demo mode, the two
 * switches, the two strengths, the auto flag and the demo window) and renders them as a
 * "<fogillset,...>" command. The parameterless constructor leaves all eight at zero, giving
 * "<fogillset,0,0,0,0,0,0,0,0>".
 */
using DMS_Datas;

namespace DMS_Datas.Protocols
{
    public class CMDSetFogIll
    {
        public int nSrc_Ch
        {
            get;
            set;
        }

        public int nDemomode
        {
            get;
            set;
        }

        public int nFogswitch
        {
            get; set;
        }

        public int nIllswitch
        {
            get; set;
        }

        public int nFogstrength
        {
            get; set;
        }

        public int nIllstrength
        {
            get; set;
        }

        public int nAutoswith
        {
            get; set;
        }

        public int nDemowin
        {
            get; set;
        }

        public CMDSetFogIll()
        {

        }

        /// <summary>
        /// Each parameter maps one to one onto the property of the same stem, in the same order
        /// GetProtocolString writes them.
        /// </summary>
        public CMDSetFogIll(int Src_Ch, int Demomode,int Fogswitch,int Illswitch,int Fogstrength,int Illstrength,int Autoswith,int Demowin)
        {
            nSrc_Ch = Src_Ch;
            nDemomode = Demomode;
            nFogswitch = Fogswitch;
            nIllswitch = Illswitch;
            nFogstrength = Fogstrength;
            nIllstrength = Illstrength;
            nAutoswith = Autoswith;
            nDemowin = Demowin;
        }

        /// <summary>
        /// Fields are written as channel, demo mode, fog switch, illumination switch, fog strength,
        /// illumination strength, auto switch and demo window, with no range checks. Example:
        /// (2,0,1,1,50,60,0,0) gives "&lt;fogillset,2,0,1,1,50,60,0,0&gt;".
        /// </summary>
        public string GetProtocolString()
        {
            return "<fogillset," + nSrc_Ch.ToString() + "," + nDemomode.ToString() + "," + nFogswitch.ToString() + "," + nIllswitch.ToString() + "," + nFogstrength.ToString() + "," + nIllstrength.ToString() + "," + nAutoswith.ToString() + "," + nDemowin.ToString() + ">";
        }
    }
}
