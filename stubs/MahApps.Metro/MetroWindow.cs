// Stand-in for MahApps.Metro's MetroWindow (the library is not served): a Window with the properties this code sets.
using System.Windows;

namespace MahApps.Metro.Controls
{
    /// <summary>
    /// A Window whose caption buttons follow ShowMinButton and ShowMaxRestoreButton through its
    /// ResizeMode, and whose border follows the accent that ThemeManager put in the application's
    /// resources.
    /// </summary>
    public class MetroWindow : Window
    {
        public static readonly DependencyProperty ShowMinButtonProperty =
            DependencyProperty.Register("ShowMinButton", typeof(bool), typeof(MetroWindow), new PropertyMetadata(true, OnCaptionButtonsChanged));

        public static readonly DependencyProperty ShowMaxRestoreButtonProperty =
            DependencyProperty.Register("ShowMaxRestoreButton", typeof(bool), typeof(MetroWindow), new PropertyMetadata(true, OnCaptionButtonsChanged));

        public MetroWindow()
        {
            BorderThickness = new Thickness(1);
            SetResourceReference(BorderBrushProperty, ThemeManager.AccentKey);
        }

        public bool ShowMinButton
        {
            get { return (bool)GetValue(ShowMinButtonProperty); }
            set { SetValue(ShowMinButtonProperty, value); }
        }

        public bool ShowMaxRestoreButton
        {
            get { return (bool)GetValue(ShowMaxRestoreButtonProperty); }
            set { SetValue(ShowMaxRestoreButtonProperty, value); }
        }

        /// <summary>
        /// A plain window shows or hides its minimize and maximize buttons only through ResizeMode.
        /// </summary>
        private static void OnCaptionButtonsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MetroWindow window = (MetroWindow)d;
            if (!window.ShowMaxRestoreButton)
            {
                window.ResizeMode = window.ShowMinButton ? ResizeMode.CanMinimize : ResizeMode.NoResize;
            }
            else if (window.ResizeMode != ResizeMode.CanResizeWithGrip)
            {
                window.ResizeMode = ResizeMode.CanResize;
            }
        }
    }
}
