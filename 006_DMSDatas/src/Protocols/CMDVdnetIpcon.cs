/*
 * Builds the vdnetipcon command that connects a source channel and route to a network device given
 * by a dotted address, a port and a login.
 */
namespace DMS_Datas.Protocols
{
    public class CMDVdnetIpcon
    {
        /// <summary>
        /// <vdnetipcon,Src_Ch;rout;ip1;ip2; ip3; ip4;port;usr;pwd>
        /// </summary>
        /// <param name="Src_Ch"></param>
        /// <param name="rout"></param>
        /// <param name="ip1_4"></param>
        /// <param name="port"></param>
        /// <param name="usr"></param>
        /// <param name="pwd"></param>
        public CMDVdnetIpcon(int Src_Ch, int rout, string ip1_4, int port, string usr, string pwd)
        {
            this.nSrc_Ch = Src_Ch;
            this.nrout = rout;
            this.nIp1_4 = ip1_4;
            this.nPort = port;
            this.nUsr = usr;
            this.nPwd = pwd;
        }
        public string GetProtocolString()
        {
            // Splits the address on '.' so that each part is sent as its own field.
            string[] ips = this.nIp1_4.Split(new[] { '.' });
            // Only exactly four parts are accepted, and the parts are not checked to be numeric:
            // "a.b.c.d" yields the fields a, b, c, d, while any other count makes the method
            // return null, so callers must check for null before sending.
            if (ips.Length == 4)
            {
                return "<vdnetipcon," + nSrc_Ch.ToString() + "," + nrout.ToString() + ","
                    + ips[0] + "," + ips[1] + "," + ips[2] + "," + ips[3] + "," + nPort.ToString()
                    + "," + nUsr + "," + nPwd + ">";
            }
            return null;
        }
        public int nSrc_Ch { get; set; }
        public int nrout { get; set; }
        public string nIp1_4 { get; set; }
        public int nPort { get; set; }
        public string nUsr { get; set; }
        public string nPwd { get; set; }
    }
}
