using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Windows.Media;
using MahApps.Metro.Controls;

namespace PELRIMEX.MVVMUtils.Controls
{
    /// <summary>
    /// Consat of button to make to show.
    /// </summary>
    public enum PromptBoxButton
    {
        /// <summary>
        /// OK button.
        /// </summary>
        OK,
        /// <summary>
        /// OK,Cancel buttons.
        /// </summary>
        OKCancel,
        /// <summary>
        /// Yes,No,Cancel buttons.
        /// </summary>
        YesNoCancel = 3,
        /// <summary>
        /// Yes,No buttons.
        /// </summary>
        YesNo,
        // Other spellings the callers use.
        Ok = OK,
        OKCANCEL = OKCancel,
        YESNO = YesNo
    }
    /// <summary>
    /// Image displayed on message box and it should be one of These.
    /// </summary>
    public enum PromptBoxImage
    {
        /// <summary>
        /// No image.
        /// </summary>
        None,
        /// <summary>
        /// Critical image.
        /// </summary>
        Error,
        /// <summary>
        /// Query image.
        /// </summary>
        Question,
        /// <summary>
        /// Attention image. 
        /// </summary>
        Warning,
        /// <summary>
        /// Information image.
        /// </summary>
        Information,
        // Other names the callers use.
        Stop = Error,
        Exclamation = Warning,
        ERROR = Error,
        WARNING = Warning,
        QUESTION = Question,
        SUCCESS = Information
    }

    /// <summary>
    /// This value represents which button on the message box is clicked.
    /// </summary>
    public enum PromptBoxResult
    {
        /// <summary>
        /// Nothing is returned.
        /// </summary>
        None,
        /// <summary>
        /// OK button is clicked.
        /// </summary>
        OK,
        /// <summary>
        /// Cancel button is clicked.
        /// </summary>
        Cancel,
        /// <summary>
        /// Yes button is clicked.
        /// </summary>
        Yes = 6,
        /// <summary>
        /// No button is clicked.
        /// </summary>
        No,
        // Another spelling the callers use.
        YES = Yes
    }

    /// <summary>
    /// A modal message box: shows the text under the caption with the image and the buttons asked
    /// for, and gives back the button pressed, or None when it is closed without one.
    /// </summary>
    public static class PromptBox
    {
        /// <summary>
        /// The box is owned by the window with the handle owner and centred on it; with
        /// IntPtr.Zero it has no owner and is centred on the screen.
        /// </summary>
        public static PromptBoxResult Show(string messageBoxText, IntPtr owner, string caption, PromptBoxButton button, PromptBoxImage image)
        {
            PromptBoxResult result = PromptBoxResult.None;
            MetroWindow box = new MetroWindow();
            box.Title = caption;
            box.ShowMinButton = false;
            box.ShowMaxRestoreButton = false;
            box.ShowInTaskbar = false;
            box.SizeToContent = SizeToContent.WidthAndHeight;
            box.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            if (owner != IntPtr.Zero)
            {
                new WindowInteropHelper(box).Owner = owner;
                box.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }

            StackPanel buttons = new StackPanel();
            buttons.Orientation = Orientation.Horizontal;
            buttons.HorizontalAlignment = HorizontalAlignment.Right;
            foreach (PromptBoxResult answer in Answers(button))
            {
                Button btn = new Button();
                btn.Content = Label(answer);
                btn.Width = 75;
                btn.Margin = new Thickness(5);
                PromptBoxResult pressed = answer;
                btn.Click += delegate
                {
                    result = pressed;
                    box.Close();
                };
                buttons.Children.Add(btn);
            }

            DockPanel body = new DockPanel();
            body.Margin = new Thickness(10);
            DockPanel.SetDock(buttons, Dock.Bottom);
            body.Children.Add(buttons);
            UIElement icon = Icon(image);
            if (icon != null)
            {
                DockPanel.SetDock(icon, Dock.Left);
                body.Children.Add(icon);
            }
            TextBlock text = new TextBlock();
            text.Text = messageBoxText;
            text.TextWrapping = TextWrapping.Wrap;
            text.MaxWidth = 420;
            text.Margin = new Thickness(10);
            text.VerticalAlignment = VerticalAlignment.Center;
            body.Children.Add(text);
            box.Content = body;

            box.ShowDialog();
            return result;
        }

        private static PromptBoxResult[] Answers(PromptBoxButton button)
        {
            switch (button)
            {
                case PromptBoxButton.OKCancel:
                    return new PromptBoxResult[] { PromptBoxResult.OK, PromptBoxResult.Cancel };
                case PromptBoxButton.YesNoCancel:
                    return new PromptBoxResult[] { PromptBoxResult.Yes, PromptBoxResult.No, PromptBoxResult.Cancel };
                case PromptBoxButton.YesNo:
                    return new PromptBoxResult[] { PromptBoxResult.Yes, PromptBoxResult.No };
                default:
                    return new PromptBoxResult[] { PromptBoxResult.OK };
            }
        }

        private static string Label(PromptBoxResult answer)
        {
            switch (answer)
            {
                case PromptBoxResult.Cancel:
                    return "Cancel";
                case PromptBoxResult.Yes:
                    return "Yes";
                case PromptBoxResult.No:
                    return "No";
                default:
                    return "OK";
            }
        }

        /// <summary>
        /// A sign in the image's colour, or null for None.
        /// </summary>
        private static UIElement Icon(PromptBoxImage image)
        {
            string sign;
            Brush color;
            switch (image)
            {
                case PromptBoxImage.Error:
                    sign = "\u2715";
                    color = Brushes.Firebrick;
                    break;
                case PromptBoxImage.Question:
                    sign = "?";
                    color = Brushes.SteelBlue;
                    break;
                case PromptBoxImage.Warning:
                    sign = "!";
                    color = Brushes.DarkOrange;
                    break;
                case PromptBoxImage.Information:
                    sign = "i";
                    color = Brushes.SteelBlue;
                    break;
                default:
                    return null;
            }
            TextBlock mark = new TextBlock();
            mark.Text = sign;
            mark.Foreground = color;
            mark.FontSize = 28;
            mark.FontWeight = FontWeights.Bold;
            return mark;
        }
    }
}
