/*
 * Pairs a source channel and a sub channel with a text value; despite its n prefix, nFontChar is a
 * string and stays null with the default constructor.
 */
namespace DMS_Datas.ReturnInfos {
    public class QueryFontCharResturn {
        public QueryFontCharResturn() {
        }

        public QueryFontCharResturn(int Src_ch, int Sub_ch, string FontChar) {
            this.nSrc_ch = Src_ch;
            this.nSub_ch = Sub_ch;
            this.nFontChar = FontChar;
        }

        public int nSrc_ch {
            get;
            set;
        }

        public int nSub_ch {
            get;
            set;
        }

        public string nFontChar {
            get;
            set;
        }
    }
}
