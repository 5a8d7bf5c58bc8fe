namespace DMS.Splice
{
    /// <summary>
    /// One overlay channel slot: the owning window's UUID and whether the slot is taken.
    /// </summary>
    public class OverlayUse
    {
        /// <summary>
        /// 标识号
        /// </summary>
        public string UUID { get; set; }
        /// <summary>
        /// 该通道是否被使用
        /// </summary>
        public bool Occupied { get; set; }
    }
}
