/*
 * Builds the <bitchange,type,num,channel> command string. The value constructor writes its
 * arguments both to static properties shared by every instance and to this instance's readonly
 * copies; GetProtocolString prefers the copies and falls back to the statics for instances made
 * with the parameterless constructor.
 */
namespace DMS_Datas.Protocols
{
    /// <summary>
    /// 切换某一块区域指令
    /// </summary>
    public class CMDBitChange
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public CMDBitChange()
        {

        }

        /// <summary>
        /// 赋值初始化
        /// </summary>
        /// <param name="BitType"></param>
        /// <param name="BitNum"></param>
        /// <param name="MatrixChannel"></param>
        public CMDBitChange(int BitType, int BitNum, int MatrixChannel)
        {
            nBitType = BitType;
            nBitNum = BitNum;
            nMatrixChannel= MatrixChannel;
            // Marks that this instance has its own values, so later changes to the static
            // properties by other instances don't alter its output; e.g. new CMDBitChange(1, 2, 3)
            // yields "<bitchange,1,2,3>".
            _hasValues = true;
            _bitType = BitType;
            _bitNum = BitNum;
            _matrixChannel = MatrixChannel;
        }

        /// <summary>
        /// 字符化
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            string res = "<bitchange," +
                (_hasValues ? _bitType : nBitType).ToString() + "," + 
                (_hasValues ? _bitNum : nBitNum).ToString() + "," +
                (_hasValues ? _matrixChannel : nMatrixChannel).ToString() +">";
            return res;
        }

        private readonly bool _hasValues;
        private readonly int _bitType;
        private readonly int _bitNum;
        private readonly int _matrixChannel;

        /// <summary>
        /// 图片格式类型（输入 <bitload,0,0,xxx.bmp,X,Y/W,H> 指令后响应区显示的文件类型），为 0 时由底层自动判断类型
        /// </summary>
        public static int nBitType { get; set; }
        /// <summary>
        /// 图片构建编号，0 为后台（在线构建）
        /// </summary>
        public static int nBitNum { get; set; }
        /// <summary>
        /// 内部矩阵通道号
        /// </summary>
        public static int nMatrixChannel { get; set; }
    }
}
