/*
 * Builds the vdnetipset command that sets the network configuration of one source channel.
 */
namespace DMS_Datas.Protocols
{
    public class CMDVdNetIpSet // 视频切片 IP 配置		// 37--20xx
    {
        public CMDVdNetIpSet()
        {

        }
        public CMDVdNetIpSet(int Src_Ch, string Ip, string Mask, string Getway, string Dns, string Mac, int Port)
        {
            this.nSrc_Ch = Src_Ch;
            this.nIp = Ip;
            this.nMask = Mask;
            this.nGetway = Getway;
            this.nDns = Dns;
            this.nMac = Mac;
            this.nPort = Port;
        }
        public string GetProtocolString()
        {
            // The order is channel, IP, mask, gateway, DNS, MAC, port. String values are written
            // as given, so a comma inside one shifts the later fields, and the parameterless
            // constructor leaves them null, which concatenates as empty fields.
            return "<vdnetipset," + nSrc_Ch.ToString() + "," + nIp + "," + nMask + "," +
                nGetway + "," + nDns + "," + nMac + "," + nPort.ToString() + ">";
        }
        public int nSrc_Ch { get; set; }
        public string nIp { get; set; }
        public string nMask { get; set; }
        public string nGetway { get; set; }
        public string nDns { get; set; }
        public string nMac { get; set; }
        public int nPort { get; set; }
    }
}
