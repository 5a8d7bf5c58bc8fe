using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace PELRIMEX.MVVMUtils.Controls
{
    /// <summary>
    /// Determines a number format.
    /// </summary>
    public enum NumType
    {
        /// <summary>
        /// 32bit signed integer
        /// </summary>
        Int,
        /// <summary>
        /// Nullable signed integer
        /// </summary>
        NInt,
        /// <summary>
        /// 64 bit floating point number
        /// </summary>
        Double,
        /// <summary>
        /// Nullable floating point number
        /// </summary>
        NDouble
    }
}
