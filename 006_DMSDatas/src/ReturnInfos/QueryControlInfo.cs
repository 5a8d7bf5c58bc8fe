/*
 * Stores control type, picture, text and mode values with a CmdType and a CmdCount; no constructor
 * sets CmdCount.
 */
namespace DMS_Datas.ReturnInfos {
    public class QueryControlInfo {
        public QueryControlInfo() {
        }

        public QueryControlInfo(int type) {
            this.nConType = type;
        }

        /// <summary>
        /// Only this constructor derives CmdType: a type above 1000 gives 1, so 1001 yields 1 while
        /// 1000 yields 0. The other constructors leave CmdType at 0 whatever the type.
        /// </summary>
        public QueryControlInfo(int type, int pic, int txt, int mode) {
            this.nConType = type;
            this.nConPic = pic;
            this.nConTxt = txt;
            this.nConMode = mode;
            this.CmdType = type > 1000 ? 1 : 0;
        }

        public int CmdType {
            get;
            set;
        }

        public int CmdCount {
            get;
            set;
        }

        public int nConType {
            get;
            set;
        }

        public int nConPic {
            get;
            set;
        }

        public int nConTxt {
            get;
            set;
        }

        public int nConMode {
            get;
            set;
        }
    }
}
