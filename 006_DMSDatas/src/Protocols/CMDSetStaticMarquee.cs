/*
 * Builds a "<staticset,...>" command from a wall ID, enable flag, area rectangle and foreground
 * and background colours. The wall and area values live in static properties shared by every
 * instance and by any code that sets them directly, while the colours belong to each instance. The
 * full constructor also copies the wall and area into private fields and sets bOwnArea, so that
 * instance keeps emitting its own values after the statics change. An instance from the
 * parameterless constructor has bOwnArea false and reads the statics at the moment
 * GetProtocolString runs.
 */
using DMS_Datas;

namespace DMS_Datas.Protocols
{
    public class CMDSetStaticMarquee
    {

        /// <summary>
        /// Static: a single value for the whole class, overwritten by each call of the full
        /// constructor and by any direct assignment.
        /// </summary>
        public static int nWall_ID
        {
            get; set;
        }

        public static int nStaticEnable
        {
            get; set;
        }

        public static int nStaticHstart
        {
            get; set;
        }

        public static int nStaticVstart
        {
            get; set;
        }

        public static int nStaticHsize
        {
            get; set;
        }

        public static int nStaticVsize
        {
            get; set;
        }

        public int nFrontColor_R
        {
            get; set;
        }

        public int nFrontColor_G
        {
            get; set;
        }

        public int nFrontColor_B
        {
            get; set;
        }

        public int nBackColor_R
        {
            get; set;
        }

        public int nBackColor_G
        {
            get; set;
        }

        public int nBackColor_B
        {
            get; set;
        }

        /// <summary>
        /// bOwnArea becomes true only in the full constructor, and it makes GetProtocolString use
        /// the nOwn copies instead of the statics.
        /// </summary>
        private bool bOwnArea;
        private int nOwnWall_ID, nOwnStaticEnable, nOwnHstart, nOwnVstart, nOwnHsize, nOwnVsize;

        public CMDSetStaticMarquee()
        {

        }

        public CMDSetStaticMarquee(int Wall_ID, int StaticEnable, int StaticHstart, int StaticVstart, int StaticHsize, int StaticVsize
            , int FrontColor_R, int FrontColor_G, int FrontColor_B
            , int BackColor_R, int BackColor_G, int BackColor_B)
        {
            nWall_ID = Wall_ID;
            nStaticEnable = StaticEnable;
            nStaticHstart = StaticHstart;
            nStaticVstart = StaticVstart;
            nStaticHsize = StaticHsize;
            nStaticVsize = StaticVsize;

            bOwnArea = true;
            nOwnWall_ID = Wall_ID;
            nOwnStaticEnable = StaticEnable;
            nOwnHstart = StaticHstart;
            nOwnVstart = StaticVstart;
            nOwnHsize = StaticHsize;
            nOwnVsize = StaticVsize;

            nFrontColor_R = FrontColor_R;
            nFrontColor_G = FrontColor_G;
            nFrontColor_B = FrontColor_B;

            nBackColor_R = BackColor_R;
            nBackColor_G = BackColor_G;
            nBackColor_B = BackColor_B;
        }

        public string GetProtocolString()
        {
            // Example: new CMDSetStaticMarquee(1,1,0,0,320,32,...) followed by new
            // CMDSetStaticMarquee(2,...) leaves the first still writing wall 1 from its copies.
            // The statics now hold 2, and a parameterless instance created afterwards writes wall
            // 2 with all colours zero.
            int wall = bOwnArea ? nOwnWall_ID : nWall_ID;
            int enable = bOwnArea ? nOwnStaticEnable : nStaticEnable;
            int hstart = bOwnArea ? nOwnHstart : nStaticHstart;
            int vstart = bOwnArea ? nOwnVstart : nStaticVstart;
            int hsize = bOwnArea ? nOwnHsize : nStaticHsize;
            int vsize = bOwnArea ? nOwnVsize : nStaticVsize;
            return "<staticset," + wall.ToString() + "," + enable.ToString() + "," + hstart.ToString() + "," + vstart.ToString() + "," + hsize.ToString() + "," + vsize.ToString() +
                "," + nFrontColor_R.ToString() + "," + nFrontColor_G.ToString() + "," + nFrontColor_B.ToString() +
                "," + nBackColor_R.ToString() + "," + nBackColor_G.ToString() + "," + nBackColor_B.ToString() + ">";
        }
    }
}
