/*
 * Holds one static object shared as a lock by some SpliceGeneralIO database reads.
 */
namespace PELRIMEX.IO
{
    /// <summary>
    /// 拼控数据库锁
    /// </summary>
    public   class SpliceControlLock
    {
        public static object Lock = new object();
    }
}
