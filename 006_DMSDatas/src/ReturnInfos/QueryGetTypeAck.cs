/*
 * Carries a single int type value, 0 until set.
 */
namespace DMS_Datas.ReturnInfos {
    public class QueryGetTypeAck {
        public int nType {
            get;
            set;
        }
    }
}
