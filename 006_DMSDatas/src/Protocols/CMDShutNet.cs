/*
 * Builds the shutnet command from a wall, a window and a net id, written in that order; for
 * example, 1, 5, 2 gives "<shutnet,1,5,2>".
 */
namespace DMS_Datas.Protocols
{
    /// <summary>
    /// '网络源关闭'命令类
    /// </summary>
    public class CMDShutNet
    {
        /// <summary>
        /// With no parameterless constructor, all three ids must be supplied at creation, though
        /// the properties can still change them before the string is built.
        /// </summary>
        public CMDShutNet(int wall_ID, int window_ID, int net_id)
        {
            Wall_ID = wall_ID;
            Window_ID = window_ID;
            Net_id = net_id;
        }
        public string GetProtocolString()
        {
            return "<shutnet," + Wall_ID.ToString() + "," + Window_ID.ToString() + "," + Net_id.ToString() + ">";
        }

        private int wall_ID;
        public int Wall_ID
        {
            get { return wall_ID; }
            set { wall_ID = value; }
        }

        private int window_ID;
        public int Window_ID
        {
            get { return window_ID; }
            set { window_ID = value; }
        }

        private int net_id;
        public int Net_id
        {
            get { return net_id; }
            set { net_id = value; }
        }
    }
}
