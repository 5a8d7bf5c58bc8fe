/*
 * Builds syncsc commands for a wall. One command can be built from a single scene ID, or one
 * command per scene can be built from a list of scene IDs.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace DMS_Datas.Protocols
{
    public class CMDSceneSync
    {
        public CMDSceneSync(int Wall_ID, List<int> Scene_ID)
        {
            this.nWall_ID = Wall_ID;
            // AddRange copies the caller's IDs into a new list, so later changes to the caller's
            // list are not seen here.
            lstScene_ID = new List<int>();
            this.lstScene_ID.AddRange(Scene_ID);
        }

        public CMDSceneSync()
        {
            lstScene_ID = new List<int>();
        }

        public CMDSceneSync(int Wall_ID, int Scene_ID)
        {
            this.nWall_ID = Wall_ID;
            this.nScene_ID = Scene_ID;

        }

        public List<string> GetProtocolStringList()
        {
            List<string> lstSceneLayout = new List<string>();
            foreach (var Scene_ID in lstScene_ID)
            {
                // Keeps the order of the list, so wall 1 with scenes [2, 5] gives "<syncsc,1,2>"
                // and then "<syncsc,1,5>". An empty list gives an empty result.
                lstSceneLayout.Add("<syncsc," + nWall_ID + "," + Scene_ID + ">");
            }
            return lstSceneLayout;
        }

        /// <summary>
        /// GetProtocolString
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            return "<syncsc," + nWall_ID + "," + nScene_ID + ">";
        }

        public int nWall_ID { get; set; }

        public List<int> lstScene_ID { get; set; }

        public int nScene_ID { get; set; }
    }
}
