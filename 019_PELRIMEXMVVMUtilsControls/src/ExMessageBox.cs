using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace PELRIMEX.MVVMUtils.Controls
{
    /// <summary>
    /// Consat of button to make to show.
    /// </summary>
    public enum ExMessageBoxButton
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
        YesNo
    }

    /// <summary>
    /// Image displayed on message box and it should be one of These.
    /// </summary>
    public enum ExMessageBoxImage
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
        Information
    }

    /// <summary>
    /// This value represents which button on the message box is clicked.
    /// </summary>
    public enum ExMessageBoxResult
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
        No
    }

    /// <summary>
    /// The message box under the name most callers use; PromptBox shows it.
    /// </summary>
    public static class ExMessageBox
    {
        public static PromptBoxResult Show(string messageBoxText, IntPtr owner, string caption, PromptBoxButton button, PromptBoxImage image)
        {
            return PromptBox.Show(messageBoxText, owner, caption, button, image);
        }

        public static PromptBoxResult Show(string messageBoxText, string caption, PromptBoxButton button, PromptBoxImage image)
        {
            return PromptBox.Show(messageBoxText, IntPtr.Zero, caption, button, image);
        }

        public static PromptBoxResult Show(string messageBoxText, string caption)
        {
            return PromptBox.Show(messageBoxText, IntPtr.Zero, caption, PromptBoxButton.OK, PromptBoxImage.None);
        }
    }
}
