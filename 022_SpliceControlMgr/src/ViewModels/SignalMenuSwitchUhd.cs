/*
 * Context-menu entry that opens the SignalMenuSwitchUhdView dialog for the signal selected in the
 * signal tree. It registers the clicked view with Hwnd and binds a view model that holds the view,
 * the selected signal and the mediator. It then shows the view modally in an InputDialog with no
 * buttons of its own, owned by Hwnd.TmpHandle.
 */
using DMS.Splice;
using DMS.Module;
using System.Windows;
using MahApps.Metro.Controls;
using Caliburn.Micro;
using DMS.Data;
using PELRIMEX.MVVMUtils.Controls;
using SpliceControlMgr.Views.LeftSetting;

namespace SpliceControlMgr.ViewModels
{
    public class SignalMenuSwitchUhd : BaseSignalMenuViewModel
    {
        public SignalMenuSwitchUhd(IMediator mediator)
        {
            Header = "Lang_Splice_SignCh_Num";
            this.mediator = mediator;
        }

        public override void MenuItem_Click(object view, RoutedEventArgs e)
        {
            // Runs before the selection check, so the handle source is set even when no dialog
            // follows.
            Hwnd.SetWindowHwndSource(view);
            Views.Signal.SignalTreeView myView = (Views.Signal.SignalTreeView)view;
            // The selected item may be null. No dialog opens in that case.
            BaseSignalViewModel _BaseSignalViewModel = (BaseSignalViewModel)myView.SignalTree.SelectedItem;
            if (_BaseSignalViewModel == null)
                return;

            SignalMenuSwitchUhdView vw = new SignalMenuSwitchUhdView();
            // The view model gets the view, the selected signal and the mediator, the same set the
            // angle editor receives.
            SignalMenuSwitchUhdViewModel vm = new SignalMenuSwitchUhdViewModel(vw, _BaseSignalViewModel, mediator);

            ViewModelBinder.Bind(vm, vw, null);

            InputDialog dialog = InputDFunc.NewDialog(System.Windows.Application.Current.TryFindResource("Lang_Splice_SignAngle_Edit") as string,
                null, vw);

            dialog.IsShowBtns = false;

            System.Windows.Interop.WindowInteropHelper helper = new System.Windows.Interop.WindowInteropHelper(dialog);
            helper.Owner = Hwnd.TmpHandle;
            // ShowDialog blocks until the dialog closes, so the click handler returns only after
            // the user is done.
            bool dlgResult = (bool)dialog.ShowDialog();//有模态，需要选择后才返回到下面
        }
    }
}
