/*
 * Builds the fixed "<getrollattr>" query; the wall number the constructor stores, reduced by one,
 * is not part of the string.
 */
namespace DMS_Datas.Protocols
{
    public class CMDGetRollAttr
    {
        public CMDGetRollAttr()
        {
        }
        public CMDGetRollAttr(int _Wall_ID)
        {
            this.nWall_ID = _Wall_ID - 1;
        }
        public string GetProtocolString()
        {
            return "<getrollattr>";
        }
        public int nWall_ID { get; set; } //滚动层ID
    }
}
