/*
 * Describes one wall's roll state as its wall id, an int enable value and a list of background
 * windows. Each window gives a window id and level, a source channel with a start and a size in
 * each direction, and the window's position and size.
 */
using System.Collections.Generic;

namespace DMS_Datas.ReturnInfos {
    public class RollInfReturns {
        public RollInfReturns() {
        }

        /// <summary>
        /// The window list is kept by reference, not copied, so changes the caller makes afterwards
        /// show here; the default constructor leaves it null.
        /// </summary>
        public RollInfReturns(int WallID, int BgPicEn, List<BgWindowInfo> BgWindowInfo) {
            this.nWallID = WallID;
            this.nBgPicEn = BgPicEn;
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

        public List<BgWindowInfo> lstBgWindowInfo {
            get;
            set;
        }
    }

    public class BgWindowInfo {
        public BgWindowInfo() {
        }

        /// <summary>
        /// This constructor sets neither nLevel_num nor the source start points nSrc_hstart and
        /// nSrc_vstart, so they stay 0 and callers that need them must set them afterwards. The
        /// eight int parameters follow window id, channel, source size, then window position and
        /// size.
        /// </summary>
        public BgWindowInfo(int Window_ID, int Src_Ch, int Src_hsize, int Src_vsize, int Win_x0, int Win_y0, int Win_width, int Win_height) {
            this.nWindow_ID = Window_ID;
            this.nSrc_Ch = Src_Ch;
            this.nSrc_hsize = Src_hsize;
            this.nSrc_vsize = Src_vsize;
            this.nWin_x0 = Win_x0;
            this.nWin_y0 = Win_y0;
            this.nWin_width = Win_width;
            this.nWin_height = Win_height;
        }

        public int nWindow_ID {
            get;
            set;
        }

        public int nLevel_num {
            get;
            set;
        }

        public int nSrc_Ch {
            get;
            set;
        }

        public int nSrc_hstart {
            get;
            set;
        }

        public int nSrc_vstart {
            get;
            set;
        }

        public int nSrc_hsize {
            get;
            set;
        }

        public int nSrc_vsize {
            get;
            set;
        }

        public int nWin_x0 {
            get;
            set;
        }

        public int nWin_y0 {
            get;
            set;
        }

        public int nWin_width {
            get;
            set;
        }

        public int nWin_height {
            get;
            set;
        }
    }
}
