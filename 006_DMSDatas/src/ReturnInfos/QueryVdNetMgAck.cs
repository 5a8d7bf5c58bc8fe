/*
 * Holds a source channel with left, right, top and bottom margins as separate ints, all 0 until
 * set and not checked for range.
 */
namespace DMS_Datas.ReturnInfos {
    public class QueryVdNetMgAck {
        public int nSrc_Ch {
            get;
            set;
        }

        public int nMarginL {
            get;
            set;
        }

        public int nMarginR {
            get;
            set;
        }

        public int nMarginT {
            get;
            set;
        }

        public int nMarginB {
            get;
            set;
        }

        public QueryVdNetMgAck() {
        }
    }
}
