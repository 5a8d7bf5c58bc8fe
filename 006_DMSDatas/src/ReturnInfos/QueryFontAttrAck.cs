/*
 * Describes the text attributes of a source and sub channel: a start point and a length in each
 * direction, a mode, a font index and size, and foreground and background colours. The constructor
 * sets nothing, so callers fill the properties one by one.
 */
namespace DMS_Datas.ReturnInfos {
    public class QueryFontAttrAck {
        public QueryFontAttrAck() {
        }

        public int nSrc_Ch {
            get;
            set;
        }

        public int nSub_Ch {
            get;
            set;
        }

        public int nHstart {
            get;
            set;
        }

        public int nVstart {
            get;
            set;
        }

        public int nHLength {
            get;
            set;
        }

        public int nVLength {
            get;
            set;
        }

        public int nMode {
            get;
            set;
        }

        public int nFontIndex {
            get;
            set;
        }

        public int nFontSize {
            get;
            set;
        }

        /// <summary>
        /// Each colour is split into separate R, G and B ints, and no range check keeps them within
        /// a byte.
        /// </summary>
        public int nFront_color_R {
            get;
            set;
        }

        public int nFront_color_G {
            get;
            set;
        }

        public int nFront_color_B {
            get;
            set;
        }

        public int nBack_color_R {
            get;
            set;
        }

        public int nBack_color_G {
            get;
            set;
        }

        public int nBack_color_B {
            get;
            set;
        }
    }
}
