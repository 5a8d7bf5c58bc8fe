using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace PELRIMEX.MVVMUtils.Controls
{
    /// <summary>
    /// A short notice shown above the other windows without blocking the caller. It closes when
    /// clicked, and by itself after the given seconds when isAutoClose is set.
    /// </summary>
    public static class ExPromptBox
    {
        public static void Show(string message, bool isAutoClose, int seconds)
        {
            Window notice = new Window();
            notice.WindowStyle = WindowStyle.None;
            notice.ResizeMode = ResizeMode.NoResize;
            notice.SizeToContent = SizeToContent.WidthAndHeight;
            notice.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            notice.ShowInTaskbar = false;
            notice.Topmost = true;
            notice.BorderThickness = new Thickness(1);
            notice.SetResourceReference(Window.BorderBrushProperty, "AccentColorBrush");
            TextBlock text = new TextBlock();
            text.Text = message;
            text.Margin = new Thickness(20, 12, 20, 12);
            text.FontSize = 14;
            notice.Content = text;
            notice.MouseLeftButtonUp += delegate { notice.Close(); };
            if (isAutoClose)
            {
                DispatcherTimer timer = new DispatcherTimer();
                timer.Interval = TimeSpan.FromSeconds(seconds);
                timer.Tick += delegate { notice.Close(); };
                notice.Closed += delegate { timer.Stop(); };
                timer.Start();
            }
            notice.Show();
        }
    }
}
