/*
 * Opens a modal string-overlay dialog for the signal selected in the tree when this menu entry is
 * clicked; nothing happens without a selection. Each click creates a new StringOverlayView and a
 * view model given that view, the signal and the mediator. It binds them with Caliburn and shows
 * the view in a button-less dialog owned by Hwnd.TmpHandle.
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
using PELRIMEX.Files;

namespace SpliceControlMgr.ViewModels
{
    public class StringOverlay : BaseSignalMenuViewModel
    {
        /// <summary>
        /// Static, so the most recently opened overlay view is shared by all StringOverlay
        /// instances, and each click replaces it.
        /// </summary>
        static StringOverlayView OverlayView;
        public StringOverlay(IMediator mediator)
        {
            Header = "Lang_Splice_Signal_VDM";
            this.mediator = mediator;
        }

        public override void MenuItem_Click(object view, RoutedEventArgs e)
        {
            BaseSignalViewModel selectedSignal = (BaseSignalViewModel)((SignalTreeView)view).SignalTree.SelectedItem;
            if (selectedSignal == null)
                return;
            OverlayView = new StringOverlayView();
            var vm = new StringOverlayViewModel(OverlayView, selectedSignal, mediator);
            ViewModelBinder.Bind(vm, OverlayView, null);
            var dlg = InputDFunc.NewDialog((string)Application.Current.TryFindResource("Lang_Splice_Signal_VDM"), null, OverlayView);
            dlg.IsShowBtns = false;
            // SetWindowHwndSource is called with the tree view before the owner handle is read
            // below.
            DMS.Data.Hwnd.SetWindowHwndSource(view);
            WindowInteropHelper hwnd = new WindowInteropHelper(dlg);
            hwnd.Owner = Hwnd.TmpHandle;
            bool? ok = dlg.ShowDialog();
        }
    }
}
