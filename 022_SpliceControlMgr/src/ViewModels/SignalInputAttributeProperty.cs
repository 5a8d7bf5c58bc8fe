/*
 * Opens a modal signal-attribute dialog for the item currently selected in the signal tree when
 * this context-menu entry is clicked. The click handler casts the sender to the tree view and
 * builds a SignalInputAttributeView. It binds a view model made from the mediator and the selected
 * signal to that view with Caliburn's ViewModelBinder. It wraps the view in a button-less dialog
 * titled from the localized resource, sets Hwnd.TmpHandle as the dialog's owner and shows it.
 */
using DMS.Data;
using DMS.Module;
using DMS.Splice;
using SpliceControlMgr.Views.Signal;
using SpliceControlMgr.Views.LeftSetting;
using System.Windows;
using System.Windows.Interop;
using Caliburn.Micro;
using PELRIMEX.MVVMUtils.Controls;

namespace SpliceControlMgr.ViewModels
{
    class SignalInputAttributeProperty : BaseSignalMenuViewModel
    {
        public SignalInputAttributeProperty(IMediator mediator)
        {
            // Header holds the resource key, and the same key is resolved again for the dialog
            // title.
            Header = "Lang_Splice_Menu_SigMsg";
            this.mediator = mediator;
        }

        BaseSignalViewModel basevm = new BaseSignalViewModel();
        public override void MenuItem_Click(object view, RoutedEventArgs e)
        {
            // The selected item may be null. No dialog opens in that case.
            BaseSignalViewModel selectedSignal = (BaseSignalViewModel)((SignalTreeView)view).SignalTree.SelectedItem;
            if (selectedSignal == null)
                return;
            var obj = new SignalInputAttributeView();
            var vm = new SignalInputAttributeViewModel(mediator, selectedSignal);
            ViewModelBinder.Bind(vm, obj, null);
            // SetWindowHwndSource is called with the tree view before the owner is read from
            // Hwnd.TmpHandle.
            DMS.Data.Hwnd.SetWindowHwndSource(view);
            var dlg = InputDFunc.NewDialog((string)Application.Current.TryFindResource("Lang_Splice_Menu_SigMsg"), null, obj);
            dlg.IsShowBtns = false;
            WindowInteropHelper hwnd = new WindowInteropHelper(dlg);
            hwnd.Owner = Hwnd.TmpHandle;
            bool ? ok = dlg.ShowDialog();
        }
    }
}
