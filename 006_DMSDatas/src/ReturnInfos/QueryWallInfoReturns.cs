using DMS.Models;
using System.Collections.Generic;

namespace DMS_Datas.ReturnInfos
{
    /// <summary>
    /// 解码墙信息反馈
    /// </summary>
    public class QueryWallInfoReturns
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public QueryWallInfoReturns()
        {

        }
        /// <summary>
        /// 部分初始化
        /// </summary>
        /// <param name="hNum"></param>
        /// <param name="vNum"></param>
        /// <param name="panelWidth"></param>
        /// <param name="panelHeight"></param>
        /// <param name="hGapL"></param>
        /// <param name="hGapR"></param>
        /// <param name="vGapU"></param>
        /// <param name="vGapD"></param>
        public QueryWallInfoReturns(int hNum, int vNum, int panelWidth, int panelHeight, int hGapL, int hGapR, int vGapU, int vGapD, int screenEnable, Dictionary<int, int> OutTable)
        {
            this.hNum = hNum;
            this.vNum = vNum;
            this.panelWidth = panelWidth;
            this.panelHeight = panelHeight;
            this.hGapL = hGapL;
            this.hGapR = hGapR;
            this.vGapU = vGapU;
            this.vGapD = vGapD;
            this.screenEnable = screenEnable;
            // The caller's dictionary is kept by reference, not copied.
            this.OutTable = OutTable;
        }
        /// <summary>
        /// 部分初始化
        /// </summary>
        /// <param name="hNum"></param>
        /// <param name="vNum"></param>
        /// <param name="panelWidth"></param>
        /// <param name="panelHeight"></param>
        /// <param name="hGapL"></param>
        /// <param name="hGapR"></param>
        /// <param name="vGapU"></param>
        /// <param name="vGapD"></param>
        /// <param name="hFrontPorch"></param>
        /// <param name="vFrontPorch"></param>
        /// <param name="actHsize"></param>
        /// <param name="actVsize"></param>
        /// <param name="hTotal"></param>
        /// <param name="vTotal"></param>
        /// <param name="hswidth"></param>
        /// <param name="vswidth"></param>
        /// <param name="hsyncPol"></param>
        /// <param name="vsyncPol"></param>
        /// <param name="fps"></param>
        public QueryWallInfoReturns(int hNum, int vNum, int panelWidth, int panelHeight, int hGapL, int hGapR, int vGapU, int vGapD, int hFrontPorch, int vFrontPorch, int actHsize, int actVsize, int hTotal, int vTotal, int hswidth, int vswidth,
            int hsyncPol, int vsyncPol, int fps, int screenEnable, Dictionary<int, int> OutTable)
        {
            this.hNum = hNum;
            this.vNum = vNum;
            this.panelWidth = panelWidth;
            this.panelHeight = panelHeight;
            this.hGapL = hGapL;
            this.hGapR = hGapR;
            this.vGapU = vGapU;
            this.vGapD = vGapD;
            this.screenEnable = screenEnable;
            this.OutTable = OutTable;
            this.hFrontPorch = hFrontPorch;
            this.vFrontPorch = vFrontPorch;
            this.actHsize = actHsize;
            this.actVsize = actVsize;
            this.hTotal = hTotal;
            this.vTotal = vTotal;
            this.hswidth = hswidth;
            this.vswidth = vswidth;
            this.hsyncPol = hsyncPol;
            this.vsyncPol = vsyncPol;
            this.fps = fps;
        }
        /// <summary>
        /// 横轴数量
        /// </summary>
        public int hNum { get; set; }
        /// <summary>
        /// 竖轴数量
        /// </summary>
        public int vNum { get; set; }
        /// <summary>
        /// 面板宽度
        /// </summary>
        public int panelWidth { get; set; }
        /// <summary>
        /// 面板高度
        /// </summary>
        public int panelHeight { get; set; }
        /// <summary>
        /// 横向左间隙
        /// </summary>
        public int hGapL { get; set; }
        /// <summary>
        /// 横向右间隙
        /// </summary>
        public int hGapR { get; set; }
        /// <summary>
        /// 竖向上间隙
        /// </summary>
        public int vGapU { get; set; }
        /// <summary>
        /// 竖向下间隙
        /// </summary>
        public int vGapD { get; set; }
        /// <summary>
        /// Raw enable value from the device, stored without decoding.
        /// </summary>
        public int screenEnable { get; set; }
        /// <summary>
        /// 输出表，
        /// 0-7 为内部源Matrix1-Matrix8，
        /// 8-23 为外部源，
        /// 24-255为真实通道
        /// </summary>
        public Dictionary<int, int> OutTable { get; set; }
        /// <summary>
        /// 图像水平起始位置
        /// </summary>
        public int hFrontPorch { get; set; }
        /// <summary>
        /// 图像垂直起始位置
        /// </summary>
        public int vFrontPorch { get; set; }
        /// <summary>
        /// 图像水平分辨率
        /// </summary>
        public int actHsize { get; set; }
        /// <summary>
        /// 图像垂直分辨率
        /// </summary>
        public int actVsize { get; set; }
        /// <summary>
        /// 总像素点(水平方向)
        /// </summary>
        public int hTotal { get; set; }
        /// <summary>
        /// 总像素点(垂直方向)
        /// </summary>
        public int vTotal { get; set; }
        /// <summary>
        /// 水平同步脉宽
        /// </summary>
        public int hswidth { get; set; }
        /// <summary>
        /// 垂直同步脉宽
        /// </summary>
        public int vswidth { get; set; }
        /// <summary>
        /// 水平同步信号极性
        /// </summary>
        public int hsyncPol { get; set; }
        /// <summary>
        /// 垂直同步信号极性
        /// </summary>
        public int vsyncPol { get; set; }
        /// <summary>
        ///场频
        /// </summary>
        public int fps { get; set; }
        /// <summary>
        /// Not set by either constructor, so callers must assign it themselves.
        /// </summary>
        public int index { get; set; }
        public int mspMode { get; set; }

        /// <summary>
        /// Stays null unless the caller sets it. Check for null before enumerating.
        /// </summary>
        public List<ScreenPosition> listPanelPos { get; set; }
    }
}
