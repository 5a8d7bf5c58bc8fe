/*
 * Pairs a board id with a channel id; with the default constructor both stay 0.
 */
namespace DMS_Datas.ReturnInfos {
    public class QueryUhdEnableReturns {
        public QueryUhdEnableReturns() {
        }

        public QueryUhdEnableReturns(int boardId, int chId) {
            this.nBoard_ID = boardId;
            this.nCh_ID = chId;
        }

        public int nBoard_ID {
            get;
            set;
        }

        public int nCh_ID {
            get;
            set;
        }
    }
}
