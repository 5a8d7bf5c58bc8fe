/*
 * Pairs a source channel with a version string, which is null until set.
 */
namespace DMS_Datas.ReturnInfos {
    public class QueryVdNetGetSoftVer {
        public QueryVdNetGetSoftVer() {
        }

        public int nSrc_ch {
            get;
            set;
        }

        public string nVersion {
            get;
            set;
        }
    }
}
