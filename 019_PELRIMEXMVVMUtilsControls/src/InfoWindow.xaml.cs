using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using MahApps.Metro.Controls;


namespace PELRIMEX.MVVMUtils.Controls
{
    /// <summary>
    /// this window is combination of content-control with border and ok button
    /// </summary>
    public partial class InfoWindow : MetroWindow
    {
        public InfoWindow()
        {
            InitializeComponent();
        }

        #region InfoForm
        /// <summary>
        /// Registered as "InfoForm". A value set through SetValue, a binding or a style skips the
        /// setter below and is never added to ContentGrid.
        /// </summary>
        public static readonly DependencyProperty InfoFormFormProperty =
            DependencyProperty.Register("InfoForm", typeof(ContentControl), typeof(InfoWindow));

        /// <summary>
        /// Gets or sets the content shown in the window
        /// </summary>
        public ContentControl InfoForm
        {
            get { return (ContentControl)GetValue(InfoFormFormProperty); }
            set
            {
                SetValue(InfoFormFormProperty, value);
                // Each assignment adds another child, and the grid is not cleared first.
                this.ContentGrid.Children.Add(value);
            }
        }
        #endregion

        #region event handlers
        /// <summary>
        /// Closes the window without setting DialogResult.
        /// </summary>
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
