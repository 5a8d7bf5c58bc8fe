using System.Windows.Controls;

namespace PELRIMEX.PelteLor.Menus.AuxControl
{
    /// <summary>
    /// The button a menu view shows for a BaseButtonViewModel; its Click hands the button on so
    /// that the dialogs the click opens are owned by its window.
    /// </summary>
    public class MenuButton : Button
    {
    }
}
