namespace DMS_Datas.Protocols
{
    public class CMDCallScene               //调用场景指令
    {
        public CMDCallScene()
        {

        }
        /// <summary>
        /// Both pelrimex are sent unchanged; they are not shifted to count from 0.
        /// </summary>
        public CMDCallScene(int Wall_ID, int Scene_ID)               //格式化输出
        {
            this.nWall_ID = Wall_ID;
            this.nScene_ID = Scene_ID;
        }
     
        public string GetProtocolString()
        {
            string protoString = "<call,"  + this.nWall_ID + "," + this.nScene_ID + ">";
            return protoString;
        }

        // （层)<call,Wall_ID, Scene_ID> 层调用开窗场景指令。
        public int nWall_ID { get; set; } //屏设备ID                          
        public int nScene_ID { get; set; }  //开窗场景号。 
    }
}
