/*
 * Builds the fixed "<viewcard>" query; CardID is not written into the string.
 */
namespace DMS_Datas.Protocols
{
    public class CMDEchoCardId  //显卡织卡号
    {
        //显卡卡号
        public CMDEchoCardId()
        {
        }
        /// <summary>
        /// <viewcard>
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            return "<viewcard>";
        }
        public int CardID { get; set; }//显卡卡号
    }
}
