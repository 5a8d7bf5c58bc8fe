using System.Collections.Generic;
using SQLite;
namespace DMS.Models
{
    /// <summary>
    /// 拼接墙
    /// </summary>
    public class SpliceWall
    {
        /// <summary>
        /// 唯一ID
        /// </summary>
        [PrimaryKey]
        public string uuid { get; set; }

        /// <summary>
        /// 父节点ID关联 拼接面板ID
        /// </summary>
        public string parentUUID { get; set; }

        /// <summary>
        /// 电视墙ID
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 行
        /// </summary>
        public int screenRow { get; set; }

        /// <summary>
        /// 列
        /// </summary>
        public int screenColumn { get; set; }

        /// <summary>
        /// 逻辑屏行数
        /// </summary>
        public int logicalScreenRow { get; set; }

        /// <summary>
        /// 逻辑屏列数
        /// </summary>
        public int logicalScreenColumn { get; set; }

        /// <summary>
        /// 分辨率
        /// </summary>
        public int resolutionIndex { get; set; }

        /// <summary>
        /// 拼接模式 
        /// </summary>
        public int spliceMode { get; set; }


        /// <summary>
        /// 大屏分辨率水平 
        /// </summary>
        public int allScreenWidth { get; set; }

        /// <summary>
        /// 大屏竖直方向分辨率
        /// </summary>
        public int allScreenHeight { get; set; }

        /// <summary>
        /// 大屏-通道映射
        /// </summary>
        public List<ScreenPosition> listResScreen = new List<ScreenPosition>();

        /// <summary>
        /// 普通窗口
        /// </summary>
        public List<BaseWindow> spliceWindows = new List<BaseWindow>();//普通窗口

        /// <summary>
        /// 背景图像窗口
        /// </summary>
        public List<BGWindow> spliceBGWindows = new List<BGWindow>();//背景图像窗口

        /// <summary>
        /// 场景
        /// </summary>
        public SpliceContextual[] spliceContextuals = new SpliceContextual[32];//场景

        /// <summary>
        /// 分辨率
        /// </summary>
        public List<Resolution> resolutions = new List<Resolution>();
    }
}
