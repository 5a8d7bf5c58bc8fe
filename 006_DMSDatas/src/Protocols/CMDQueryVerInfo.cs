using System.Windows;
using System.Windows.Controls;
using System.Net.Sockets;
using DMS.Models;

namespace DMS_Datas.Protocols
{
    /// <summary>
    /// The command text is fixed; the properties below hold values for the caller and never go into
    /// the text.
    /// </summary>
    public class CMDQueryVerInfo
    {
        public CMDQueryVerInfo() { }
        /// <summary>
        /// GetProtocolString /<version>
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            return "<version>";

        }

        /// <summary>
        /// 显控类型 1:播放器 2:控制器3:输出卡 4:输入卡 5:矩阵串口盒子
        /// </summary>
        public int nTypeIndex
        {
            get; set;
        }
        /// <summary>
        /// CPU 0 : FPGA0 1 : FPGA1 
        /// </summary>
        public int nIC
        {
            get; set;
        }
        /// <summary>
        /// 板卡ID
        /// </summary>
        public int nBordID
        {
            get; set;
        }
        /// <summary>
        /// 输入通道 起始通道要用到
        /// </summary>
        public int nSrc_Ch
        {
            get; set;
        }
    }
}
