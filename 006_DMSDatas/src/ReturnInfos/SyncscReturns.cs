using System.Collections.Generic;

namespace DMS_Datas.ReturnInfos
{
    /// <summary>
    /// 同步场景反馈
    /// </summary>
    public class SyncscReturns
    {
        /// <summary>
        /// 场景Id
        /// </summary>
        public int SceneId { get; set; }
        /// <summary>
        /// The constructor fills nSceneId, not SceneId. Read the one that was actually set.
        /// </summary>
        public int nSceneId { get; set; }
        /// <summary>
        /// 开窗和层信息
        /// </summary>
        public List<SyncscReturn> lstSyncscReturn { get; set; }

        /// <summary>
        /// 初始化
        /// </summary>
        public SyncscReturns()
        {
            // Starts with an empty list so callers can add items without a null check.
            lstSyncscReturn = new List<SyncscReturn>();

        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="SceneID"></param>
        /// <param name="lst"></param>
        public SyncscReturns(int SceneID, List<SyncscReturn> lst)
        {
            // SceneId is left at 0 here.
            nSceneId = SceneID;
            // Copies the items into a new list. A null lst makes AddRange throw.
            lstSyncscReturn = new List<SyncscReturn>();
            lstSyncscReturn.AddRange(lst);
        }
    }

    /// <summary>
    /// One window and layer entry in a scene-sync reply.
    /// </summary>
    public class SyncscReturn
    {
        /// <summary>
        /// The parameter order is hstart, vStart, hSize, vSize, followed by window x, y, width and
        /// height.
        /// </summary>
        public SyncscReturn(int WindowId, int LevelNum, int Src_Ch, int src_hstart, int src_vStart, int src_hSize, int src_vSize, int win_x, int win_y, int win_width, int win_height)
        {
            nWindowId = WindowId;
            nLevelNum = LevelNum;
            nSrc_Ch = Src_Ch;
            nHstart = src_hstart;
            nHSize = src_hSize;
            nVstart = src_vStart;
            nVSize = src_vSize;
            nWin_X = win_x;
            nWin_Y = win_y;
            nWin_Width = win_width;
            nWin_Height = win_height;
        }

        /// <summary>
        /// 窗口ID
        /// </summary>
        public int nWindowId { get; set; }
        /// <summary>
        /// 层序号
        /// </summary>
        public int nLevelNum { get; set; }

        /// <summary>
        /// 开窗水平坐标
        /// </summary>
        public int nHstart { get; set; }
        /// <summary>
        /// 开窗水平尺寸
        /// </summary>
        public int nHSize { get; set; }
        /// <summary>
        /// 开窗垂直坐标
        /// </summary>
        public int nVstart { get; set; }
        /// <summary>
        /// 开窗垂直尺寸
        /// </summary>
        public int nVSize { get; set; }
        /// <summary>
        /// 通道号
        /// </summary>
        public int nSrc_Ch { get; set; }
        /// <summary>
        /// 窗口位置
        /// </summary>
        public int nWin_X { get; set; }
        /// <summary>
        /// 窗口宽度
        /// </summary>
        public int nWin_Width { get; set; }
        /// <summary>
        /// 窗口位置
        /// </summary>
        public int nWin_Y { get; set; }
        /// <summary>
        /// 窗口高度
        /// </summary>
        public int nWin_Height { get; set; }
    }
}
