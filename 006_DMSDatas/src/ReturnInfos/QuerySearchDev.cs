/*
 * Holds a found device's type, address string and port; nIpaddr is a string despite its prefix.
 */
namespace DMS_Datas.ReturnInfos {
    public class QuerySearchDev {
        public int nType {
            get;
            set;
        }

        public string nIpaddr {
            get;
            set;
        }

        public int nPort {
            get;
            set;
        }
    }
}
