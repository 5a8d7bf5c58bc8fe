/*
 * Declares a view model with only an empty public constructor, so all of its members come from the
 * M_O_C base class it derives from.
 */
namespace PELRIMEX.PelteLor.Menus.ViewModels
{
    using DMS.Module;
    using System.Windows;
    using Caliburn.Micro;
    using PELRIMEX.PelteLor.Menus.Views;
    using System.Drawing.Printing;
    using System.Windows.Controls;
    using PELRIMEX.MVVMUtils;
    using System.Windows.Threading;
    using PELRIMEX.MVVMUtils.Controls;
    using System.Windows.Media.Animation;
    using MahApps.Metro.Controls;
    using System.Windows.Controls.Primitives;

    public class AttendMenuViewModel : M_O_C
    {
        public AttendMenuViewModel()
        {
        }
    }
}
