using SQLite;

namespace DMS.Models
{
    /// <summary>
    /// 输入信号: one node of the signal tree (card, input or mode), tied to its parent by
    /// parentUUID.
    /// </summary>
    public class SignalInput
    {
        [PrimaryKey]
        public string uuid { get; set; }

        public string parentUUID { get; set; }

        public int level { get; set; }

        public int id { get; set; }
    }
}
