using System.Collections.Generic;

namespace DMS_Datas.Protocols
{
    /// <summary>
    /// 删除图片指令
    /// </summary>
    public class CMDBitDel
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public CMDBitDel()
        {

        }

        /// <summary>
        /// 赋值初始化
        /// </summary>
        /// <param name="BitNum"></param>
        /// <param name="Width"></param>
        /// <param name="Height"></param>
        /// <param name="BlockGroupCount"></param>
        /// <param name="BlockGroupNum"></param>
        public CMDBitDel(int BitNum, int Width, int Height, int BlockGroupCount, List<int> BlockGroupNum)
        {
            nBitNum = BitNum;
            nWidth = Width;
            nHeight = Height;
            nBlockGroupCount = BlockGroupCount;
            lstBlockGroupNum = BlockGroupNum;
        }

        /// <summary>
        /// 字符化
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            string strBlockGroupNum = string.Empty;
            // Each group number gets a leading comma, so the list follows the count directly. Two
            // groups 3 and 4 give "...,2,3,4>".
            foreach (int item in lstBlockGroupNum)
            {
                // An empty list leaves just the count. A null list throws.
                strBlockGroupNum += "," + item.ToString();
            }
            string res = "<bitdel," +
                nBitNum.ToString() + "," +
                nWidth.ToString() + "," +
                nHeight.ToString() + "," +
                nBlockGroupCount.ToString() + strBlockGroupNum + ">";
            return res;
        }

        /// <summary>
        /// 图片构建编号，等于构建环境序号
        /// </summary>
        public int nBitNum { get; set; }
        /// <summary>
        /// 图片宽度
        /// </summary>
        public int nWidth { get; set; }
        /// <summary>
        /// 图片高度
        /// </summary>
        public int nHeight { get; set; }
        /// <summary>
        /// 图片数据块所占的独立块数量
        /// </summary>
        public int nBlockGroupCount { get; set; }
        /// <summary>
        /// 数据块独立块序号
        /// </summary>
        public List<int> lstBlockGroupNum { get; set; }
    }
}
