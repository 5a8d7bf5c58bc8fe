/*
 * Opens a modal penetrate-fog settings dialog for the signal selected in the tree; nothing happens
 * when nothing is selected. The view model receives the view itself, the selected signal and the
 * mediator, and is bound to the view with Caliburn. The view is then shown in a button-less dialog
 * owned by Hwnd.TmpHandle.
 */
using DMS.Data;
using DMS.Module;
using DMS.Splice;
using SpliceControlMgr.Views.Signal;
using SpliceControlMgr.Views.LeftSetting;
using System.Windows;
using Caliburn.Micro;
using System.Windows.Interop;
using PELRIMEX.MVVMUtils.Controls;

namespace SpliceControlMgr.ViewModels
{
    public class SignalMenuPenetrateFogSet : BaseSignalMenuViewModel
    {
        public SignalMenuPenetrateFogSet(IMediator mediator)
        {
            Header = "Lang_Splice_SignFog_Header";
            this.mediator = mediator;
        }

        public override void MenuItem_Click(object view, RoutedEventArgs e)
        {
            // Both casts assume the sender is a SignalTreeView holding BaseSignalViewModel items.
            BaseSignalViewModel selectedSignal = (BaseSignalViewModel)((SignalTreeView)view).SignalTree.SelectedItem;
            if (selectedSignal == null)
                return;
            var obj = new PenetrateFogSettingView();
            var vm = new PenetrateFogSetViewModel(obj, selectedSignal, mediator);
            ViewModelBinder.Bind(vm, obj, null);
            var dlg = InputDFunc.NewDialog((string)Application.Current.TryFindResource("Lang_Splice_SignFog_Header"), null, obj);
            dlg.IsShowBtns = false;
            // Here SetWindowHwndSource runs after the dialog is created, but still before the
            // owner is read from Hwnd.TmpHandle.
            DMS.Data.Hwnd.SetWindowHwndSource(view);
            WindowInteropHelper hwnd = new WindowInteropHelper(dlg);
            hwnd.Owner = Hwnd.TmpHandle;
            bool? ok = dlg.ShowDialog();
        }
    }
}
