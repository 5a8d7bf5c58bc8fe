/*
 * Context-menu entry that opens a background-setting dialog for a group of signals. On click it
 * takes the Index of the first child under Parent and builds a BGSetView bound to a BGSetViewModel
 * for that channel. It wraps the view in an InputDialog with no buttons of its own, sets the
 * dialog's owner to the window handle held by Hwnd, and shows it modally.
 */
using DMS.Splice;
using System.Windows;
using DMS.Module;
using System.Windows.Controls;
using DMS.Communicate;
using Caliburn.Micro;
using DMS.Limits;
using DMS.Data;
using PELRIMEX.MVVMUtils.Controls;
using SpliceControlMgr.Views.LeftSetting;

namespace SpliceControlMgr.ViewModels
{
    public class ARABGSet : BaseSignalMenuViewModel
    {
        public ARABGSet(IMediator mediator)
        {
            // Header holds a resource key, not display text. The dialog title is looked up from
            // the same key at click time.
            Header = "Lang_Splice_Menu_BGSet";
            this.mediator = mediator;
        }
        public override void MenuItem_Click(object view, RoutedEventArgs e)
        {
            // Only the first child's Index is used. With no children the loop never runs, and
            // channel 0 goes to BGSetViewModel.
            int channelIndex = 0;
            foreach (BaseSignalViewModel signal in Parent.Children)
            {
                channelIndex = ((BaseSignalViewModel)signal).Index;
                break;
            }

            //声明用户控件进行绑定
            BGSetView bgView = new BGSetView();
            BGSetViewModel bgVM = new BGSetViewModel(mediator,channelIndex);
            // Parent points back to this menu item, so the dialog's view model can reach the entry
            // that opened it.
            bgVM.Parent = this;
            ViewModelBinder.Bind(bgVM, bgView, null);

            //声明一个窗口
            InputDialog inputDialog = InputDFunc.NewDialog(System.Windows.Application.Current.TryFindResource("Lang_Splice_Menu_BGSet") as string,
                null, bgView);

            inputDialog.IsShowBtns = false;

            // Called with the clicked view before Hwnd.TmpHandle is read below as the dialog's
            // owner.
            Hwnd.SetWindowHwndSource(view);
            //窗口居于父窗口中
            System.Windows.Interop.WindowInteropHelper helper = new System.Windows.Interop.WindowInteropHelper(inputDialog);
            helper.Owner = Hwnd.TmpHandle;

            //窗口达到模态对话框的效果
            inputDialog.ShowDialog();
        }
    }
}
