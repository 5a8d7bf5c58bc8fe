/*
 * Builds the vdnetipcrsp command that creates a network camera entry on a source channel and route
 * from a stream address and a login.
 */
namespace DMS_Datas.Protocols
{
    public class CMDVdNetIpCrsp // 视频切片输入通道	创建 IPC		// 23--20xx
    {
        public CMDVdNetIpCrsp(int Src_Ch, int rout, int Ipc_id, string rtsp, string usr, string pwd)
        {
            this.nSrc_Ch = Src_Ch;
            this.nrout = rout;
            this.nIpc_id = Ipc_id;
            this.nRtsp = rtsp;
            this.nUsr = usr;
            this.nPwd = pwd;
        }
        /// <summary>
        /// This overload also takes a sub-stream address; the other constructor leaves nSubRtsp
        /// null.
        /// </summary>
        public CMDVdNetIpCrsp(int Src_Ch, int rout, int Ipc_id, string rtsp,string subrtsp, string usr, string pwd)
        {
            this.nSrc_Ch = Src_Ch;
            this.nrout = rout;
            this.nIpc_id = Ipc_id;
            this.nRtsp = rtsp;
            this.nSubRtsp = subrtsp;
            this.nUsr = usr;
            this.nPwd = pwd;
        }
        public string GetProtocolString()
        {
            // A null or empty sub-stream gives the six-field form without it; any other value is
            // inserted after the main stream, giving seven fields. Strings are written as given,
            // so an inner comma shifts the fields that follow it.
            if(nSubRtsp=="" || nSubRtsp == null)
            {
                return "<vdnetipcrsp," + nSrc_Ch.ToString() + "," + nrout.ToString() + "," + nIpc_id.ToString() + "," + nRtsp + "," + nUsr + "," + nPwd + ">";
            }
            else
            {
                return "<vdnetipcrsp," + nSrc_Ch.ToString() + "," + nrout.ToString() + "," + nIpc_id.ToString() + "," + nRtsp+","+nSubRtsp + "," + nUsr + "," + nPwd + ">";
            }
        }
        public int nSrc_Ch { get; set; }
        public int nrout { get; set; }
        public int nIpc_id { get; set; }
        public string nRtsp { get; set; }
        public string nSubRtsp { get; set; }
        public string nUsr { get; set; }
        public string nPwd { get; set; }

        /// <summary>
        /// GetProtocolString does not write these two objects.
        /// </summary>
        public object nIP_Signal { get; set; }
        public object nIPCViewModel { get; set; }
    }
}
