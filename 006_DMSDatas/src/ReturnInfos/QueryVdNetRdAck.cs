/*
 * Pairs a source channel with a count, both 0 until set.
 */
namespace DMS_Datas.ReturnInfos {
    public class QueryVdNetRdAck {
        public int nSrc_Ch {
            get;
            set;
        }

        public int nCount {
            get;
            set;
        }

        public QueryVdNetRdAck() {
        }
    }
}
