using System.Windows.Controls;

namespace PELRIMEX.PelteLor
{
    /// <summary>
    /// The button of the caption and background windows' tool bars (SettingBGView, SettingCaptionView).
    /// </summary>
    public class WndButton : Button
    {
    }
}
