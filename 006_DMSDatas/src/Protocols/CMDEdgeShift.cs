/*
 * Carries a wall number and four edge offsets (top, bottom, left, right) and renders them as an
 * "<edgeshift,...>" command in that order. The only constructor stores the values in backing
 * fields, and GetProtocolString reads them back. SendCMDEdgeShift builds the same text directly
 * from its own arguments and leaves the object's fields untouched.
 */
namespace DMS_Datas.Protocols
{
    public class CMDEdgeShift
    {
        private int _Wall_ID;

        public int Wall_ID
        {
            get { return _Wall_ID; }
            set { _Wall_ID = value; }
        }
        private int _SideTop;

        public int SideTop
        {
            get { return _SideTop; }
            set { _SideTop = value; }
        }
        private int _SideBottom;

        public int SideBottom
        {
            get { return _SideBottom; }
            set { _SideBottom = value; }
        }
        private int _SideLeft;

        public int SideLeft
        {
            get { return _SideLeft; }
            set { _SideLeft = value; }
        }
        private int _SideRight;

        public int SideRight
        {
            get { return _SideRight; }
            set { _SideRight = value; }
        }

        /// <summary>
        /// Because this is the only constructor, every instance starts with all five values set;
        /// the properties can change them later.
        /// </summary>
        public CMDEdgeShift(int nWall_ID,int nSideTop, int nSideBottom, int nSideLeft, int nSideRight)
        {
            _Wall_ID = nWall_ID;
            _SideTop = nSideTop;
            _SideBottom = nSideBottom;
            _SideLeft = nSideLeft;
            _SideRight = nSideRight;
        }

        /// <summary>
        /// 用于拼接切边方案批处理
        /// </summary>
        /// <param name="nWall_ID"></param>
        /// <param name="nSideTop"></param>
        /// <param name="nSideBottom"></param>
        /// <param name="nSideLeft"></param>
        /// <param name="nSideRight"></param>
        /// <returns></returns>
        public string SendCMDEdgeShift(int nWall_ID,int nSideTop, int nSideBottom, int nSideLeft, int nSideRight)
        {
            // For example, (1, 10, 10, 0, 0) gives "<edgeshift,1,10,10,0,0>", whatever the
            // instance currently holds.
            string sContent = "<edgeshift"
                                + "," + nWall_ID + "," + nSideTop + "," + nSideBottom + "," + nSideLeft + "," + nSideRight
                                + ">";
            return sContent;
        }

        public string GetProtocolString()
        {
            string sContent = "<edgeshift"
                                + "," + _Wall_ID
                                + "," + _SideTop + "," + _SideBottom + "," + _SideLeft + "," + _SideRight
                                + ">";
            return sContent;
        }
    }
}
