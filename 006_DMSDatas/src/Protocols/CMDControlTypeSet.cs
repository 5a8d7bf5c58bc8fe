/*
 * Wraps one source type number into "<controltype,N>"; the parameterless constructor leaves it 0,
 * so the string is "<controltype,0>" unless nSrc_Type is set.
 */
namespace DMS_Datas.Protocols
{
    public class CMDControlTypeSet
    {
        public CMDControlTypeSet()
        {

        }
        /// <summary>
        /// <controltype,Src_Type>
        /// </summary>
        /// <param name="Src_Type"></param>
        public CMDControlTypeSet(int Src_Type)
        {
            this.nSrc_Type = Src_Type;
        }
        public string GetProtocolString()
        {
            return "<controltype," + nSrc_Type.ToString() + ">";
        }
        public int nSrc_Type { get; set; }
    }
}
