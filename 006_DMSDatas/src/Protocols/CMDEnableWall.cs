/*
 * Renders "<wallen,wall,enable>" from a wall number and an enable value; the constructor shifts
 * the wall number down by one.
 */
namespace DMS_Datas.Protocols
{
    public class CMDEnableWall                  
    {
        public CMDEnableWall()
        {
        }
        public CMDEnableWall(int Wall_ID, int Wall_Enable)        
        {
            // The wall number is stored one lower than passed, so Wall_ID 1 is sent as 0. Setting
            // nWall_ID directly skips this shift.
            this.nWall_ID = Wall_ID -1;
            this.nWall_Enable = Wall_Enable;
        }

        public string GetProtocolString()
        {
            string protoString = "<wallen," + this.nWall_ID + "," + this.nWall_Enable + ">";
            return protoString;
        }
        public int nWall_ID { get; set; }
        public int nWall_Enable { get; set; }
    }
}
