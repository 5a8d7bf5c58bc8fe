/*
 * Holds the parameters for saving a built picture and flattens them into a single "<bitsave,...>"
 * command. Either value constructor fills the properties, which GetProtocolString reads in a fixed
 * order: type, number, size, group count, the group numbers, sub-block, page and address counts,
 * the encoded name and the valid width. The eight-argument constructor sets nMatrixChannel and
 * leaves the three counts and nValidHwidth at 0; nMatrixChannel itself is not part of the output.
 */
using System.Collections.Generic;

namespace DMS_Datas.Protocols
{
    /// <summary>
    /// 保存图片构建指令
    /// </summary>
    public class CMDBitSave
    {
        public CMDBitSave() { }

        public CMDBitSave(int BitType, int BitNum, string BitName, int Width, int Height, int BlockGroupCount, List<int> BlockGroupNum, int MatrixChannel)
        {
            nBitType = BitType;
            nBitNum = BitNum;
            strBitName = BitName;
            nWidth = Width;
            nHeight = Height;
            nBlockGroupCount = BlockGroupCount;
            lstBlockGroupNum = BlockGroupNum;
            nMatrixChannel = MatrixChannel;
        }

        /// <summary>
        /// Sets the counts that appear in the command; nMatrixChannel stays 0 here.
        /// </summary>
        public CMDBitSave(int BitType, int BitNum, string BitName, int Width, int Height, int BlockGroupCount, List<int> BlockGroupNum, int SubBlockCount, int PageCount, int AddrCount, int ValidHwidth)
        {
            nBitType = BitType;
            nBitNum = BitNum;
            strBitName = BitName;
            nWidth = Width;
            nHeight = Height;
            nBlockGroupCount = BlockGroupCount;
            lstBlockGroupNum = BlockGroupNum;
            nSubBlockCount = SubBlockCount;
            nPageCount = PageCount;
            nAddrCount = AddrCount;
            nValidHwidth = ValidHwidth;
        }

        /// <summary>
        /// 字符化
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Each group number is followed by a comma and the Substring below removes the last
            // one, so lstBlockGroupNum must be non-null and non-empty, or Substring gets a length
            // of -1 and throws.
            string strBlockGroupNum = string.Empty;
            foreach (int item in lstBlockGroupNum)
            {
                strBlockGroupNum += item.ToString() + ",";
            }
            // Example: type 0, number 1, 1920x1080, two groups [3, 4], counts 10, 5, 100 gives
            // "<bitsave,0,1,1920,1080,2,3,4,10,5,100," followed by the result of
            // CharacterToDecStringFillZero(strBitName, 20), a comma, the valid width and ">".
            string res = "<bitsave," +
                nBitType.ToString() + "," +
                nBitNum.ToString() + "," +
                nWidth.ToString() + "," +
                nHeight.ToString() + "," +
                nBlockGroupCount.ToString() + "," +
                strBlockGroupNum.Substring(0, strBlockGroupNum.Length - 1) + "," +
                nSubBlockCount.ToString() + "," +
                nPageCount.ToString() + "," +
                nAddrCount.ToString() + "," +
                DataTypeConverter.CharacterToDecStringFillZero(strBitName, 20) + "," + nValidHwidth.ToString() + ">";
            return res;
        }

        /// <summary>
        /// 图片格式类型（输入 <bitload,0,0,xxx.bmp,X,Y/W,H> 指令后响应区显示的文件类型），为 0 时由底层自动判断类型
        /// </summary>
        public int nBitType { get; set; }
        /// <summary>
        /// 图片构建编号，0 为后台
        /// </summary>
        public int nBitNum { get; set; }
        /// <summary>
        /// 图片名称
        /// </summary>
        public string strBitName { get; set; }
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
        /// <summary>
        /// 内部矩阵通道号
        /// </summary>
        public int nMatrixChannel { get; set; }
        /// <summary>
        /// 子块数量
        /// </summary>
        public int nSubBlockCount { get; set; }
        /// <summary>
        /// 页数量
        /// </summary>
        public int nPageCount { get; set; }
        /// <summary>
        /// 地址数量
        /// </summary>       
        public int nAddrCount { get; set; }
        /// <summary>
        /// 有效位宽
        /// </summary>
        public int nValidHwidth { get; set; }
    }
}
