/*
 * Context-menu entry that opens an angle-editing dialog for the signal selected in the signal
 * tree. It registers the clicked view with Hwnd and builds an EditSignalAngleView with its view
 * model for the selected signal. It then shows the view in an InputDialog with no buttons of its
 * own, owned by Hwnd.TmpHandle, and waits until the dialog closes.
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
    public class SignalMenuAngleEdit : BaseSignalMenuViewModel
    {
        public SignalMenuAngleEdit(IMediator mediator)
        {
            Header = "Lang_Splice_SignAngle_Edit";
            this.mediator = mediator;
        }

        public override void MenuItem_Click(object view, RoutedEventArgs e)
        {
            // Runs before the selection check, so the view is registered even when the method
            // returns without opening a dialog.
            Hwnd.SetWindowHwndSource(view);
            Views.Signal.SignalTreeView myView = (Views.Signal.SignalTreeView)view;
            // The selected item may be null. No dialog opens in that case.
            BaseSignalViewModel _BaseSignalViewModel = (BaseSignalViewModel)myView.SignalTree.SelectedItem;
            if (_BaseSignalViewModel == null)
                return;

            EditSignalAngleView vw = new EditSignalAngleView();
            // The view model gets the view, the selected signal and the mediator.
            EditSignalAngleViewModel vm = new EditSignalAngleViewModel(vw, _BaseSignalViewModel, mediator);

            ViewModelBinder.Bind(vm, vw, null);

            InputDialog dialog = InputDFunc.NewDialog(System.Windows.Application.Current.TryFindResource("Lang_Splice_SignAngle_Edit") as string,
                null, vw);

            dialog.IsShowBtns = false;

            System.Windows.Interop.WindowInteropHelper helper = new System.Windows.Interop.WindowInteropHelper(dialog);
            helper.Owner = Hwnd.TmpHandle;
            // ShowDialog blocks here until the dialog closes.
            bool dlgResult = (bool)dialog.ShowDialog();//有模态，需要选择后才返回到下面
        }
    }
}
