/*
 * Groups window area entries under a scene id and an int UUID. Each entry has source and window
 * ids, a level number, a source channel with a start and a size in each direction, and a window
 * origin and size. Both group constructors create their own list, so the group never holds a
 * caller's list.
 */
using System.Collections.Generic;

namespace DMS_Datas.ReturnInfos {
    public class QueryReturnAreaInfos {
        public List<QueryReturnAreaInfo> lsQueryReturnAreaInfo;

        public int BelongToSceneId {
            get;
            set;
        }

        public int SigUUID { get; set; }

        public QueryReturnAreaInfos() { this.lsQueryReturnAreaInfo = new List<QueryReturnAreaInfo>(); }

        /// <summary>
        /// AddRange copies the entries into the new list, so later adds or removes on ls do not
        /// change this group, though the entries themselves are shared. A null ls makes AddRange
        /// throw ArgumentNullException.
        /// </summary>
        public QueryReturnAreaInfos(List<QueryReturnAreaInfo> ls) {
            this.lsQueryReturnAreaInfo = new List<QueryReturnAreaInfo>();
            this.lsQueryReturnAreaInfo.AddRange(ls);
        }
    }

    public class QueryReturnAreaInfo {
        public QueryReturnAreaInfo() {
        }

        /// <summary>
        /// Arguments give the source as hstart, vstart, hsize, vsize and then the window as X0, Y0,
        /// width, height, which is not the order the properties are declared in; since all are int,
        /// a swapped pair compiles silently.
        /// </summary>
        public QueryReturnAreaInfo(int srcID, int winID, int LevelNum, int Src_Ch, int Src_hstart, int Src_vstart, int Src_hsize, int Src_vsize, int Win_X0, int Win_Y0, int Win_Width, int Win_Height) {
            this.SrcID = srcID;
            this.nWinID = winID;
            this.nLevelNum = LevelNum;
            this.nSrc_Ch = Src_Ch;
            this.nSrc_hstart = Src_hstart;
            this.nSrc_vstart = Src_vstart;
            this.nSrc_hsize = Src_hsize;
            this.nSrc_vsize = Src_vsize;
            this.nWin_X0 = Win_X0;
            this.nWin_Y0 = Win_Y0;
            this.nWin_width = Win_Width;
            this.nWin_height = Win_Height;
        }

        public int SrcID {
            get;
            set;
        }

        public int nWinID {
            get;
            set;
        }

        public int nLevelNum {
            get;
            set;
        }

        public int nSrc_Ch {
            get;
            set;
        }

        public int nWin_X0 {
            get;
            set;
        }

        public int nWin_Y0 {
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

        public int nSrc_hstart {
            get;
            set;
        }

        public int nSrc_hsize {
            get;
            set;
        }

        public int nSrc_vstart {
            get;
            set;
        }

        public int nSrc_vsize {
            get;
            set;
        }
    }
}
