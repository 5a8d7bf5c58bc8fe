/*
 * Holds a source channel's network settings, with address, mask, gateway, DNS and MAC as strings
 * and the port as an int. Every string stays null and the ints 0 until set, and nothing validates
 * the formats.
 */
namespace DMS_Datas.ReturnInfos {
    public class QueryVdNetIpAck {
        public int nSrc_Ch {
            get;
            set;
        }

        public string nIP {
            get;
            set;
        }

        public string nMask {
            get;
            set;
        }

        public string nGetWay {
            get;
            set;
        }

        public string nDNS {
            get;
            set;
        }

        public string nMac {
            get;
            set;
        }

        public int nPort {
            get;
            set;
        }

        public QueryVdNetIpAck() {
        }
    }
}
