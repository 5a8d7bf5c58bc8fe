/*
 * Renders "<reset,window,type>" for one window, with both numbers written as stored; window 4 with
 * type 0 gives "<reset,4,0>". The constructor does not check type against the range in the field
 * notes.
 */
using System;

namespace DMS_Datas.Protocols
{
    public class CMDResetOverlayWindow
    {
        public CMDResetOverlayWindow()
        {

        }
        public CMDResetOverlayWindow(int Window_ID, int Type)               //格式化输出
        {
            this.nWindow_ID = Window_ID;    //窗口的ID编号。
            this.nType = Type;
        }
 
        public string GetProtocolString()               //返回协议的字符串
        {
            string protoString = "<reset,"  + this.nWindow_ID + "," + this.nType + ">";
            return protoString;
        }

        // <reset,Window_ID,type> 复位窗口为全屏或输出叠加值，type取值范围：1~2.。0全屏1输出叠加值。属性使思想统一
        public int nWindow_ID { get; set; }  //窗口ID                          
        public int nType { get; set; }  //窗口属性  
    }
}
