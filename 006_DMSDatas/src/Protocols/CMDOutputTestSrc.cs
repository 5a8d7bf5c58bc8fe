using System.Windows;
using System.Windows.Controls;

namespace DMS_Datas.Protocols
{
    /// <summary>
    /// Output test source command
    /// </summary>
    public class CMDOutputTestSrc
    {
        public CMDOutputTestSrc() { }
        /// <summary>
        /// CMDOutputTestSrc
        /// </summary>
        /// <param name="Wall_ID">ID</param>
        /// <param name="Mode">Mode 模式 1:内部 其他值:外部</param>
        /// <param name="Grid">网格选择 输出选择0：输出全黑，1 输出全白，2 所有黑格子的白格子，宽3 高 3 </param>
        /// <param name="R">R颜色(8bit)</param>
        /// <param name="G">G颜色(8bit)</param>
        /// <param name="B">B颜色(8bit)</param>
        public CMDOutputTestSrc(int Wall_ID, int Mode, int Grid, int R, int G, int B)
        {
            this.nWall_ID = Wall_ID;
            this.nMode = Mode;
            this.nGrid = Grid;
            this.nR = R;
            this.nG = G;
            this.nB = B;

        }
        /// <summary>
        /// GetProtocolString
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Example: wall 0, mode 1, grid 0, colour 255,0,0 gives "<testsrc,0,1,0,255,0,0>".
            return "<testsrc," + nWall_ID + "," + nMode + "," + nGrid + "," + nR + "," + nG + "," + nB + ">";

        }
        /// <summary>
        /// ID
        /// </summary>
        public int nWall_ID { get; set; }
        /// <summary>
        /// Mode 模式
        /// </summary>
        public int nMode { get; set; }
        /// <summary>
        /// 网格选择
        /// </summary>
        public int nGrid { get; set; }
        /// <summary>
        /// R
        /// </summary>
        public int nR { get; set; }
        /// <summary>
        /// G
        /// </summary>
        public int nG { get; set; }
        /// <summary>
        /// B
        /// </summary>
        public int nB { get; set; }
    }
}
