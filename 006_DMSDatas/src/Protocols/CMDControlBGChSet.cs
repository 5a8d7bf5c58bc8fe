/*
 * Builds the advanceset command from a background type and two counts held in settable properties,
 * and GetProtocolString picks the short or the long form from the type.
 */
namespace DMS_Datas.Protocols
{
    public class CMDControlBGChSet
    {
        public CMDControlBGChSet()
        {
        }

        /// <summary>
        /// <advanceset,Bg_Type;Pic_Num;Txt_Num>
        /// </summary>
        /// <param name="BgType"></param>
        /// <param name="PicNum"></param>
        /// <param name="TxtNum"></param>
        public CMDControlBGChSet(int BgType, int PicNum, int TxtNum)
        {
            this.nBg_Type = BgType;
            this.nPic = PicNum;
            this.nTxt = TxtNum;
        }
        public string GetProtocolString()
        {
            string sendstr;
            // Only a type of exactly 0 sends the type alone, e.g. "<advanceset,0>"; any other
            // value, negatives included, sends all three fields, so (1,2,3) gives
            // "<advanceset,1,2,3>".
            if (nBg_Type == 0)
            {
                sendstr = "<advanceset," + nBg_Type.ToString() + ">";
            }
            else
            {
                sendstr = "<advanceset," + nBg_Type.ToString() + "," + nPic.ToString() + "," + nTxt.ToString() + ">";
            }
            return sendstr;
        }
        public int nBg_Type { get; set; }
        public int nPic { get; set; }
        public int nTxt { get; set; }
    }
}
