/*
 * Builds the text command that leaves preview mode for one wall: the wall number is stored as
 * given and written between "<cancel-pre," and ">", so wall 2 gives "<cancel-pre,2>".
 */
namespace DMS_Datas.Protocols
{
    public class CMDCancelPreOperation              //取消画面预演指令
    {
        public CMDCancelPreOperation()
        {

        }

        public CMDCancelPreOperation(int Wall_ID)
        {
            this.nWall_ID = Wall_ID;
        }

        public string GetProtocolString()
        {
            string protoString = "<cancel-pre," + this.nWall_ID + ">";
            return protoString;
        }
        
        public int nWall_ID { get; set; } //墙ID     
    }
}
