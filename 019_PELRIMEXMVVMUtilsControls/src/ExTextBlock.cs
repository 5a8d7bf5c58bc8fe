using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Windows.Markup;
using System.Windows.Markup.Primitives;

namespace PELRIMEX.MVVMUtils.Controls
{
    /// <summary>
    /// Different ways the text can be scrolled
    /// </summary>
    public enum MarqueeType
    {
        /// <summary>
        /// Value 0, so an unset MarqueeType field defaults to LeftToRight.
        /// </summary>
        LeftToRight,
        RightToLeft,
        TopToBottom,
        BottomToTop
    }

    /// <summary>
    /// Different ways the text can scroll
    /// </summary>
    public enum MarqueeBehavior
    {
        /// <summary>
        /// Value 0, so an unset MarqueeBehavior field defaults to Scroll.
        /// </summary>
        Scroll,
        Slide,
        Alternate
    }
}
