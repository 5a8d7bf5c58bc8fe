/*
 * Holds a type, an address string and a list of RTSP URL strings, the list null until assigned.
 */
using System.Collections.Generic;

namespace DMS_Datas.ReturnInfos {
    public class QueryGetRtspUrl {
        public int nType {
            get;
            set;
        }

        public string nIpaddr {
            get;
            set;
        }

        public List<string> rtspUrls {
            get;
            set;
        }
    }
}
