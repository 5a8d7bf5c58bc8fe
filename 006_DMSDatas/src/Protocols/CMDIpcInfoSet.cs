/*
 * Holds the same fourteen-value camera record as the alive-change command (parent link, address,
 * port, credentials, stream address, size, level, index, name and alive flag) and serializes it
 * under the "ipcinfoset" keyword instead. Construction goes only through the full constructor,
 * which routes every argument through its property. The command lists the values comma-separated
 * in constructor order, with each string written as-is.
 */
using System;

namespace DMS_Datas.Protocols
{
    public class CMDIpcInfoSet
    {
        private string uuid;
        private string parentid;
        private int devType;
        private string ipaddr;
        private int port;
        private string user;
        private string pwd;
        private string rtspurl;
        private int net_width;
        private int net_height;
        private int level;
        private int index;
        private string name;
        private string alive;
        /// <summary>
        /// Every argument is assigned through its property, so all fourteen values are set once
        /// construction finishes.
        /// </summary>
        public CMDIpcInfoSet(string uuid,string parentid,  int devType, string ipaddr,int port, string user, string pwd,
            string rtspurl, int net_width, int net_height, int level, int index, string name,string alive)
        {
            Uuid = uuid;
            Parentid = parentid;
            DevType = devType;
            Ipaddr = ipaddr;
            Port = port;
            User = user;
            Pwd = pwd;
            Rtspurl = rtspurl;
            Net_width = net_width;
            Net_height = net_height;
            Level = level;
            Index = index;
            Name = name;
            Alive = alive;
        }
        /// <summary>
        /// Each value gets ToString, so a null string property throws NullReferenceException here,
        /// while an empty string gives an empty field. Example: uuid "c1", parent "p0", type 2,
        /// port 554, name "cam", other strings empty and ints zero gives
        /// "&lt;ipcinfoset,c1,p0,2,,554,,,,0,0,0,0,cam,&gt;".
        /// </summary>
        public string GetProtocolString()
        {
            return "<ipcinfoset," + Uuid.ToString() + "," + Parentid.ToString() + "," + DevType.ToString() + "," + Ipaddr.ToString() +
                "," + Port.ToString() + "," + User.ToString() + "," + Pwd.ToString() + "," + Rtspurl.ToString() + "," + Net_width.ToString() + "," + Net_height.ToString() +
                "," + Level.ToString() + "," + Index.ToString() + "," + Name.ToString() + "," + Alive.ToString() + ">";
        }


        //数据库保存的唯一ID号
        public string Uuid
        {
            get { return uuid; }
            set { uuid = value; }
        }
        //父节点编号，与父节点的uuid一致
        public string Parentid
        {
            get { return parentid; }
            set { parentid = value; }
        }
        //设备类型
        public int DevType
        {
            get { return devType; }
            set { devType = value; }
        }
        //设备IP
        public string Ipaddr
        {
            get { return ipaddr; }
            set { ipaddr = value; }
        }
        //设备端口的开始号
        public int Port
        {
            get { return port; }
            set { port = value; }
        }
        //用户名
        public string User
        {
            get { return user; }
            set { user = value; }
        }
        //密码
        public string Pwd
        {
            get { return pwd; }
            set { pwd = value; }
        }
        //rtsp地址
        public string Rtspurl
        {
            get { return rtspurl; }
            set { rtspurl = value; }
        }
        /// <summary>
        /// Net_width onward have no comments of their own; GetProtocolString writes them after
        /// Rtspurl in the order declared here.
        /// </summary>
        public int Net_width
        {
            get { return net_width; }
            set { net_width = value; }
        }
        public int Net_height
        {
            get { return net_height; }
            set { net_height = value; }
        }
        public int Level
        {
            get { return level; }
            set { level = value; }
        }
        public int Index
        {
            get { return index; }
            set { index = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string Alive
        {
            get { return alive; }
            set { alive = value; }
        }

    }
}
