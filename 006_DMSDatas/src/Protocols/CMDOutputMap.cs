using System.Windows;
using System.Windows.Controls;

namespace DMS_Datas.Protocols
{
    /// <summary>
    /// Outmap 输出通道映射
    /// </summary>
    public class CMDOutputMap
    {
        public CMDOutputMap() { }
        /// <summary>
        /// CMDOutputMap
        /// </summary>
        /// <param name="Wall_ID">ID</param>
        /// <param name="Logic_Ch">Logic channel.逻辑通道</param>
        /// <param name="Phy_Ch">Physical channel.物理通道</param>
        public CMDOutputMap(int Wall_ID, int Logic_Ch, int Phy_Ch)
        {
            this.nWall_ID = Wall_ID - 1;
            this.nLogic_Ch = Logic_Ch;
            this.nPhy_Ch = Phy_Ch;

        }
        /// <summary>
        /// GetProtocolString
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Example: new CMDOutputMap(1, 2, 5) gives "<outmap,0,2,5>".
            return "<outmap," + nWall_ID + "," + nLogic_Ch + "," + nPhy_Ch + ">";

        }
        /// <summary>
        /// 画墙 ID /Wall ID
        /// </summary>
        public int nWall_ID { get; set; }
        /// <summary>
        /// 输出通道。Output channel
        /// </summary>
        public int nLogic_Ch { get; set; }
        ///<summary>
        /// 网口通道/ Net port channel
        /// </summary>
        public int nPhy_Ch { get; set; }
    }
}
