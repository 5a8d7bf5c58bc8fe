/*
 * Builds the echohardrst command for the card number given to its only constructor, e.g. card 4
 * gives "<echohardrst,4>".
 */
namespace DMS_Datas.Protocols
{
    public class CMDEchoRst  //显卡 硬件复位
    {
        public CMDEchoRst(int cardid)
        {
            CardID = cardid;
        }
        /// <summary>
        ///<echohardrst,卡号>
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            return "<echohardrst," + CardID.ToString() + ">";
        }
        /// <summary>
        /// 显卡卡号
        /// </summary>
        public int CardID { get; set; }
    }
}
