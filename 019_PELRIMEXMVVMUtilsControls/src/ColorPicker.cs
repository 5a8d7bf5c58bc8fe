using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Media;

namespace PELRIMEX.MVVMUtils.Controls
{
    /// <summary>
    /// A delegate called when the color changes
    /// </summary>
    /// <param name="sender">The sender</param>
    /// <param name="newColor">The new color</param>
    public delegate void ColorChangedHandler(object sender, Color newColor);
}
