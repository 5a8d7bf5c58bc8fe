/*
 * Renders "<layoutclear,wall>"; the constructor stores one less than the number passed, so id 1 is
 * sent as 0.
 */
namespace DMS_Datas.Protocols
{
    public class CMDlayoutClear
    {
        public CMDlayoutClear()
        {

        }
        public CMDlayoutClear(int id)       
        {
            this.nWall_ID = id - 1;
        }

        public string GetProtocolString()
        {
            string protoString = "<layoutclear," + this.nWall_ID + ">";
            return protoString;
        }
        public int nWall_ID { get; set; }
    }
}
