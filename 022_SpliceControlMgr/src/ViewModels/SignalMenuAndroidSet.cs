/*
 * Context menu entry that opens the Android settings dialog for the signal selected in the signal
 * tree. It stores the window handle of the clicked view, reads the selection, builds the settings
 * view and its view model, binds them with Caliburn.Micro, and shows them in a modal dialog owned
 * by the stored handle.
 */
using Caliburn.Micro;
using DMS.Data;
using DMS.Module;
using DMS.Splice;
using DMS_Datas;
using DMS_Datas.Protocols;
using SpliceControlMgr.Views.LeftSetting;
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// 菜单 Android“设置”
    /// </summary>
    public class SignalMenuAndroidSet : BaseSignalMenuViewModel
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="mediator"></param>
        public SignalMenuAndroidSet(IMediator mediator)
        {
            // Header holds a resource key rather than display text.
            this.Header = ("Lang_Splice_SignAndroid_Set");
            this.mediator = mediator;
        }

        public override void MenuItem_Click(object view,RoutedEventArgs e)
        {
            Hwnd.SetWindowHwndSource(view);
            // The sender must be a SignalTreeView; with nothing selected the click does nothing.
            BaseSignalViewModel CurrentSignal = (BaseSignalViewModel)((Views.Signal.SignalTreeView)view).SignalTree.SelectedItem;                 
            if (CurrentSignal == null)
                return;
            SignalAndroidSettingsView SignalAndroidSetting = new SignalAndroidSettingsView();
            var TmpSigSetVM = new SignalMenuAndroidSetViewModel(SignalAndroidSetting,CurrentSignal, mediator);
            ViewModelBinder.Bind(TmpSigSetVM, SignalAndroidSetting, null);
            var dlg = InputDFunc.NewDialog((string)Application.Current.TryFindResource("Lang_Splice_SignAngle_Edit"), null, SignalAndroidSetting);
            dlg.IsShowBtns = false;
            var iWindow = new System.Windows.Interop.WindowInteropHelper(dlg);
            // The owner comes from the handle stored by SetWindowHwndSource above, so that call
            // must come first.
            iWindow.Owner = Hwnd.TmpHandle;
            // ShowDialog blocks until the dialog closes, and its result is discarded.
            _ = dlg.ShowDialog().Value;
        }
    }
}
