/*
 * Context-menu entry that passes the signal selected in the signal tree to Add_SG_TO_PVW on the
 * tree view model's ParentVM.
 */
using DMS.Module;
using DMS.Splice;
using SpliceControlMgr.Views.Signal;
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// 增加子窗口
    /// </summary>
    public class SignalMenuAddPVW : BaseSignalMenuViewModel
    {
        public SignalMenuAddPVW(IMediator mediator)
        {
            Header = "Lang_Splice_PVW_Add";
            this.mediator = mediator;
        }
        //右键菜单选择事件处理
        public override void MenuItem_Click(object view, RoutedEventArgs e)
        {
            // The view must be a SignalTreeView whose DataContext is a SignalTreeViewModel. With
            // no selection, the method returns and nothing is added.
            SignalTreeView tmpView = (SignalTreeView)view;
            BaseSignalViewModel _BaseSignalViewModel=(BaseSignalViewModel)tmpView.SignalTree.SelectedItem;
            if (_BaseSignalViewModel == null)
            {
                return;
            }
            (tmpView.DataContext as SignalTreeViewModel).ParentVM.Add_SG_TO_PVW(_BaseSignalViewModel);
        }
    }
}
