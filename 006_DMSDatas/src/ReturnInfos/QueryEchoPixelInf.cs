/*
 * Holds a board id with horizontal and vertical active values and a frequency, all ints left at 0
 * until set.
 */
namespace DMS_Datas.ReturnInfos {
    public class QueryEchoPixelInf {
        public int nBoardId {
            get;
            set;
        }
        public int nHAct {
            get;
            set;
        }
        public int nVAct {
            get;
            set;
        }
        public int nFreq {
            get;
            set;
        }
    }
}
