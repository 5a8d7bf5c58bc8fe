/*
 * Builds the standbywake command from the single wake or sleep value, e.g. 1 gives
 * "<standbywake,1>".
 */
using System;

namespace DMS_Datas.Protocols
{
    public class CMDStandByWake
    {
        public CMDStandByWake(int WakeSleep)
        {
            this.nWakeSleep = WakeSleep;
        }
        public string GetProtocolString()
        {
            return "<standbywake," + Convert.ToString(nWakeSleep) + ">";
        }
        public int nWakeSleep { get; set; } //唤醒或睡眠 等于1唤醒 等于0睡眠
    }
}
