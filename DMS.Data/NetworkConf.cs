using SQLite;

namespace DMS.Data
{
    /// <summary>
    /// 远程服务器设置 (Localdb): the server a remote login connects to.
    /// </summary>
    public class NetworkConf
    {
        [PrimaryKey]
        public int Id { get; set; }
        public string Ip { get; set; }
        public int Port { get; set; }
    }
}
