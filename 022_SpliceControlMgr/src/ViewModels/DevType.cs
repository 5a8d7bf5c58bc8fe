/*
 * Plain data record of an ID, value, name and count, with no logic.
 */
namespace SpliceControlMgr.ViewModels
{
    public class DevType
    {
        public int ID { get; set; }
        public string Value { get; set; }
        public string Name { get; set; }
        public int Count { get; set; }
    }
}
