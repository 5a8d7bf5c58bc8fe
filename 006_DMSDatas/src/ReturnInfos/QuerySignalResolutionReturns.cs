/*
 * Holds a source channel with its horizontal and vertical active values as the caller gives them,
 * h_Active before v_Active; the default constructor leaves all three at 0, and no check rejects
 * zero or negative values.
 */
namespace DMS_Datas.ReturnInfos {
    public class QuerySignalResolutionReturns {
        public QuerySignalResolutionReturns() {
        }

        public QuerySignalResolutionReturns(int Src_ch, int h_Active, int v_Active) {
            this.nSrc_Ch = Src_ch;
            this.nHActive = h_Active;
            this.nVActive = v_Active;
        }

        public int nSrc_Ch {
            get;
            set;
        }

        public int nHActive {
            get;
            set;
        }

        public int nVActive {
            get;
            set;
        }
    }
}
