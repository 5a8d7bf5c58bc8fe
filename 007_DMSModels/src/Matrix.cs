using System.Collections.Generic;
using SQLite;
namespace DMS.Models
{
    /// <summary>
    /// 矩阵模型
    /// </summary>
    public class Matrix
    {
        /// <summary>
        /// 唯一ID
        /// </summary>
        [PrimaryKey]
        public string uuid { get; set; }
        /// <summary>
        /// 矩阵类型
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// 启用矩阵
        /// </summary>
        public bool isEnabled { get; set; }
        /// <summary>
        /// 选中的制造商
        /// </summary>
        public string selectVenderUUID { get; set; }
        /// <summary>
        /// 矩阵制造商集合
        /// </summary>
        public List<MatrixVender> venders = new List<MatrixVender>();
    }
    /// <summary>
    /// 矩阵制造商
    /// </summary>
    public class MatrixVender
    {
        /// <summary>
        /// 唯一ID
        /// </summary>
        [PrimaryKey]
        public string uuid { get; set; }
        /// <summary>
        /// 矩阵类型
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// 矩阵型号
        /// </summary>
        public string model { get; set; }
        /// <summary>
        /// 制造商名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 连接方式
        /// </summary>
        public string connectionMode { get; set; }
        /// <summary>
        /// 制造商代码
        /// </summary>
        public string code { get; set; }
        /// <summary>
        /// 输入端口数
        /// </summary>
        public int input { get; set; }
        /// <summary>
        /// 输出端口数
        /// </summary>
        public int output { get; set; }
        /// <summary>
        /// COM口号
        /// </summary>
        public string com { get; set; }
        /// <summary>
        /// 波特率
        /// </summary>
        public int baudRate { get; set; }
        /// <summary>
        /// 数据位
        /// </summary>
        public int dataBit { get; set; }
        /// <summary>
        /// 停止位
        /// </summary>
        public double stopBit { get; set; }
        /// <summary>
        /// 校验位
        /// </summary>
        public string checkBit { get; set; }
        /// <summary>
        /// IP地址
        /// </summary>
        public string ipAddress { get; set; }
        /// <summary>
        /// 端口
        /// </summary>
        public int port { get; set; }
        /// <summary>
        /// 延迟
        /// </summary>
        public int delay { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public int address { get; set; }
        /// <summary>
        /// 十六进制
        /// </summary>
        public bool isHex { get; set; }
    }
}
