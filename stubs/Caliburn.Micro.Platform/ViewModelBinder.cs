// Stand-in for Caliburn.Micro's WPF ViewModelBinder (that half of Caliburn.Micro is not served; Caliburn.Micro.Core is).
using System.Windows;

namespace Caliburn.Micro
{
    /// <summary>
    /// Joins a view model to its view.
    /// </summary>
    public static class ViewModelBinder
    {
        /// <summary>
        /// Makes the view model the view's DataContext, so the view's bindings read it.
        /// </summary>
        public static void Bind(object viewModel, DependencyObject view, object context)
        {
            FrameworkElement element = view as FrameworkElement;
            if (element != null)
            {
                element.DataContext = viewModel;
            }
        }
    }
}
