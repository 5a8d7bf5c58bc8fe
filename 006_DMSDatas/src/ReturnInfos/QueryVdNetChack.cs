/*
 * Holds a source channel, a route, a state and an address string, the string null until set.
 */
namespace DMS_Datas.ReturnInfos {
    public class QueryVdNetChack {
        public QueryVdNetChack() {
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

        public string IP {
            get;
            set;
        }
    }
}
