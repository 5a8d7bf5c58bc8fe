/*
 * Builds a ready-configured InputDialog around a caller-supplied ContentControl and returns it
 * without showing it. Every overload gives the window a fixed size, hides the minimize and
 * maximize/restore buttons, keeps it off the taskbar and sizes it to its content. The overloads
 * differ in how they set the owner: none, a WPF Window, or a native window handle.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace PELRIMEX.MVVMUtils.Controls
{
    /// <summary>
    /// 创建对话框
    /// </summary>
    public class Dialog
    {
        /// <summary>
        /// With no owner, the dialog is centered on the screen.
        /// </summary>
        public static InputDialog NewDialog(string title, ContentControl content)
        {
            InputDialog dialog = new InputDialog();
            dialog.ShowMinButton = false;
            dialog.ShowMaxRestoreButton = false;
            dialog.ResizeMode = ResizeMode.NoResize;
            dialog.ShowInTaskbar = false;
            dialog.Title = title;
            dialog.SizeToContent = SizeToContent.WidthAndHeight;
            dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            dialog.InputForm = content;
            return dialog;
        }

        /// <summary>
        /// 创建带父窗口的输入对话框
        /// </summary>
        /// <param name="title">对话框标题</param>
        /// <param name="owner">父窗口</param>
        /// <param name="content">对话框内容</param>
        /// <returns>创建的对话框</returns>
        public static InputDialog NewDialog(string title, Window owner, ContentControl content)
        {
            InputDialog dialog = new InputDialog();
            // With a WPF owner, placement is still CenterScreen, not CenterOwner, so the dialog
            // does not follow the owner window's position.
            dialog.Owner = owner;
            dialog.ShowMinButton = false;
            dialog.ShowMaxRestoreButton = false;
            dialog.ResizeMode = ResizeMode.NoResize;
            dialog.ShowInTaskbar = false;
            dialog.Title = title;
            dialog.SizeToContent = SizeToContent.WidthAndHeight;
            dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            dialog.InputForm = content;
            return dialog;
        }

        public static InputDialog NewDialog(string title, IntPtr hwnd, ContentControl content)
        {
            InputDialog dialog = new InputDialog();
            // WindowInteropHelper sets the native owner handle, so the dialog can be owned by a
            // window that is not a WPF Window. The CenterOwner placement below is based on this
            // handle.
            new WindowInteropHelper(dialog).Owner = hwnd;
            dialog.ShowMinButton = false;
            dialog.ShowMaxRestoreButton = false;
            dialog.ResizeMode = ResizeMode.NoResize;
            dialog.ShowInTaskbar = false;
            dialog.Title = title;
            dialog.SizeToContent = SizeToContent.WidthAndHeight;
            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            dialog.InputForm = content;
            // Only this overload sets IsShowBtns to false. The other two overloads leave
            // InputDialog's own default.
            dialog.IsShowBtns = false;
            return dialog;
        }

    }
}
