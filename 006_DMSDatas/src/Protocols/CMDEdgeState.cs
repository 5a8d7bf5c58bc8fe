/*
 * Renders "<edgestate,wall>" for one wall; the wall number is written unchanged, so 3 gives
 * "<edgestate,3>".
 */
namespace DMS_Datas.Protocols
{
    public class CMDEdgeState
    {
        public CMDEdgeState()
        {

        }

        public CMDEdgeState(int Wall_ID)
        {
            this.nWall_ID = Wall_ID;
        }

        public string GetProtocolString()
        {
            string protoString = "<edgestate," + this.nWall_ID + ">";
            return protoString;
        }
        public int nWall_ID { get; set; } //墙ID     
    }
}
