namespace DMS_Datas.Protocols
{
    /// <summary>
    /// '编辑IPC用户信息'命令类，成功时回复 useredit save success
    /// </summary>
    public class CMDUserEdit
    {
        private string uuid;
        private string user;
        private string pwd;

        /// <summary>
        /// 获取软件命令协议字符串 &lt;useredit,uuid,user,pwd&gt;
        /// </summary>
        public string GetProtocolString()
        {
            return "<useredit," + Uuid.ToString() + "," + User.ToString() + "," + Pwd.ToString() + ">";
        }

        /// <summary>
        /// 数据库保存的IPC唯一ID号
        /// </summary>
        public string Uuid { get => uuid; set => uuid = value; }

        public string User { get => user; set => user = value; }

        public string Pwd { get => pwd; set => pwd = value; }
    }
}
