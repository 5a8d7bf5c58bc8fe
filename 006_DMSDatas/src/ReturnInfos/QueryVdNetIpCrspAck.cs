/*
 * Holds a source channel, route and state, plus two object-typed values that accept anything, so
 * readers must cast them to whatever type the writer stored.
 */
namespace DMS_Datas.ReturnInfos {
    public class QueryVdNetIpCrspAck {
        public QueryVdNetIpCrspAck() {
        }

        public int nSrc_ch {
            get;
            set;
        }

        public int nRout {
            get;
            set;
        }

        public int nState {
            get;
            set;
        }

        public object nIP_Signal {
            get;
            set;
        }

        public object nIPCViewModel {
            get;
            set;
        }
    }
}
