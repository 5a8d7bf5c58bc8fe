/*
 * Handler signature raised with the sender and the activated menu button's view model.
 */
using System.Windows;

namespace PELRIMEX.PelteLor.Menus.ViewModels
{
    public delegate void MenuButtonEvent(object sender, BaseViewModel btnvm);
}
