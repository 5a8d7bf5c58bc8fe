// Stand-in for Caliburn.Micro's WPF BootstrapperBase (that half of Caliburn.Micro is not served; Caliburn.Micro.Core is).
using System.Windows;

namespace Caliburn.Micro
{
    /// <summary>
    /// The base of an application's bootstrapper: once initialized, it gets the application's
    /// start.
    /// </summary>
    public class BootstrapperBase
    {
        /// <summary>
        /// Hands the running application's Startup to OnStartup. Called from the bootstrapper's
        /// constructor, while App.xaml creates it.
        /// </summary>
        public void Initialize()
        {
            Application.Current.Startup += OnStartup;
        }

        protected virtual void OnStartup(object sender, StartupEventArgs e)
        {
        }
    }
}
