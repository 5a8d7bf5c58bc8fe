/*
 * Describes rolling text on one channel: a roll mode, speed and direction, a rolling area given as
 * a start and a size in each direction, and foreground and background colours as separate R, G and
 * B ints.
 */
namespace DMS_Datas.ReturnInfos {
    public class QueryRollAttrAck {
        public QueryRollAttrAck() {
        }

        /// <summary>
        /// The BitNum argument is stored in nChannel_ID. This constructor leaves the four area
        /// properties, nRollHstart, nRollVstart, nRollHsize and nRollVsize, at 0, so callers that
        /// need an area must set them afterwards. Ten int parameters in a row mean a misordered
        /// pair still compiles.
        /// </summary>
        public QueryRollAttrAck(int BitNum, int RollMode, int RollSpeed, int RollDirect, int FrontColor_R, int FrontColor_G, int FrontColor_B, int BackColor_R, int BackColor_G, int BackColor_B) {
            this.nChannel_ID = BitNum;
            this.nRollMode = RollMode;
            this.nRollSpeed = RollSpeed;
            this.nRollDirection = RollDirect;
            this.nFrontColor_R = FrontColor_R;
            this.nFrontColor_G = FrontColor_G;
            this.nFrontColor_B = FrontColor_B;
            this.nBackColor_R = BackColor_R;
            this.nBackColor_G = BackColor_G;
            this.nBackColor_B = BackColor_B;
        }

        public int nChannel_ID {
            get;
            set;
        }

        public int nRollMode {
            get;
            set;
        }

        public int nRollHstart {
            get;
            set;
        }

        public int nRollVstart {
            get;
            set;
        }

        public int nRollHsize {
            get;
            set;
        }

        public int nRollVsize {
            get;
            set;
        }

        public int nRollSpeed {
            get;
            set;
        }

        public int nRollDirection {
            get;
            set;
        }

        public int nFrontColor_R {
            get;
            set;
        }

        public int nFrontColor_G {
            get;
            set;
        }

        public int nFrontColor_B {
            get;
            set;
        }

        public int nBackColor_R {
            get;
            set;
        }

        public int nBackColor_G {
            get;
            set;
        }

        public int nBackColor_B {
            get;
            set;
        }
    }
}
