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

        public string name { get; set; }

        public string parentUUID { get; set; }

        public string type { get; set; }

        public int level { get; set; }

        public int id { get; set; }

        public double top { get; set; }

        public double left { get; set; }

        public double width { get; set; }

        public double height { get; set; }

        public int contrast { get; set; }

        public int brightness { get; set; }

        public int freq { get; set; }

        public int phase { get; set; }

        public int colorMode { get; set; }

        public string treeIndex { get; set; }

        public int parentIndex { get; set; }

        public string remarkname { get; set; }

        public int fogIll { get; set; }

        public bool isExpanded { get; set; }

        public int Belong { get; set; }

        public int SubValid { get; set; }

        public string ColorString { get; set; }
    }
}
