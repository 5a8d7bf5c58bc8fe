/*
 * Names a sub-source by input channel and sub-source number and renders it as a delete command;
 * with the parameterless constructor both fields stay zero.
 */
using DMS_Datas;

namespace DMS_Datas.Protocols
{
    public class CMDDeleteSignalModel
    {
        public int nSrc_Ch
        {
            get; set;
        }

        public int nSubSrc_Num
        {
            get; set;
        }

        public CMDDeleteSignalModel()
        {

        }

        public CMDDeleteSignalModel(int Src_Ch, int SubSrc_Num)
        {
            nSrc_Ch = Src_Ch;
            nSubSrc_Num = SubSrc_Num;
        }

        /// <summary>
        /// Example: channel 1, sub-source 2 gives "&lt;delete_subsrc,1,2&gt;".
        /// </summary>
        public string GetProtocolString()
        {
            return "<delete_subsrc," + nSrc_Ch.ToString()+ "," + nSubSrc_Num.ToString()  + ">";
        }
    }
}
