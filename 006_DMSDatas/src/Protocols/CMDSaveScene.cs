/*
 * Builds a save command from a wall ID and a scene ID. Both values are sent unchanged.
 */
using System.Windows;
using System.Windows.Controls;

namespace DMS_Datas.Protocols
{
    public class CMDSaveScene
    {
        public CMDSaveScene() { }
        /// <summary>
        /// CMDSaveScene
        /// </summary>
        /// <param name="Wall_ID">Id</param>
        /// <param name="Scene_ID">场景Id</param>
        public CMDSaveScene(int Wall_ID, int Scene_ID)
        {
            this.nWall_ID = Wall_ID;
            this.nScene_ID = Scene_ID;

        }
        /// <summary>
        /// GetProtocolString
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // The wall comes first and the scene second, so wall 1 and scene 3 give "<save,1,3>".
            // Swapping the order would change which scene and wall the command names.
            return "<save," + nWall_ID + "," + nScene_ID + ">";

        }

        public int nWall_ID { get; set; }

        public int nScene_ID { get; set; }
    }
}
