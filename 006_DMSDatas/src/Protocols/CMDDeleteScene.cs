namespace DMS_Datas.Protocols
{
    /// <summary>
    /// There is no parameterless constructor, so both pelrimex must be known when the object is made.
    /// </summary>
    public class CMDDeleteScene
    {

        public int nWallID { get; set; }  //屏设备ID                          
        public int nSceneID { get; set; }  //开窗场景号。 

        public CMDDeleteScene(int Wall_ID, int Scene_ID)
        {
            this.nWallID = Wall_ID;
            this.nSceneID = Scene_ID;
        }

        public string GetProtocolString()
        {
            string protoString = "<delete," + this.nWallID + "," + this.nSceneID + ">";
            return protoString;
        }

    }
}
