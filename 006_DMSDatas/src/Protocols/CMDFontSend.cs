/*
 * Packs a text item for an output channel into a "<fontsend,...>" command. The constructor stores
 * channel, sub-channel, a length and the text. GetProtocolString converts the text with
 * DataTypeConverter.CharacterToDecString and places the result after the length.
 */
using System;

namespace DMS_Datas.Protocols
{
    public class CMDFontSend
    {
        public CMDFontSend()
        {


        }

        public CMDFontSend(int Length, int SrcChannel, int SubChannel, String strText, byte[] bytedatas)               //格式化输出
        {
            this.nLength = Length;
            this.nSrcCh = SrcChannel;
            this.nSubCh = SubChannel;
            this.nStrText = strText;
            this.nBytedatas = bytedatas;
        }


        public string GetProtocolString()               
        {
            string strtmp = DataTypeConverter.CharacterToDecString(nStrText);

            // The length is written as the caller set it; it is not counted from the text.
            string protoString = "<fontsend," + this.nSrcCh + "," + this.nSubCh + "," + this.nLength + "," + strtmp + ">";
            return protoString;
        }


        public int nLength { get; set; }//字符长度
        public int nSrcCh { get; set; }//上屏通道
        public int nSubCh { get; set; }//子通道
        public int nData { get; set; }

        public String nStrText { get; set; } //字符内容        
        public byte[] nBytedatas { get; set; } //字符串
    }
}
