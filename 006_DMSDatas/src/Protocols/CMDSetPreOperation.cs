/*
 * Renders "<enter-pre,wall,status>" for one wall, with status written as given. Per the field
 * note, 0 for wall 1 gives "<enter-pre,1,0>" and 1 gives "<enter-pre,1,1>".
 */
namespace DMS_Datas.Protocols
{
    public class CMDSetPreOperation             //场景预览，预播/取消预播指令
    {
        public CMDSetPreOperation()
        {

        }

        public CMDSetPreOperation(int Wall_ID, int PreStatus)
        {
            this.nWall_ID = Wall_ID;
            this.nPreStatus = PreStatus;
        }

        public string GetProtocolString()
        {
            string protoString = "<enter-pre," + this.nWall_ID + "," + this.nPreStatus + ">";
            return protoString;
        }
        public int nWall_ID { get; set; } //墙ID     
        public int nPreStatus { get; set; } //预览状态，0预演开始，1预演取消
    }
}
