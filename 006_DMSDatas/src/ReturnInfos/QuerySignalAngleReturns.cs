/*
 * Pairs a source channel with an angle value; the default constructor leaves both at 0, and no
 * range is enforced.
 */
namespace DMS_Datas.ReturnInfos {
    public class QuerySignalAngleReturns {
        public QuerySignalAngleReturns() {
        }

        public QuerySignalAngleReturns(int Src_ch, int Angle) {
            this.nSrc_Ch = Src_ch;
            this.nAngle = Angle;
        }

        public int nSrc_Ch {
            get;
            set;
        }

        public int nAngle {
            get;
            set;
        }
    }
}
