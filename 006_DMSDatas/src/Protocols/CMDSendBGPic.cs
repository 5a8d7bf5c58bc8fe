/*
 * Builds the picsend command for one block of picture data by joining the group count, length,
 * start address and data with commas, for example 2, 4, 0, "ABCD" gives "<picsend,2,4,0,ABCD>".
 */
using DMS.Models;

namespace DMS_Datas.Protocols
{
    public class CMDSendBGPic
    {
        /// <summary>
        /// Leaves the numbers at 0 and strData null, so strData must be set before
        /// GetProtocolString is called.
        /// </summary>
        public CMDSendBGPic()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="GroupNum">图片组数</param>
        /// <param name="Length">传图数据长度</param>
        /// <param name="StartAddr">传图开始地址</param>
        /// <param name="Data">图片数据</param>
        public CMDSendBGPic(int GroupNum, int Length, int StartAddr, string Data)
        {
            nGroupNum = GroupNum;
            nLength = Length;
            nStartAddr = StartAddr;
            strData = Data;
        }

        /// <summary>
        /// 生成协议字符串
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString() {
            // Fields are written in a fixed order, and strData is inserted raw.
            return "<picsend,"+nGroupNum.ToString()+","+nLength.ToString()+","+nStartAddr.ToString()+","+strData.ToString()+">";
        }

        //组数
        public int nGroupNum{
            set;
            get;
        }

        //传图数据长度
        public int nLength
        {
            set;
            get;
        }

        //传图的开始地址
        public int nStartAddr 
        {
            get;
            set;

        }

        //图片数据
        public string strData {
            get;
            set;
        }
    }
}
