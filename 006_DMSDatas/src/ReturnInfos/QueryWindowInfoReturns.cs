/*
 * Carries the results of a window query: a list of per-window records, each holding a window's
 * source region and on-wall rectangle, plus a wall index and two acknowledgement objects set
 * separately. Both constructors leave the list non-null.
 */
using DMS.Models;
using System.Collections.Generic;

namespace DMS_Datas.ReturnInfos
{
    public class QueryWindowInfoReturns
    {
        /// <summary>
        /// 一次性查询所有层
        /// </summary>
        public List<QueryWindowInfoReturn> lstQueryWindowInfoReturn;

        /// <summary>
        /// 初始化
        /// </summary>
        public QueryWindowInfoReturns()
        {
            lstQueryWindowInfoReturn = new List<QueryWindowInfoReturn>();
        }

        /// <summary>
        /// 初始化，赋值
        /// </summary>
        /// <param name="lst"></param>
        public QueryWindowInfoReturns(List<QueryWindowInfoReturn> lst)
        {
            // Copies the entries into a new list, so adding to or removing from the caller's list
            // later does not change this one; the records themselves are shared, and a null
            // argument makes AddRange throw.
            lstQueryWindowInfoReturn = new List<QueryWindowInfoReturn>();
            lstQueryWindowInfoReturn.AddRange(lst);
        }

        /// <summary>
        /// 显示墙ID（给DMS用的，驱动直接会循环查询显示墙信息）
        /// </summary>
        public int wallindex { get; set; }

        public QueryIPSrcInfAck IPSrcInfAck { get; set; }

        /// <summary>
        /// IP信箱层信息
        /// </summary>
        public QueryIPCMatrixAck IPCMatrixAck { get; set; }
    }

    public class QueryWindowInfoReturn
    {
        /// <summary>
        /// Parameters come in start, start, size, size order (hstart, vstart, hsize, vsize), which
        /// differs from the property order; callers must follow the parameter order.
        /// </summary>
        public QueryWindowInfoReturn(int Id, int LevelNum, int Src_Ch, int Src_hstart, int Src_vstart, int Src_hsize, int Src_vsize,
                int Win_X0, int Win_Y0, int Win_Width, int Win_Height)
        {
            nId = Id;
            nLevelNum = LevelNum;
            nSrc_Ch = Src_Ch;
            nSrc_hstart = Src_hstart;
            nSrc_hsize = Src_hsize;
            nSrc_vstart = Src_vstart;
            nSrc_vsize = Src_vsize;
            nWin_X0 = Win_X0;
            nWin_Y0 = Win_Y0;
            nWin_width = Win_Width;
            nWin_height = Win_Height;
        }

        public int nId { get; set; }
        public int nLevelNum { get; set; }
        public int nSrc_Ch { get; set; }
        public int nWin_X0 { get; set; }
        public int nWin_Y0 { get; set; }
        public int nWin_width { get; set; }
        public int nWin_height { get; set; }
        public int nSrc_hstart { get; set; }
        public int nSrc_hsize { get; set; }
        public int nSrc_vstart { get; set; }
        public int nSrc_vsize { get; set; }
    }
}
