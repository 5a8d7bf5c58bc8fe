// Stand-in for Caliburn.Micro's WPF ViewModelBinder (that half of Caliburn.Micro is not served; Caliburn.Micro.Core is).
using System.Runtime.CompilerServices;
using System.Windows;

namespace Caliburn.Micro
{
    /// <summary>
    /// Joins a view model to its view.
    /// </summary>
    public static class ViewModelBinder
    {
        private static readonly ConditionalWeakTable<object, DependencyObject> views = new ConditionalWeakTable<object, DependencyObject>();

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
            views.AddOrUpdate(viewModel, view);
        }

        /// <summary>
        /// The view the view model was last bound to (Message.Attach's $view).
        /// </summary>
        public static DependencyObject GetView(object viewModel)
        {
            DependencyObject view;
            return views.TryGetValue(viewModel, out view) ? view : null;
        }
    }
}
