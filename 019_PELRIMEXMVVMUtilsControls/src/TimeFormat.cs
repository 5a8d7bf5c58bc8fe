using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace PELRIMEX.MVVMUtils.Controls
{
    /// <summary>
    /// Determines a time format
    /// </summary>
    public enum TimeFormat
    {
        /// <summary>
        /// ShortTime format
        /// </summary>
        ShortTime,
        /// <summary>
        /// LongTime format
        /// </summary>
        LongTime,
    }
}
