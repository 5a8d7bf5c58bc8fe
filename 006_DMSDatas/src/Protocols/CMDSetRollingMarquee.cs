/*
 * Describes a rolling text area on one channel (mode, rectangle, speed, direction, foreground and
 * background colours) and renders it as a single fourteen-field "<rollset,...>" command. The
 * rollset-speed, rollset-direction, rollset-frontcolor and rollset-backcolor commands in this
 * namespace address a wall ID and change one aspect at a time; this one sends every setting
 * together.
 */
using DMS_Datas;

namespace DMS_Datas.Protocols
{
    public class CMDSetRollingMarquee
    {

        public int nChannel_ID
        {
            get; set;
        }

        public int nRollMode
        {
            get; set;
        }

        public int nRollHstart
        {
            get; set;
        }

        public int nRollVstart
        {
            get; set;
        }

        public int nRollHsize
        {
            get; set;
        }

        public int nRollVsize
        {
            get; set;
        }

        public int nRollSpeed
        {
            get; set;
        }

        public int nRollDirection
        {
            get; set;
        }

        /// <summary>
        /// Colour components are plain ints with no range enforced, so a value outside 0 to 255 is
        /// written unchanged.
        /// </summary>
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

        public CMDSetRollingMarquee()
        {

        }

        public CMDSetRollingMarquee(int Channel, int RollMode, int RollHstart, int RollVstart, int RollHsize, int RollVsize
            , int RollSpeed, int RollDirection, int FrontColor_R, int FrontColor_G, int FrontColor_B
            , int BackColor_R, int BackColor_G, int BackColor_B)
        {
            nChannel_ID = Channel;
            nRollMode = RollMode;
            nRollHstart = RollHstart;
            nRollVstart = RollVstart;
            nRollHsize = RollHsize;
            nRollVsize = RollVsize;
            nRollSpeed = RollSpeed;
            nRollDirection = RollDirection;

            nFrontColor_R = FrontColor_R;
            nFrontColor_G = FrontColor_G;
            nFrontColor_B = FrontColor_B;

            nBackColor_R = BackColor_R;
            nBackColor_G = BackColor_G;
            nBackColor_B = BackColor_B;
        }

        /// <summary>
        /// The order is channel, mode, horizontal start, vertical start, horizontal size, vertical
        /// size, speed and direction, then foreground R,G,B and background R,G,B. Example: channel
        /// 1, mode 0, area 0,0,640,64, speed 3, direction 1, white on black gives
        /// "&lt;rollset,1,0,0,0,640,64,3,1,255,255,255,0,0,0&gt;".
        /// </summary>
        public string GetProtocolString()
        {
            return "<rollset," + nChannel_ID.ToString() + "," + nRollMode.ToString() + "," + nRollHstart.ToString() + "," + nRollVstart.ToString() + "," + nRollHsize.ToString() + "," + nRollVsize.ToString() + "," + nRollSpeed.ToString() + "," + nRollDirection.ToString() +
                "," + nFrontColor_R.ToString() + "," + nFrontColor_G.ToString() + ","  + nFrontColor_B.ToString() +
                "," + nBackColor_R.ToString() + "," +nBackColor_G.ToString() + "," + nBackColor_B.ToString() + ">";
        }
    }
}
