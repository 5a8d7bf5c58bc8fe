/*
 * Pairs an area id with a screen id; the default constructor leaves both at 0.
 */
namespace DMS_Datas.ReturnInfos {
    public class QueryAreaIdGet {
        public QueryAreaIdGet() {
        }

        public QueryAreaIdGet(int AREA_ID, int ScreenID) {
            this.nAREA_ID = AREA_ID;
            this.nScreenID = ScreenID;
        }

        public int nAREA_ID {
            get;
            set;
        }

        public int nScreenID {
            get;
            set;
        }
    }
}
