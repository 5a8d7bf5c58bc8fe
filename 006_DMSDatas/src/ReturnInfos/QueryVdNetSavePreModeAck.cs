/*
 * Its only constructor sets nRtnNum; nSrcID and nSetNum stay 0 until the caller assigns them.
 */
namespace DMS_Datas.ReturnInfos {
    public class QueryVdNetSavePreModeAck {
        public QueryVdNetSavePreModeAck(int nNum) {
            this.nRtnNum = nNum;
        }

        public int nSrcID {
            get;
            set;
        }

        public int nRtnNum {
            get;
            set;
        }

        public int nSetNum {
            get;
            set;
        }
    }
}
