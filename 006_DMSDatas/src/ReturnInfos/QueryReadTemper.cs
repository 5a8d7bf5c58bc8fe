/*
 * Holds a temperature and a temperature limit as public int fields, 0 by default.
 */
namespace DMS_Datas.ReturnInfos {
    public class QueryReadTemper {
        public int nTemper;
        public int nTemperLimit;

        public QueryReadTemper() {
        }
    }
}
