namespace DMS_Datas.Protocols
{
    /// <summary>
    /// Drops the current connection on card channel Src_Ch.
    /// </summary>
    public class CMDVdNetIpCallOff // 视频切片输入通道		断开当前连接		// 25--20xx
    {
        public CMDVdNetIpCallOff(int Src_Ch)
        {
            this.nSrc_Ch = Src_Ch;
        }
        public string GetProtocolString()
        {
            return "<vdnetipcalloff," + nSrc_Ch.ToString() + ">";
        }
        public int nSrc_Ch { get; set; }
    }
}
