/*
 * Holds a network setting as strings for address, MAC, mask and gateway, with a list of int ports.
 * The constructor stores the port list by reference, and the default constructor leaves every
 * property null.
 */
using System.Collections.Generic;

namespace DMS_Datas.ReturnInfos {
    public class QueryNetInfoReturns {
        public QueryNetInfoReturns() {
        }

        public QueryNetInfoReturns(string ip, string mac, string mask, string gate, List<int> port) {
            this.strIp = ip;
            this.strMac = mac;
            this.strMask = mask;
            this.strGate = gate;
            this.lstPort = port;
        }

        public string strIp {
            get;
            set;
        }

        public string strMac {
            get;
            set;
        }

        public string strMask {
            get;
            set;
        }

        public string strGate {
            get;
            set;
        }

        public List<int> lstPort {
            get;
            set;
        }
    }
}
