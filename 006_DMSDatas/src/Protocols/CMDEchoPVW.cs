/*
 * Builds the echopvw preview command from an on/off flag and a channel number; nBoardId is not
 * written into the string.
 */
namespace DMS_Datas.Protocols
{
    public class CMDEchoPVW  //预览状态设置
    {
        public CMDEchoPVW() { }
        public CMDEchoPVW(bool _OnOff, int _ch)
        {
            OnOff = _OnOff;
            CH = _ch;
        }
        /// <summary>
        /// <echopvw,OnOff;CH>
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // The flag goes out as a digit, true as 1 and false as 0, so (true, 3) gives
            // "<echopvw,1,3>".
            int flag = (OnOff == true) ? 1 : 0;
            return "<echopvw," + flag.ToString() + "," + CH.ToString() + ">";
        }
        /// <summary>
        /// 板卡ID
        /// </summary>
        public int nBoardId { get; set; }
        /// <summary>
        /// 开启或关闭Ture=开启预览
        /// </summary>
        public bool OnOff { get; set; }
        /// <summary>
        /// 预览通道号
        /// </summary>
        public int CH { get; set; }
    }
}
