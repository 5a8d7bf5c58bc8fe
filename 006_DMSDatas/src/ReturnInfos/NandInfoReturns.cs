/*
 * Holds one reported entry with a bit type, number and name, a width and height with a valid
 * horizontal width, block group data and a matrix channel. It only stores values; nothing here
 * computes or checks them.
 */
using System.Collections.Generic;

namespace DMS_Datas.ReturnInfos {
    public class NandInfoReturns {
        /// <summary>
        /// With this constructor the name and the list stay null and every int stays 0.
        /// </summary>
        public NandInfoReturns() {
        }

        /// <summary>
        /// Parameter order differs from assignment order: BitName comes last, after MatrixChannel,
        /// and ValidHWidth sits between Height and BlockGroupCount. The block group list is kept by
        /// reference, and no check ties BlockGroupCount to its length.
        /// </summary>
        public NandInfoReturns(int BitType, int BitNum, int Width, int Height, int ValidHWidth, int BlockGroupCount, List<int> BlockGroupNum, int MatrixChannel, string BitName) {
            this.nBitType = BitType;
            this.nBitNum = BitNum;
            this.strBitName = BitName;
            this.nWidth = Width;
            this.nHeight = Height;
            this.nBlockGroupCount = BlockGroupCount;
            this.lstBlockGroupNum = BlockGroupNum;
            this.nMatrixChannel = MatrixChannel;
            this.nValidHWidth = ValidHWidth;
        }

        public int nBitType {
            get;
            set;
        }

        public int nBitNum {
            get;
            set;
        }

        public string strBitName {
            get;
            set;
        }

        public int nWidth {
            get;
            set;
        }

        public int nHeight {
            get;
            set;
        }

        public int nBlockGroupCount {
            get;
            set;
        }

        public List<int> lstBlockGroupNum {
            get;
            set;
        }

        public int nMatrixChannel {
            get;
            set;
        }

        public int nValidHWidth {
            get;
            set;
        }
    }
}
