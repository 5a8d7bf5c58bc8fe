/*
 * Builds two setter commands from string properties, typeset from nSrc_Type and clkset from
 * nSrc_Clk; the constructor fills only nSrc_Type, so nSrc_Clk has to be assigned before
 * GetClkProtocolString is called.
 */
namespace DMS_Datas.Protocols
{
    public class CMDTypeSet
    {
        public CMDTypeSet()
        { }

        /// <summary>
        /// <typeset,SrcType>
        /// </summary>
        /// <param name="Src_Type"></param>
        public CMDTypeSet(string Src_Type)
        {
            this.nSrc_Type = Src_Type;
        }
        public string GetProtocolString()
        {
            return "<typeset,"+nSrc_Type.ToString()+">";
        }
        
        public string GetClkProtocolString()
        {
            return "<clkset,"+nSrc_Clk.ToString()+">";
        }
        public string nSrc_Type { get; set; }
        public string nSrc_Clk { get; set; }
    }
}
