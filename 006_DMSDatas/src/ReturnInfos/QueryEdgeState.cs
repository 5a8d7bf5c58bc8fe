/*
 * Pairs a wall id with an int enabled value, both 0 by default.
 */
namespace DMS_Datas.ReturnInfos {
    public class QueryEdgeState {
        public int nWall_ID {
            get;
            set;
        }

        public int nIsEnabled {
            get;
            set;
        }
    }
}
