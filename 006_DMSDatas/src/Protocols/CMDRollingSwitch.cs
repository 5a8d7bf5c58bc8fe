/*
 * Builds the rollswitch command that switches a scrolling wall window to a source and sends the
 * source's horizontal and vertical size.
 */
using DMS_Datas.Constants;

namespace DMS_Datas.Protocols
{
    public class CMDRollingSwitch
    {
        public CMDRollingSwitch()
        {
        }
        /// <summary>
        /// <rollswitch,Roll_ID,Roll_Win,Src_Ch,Src_hsize,Src_vsize>
        /// </summary>
        /// <param name="Wall_ID"></param>
        /// <param name="Src_Ch"></param>
        /// <param name="Window_ID"></param>
        /// <param name="Src_hsize"></param>
        /// <param name="Src_vsize"></param>
        public CMDRollingSwitch(int Wall_ID, int Window_ID, int Src_Ch, int Src_hsize, int Src_vsize)
        {
            // The wall number is stored as given, not reduced by one as in CMDRollOpen; this
            // constructor fixes the window at 65000 for every instance, and the source channel has
            // CommonConstants.BG_SchCh_Offset added.
            this.nWall_ID = Wall_ID;
            this.nWindow_ID = 65000;
            this.nSrc_Ch = Src_Ch + CommonConstants.BG_SchCh_Offset;
            this.nSrc_hsize = Src_hsize;
            this.nSrc_vsize = Src_vsize;
        }
        public string GetProtocolString()
        {
            // Fields go out as wall, window, source, width, height.
            return "<rollswitch," + nWall_ID.ToString() + "," + nWindow_ID.ToString() + "," + nSrc_Ch.ToString() + "," + nSrc_hsize.ToString() +
                "," + nSrc_vsize.ToString() + ">";
        }
        public int nWall_ID { get; set; }//滚动屏号
        public int nWindow_ID { get; set; } //滚动屏窗口 滚动屏开窗口，Wall_ID=5，Window_ID = 65000，nSrc_CH= 60,001~61,000
        public int nSrc_Ch { get; set; }
        public int nSrc_hsize { get; set; }
        public int nSrc_vsize { get; set; }
    }
}
