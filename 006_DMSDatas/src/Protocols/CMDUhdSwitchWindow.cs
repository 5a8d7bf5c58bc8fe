/*
 * Builds three capture-card commands from one shared set of properties. The constructor sets card
 * and channel for "<uhdswitch,card,ch>". The two CMDUhdLayoutWindow overloads are ordinary void
 * methods, not constructors, that fill the fields read by GetSizeProtocolString and
 * GetSize2ProtocolString. Any field a call does not set keeps its earlier value, or zero on a
 * fresh instance.
 */
namespace DMS_Datas.Protocols
{
    public class CMDUhdSwitchWindow                 //切换指令
    {
        public CMDUhdSwitchWindow()
        {

        }
        public CMDUhdSwitchWindow(int card, int ch)               //格式化输出
        {
            this.nCardID = card;    
            this.nChID = ch;  
        }
        // <uhdlayout, 1, 251, 0, 0, 5, 0, 0, 1, 2, 3, 4> "<uhdlayout,Card_ID,Src_Index,Src_Ch,Sub_Ch,Count,Width,Height, A,B,C,D>"
        public void CMDUhdLayoutWindow(int id, int count, int hcount, int vcount, int a, int b, int c, int d)            //格式化输出
        {
            this.nCardID = id;
            this.Count = count;
            this.hCount = hcount;
            this.vCount = vcount;
            this.nA = a;
            this.nB = b;
            this.nC = c;
            this.nD = d;
        }

        // "<uhdlayout,Card_ID,Count>"
        public void CMDUhdLayoutWindow(int id, int count)              //格式化输出
        {
            this.nCardID = id;
            this.Count = count;
        }
        public string GetProtocolString()                 //返回协议的字符串
        {
            string protoString = "<uhdswitch," + this.nCardID + "," + this.nChID + ">";
            return protoString;
        }
        /// <summary>
        /// The fixed 251, 0, 0 fill the source index, source channel and sub-channel slots of the
        /// format noted above. Only card, count, the two counts and a to d vary, and they must have
        /// been set by the eight-argument CMDUhdLayoutWindow first.
        /// </summary>
        public string GetSizeProtocolString()                 //返回协议的字符串
        {
            //(设备连接：CardID， 251, 0, 0 )(count, w, h, abcd)
            string protoString = "<uhdlayout," + this.nCardID + ",251,0,0," + this.Count + "," + this.hCount 
                + "," + this.vCount + "," + this.nA + "," + this.nB + "," + this.nC + "," + this.nD + ">";
            return protoString;
        }

        public string GetSize2ProtocolString()                 //返回协议的字符串
        {
            // The short form sends only card and count, so the other layout fields do not affect
            // it.
            string protoString = "<uhdlayout," + this.nCardID + "," + this.Count + ">";
            return protoString;
        }
        public int nCardID { get; set; }  //采集卡
        public int nChID { get; set; }    //采集卡通道
        public int Count { get; set; }  
        public int hCount { get; set; }
        public int vCount { get; set; }
        public int nA { get; set; }
        public int nB { get; set; }
        public int nC { get; set; }
        public int nD { get; set; }
    }
}
