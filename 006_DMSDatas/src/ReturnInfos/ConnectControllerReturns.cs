/*
 * Bundles four result collections into one object: a list of sync signal model results, a source
 * info result, and wall and window results keyed by int. Both constructors set every field, and
 * the default one leaves them as empty collections.
 */
using System.Collections.Generic;

namespace DMS_Datas.ReturnInfos {
    public class ConnectControllerReturns {
        public List<SyncSignalModelReturns> lstSyncSignalModelReturns = new List<SyncSignalModelReturns>();
        public QuerySrcInfoReturns querySrcInfoReturns = new QuerySrcInfoReturns();
        public Dictionary<int, QueryWallInfoReturns> DicQueryWallInfoReturns = new Dictionary<int, QueryWallInfoReturns>();
        public Dictionary<int, QueryWindowInfoReturns> DicQueryWindowInfoReturns = new Dictionary<int, QueryWindowInfoReturns>();

        public ConnectControllerReturns() { }

        /// <summary>
        /// Stores the caller's list, object and dictionaries as given, without copying, so later
        /// changes the caller makes to them show here too; a null argument is stored as null.
        /// </summary>
        public ConnectControllerReturns(List<SyncSignalModelReturns> lstSyncSignalModelRtns,
                                        QuerySrcInfoReturns querySrcInfoRtns,
                                        Dictionary<int, QueryWallInfoReturns> dicQueryWallInfoRtns,
                                        Dictionary<int, QueryWindowInfoReturns> dicQueryWindowInfoRtns) {
            this.lstSyncSignalModelReturns = lstSyncSignalModelRtns;
            this.querySrcInfoReturns = querySrcInfoRtns;
            this.DicQueryWallInfoReturns = dicQueryWallInfoRtns;
            this.DicQueryWindowInfoReturns = dicQueryWindowInfoRtns;
        }
    }
}
