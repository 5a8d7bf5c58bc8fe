using System.Windows;
using System.Windows.Controls;

namespace DMS_Datas.Protocols
{
    /// <summary>
    /// 基础分辨率设置 Basic Resolution Setting
    /// </summary>
    public class CMDResolution
    {
        public CMDResolution() { }
        /// <summary>
        /// CMDResolution
        /// </summary>
        /// <param name="Wall_ID">ID</param>
        /// <param name="HFront_Porch"></param>
        /// <param name="VFront_Porch"></param>
        /// <param name="Act_hsize"></param>
        /// <param name="Act_vsize">Active height</param>
        /// <param name="HTotal"></param>
        /// <param name="VTotal"></param>
        /// <param name="Hs_width"></param>
        /// <param name="Vs_width"></param>
        /// <param name="Hsync_pol"></param>
        /// <param name="Vsync_pol"></param>
        /// <param name="Fps"></param>
        public CMDResolution(int Wall_ID, int HFront_Porch, int VFront_Porch, int Act_hsize, int Act_vsize, int HTotal, int VTotal, int Hs_width, int Vs_width, int Hsync_pol, int Vsync_pol, int Fps)
        {
            this.nWall_ID = Wall_ID - 1;
            this.nHFront_Porch = HFront_Porch;
            this.nVFront_Porch = VFront_Porch;
            this.nAct_hsize = Act_hsize;
            this.nAct_vsize = Act_vsize;
            this.nHTotal = HTotal;
            this.nVTotal = VTotal;
            this.nHs_width = Hs_width;
            this.nVs_width = Vs_width;
            this.nHsync_pol = Hsync_pol;
            this.nVsync_pol = Vsync_pol;
            this.nFps = Fps;

        }
        /// <summary>
        /// GetProtocolString
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Order: wall, H and V front porch, active width and height, H and V total, H and V
            // sync width, H and V polarity, fps. Example: new CMDResolution(1, 88, 4, 1920, 1080,
            // 2200, 1125, 44, 5, 1, 1, 60) gives "<sset,0,88,4,1920,1080,2200,1125,44,5,1,1,60>".
            return "<sset," + nWall_ID + "," + nHFront_Porch + "," + nVFront_Porch + "," + nAct_hsize + "," + nAct_vsize + "," + nHTotal + "," + nVTotal + "," + nHs_width + "," + nVs_width + "," + nHsync_pol + "," + nVsync_pol + "," + nFps + ">";

        }

        /// <summary>
        /// ID
        /// </summary>
        public int nWall_ID { get; set; }
        /// <summary>
        /// H前沿
        /// </summary>
        public int nHFront_Porch { get; set; }
        /// <summary>
        /// V前沿
        /// </summary>
        public int nVFront_Porch { get; set; }
        /// <summary>
        /// Active width
        /// </summary>
        public int nAct_hsize { get; set; }

        /// <summary>
        /// Active height
        /// </summary>
        public int nAct_vsize { get; set; }

        /// <summary>
        /// Total H
        /// </summary>
        public int nHTotal { get; set; }
        /// <summary>
        /// Total V
        /// </summary>
        public int nVTotal { get; set; }
        /// <summary>
        /// H cycle width
        /// </summary>
        public int nHs_width { get; set; }
        /// <summary>
        /// V cycle width
        /// </summary>
        public int nVs_width { get; set; }
        /// <summary>
        /// H high level is effective
        /// </summary>
        public int nHsync_pol { get; set; }
        /// <summary>
        /// V high level is effective
        /// </summary>
        public int nVsync_pol { get; set; }
        /// <summary>
        /// FPS
        /// </summary>
        public int nFps { get; set; }
    }
}
