/*
 * Splits one picture's bytes into independent-block groups and builds one "<bitsend,...>" header
 * per group. SetBlockGroup, called by both constructors, copies byteData into a Block per entry of
 * lstBlockGroupNum; GetProtocolString then walks those groups in order, and for each one
 * CalculteData overwrites the shared nSubBlockCount, nPageCount and nAddrCount before they go into
 * that group's string, while CalculteDataLength supplies the byte length split into 16-bit halves.
 * The counts passed to the value constructor are therefore replaced during string building.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DMS_Datas.Protocols
{
    /// <summary>
    /// 发数据指令
    /// </summary>
    public class CMDBitSend
    {
        public CMDBitSend()
        {
            // With no list or data set this only creates the empty group list; set
            // lstBlockGroupNum and byteData, then call SetBlockGroup before GetProtocolString, or
            // it returns an empty list.
            SetBlockGroup();
        }

        public CMDBitSend(int BitTyep, int BitNum, List<int> BlockGroupNum, int SubBlockCount, int PageCount, int AddrCount, int ByteLength, Byte[] Data)
        {
            nBitType = BitTyep;
            nBitNum = BitNum;
            lstBlockGroupNum = BlockGroupNum;
            nSubBlockCount = SubBlockCount;
            nPageCount = PageCount;
            nAddrCount = AddrCount;
            nByteLength = ByteLength;
            byteData = Data;

            SetBlockGroup();
        }

        public List<string> GetProtocolString()
        {
            List<string> lst = new List<string>();
            int tempBitLengthHigh;
            int tempBitLengthLow;
            foreach (BlockGroup item in lstBlockGroup)
            {
                // The position is 1-based so CalculteData and CalculteDataLength can recognise the
                // last group by comparing with lstBlockGroup.Count.
                int nIndex = lstBlockGroup.IndexOf(item) + 1;
                //计算数据
                CalculteData(nIndex);
                // Splits the length into two 16-bit fields; e.g. 708,544 bytes gives high 10 (10 ×
                // 65,536 = 655,360) and low 53,184.
                tempBitLengthHigh = CalculteDataLength(nIndex) >> 16 & 0x0000ffff;
                tempBitLengthLow = CalculteDataLength(nIndex) & 0x0000ffff;
                string strTemp = "<bitsend," +
                nBitType.ToString() + "," +
                lstBlockGroup.Count.ToString() + "," +
                item.BlockGroupIndex + "," +
                nSubBlockCount.ToString() + "," +
                nPageCount.ToString() + "," +
                nAddrCount.ToString() + "," +
                tempBitLengthHigh.ToString() + "," +
                tempBitLengthLow.ToString() + ">";

                lst.Add(strTemp);

            }
            return lst;
        }

        /// <summary>
        /// With a group size of 48 × 64 × 2048 = 6,291,456 bytes, data shorter than one group sends
        /// its whole length; otherwise earlier groups send a full group and the last sends the
        /// remainder, or a full group when the length divides evenly. E.g. 7,000,000 bytes over two
        /// groups gives 6,291,456 then 708,544.
        /// </summary>
        private int CalculteDataLength(int index)
        {
            int blockByteLength = BlockGroup.BlockCount * Block.PageCount * Block.PageSize;
            if (nByteLength < blockByteLength)
                return nByteLength;
            else
            {
                //小于的时候，直接发送剩余的数据，等大的时候，实际的长度数据为一个独立块数据长度
                if (index < lstBlockGroup.Count || nByteLength % blockByteLength == 0)
                    return blockByteLength;
                else
                    return nByteLength % blockByteLength;
            }
        }

        /// <summary>
        /// Derives sub-block, page and address counts from the bytes left after whole groups (r =
        /// nByteLength % group size), using 131,072-byte sub-blocks and 2048-byte pages, each
        /// rounded up. For r = 708,544: 5 full sub-blocks plus 53,184 bytes gives 6 sub-blocks;
        /// 53,184 is 25 full pages plus 1,984 bytes, so 26 pages and address count 1,984.
        /// </summary>
        private void CalculteData(int index)
        {
            int pageByteLength = Block.PageSize;
            int blockByteLength = pageByteLength * Block.PageCount;
            int blockGroupByteLength = blockByteLength * BlockGroup.BlockCount;
            //子块数量
            nSubBlockCount = (nByteLength % blockGroupByteLength) % blockByteLength == 0 ? (nByteLength % blockGroupByteLength) / blockByteLength : (nByteLength % blockGroupByteLength) / blockByteLength + 1;
            // When r fills whole sub-blocks the page count is 0; the address count set here is
            // then replaced with 2048 by the next check, since the page remainder is also 0.
            if ((nByteLength % blockGroupByteLength) % blockByteLength == 0)
            {
                //页数量
                nPageCount = 0;
                //记录地址数
                nAddrCount = 0;
            }
            else
            {
                //页数量
                nPageCount = ((nByteLength % blockGroupByteLength) % blockByteLength) % pageByteLength == 0 ? ((nByteLength % blockGroupByteLength) % blockByteLength) / pageByteLength : ((nByteLength % blockGroupByteLength) % blockByteLength) / pageByteLength + 1;
            }
            if (((nByteLength % blockGroupByteLength) % blockByteLength) % pageByteLength == 0)
            {
                //记录地址数
                nAddrCount = 2048;
            }
            else
            {
                //记录地址数
                nAddrCount = ((nByteLength % blockGroupByteLength) % blockByteLength) % pageByteLength;
            }
            //不是最后一个的时候赋正常数据
            if ((index != lstBlockGroup.Count && lstBlockGroup.Count != 1) || (nByteLength > 0 && nByteLength % blockGroupByteLength == 0))
            {
                // Every group but the last when there are several, and every group when the length
                // is a positive multiple of the group size, reports a full group: 64 pages, 48
                // sub-blocks, 2048 addresses, written as literals rather than from the static
                // sizes.
                nPageCount = 64;
                nSubBlockCount = 48;
                nAddrCount = 2048;
            }
        }

        /// <summary>
        /// Each call appends to lstBlockGroup without clearing it.
        /// </summary>
        public void SetBlockGroup()
        {
            if (lstBlockGroup == null)
            {
                lstBlockGroup = new List<BlockGroup>();
            }

            if (lstBlockGroupNum == null || byteData == null)
            {
                return;
            }

            // Groups are filled in list order and group i reads from offset i × 6,291,456, so
            // byteData must reach the end of every non-last group, or Buffer.BlockCopy throws
            // ArgumentException.
            for (int i = 0; i < lstBlockGroupNum.Count; i++)
            {
                Block block = new Block();
                int temp = BlockGroup.BlockCount * Block.PageCount * Block.PageSize;
                //计算长度
                if (i == lstBlockGroupNum.Count - 1)
                {
                    // The last group copies the remainder of the data length, or a full group when the length divides evenly.
                    temp = byteData.Length % (BlockGroup.BlockCount * Block.PageCount * Block.PageSize);
                    if (temp == 0 && byteData.Length >= (i + 1) * (BlockGroup.BlockCount * Block.PageCount * Block.PageSize))
                        temp = BlockGroup.BlockCount * Block.PageCount * Block.PageSize;
                }
                Buffer.BlockCopy(byteData, i * (BlockGroup.BlockCount * Block.PageCount * Block.PageSize), block.Data, 0, temp);

                lstBlockGroup.Add(new BlockGroup(lstBlockGroupNum[i], block));
            }
        }

        private List<BlockGroup> lstBlockGroup { get; set; }

        /// <summary>
        /// 格式与 <bitload> 相同，请参考 <bitload,xxx>
        /// </summary>
        public int nBitType { get; set; }
        /// <summary>
        /// 图片构建编号，等于构建环境序号
        /// </summary>
        public int nBitNum { get; set; }
        /// <summary>
        /// 图片数据块所占的独立块数量
        /// </summary>
        public List<int> lstBlockGroupNum { get; set; }
        /// <summary>
        /// 本次要写入的子数据块号，0~47
        /// </summary>
        public int nSubBlockNum { get; set; }
        /// <summary>
        /// 本次要写入的起始页号，0~63
        /// </summary>
        public int nStartPage { get; set; }
        /// <summary>
        /// 本次要写入的结束页号，0~63
        /// </summary>
        public int nEndPage { get; set; }
        /// <summary>
        /// 本次要写入的结束页内的字节地址,0~2047
        /// </summary>
        public int nEndAddr { get; set; }
        /// <summary>
        /// 数据
        /// </summary>
        public byte[] byteData { get; set; }

        //-----赋值的时候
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
        /// 字节长度
        /// </summary>
        public int nByteLength { get; set; }
        /// <summary>
        /// 独立块结构体
        /// </summary>
        public struct BlockGroup
        {
            public static int BlockCount = 48;

            public int BlockGroupIndex;
            public Block block;
            public BlockGroup(int nIndex, Block blk)
            {
                BlockGroupIndex = nIndex;
                block = blk;
            }

            public string GetData()
            {
                return block.GetData();
            }
        }

        /// <summary>
        /// 操作数据的子块结构体
        /// </summary>
        public class Block
        {
            /// <summary>
            /// 表示数据
            /// </summary>
            public Byte[] Data;
            /// <summary>
            /// 表示一个子块内的Page数
            /// </summary>
            public static int PageCount = 64;
            /// <summary>
            /// 表示一个Page的字节数
            /// </summary>
            public static int PageSize = 2048;

            public Block()
            {
                // Each Block owns a buffer of one whole group, 6,291,456 bytes, however many bytes
                // are later copied into it.
                Data = new Byte[BlockGroup.BlockCount * PageCount * PageSize];
            }

            public string GetData()
            {
                if (Data == null)
                    return null;
                else
                {
                    string str = string.Empty;
                    str += "{";
                    foreach (var item in Data)
                    {
                        str += item.ToString() + ",";
                    }
                    // Drops the trailing comma, giving e.g. "{1,2,3}".
                    str = str.Substring(0, str.Length - 1);
                    str += "}";
                    return str;
                }
            }
        }
    }
}
