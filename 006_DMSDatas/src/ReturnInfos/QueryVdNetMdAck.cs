/*
 * Holds a source channel, mode, route and wall id, plus IPCWindows typed as object, which readers
 * must cast back to the stored type.
 */
namespace DMS_Datas.ReturnInfos {
    public class QueryVdNetMdAck {
        public QueryVdNetMdAck() {
        }

        public int nSrc_Ch {
            get;
            set;
        }

        public int nMode {
            get;
            set;
        }

        public int nRout {
            get;
            set;
        }

        public int WallID {
            get;
            set;
        }

        public object IPCWindows {
            get;
            set;
        }
    }
}
