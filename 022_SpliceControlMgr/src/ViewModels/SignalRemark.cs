/*
 * Remark editor for the slot signals in the signal tree. The constructor flattens every level-2
 * child of each top-level node into a SignalRemark row numbered from 1. Saving writes each row's
 * remark back to the matching tree node, saves and reloads the pane's remark file, closes the
 * window and resyncs the tree. Clear empties the rows only, and cancel closes without writing
 * anything back.
 */
using Caliburn.Micro;
using DMS.Module;
using DMS.Splice;
using SpliceControlMgr.Views.Signal;
using System;
using System.Collections.ObjectModel;

using System.Windows;
using System.Windows.Controls;

namespace SpliceControlMgr.ViewModels
{
    public class SignalRemarkViewModel : SignalRemarkViewModelFunc
    { 
        public SignalRemarkViewModel(SignalTreeViewModel vm,SignalRemarkView SignalRemarkView)
        {
            PaneVM = vm.ParentVM;
            ParentVM = vm;
            // Numbering runs across all cards: two slots on the first card and three on the second
            // give rows 1 to 5.
            int Index = 1;
            SignalRemarkList.Clear();
            foreach (var Object in vm.SignalVMList)
            {
                if (Object.Children.Count > 0)
                {
                    foreach (var Slot in Object.Children)
                    {
                        // Only level-2 children become rows; children at any other level are
                        // skipped.
                        if (Slot.Level == 2)
                        {
                            SignalRemark SigRemark = new SignalRemark();
                            SigRemark.Index = Index++;
                            SigRemark.CardIndex = Object.Index;
                            SigRemark.SignalID = Slot.Index;
                            // The row shows the slot's Type, not its Name.
                            SigRemark.SignalName = Slot.Type;
                            SigRemark.Remark = Slot.RemakName;
                            SignalRemarkList.Add(SigRemark);
                        }
                    }
                }
            }
        }

        public void RemarkSave_Click(object view, RoutedEventArgs e)
        {
            // When there are no rows, nothing is written back or saved, but the window still
            // closes and the tree is still resynced.
            if ((SignalRemarkList != null) && (SignalRemarkList.Count > 0))
            {
                foreach (var Object in ParentVM.SignalVMList)
                {
                    if (Object.Children.Count > 0)
                    {
                        foreach (var Slot in Object.Children)
                        {
                            if (Slot.Level == 2)
                            {
                                for (int i = 0; i <SignalRemarkList.Count;i++)
                                {                                    
                                    // Matching uses SignalID alone and stops at the first hit, so
                                    // slots on different cards that share an Index all take the
                                    // remark of the first row with that ID.
                                    if(Slot.Index==SignalRemarkList[i].SignalID)
                                    {
                                        Slot.RemakName = SignalRemarkList[i].Remark;
                                        break ;
                                    }
                                }
                            }
                        }
                    }
                }
                // DevRemark.INPUT is saved first, and then DevRemark is replaced by a fresh read
                // of the file named by DevRemark.FILENAME.
                PaneVM.SaveDevRemarkIni(PaneVM.DevRemark.INPUT);
                PaneVM.DevRemark = PaneVM.GetDevRemarkIni(PaneVM.DevRemark.FILENAME);
            }
            Window.GetWindow((SignalRemarkView)view).Close();          
            // The resync runs after the window closes, so the tree picks up the new remarks.
            ParentVM.SynsSinal();
        }

        public void RemarkCancel_Click(object view, RoutedEventArgs e)
        {
             Window.GetWindow((SignalRemarkView)view).Close();         
        }


        public void RemarkClear_Click(object view, RoutedEventArgs e)
        {
            for (int i=0;i<SignalRemarkList.Count;i++)
            {
                // Only the rows are cleared; the tree nodes keep their remarks until save is
                // clicked.
                SignalRemarkList[i].Remark = "";
            }
        }
    }
    public class SignalRemarkViewModelFunc : SignaltRemarkViewModelPropert
    {
       
    }
    public class SignaltRemarkViewModelPropert : Colleague
    {
        private SignalTreeViewModel parentVM;
        /// <summary>
        /// ParentVM and PaneVM are internal, so they serve the save logic rather than view binding.
        /// </summary>
        internal SignalTreeViewModel ParentVM { get { return parentVM; } set { parentVM = value; this.NotifyOfPropertyChange(() => ParentVM);}}

        private SplicePaneViewModel paneVM;
        internal SplicePaneViewModel PaneVM { get { return paneVM; } set { paneVM = value; this.NotifyOfPropertyChange(() => PaneVM); } }


        private ObservableCollection<SignalRemark> signalRemarkList = new ObservableCollection<SignalRemark>();
        public ObservableCollection<SignalRemark> SignalRemarkList { get { return signalRemarkList; } set { signalRemarkList = value; this.NotifyOfPropertyChange(() => SignalRemarkList); } }//备注列表

    }

   /// <summary>
   /// SignalRemark结构。
   /// </summary>
    public class SignalRemark: PropertyChangedBase
    {
        /// <summary>
        /// Index is the running row number, while CardIndex and SignalID copy the Index of the card
        /// node and of the slot node.
        /// </summary>
        private int index; //序号
       public int Index { get { return index; } set {index = value; this.NotifyOfPropertyChange(() => Index);} }
        private int cardIndex; //板卡序号
        public int CardIndex { get { return cardIndex; } set { cardIndex = value; this.NotifyOfPropertyChange(() => CardIndex); } }
        private int signalID; //信号索引
        public int SignalID { get { return signalID; } set { signalID = value; this.NotifyOfPropertyChange(() => SignalID); } }
        private string signalName;//图层名称
        public string SignalName { get { return signalName; } set { signalName = value; this.NotifyOfPropertyChange(() => SignalName); } }

        private string remark; //备注
        public string Remark { get { return remark; } set { remark = value; this.NotifyOfPropertyChange(() => Remark); } }
    }
}
