/*
 * Describes one sub-source cut from an input channel (its position, size and an area code) and
 * turns it into a "<new_subsrc,...>" text command. The parameterless constructor leaves every
 * integer at zero and the area code null.
 */
using DMS_Datas;

namespace DMS_Datas.Protocols
{
    public class CMDCreateSignalModel
    {

        public int nSrc_Ch
        {
            get; set;
        }

        public int nSubSrc_Num
        {
            get; set;
        }

        public int nSrc_hstart
        {
            get; set;
        }

        public int nSrc_vstart
        {
            get; set;
        }

        public int nSrc_hsize
        {
            get; set;
        }

        public int nSrc_vsize
        {
            get; set;
        }

        public string strAreaCode
        {
            get; set;
        }

        public CMDCreateSignalModel()
        {

        }

        public CMDCreateSignalModel(int Src_Ch, int SubSrc_Num,int Src_hstart, int Src_vstart, int Src_hsize,int Src_vsize, string AreaCode)
        {
            nSrc_Ch = Src_Ch;
            nSubSrc_Num = SubSrc_Num;
            nSrc_hstart = Src_hstart;
            nSrc_vstart = Src_vstart;
            nSrc_hsize = Src_hsize;
            nSrc_vsize = Src_vsize;
            strAreaCode = AreaCode;
        }

        /// <summary>
        /// Fields are written as channel, sub-source number, horizontal start, vertical start,
        /// horizontal size and vertical size. Only the area code goes through
        /// DataTypeConverter.CharacterToDecString instead of plain ToString. Example:
        /// 1,2,0,0,1920,1080 gives "&lt;new_subsrc,1,2,0,0,1920,1080," followed by the converted
        /// code and "&gt;".
        /// </summary>
        public string GetProtocolString()
        {
            return "<new_subsrc," + nSrc_Ch.ToString() + "," + nSubSrc_Num.ToString() + "," + nSrc_hstart.ToString() + "," + nSrc_vstart.ToString() + "," +
                nSrc_hsize.ToString() + "," + nSrc_vsize.ToString() + "," + DataTypeConverter.CharacterToDecString(strAreaCode) + ">";
        }
    }
}
