/*
 * Renders a scene-creation request as "<creat,wall,mode>", with both numbers taken unchanged from
 * the constructor or the properties; wall 1 in mode 2 gives "<creat,1,2>".
 */
namespace DMS_Datas.Protocols
{
    public class CMDCreateScene
    {
        public CMDCreateScene()
        {

        }
        public CMDCreateScene(int Wall_ID, int Scene_Mode)        //格式化输出
        {
            this.nWall_ID = Wall_ID;
            this.nScene_Mode = Scene_Mode;
        }

        public string GetProtocolString()
        {
            string protoString = "<creat," + this.nWall_ID + "," + this.nScene_Mode + ">";
            return protoString;
        }


        public int nWall_ID { get; set; }
        public int nScene_Mode { get; set; }
    }
}
