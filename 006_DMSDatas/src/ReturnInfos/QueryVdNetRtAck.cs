/*
 * Pairs a source channel with an int resolution value, both 0 by default.
 */
namespace DMS_Datas.ReturnInfos {
    public class QueryVdNetRtAck {
        public int nSrc_Ch {
            get;
            set;
        }

        public int nResolution {
            get;
            set;
        }

        public QueryVdNetRtAck() {
        }
    }
}
