/*
 * Carries one wall's background picture state: its wall id, three int flags or modes, and the list
 * of background windows on that wall.
 */
using System.Collections.Generic;

namespace DMS_Datas.ReturnInfos {
    public class PicInfReturns {
        public PicInfReturns() {
        }

        /// <summary>
        /// The window list is stored by reference; with the default constructor it stays null.
        /// </summary>
        public PicInfReturns(int WallID, int BgPicEn, int BgLockEn, int BgPicMode, List<BgWindowInfo> BgWindowInfo) {
            this.nWallID = WallID;
            this.nBgPicEn = BgPicEn;
            this.nBgLockEn = BgLockEn;
            this.nBgPicMode = BgPicMode;
            this.lstBgWindowInfo = BgWindowInfo;
        }

        public int nWallID {
            get;
            set;
        }

        public int nBgPicEn {
            get;
            set;
        }

        public int nBgLockEn {
            get;
            set;
        }

        public int nBgPicMode {
            get;
            set;
        }

        public List<BgWindowInfo> lstBgWindowInfo {
            get;
            set;
        }
    }
}
