/*
 * Keeps process-wide static path strings and a set of context-menu items for the signal tree. The
 * path properties stay null until assigned; the scene view model builds its save folders from
 * AppDataPath. Each menu class sets a Header resource key in its constructor, and most also set a
 * mediator. MenuItem_Click receives the SignalTreeView and, for most items, acts on its selected
 * node. The add, edit, remark and network items build a view and view model, bind them with
 * Caliburn.Micro, wrap the view in an input dialog owned by a stored window handle and show it
 * modally. The wall-assignment and delete items change tree nodes in place and report the change
 * through the mediator.
 */
using PELRIMEX.IO;
using DMS.Splice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// 工作空间路径
    /// </summary>
    public class AppPath
    {
        /// <summary>
        /// 工作目录
        /// </summary>
        public static string RootPath { get; set; }
        /// <summary>
        /// 临时工作路径
        /// </summary>
        public static string TempRootPath { get; set; }
        /// <summary>
        /// 素材路径
        /// </summary>
        public static string MaterialPath { get; set; }
        /// <summary>
        /// 文件系统路径
        /// </summary>
        public static string MaterialFilePath { get; set; }
        /// <summary>
        /// 快照路径
        /// </summary>
        public static string LayoutScreenShotPath { get; set; }
        /// <summary>
        /// 临时路径
        /// </summary>
        public static string TempFilePath { get; set; }
        /// <summary>
        /// 数据文件夹路径
        /// </summary>
        public static string AppDataPath { get; set; }


        /// <summary>
        /// 素材缩略图路径
        /// </summary>
        public static string ThumbPath { get; set; }
    }
    /// <summary>
    /// 新增信号组
    /// </summary>
    public class SignalMenuAddChild:BaseSignalMenuViewModel
    {
        public SignalMenuAddChild(DMS.Module.IMediator mediator)
        {
            this.Header = "Lang_Splice_SignMode_Add";
            this.mediator = mediator;
        }

        /// <summary>
        /// Works out the first free child Index of the selected group and opens the add dialog for
        /// that group only when that index is 30 or less.
        /// </summary>
        public override void MenuItem_Click(object view, System.Windows.RoutedEventArgs e)
        {
            DMS.Data.Hwnd.SetWindowHwndSource(view);
            // A node must be selected; it is the group the new child would join.
            DMS.Splice.BaseSignalViewModel cs = (view as SpliceControlMgr.Views.Signal.SignalTreeView).SignalTree.SelectedItem as DMS.Splice.BaseSignalViewModel;
            SpliceControlMgr.Views.LeftSetting.AddSignalModeView aamv = new SpliceControlMgr.Views.LeftSetting.AddSignalModeView();
            // sort is one past the child count, the index to use when indices 1 to count are all
            // taken.
            int sort = cs.Children.Count() + 1;

            #region ""
            int newindex = 0;
            List<DMS.Splice.BaseSignalViewModel> cshead = (cs as DMS.Splice.BaseSignalViewModelProperty).Children.ToList();//老列表
            // Sorting by Index in ascending order lets the loop compare each position with the
            // index expected there.
            cshead.Sort((p1, p2) => { return Comparer<int>.Default.Compare(p1.Index, p2.Index); });
            // For child indices 1, 2, 4 (count 3, sort 4): i=1 and i=2 match, and at i=3
            // cshead[2].Index is 4, so newindex becomes 3 and fills the gap. Duplicates also count
            // as a gap: indices 1, 1, 2 give newindex 2.
            for (int i = 1; i < sort; i++)
            {
                if (cshead[i - 1].Index != i)
                {
                    newindex = i;
                    break;
                }
            }
            // No gap was found, either because the indices are exactly 1 to count or because the
            // group has no children, so the next index is count+1. An empty group gets 1.
            if (newindex == 0)
                newindex = sort;

            // When the first free index is above 30, the method shows the warning and returns
            // before any dialog is built. A group with indices 1 to 30 filled therefore never
            // opens the add dialog.
            if (newindex > 30)
            {
                PELRIMEX.MVVMUtils.Controls.ExMessageBox.Show(System.Windows.Application.Current.TryFindResource("Lang_Splice_SignMode_Tip") as string,
                      DMS.Data.Hwnd.TmpHandle,
                     System.Windows.Application.Current.TryFindResource("Lang_Splice_Global_Information") as string,
                      PELRIMEX.MVVMUtils.Controls.PromptBoxButton.OK, PELRIMEX.MVVMUtils.Controls.PromptBoxImage.Warning);
                return;
            }
            #endregion
            // The view model gets the view, the group and the mediator. Bind attaches it to the
            // view before the view is placed inside the dialog.
            SpliceControlMgr.ViewModels.AddSignalModeViewModel aamvm = new SpliceControlMgr.ViewModels.AddSignalModeViewModel(aamv, cs,mediator);
            Caliburn.Micro.ViewModelBinder.Bind(aamvm, aamv, null);
            PELRIMEX.MVVMUtils.Controls.InputDialog imput = InputDFunc.NewDialog(System.Windows.Application.Current.TryFindResource("Lang_Splice_SignMode_Add") as string, null, aamv);
            imput.IsShowBtns = false;
            System.Windows.Interop.WindowInteropHelper wih = new System.Windows.Interop.WindowInteropHelper(imput);
            // The interop owner ties the modal dialog to the window behind TmpHandle, which is
            // read only after SetWindowHwndSource(view) ran at the top of the method.
            wih.Owner = DMS.Data.Hwnd.TmpHandle;
            // ShowDialog blocks this click handler until the dialog closes.
            bool sdf = (bool)imput.ShowDialog();
        }
    }

    /// <summary>
    /// Menu item that assigns its BelongID to this.Parent and to every child of that node, saving
    /// each one through the mediator.
    /// </summary>
    public class SignalMenuAREABelongSet:BaseSignalMenuViewModel
    {
        public SignalMenuAREABelongSet(int BelongID, DMS.Module.IMediator medi)
        {
            // The header is a resource key built from the id, so each value has its own key. For
            // example, BelongID 2 gives Lang_Splice_Menu_Wall2.
            this.Header = "Lang_Splice_Menu_Wall" + BelongID.ToString();
            this.BelongID = BelongID;
            this.mediator = medi;
        }
        public override void MenuItem_Click(object view, System.Windows.RoutedEventArgs e)
        {
            // Acts only when the parent's Belong differs from BelongID; choosing the current value
            // changes nothing and sends no save. The parent is disabled, its Belong is updated,
            // and its model is saved before its children are saved.
            if ((this.Parent as DMS.Splice.BaseSignalViewModelProperty).Belong != this.BelongID)
            {
                (this.Parent as DMS.Splice.BaseSignalViewModelProperty).IsEnabled = false;
                (this.Parent as DMS.Splice.BaseSignalViewModelProperty).Belong = this.BelongID;
                (this.Parent as DMS.Module.Colleague).mediator.TargetColleagueReceive((int)DMS.Splice.SpliceMessage.Data_Base,
                 (int)SpliceMessageSQL.Data_Save_Signal, SpliceControlMgr.SQL_ToModel.SignalTree.ToModel(this.Parent));
                // Each child gets the same Belong value and its own save message, so the stored
                // group and children agree. The children's IsEnabled is not touched.
                foreach (DMS.Splice.BaseSignalViewModel BaseSignal in (this.Parent as DMS.Splice.BaseSignalViewModelProperty).Children)
                {
                    (BaseSignal as DMS.Splice.BaseSignalViewModelProperty).Belong = this.BelongID;
                    (this.Parent as DMS.Module.Colleague).mediator.TargetColleagueReceive((int)DMS.Splice.SpliceMessage.Data_Base, (int)SpliceMessageSQL.Data_Save_Signal,
                    SpliceControlMgr.SQL_ToModel.SignalTree.ToModel(BaseSignal));
                }
            }
        }
    }

    /// <summary>
    /// 删除信号
    /// </summary>
    public class SignalMenuDeleteMode:BaseSignalMenuViewModel
    {
        public SignalMenuDeleteMode(DMS.Module.IMediator mediator)
        {
            this.Header = "Lang_Splice_SignMode_Delete";
            this.mediator = mediator;
            // Registering with the mediator pairs with the SendMessage and ReceiveMessage
            // overrides below; SendMessage simply forwards to the mediator.
            mediator.Registor(this);
        }
        public override void SendMessage(int model, object data)
        {
            this.mediator.SendMessage(model, data);
        }

        /// <summary>
        /// Messages received from the mediator are ignored.
        /// </summary>
        public override void ReceiveMessage(int mode, object data)
        {
        }
        /// <summary>
        /// Removes a selected level-3 signal from its group, then broadcasts the deletion and a
        /// refresh of its parent. A node at any other level is left alone.
        /// </summary>
        public override void MenuItem_Click(object view, System.Windows.RoutedEventArgs e)
        {
            // Any exception in the lookups or removals is caught and dropped, so the click ends
            // there and the broadcasts after the failing step are skipped.
            try
            {
                bool IsSucceed = false;
                // ArrM starts as a fresh placeholder and is replaced, then removed, only when the
                // scan below finds a match.
                DMS.Splice.BaseSignalViewModel ArrM = new DMS.Splice.BaseSignalViewModel();
                SpliceControlMgr.ViewModels.SignalTreeViewModel tree = (view as SpliceControlMgr.Views.Signal.SignalTreeView).DataContext as SpliceControlMgr.ViewModels.SignalTreeViewModel;
                DMS.Splice.BaseSignalViewModel CurrentSignal = (view as SpliceControlMgr.Views.Signal.SignalTreeView).SignalTree.SelectedItem as DMS.Splice.BaseSignalViewModel;
                if (CurrentSignal.Level == 3)
                {
                    // The top-level entry sought is the one whose UUID equals the ParentUUID of
                    // the signal's Parent, that is, the selected node's grandparent.
                    DMS.Splice.BaseSignalViewModel SignalarrMs = tree.SignalVMList.ToList().Find(o => (o as DMS.Splice.BaseSignalViewModelProperty).UUID == ((CurrentSignal as DMS.Splice.BaseSignalViewModelProperty).Parent as DMS.Splice.BaseSignalViewModelProperty).ParentUUID);
                    if (SignalarrMs != null)
                    {
                        // Inside that entry, the group is the child whose UUID equals the signal's
                        // ParentUUID. The signal is then matched in the group's children by its
                        // own UUID.
                        DMS.Splice.BaseSignalViewModel Signalarr = (SignalarrMs as DMS.Splice.BaseSignalViewModelProperty).Children.ToList().Find(o => (o as DMS.Splice.BaseSignalViewModelProperty).UUID == CurrentSignal.ParentUUID);
                        if (Signalarr != null)
                        {
                            DMS.Splice.BaseSignalViewModel SignalCUr = (Signalarr as DMS.Splice.BaseSignalViewModelProperty).Children.ToList().Find(o => (o as DMS.Splice.BaseSignalViewModelProperty).UUID == CurrentSignal.UUID);
                            if (SignalCUr != null)
                            {
                                (Signalarr as DMS.Splice.BaseSignalViewModelProperty).Children.Remove(SignalCUr as DMS.Splice.BaseSignalViewModel);
                            }
                        }
                    }
                    // A second pass removes the node from its Parent reference's Children,
                    // matching UUID, ParentUUID and Index together. If the first pass already
                    // removed it from that same collection, no match is found here.
                    foreach (DMS.Splice.BaseSignalViewModel b in (CurrentSignal as DMS.Splice.BaseSignalViewModelProperty).Parent.Children)
                    {
                        if (b != null && (b as DMS.Splice.BaseSignalViewModelProperty).UUID == CurrentSignal.UUID && (b as DMS.Splice.BaseSignalViewModelProperty).ParentUUID == CurrentSignal.ParentUUID && (b as DMS.Splice.BaseSignalViewModelProperty).Index == CurrentSignal.Index)
                        {
                            ArrM = b;
                            IsSucceed = true;
                        }
                        // The scan stops at the first match, so at most one entry is removed even
                        // when several share all three keys.
                        if (IsSucceed == true)
                        {
                            break;
                        }
                    }
                    if (IsSucceed == true)
                    {
                        (CurrentSignal as DMS.Splice.BaseSignalViewModelProperty).Parent.Children.Remove(ArrM);
                    }
                    // The deletion is announced with the selected node, then its parent is sent
                    // for the selection refresh. Both messages go out whether or not either pass
                    // found the node.
                    this.SendMessage((int)DMS.Splice.SpliceMessage.ProjectSignal_Delete, CurrentSignal);
                    this.mediator.SendMessage((int)DMS.Splice.SpliceMessage.ProjectSignal_SelectRefresh, (CurrentSignal as DMS.Splice.BaseSignalViewModelProperty).Parent);
                }
            }
            catch (Exception)
            {

            }
        }
    }
    /// <summary>
    /// 分量选通
    /// </summary>
    public class SignalMenuMatrixInput:BaseSignalMenuViewModel
    {
        public SignalMenuMatrixInput()
        {
            this.Header = "Lang_Splice_Menu_CheckMix";
        }
        public override void MenuItem_Click(object view, System.Windows.RoutedEventArgs e)
        {
        }
    }
    /// <summary>
    /// 信号组/信号编辑
    /// </summary>
    public class SignalMenuModeEdit:BaseSignalMenuViewModel
    {
        public SignalMenuModeEdit(DMS.Module.IMediator mediator)
        {
            this.Header = "Lang_Splice_SignMode_Edit";
            this.mediator = mediator;
        }
        /// <summary>
        /// Opens the same AddSignalModeView as the add item but passes the selected node itself,
        /// not a group to add under.
        /// </summary>
        public override void MenuItem_Click(object view, System.Windows.RoutedEventArgs e)
        {
            DMS.Data.Hwnd.SetWindowHwndSource(view);
            SpliceControlMgr.Views.LeftSetting.AddSignalModeView aamv = new SpliceControlMgr.Views.LeftSetting.AddSignalModeView();
            DMS.Splice.BaseSignalViewModel CUR = (view as SpliceControlMgr.Views.Signal.SignalTreeView).SignalTree.SelectedItem as DMS.Splice.BaseSignalViewModel;
            SpliceControlMgr.ViewModels.AddSignalModeViewModel aamvm = new SpliceControlMgr.ViewModels.AddSignalModeViewModel(aamv, CUR, mediator);
            Caliburn.Micro.ViewModelBinder.Bind(aamvm, aamv, null);
            PELRIMEX.MVVMUtils.Controls.InputDialog imput = InputDFunc.NewDialog(System.Windows.Application.Current.TryFindResource("Lang_Splice_SignMode_Edit") as string, null, aamv);
            System.Windows.Interop.WindowInteropHelper wih = new System.Windows.Interop.WindowInteropHelper(imput);
            // TmpHandle is read here after SetWindowHwndSource(view) ran at the start of the
            // method.
            wih.Owner = DMS.Data.Hwnd.TmpHandle;
            imput.IsShowBtns = false;
            bool sdf = (bool)imput.ShowDialog();
        }
    }
    /// <summary>
    /// 信号备注修改
    /// </summary>
    public class SignalMenuModifyRemark:BaseSignalMenuViewModel
    {
        public SignalMenuModifyRemark(DMS.Module.IMediator mediator)
        {
            this.Header = "Lang_Splice_Menu_ReRemak";
            this.mediator = mediator;
        }
        /// <summary>
        /// Opens the remark dialog for the selected node. Here SetWindowHwndSource(view) runs after
        /// the dialog is built but still before TmpHandle is read for the owner.
        /// </summary>
        public override void MenuItem_Click(object view, System.Windows.RoutedEventArgs e)
        {
            DMS.Splice.BaseSignalViewModel ss = (view as SpliceControlMgr.Views.Signal.SignalTreeView).SignalTree.SelectedItem as DMS.Splice.BaseSignalViewModel;
            SpliceControlMgr.Views.LeftSetting.ModifyChannelNotView mcnv = new SpliceControlMgr.Views.LeftSetting.ModifyChannelNotView();
            SpliceControlMgr.ViewModels.ModifyChannelNotViewModel mcnvm = new SpliceControlMgr.ViewModels.ModifyChannelNotViewModel(mcnv, ss, mediator);
            Caliburn.Micro.ViewModelBinder.Bind(mcnvm, mcnv, null);
            PELRIMEX.MVVMUtils.Controls.InputDialog imput = InputDFunc.NewDialog(System.Windows.Application.Current.TryFindResource("Lang_Splice_Menu_ReRemak") as string, null, mcnv);
            imput.IsShowBtns = false;
            DMS.Data.Hwnd.SetWindowHwndSource(view);
            System.Windows.Interop.WindowInteropHelper wih = new System.Windows.Interop.WindowInteropHelper(imput);
            wih.Owner = DMS.Data.Hwnd.TmpHandle;

            bool sdf = (bool)imput.ShowDialog();
        }
    }
    /// <summary>
    /// 网络设置
    /// </summary>
    public class SignalMenuNetpropertySet:BaseSignalMenuViewModel
    {
        /// <summary>
        /// The node to configure comes from the constructor, not from the tree selection, so each
        /// instance stays tied to one node.
        /// </summary>
        public SignalMenuNetpropertySet(DMS.Splice.BaseSignalViewModel parent, DMS.Module.IMediator mediator)
        {
            this.Header = "Lang_Splice_Menu_NetMsg";
            this.Parent = parent;
            this.mediator = mediator;
        }
        public override void MenuItem_Click(object view, System.Windows.RoutedEventArgs e)
        {
            DMS.Data.Hwnd.SetWindowHwndSource(view);
            SpliceControlMgr.Views.LeftSetting.NetworkDecoding nd = new SpliceControlMgr.Views.LeftSetting.NetworkDecoding();
            SpliceControlMgr.ViewModels.NetworkDecodingViewModel ndvm = new SpliceControlMgr.ViewModels.NetworkDecodingViewModel(this.Parent);
            Caliburn.Micro.ViewModelBinder.Bind(ndvm, nd, null);
            PELRIMEX.MVVMUtils.Controls.InputDialog imput = InputDFunc.NewDialog(System.Windows.Application.Current.TryFindResource("Lang_Splice_Menu_NetMsg") as string, null, nd);
            imput.IsShowBtns = false;
            System.Windows.Interop.WindowInteropHelper wih = new System.Windows.Interop.WindowInteropHelper(imput);
            // This dialog's owner is Hwnd.Handle rather than TmpHandle, even though
            // SetWindowHwndSource(view) was called above.
            wih.Owner = DMS.Data.Hwnd.Handle;
            bool sdf = (bool)imput.ShowDialog();
        }
    }
}
