/*
 * Builds and maintains the camera sub-windows inside one IP signal window on a video wall, and
 * binds each sub-window to a camera view model and a connection state. The creation methods lay
 * windows out as a square grid or as one full-size window, trim each by one unit, and store them
 * in the IPWnds list of IP_Signal entries whose SrcID matches the current signal's Index. Those
 * entries are reached through ParentWall.ParentVM.ParentVM.IPSignals. Camera data comes from each
 * entry's IPC_ID and States tables, indexed by window ID minus one, and from a lookup in
 * IPVideoList. Other methods re-lay out windows on resize, rebind cameras, swap two windows, or
 * copy this window's list into a shared entry, with linear first-match search helpers at the end.
 */
using System;
using System.Collections.Generic;
using DMS.Models;
using DMS.Splice;
using System.Linq;
using System.Windows;
using PELRIMEX.Files;
using System.Windows.Controls.Primitives;
using PELRIMEX.MVVMUtils;
using DMS.Limits;
using System.Collections.ObjectModel;

namespace SpliceControlMgr.ViewModels
{
    public class IPWindowViewModelFun : IPWindowViewModelProperty
    {
        /// <summary>
        /// 整個IP窗縮放時
        /// </summary>
        protected void IPVideoWindowsSizeChanged()
        {
            // Only IP signals have sub-windows, so any other signal type leaves the layout
            // untouched.
            if (Signal is IPSignalViewModel)
            {
                IPSignalViewModel ipSignal = Signal as IPSignalViewModel;
                // The count comes from this window's own IPwnd list, not from the shared IPSignals
                // entries.
                int ipCount = IPwnd.IPWnds.Count;
                if (ipCount > 0)
                {
                    // The grid side is the floored square root of the window count. Four windows
                    // give a 2 by 2 grid, and five windows also give 2 by 2, so the fifth keeps
                    // its old geometry.
                    int squareCount = (int)Math.Sqrt(ipCount);
                    for (int i = 0; i < squareCount; i++)
                    {
                        for (int j = 0; j < squareCount; j++)
                        {
                            // Index is row-major: in a side-2 grid, row i and column j map to i *
                            // 2 + j, so row 1 column 0 is window 2.
                            int ipIndex = i * squareCount + j;
                            if (ipIndex < ipCount)
                            {
                                var ipcView = IPwnd.IPWnds[ipIndex];
                                // Each cell is one side-th of the owner's width and overlay
                                // height. With an owner width of 1920 and side 2, column 1 starts
                                // at 1920 / 2 = 960 and is 960 wide. Vertical sizes use
                                // OverlayOriginalHeight rather than a plain original height.
                                ipcView.WndSizeDisplayed.OriginalLeft = j * this.OwnerVM.WndSizeDisplayed.OriginalWidth / squareCount;
                                ipcView.WndSizeDisplayed.OriginalTop = i * this.OwnerVM.WndSizeDisplayed.OverlayOriginalHeight / squareCount;
                                ipcView.WndSizeDisplayed.OriginalWidth = this.OwnerVM.WndSizeDisplayed.OriginalWidth / squareCount;
                                ipcView.WndSizeDisplayed.OriginalHeight = this.OwnerVM.WndSizeDisplayed.OverlayOriginalHeight / squareCount;
                                // ScaleFactor is copied from the owner so that the displayed size
                                // follows the owner's current zoom.
                                ipcView.ScaleFactor = this.OwnerVM.WndSizeDisplayed.ScaleFactor;

                                
                                //這個對應產品經理的需求
                                //02　防止ip窗被縮小時有重疊的框
                                //03　防止放大時按邊線有兩條線
                                if (ipcView.WndSizeDisplayed.Width - 1 > 0)
                                {
                                    // Each value is reduced by one only when the result stays
                                    // positive. A width or height of 1 is left as it is, and so is
                                    // a top or left of 0 or 1.
                                    ipcView.WndSizeDisplayed.Width = ipcView.WndSizeDisplayed.Width - 1;
                                }

                                if (ipcView.WndSizeDisplayed.Height - 1 > 0)
                                {
                                    ipcView.WndSizeDisplayed.Height = ipcView.WndSizeDisplayed.Height - 1;
                                }

                                // Because offsets of 0 are never reduced, cells in the first row
                                // and first column keep their zero offset; only cells further in
                                // move up or left by one.
                                if (ipcView.WndSizeDisplayed.Top - 1 > 0)
                                {
                                    ipcView.WndSizeDisplayed.Top = ipcView.WndSizeDisplayed.Top - 1;
                                }

                                if (ipcView.WndSizeDisplayed.Left - 1 > 0)
                                {
                                    ipcView.WndSizeDisplayed.Left = ipcView.WndSizeDisplayed.Left - 1;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the sub-window grid for the current IP signal from a saved list of camera
        /// cards, keyed by source, wall and window ID.
        /// </summary>
        public void CreateIPVideoWindows(int num, List<IPVideoCard> IPCS)
        {
            if (this == null || IPCS == null)
            {
                return;
            }

            // A missing signal or an empty card list ends the call before WinNum is written.
            if (this.Signal == null || IPCS.Count <= 0)
            {
                return;
            }

            if (this.Signal is IPSignalViewModel)
            {
                IPSignalViewModel ipSignal = this.Signal as IPSignalViewModel;
                // WinNum is stored before the num check, so a count of zero or less is still
                // recorded on the signal even though no windows are built.
                ipSignal.WinNum = num;

                if (num <= 0)
                {
                    return;
                }

                // If any link in the chain up to the IPSignals collection is missing, the call
                // ends and the existing windows stay untouched.
                if (this.ParentWall == null ||
                    this.ParentWall.ParentVM == null ||
                    this.ParentWall.ParentVM.ParentVM == null ||
                    this.ParentWall.ParentVM.ParentVM.IPSignals == null)
                {
                    return;
                }

                // Every entry whose SrcID equals the signal's Index is rebuilt, not just the
                // first, and each entry gets its own new set of view models.
                for (int i = 0; i < this.ParentWall.ParentVM.ParentVM.IPSignals.Count; i++)
                {
                    IP_Signal item = this.ParentWall.ParentVM.ParentVM.IPSignals[i];
                    if (ipSignal.Index != item.SrcID)
                        continue;

                    if (item.IPWnds != null && item.IPWnds.Count > 0)
                    {
                        // Clearing first means the list holds only the windows built below, so
                        // windows from an earlier layout are dropped.
                        item.IPWnds.Clear();
                    }
                    item.SrcID = ipSignal.Index;

                    // num is floored to a square. A num of 9 gives a 3 by 3 grid of nine windows,
                    // while a num of 5 or 8 gives 2 by 2, so only four windows are built.
                    int squareCount = (int)Math.Sqrt(num);
                    for (int i2 = 0; i2 < squareCount; i2++)
                    {
                        for (int j = 0; j < squareCount; j++)
                        {
                            // Each window receives the owner view model, the same one its geometry
                            // is read from below.
                            IPCViewModel ipc = new IPCViewModel(this.OwnerVM);
                            // Window PelriMex are 1-based and row-major: with side 3, row 1 column 2
                            // gets ID 1 * 3 + 2 + 1 = 6.
                            int TmpID = i2 * squareCount + j + 1;
                            ipc.ID = TmpID;
                            // This is the same cell geometry as the resize path, with width and
                            // height cast to int. Here the one-unit trim acts on the view model's
                            // own Width, Height, Top and Left.
                            ipc.WndSizeDisplayed.OriginalLeft = j * this.OwnerVM.WndSizeDisplayed.OriginalWidth / squareCount;
                            ipc.WndSizeDisplayed.OriginalTop = i2 * this.OwnerVM.WndSizeDisplayed.OverlayOriginalHeight / squareCount;
                            ipc.WndSizeDisplayed.OriginalWidth = (int)(this.OwnerVM.WndSizeDisplayed.OriginalWidth / squareCount);
                            ipc.WndSizeDisplayed.OriginalHeight = (int)(this.OwnerVM.WndSizeDisplayed.OverlayOriginalHeight / squareCount);
                            ipc.ScaleFactor = this.OwnerVM.WndSizeDisplayed.ScaleFactor;

                            //這個對應產品經理的需求
                            //02　防止ip窗被縮小時有重疊的框
                            //03　防止放大時按邊線有兩條線
                            if (ipc.Width - 1 > 0)
                            {
                                ipc.Width = ipc.Width - 1;
                            }

                            if (ipc.Height - 1 > 0)
                            {
                                ipc.Height = ipc.Height - 1;
                            }

                            if (ipc.Top - 1 > 0)
                            {
                                ipc.Top = ipc.Top - 1;
                            }

                            if (ipc.Left - 1 > 0)
                            {
                                ipc.Left = ipc.Left - 1;
                            }

                            // ResetOverlayPer runs once per window, after all of its position and
                            // size fields have been set.
                            this.ResetOverlayPer(ipc);

                            // The card is matched on the signal index, the parent wall's index and
                            // this window's ID. A window with no matching card is still added,
                            // just without video bound.
                            IPVideoCard ipvc = SearchIPVideoCard(IPCS, this.Signal.Index, this.ParentWall.Index, ipc.ID);
                            if (ipvc != null)
                            {
                                ipc.SetIPVideoViewModel(ipvc);
                            }
                            // Windows are added in ID order 1, 2, 3 and so on, so each window's
                            // list position equals its ID minus one, which IPCExchange relies on.
                            item.IPWnds.Add(ipc);
                        }
                    }
                }

                // The same signal object is written back to Signal after all matching entries are
                // rebuilt.
                this.Signal = ipSignal;
            }
        }


        

        /// <summary>
        /// 建立視窗並左單個大視窗
        /// </summary>
        public void CreateIPCIntoIPWindows(int num)
        {
            // Camera view models come from NetVideoViewModel.IPVideoList and are matched by camera
            // ID through SearchIpVideoViewModel.
            List<IPVideoViewModel> IPVideoList = NetVideoViewModel.IPVideoList;
            if (this.ParentWall == null ||
                this.ParentWall.ParentVM == null ||
                this.ParentWall.ParentVM.ParentVM == null ||
                this.ParentWall.ParentVM.ParentVM.IPSignals == null)
            {
                return;
            }

            ObservableCollection<IP_Signal> IPSignals = this.ParentWall.ParentVM.ParentVM.IPSignals;

            if (this.Signal is IPSignalViewModel)
            {
                IPSignalViewModel ipSignal = this.Signal as IPSignalViewModel;
                // As in CreateIPVideoWindows, WinNum is stored before num is checked, so a zero
                // count is recorded even though nothing is built.
                ipSignal.WinNum = num;

                if (num <= 0)
                {
                    return;
                }

                for (int i = 0; i < IPSignals.Count; i++)
                {
                    IP_Signal item = IPSignals[i];
                    // An entry matches on the signal's own Index or, in IP mode only, on the Index
                    // of the signal's Parent.
                    if (ipSignal.Index != item.SrcID
                        && !(IsIPMode && ipSignal.Parent.Index == item.SrcID))
                        continue;

                    if (item.IPWnds != null && item.IPWnds.Count > 0)
                    {
                        item.IPWnds.Clear();
                    }

                    // IP mode builds one full-size window for slot IdMode instead of a grid,
                    // whatever num is.
                    if(IsIPMode)
                    {
                        IPCViewModel ipc = new IPCViewModel(this.OwnerVM);
                        int TmpID = IdMode;
                        ipc.ID = TmpID;
                        ipc.WndSizeDisplayed.OriginalLeft = 0;
                        ipc.WndSizeDisplayed.OriginalTop = 0;
                        // The window is full size, with zero offsets and the owner's whole width
                        // and overlay height; this branch applies no one-unit trim.
                        ipc.WndSizeDisplayed.OriginalWidth = (int)(this.OwnerVM.WndSizeDisplayed.OriginalWidth);
                        ipc.WndSizeDisplayed.OriginalHeight = (int)(this.OwnerVM.WndSizeDisplayed.OverlayOriginalHeight);
                        ipc.ScaleFactor = this.OwnerVM.WndSizeDisplayed.ScaleFactor;
                        
                        this.ResetOverlayPer(ipc);

                        // IPC_ID2 stays 0 when the ID falls outside 1 to 16.
                        int IPC_ID2 = 0;
                        // IPC_ID and States are read only for PelriMex 1 to 16, which keeps the index
                        // in 0 to 15; other PelriMex get no camera.
                        if (ipc.ID - 1 >= 0 && ipc.ID - 1 <= 15)
                        {
                            IPC_ID2 = item.IPC_ID[ipc.ID - 1];
                        }

                        ipc.ID = IdMode;

                        int id = IdMode;
                        // With an IdMode of 3, both IPC_ID2 and ipcID read IPC_ID[2], and the
                        // connection flag comes from States[2].
                        if (id - 1 >= 0 && id - 1 <= 15)
                        {
                            int ipcID = item.IPC_ID[ipc.ID - 1];
                            IPVideoViewModel ipViewModel = SearchIpVideoViewModel(IPVideoList, ipcID);
                            if (ipViewModel != null)
                            {
                                bool isConnected = false;
                                // Only a state of exactly 1 counts as connected; any other value
                                // is treated as disconnected.
                                if (item.States[id - 1] == 1)
                                {
                                    isConnected = true;
                                }
                                else
                                {
                                    isConnected = false;
                                }

                                // Page is reset to 0 for the single IP-mode window, whereas grid
                                // windows take the entry's Page.
                                ipViewModel.Page = 0;
                                ipc.SetIPVideoViewModelFromIPC(ipViewModel, isConnected, IPC_ID2);
                            }
                        }

                        item.IPWnds.Add(ipc);
                    }
                    else
                    {
                        // A num of 2 or 3 floors to a side of 1 and builds one window. That window
                        // still takes the num > 1 path below, so it binds slot 1 by its own ID
                        // rather than by SignalWinID.
                        int squareCount = (int)Math.Sqrt(num);
                        for (int i2 = 0; i2 < squareCount; i2++)
                        {
                            for (int j = 0; j < squareCount; j++)
                            {
                                IPCViewModel ipc = new IPCViewModel(this.OwnerVM);
                                int TmpID = i2 * squareCount + j + 1;
                                ipc.ID = TmpID;
                                ipc.WndSizeDisplayed.OriginalLeft = j * this.OwnerVM.WndSizeDisplayed.OriginalWidth / squareCount;
                                ipc.WndSizeDisplayed.OriginalTop = i2 * this.OwnerVM.WndSizeDisplayed.OverlayOriginalHeight / squareCount;
                                ipc.WndSizeDisplayed.OriginalWidth = (int)(this.OwnerVM.WndSizeDisplayed.OriginalWidth / squareCount);
                                ipc.WndSizeDisplayed.OriginalHeight = (int)(this.OwnerVM.WndSizeDisplayed.OverlayOriginalHeight / squareCount);
                                ipc.ScaleFactor = this.OwnerVM.WndSizeDisplayed.ScaleFactor;
    
                                if (ipc.Width - 1 > 0)
                                {
                                    ipc.Width = ipc.Width - 1;
                                }
    
                                if (ipc.Height - 1 > 0)
                                {
                                    ipc.Height = ipc.Height - 1;
                                }
    
                                if (ipc.Top - 1 > 0)
                                {
                                    ipc.Top = ipc.Top - 1;
                                }
    
                                if (ipc.Left - 1 > 0)
                                {
                                    ipc.Left = ipc.Left - 1;
                                }
                                this.ResetOverlayPer(ipc);
    
                                int IPC_ID2 = 0;
                                if (ipc.ID - 1 >= 0 && ipc.ID - 1 <= 15)
                                {
                                    // IPC_ID2 is read with the grid ID before the single-window
                                    // branch may replace ipc.ID.
                                    IPC_ID2 = item.IPC_ID[ipc.ID - 1];
                                }
    
                                // With several windows, each cell shows the camera stored in its
                                // own slot; for example, window 4 reads IPC_ID[3] and States[3].
                                if (num > 1)
                                {
                                    int id = ipc.ID;
                                    if (id - 1 >= 0 && id - 1 <= 15)
                                    {
                                        int ipcID = item.IPC_ID[ipc.ID - 1];
                                        IPVideoViewModel ipViewModel = SearchIpVideoViewModel(IPVideoList, ipcID);
                                        if (ipViewModel != null)
                                        {
                                            bool isConnected = false;
                                            if (item.States[id - 1] == 1)
                                            {
                                                isConnected = true;
                                            }
                                            else
                                            {
                                                isConnected = false;
                                            }
    
                                            ipViewModel.Page = item.Page;
                                            ipc.SetIPVideoViewModelFromIPC(ipViewModel, isConnected, IPC_ID2);
                                        }
                                    }
                                }
                                else
                                {
                                    // A single window takes the entry's SignalWinID as its ID. An
                                    // ID of 0 is looked up as slot 1 while ipc.ID stays 0. With a
                                    // SignalWinID of 5, the camera comes from IPC_ID[4] and
                                    // States[4], while IPC_ID2 was read earlier from IPC_ID[0].
                                    ipc.ID = item.SignalWinID;
                                    int id = item.SignalWinID;
                                    if (id == 0)
                                    {
                                        id = 1;
                                    }
                                    if (id - 1 >= 0 && id - 1 <= 15)
                                    {
                                        int ipcID = item.IPC_ID[id - 1];
                                        IPVideoViewModel ipViewModel = SearchIpVideoViewModel(IPVideoList, ipcID);
                                        if (ipViewModel != null)
                                        {
                                            bool isConnected = false;
                                            if (item.States[id - 1] == 1)
                                            {
                                                isConnected = true;
                                            }
                                            else
                                            {
                                                isConnected = false;
                                            }
    
                                            ipViewModel.Page = item.Page;
                                            ipc.SetIPVideoViewModelFromIPC(ipViewModel, isConnected, IPC_ID2);
                                        }
                                    }
                                }
                                item.IPWnds.Add(ipc);
                            }
                        }
                    }
                }

                // In IP mode Signal is not written back; outside IP mode the same signal object is
                // reassigned.
                if (!IsIPMode)
                {
                    this.Signal = ipSignal;
                }
            }
        }

        /// <summary>
        /// Rebinds cameras to the windows already held by matching entries. No window is created,
        /// moved or resized, and WinNum is left unchanged.
        /// </summary>
        public void UpdateIPCVideoWithIPWindows(int num)
        {
            List<IPVideoViewModel> IPVideoList = NetVideoViewModel.IPVideoList;
            if (this.ParentWall == null ||
                this.ParentWall.ParentVM == null ||
                this.ParentWall.ParentVM.ParentVM == null ||
                this.ParentWall.ParentVM.ParentVM.IPSignals == null)
            {
                return;
            }

            ObservableCollection<IP_Signal> IPSignals = this.ParentWall.ParentVM.ParentVM.IPSignals;

            if (this.Signal is IPSignalViewModel)
            {
                IPSignalViewModel ipSignal = this.Signal as IPSignalViewModel;
                if (num <= 0)
                {
                    return;
                }

                for (int i = 0; i < IPSignals.Count; i++)
                {
                    IP_Signal item = IPSignals[i];
                    if (ipSignal.Index != item.SrcID)
                        continue;

                    // A matching entry with no window list stops the search, so later entries with
                    // the same SrcID are not visited.
                    if (item.IPWnds == null)
                    {
                        break;
                    }

                    for (int i2 = 0; i2 < item.IPWnds.Count; i2++)
                    {
                        // The list must hold only IPCViewModel items, because each element is cast
                        // directly.
                        IPCViewModel ipc = (IPCViewModel)item.IPWnds[i2];

                        int IPC_ID2 = 0;
                        if (ipc.ID - 1 >= 0 && ipc.ID - 1 <= 15)
                        {
                            IPC_ID2 = item.IPC_ID[ipc.ID - 1];
                        }

                        // With num above 1, each window keeps its own ID as its slot. With num of
                        // 1, the window is renamed to SignalWinID, so the grid ID is lost after
                        // the first such call.
                        if (num > 1)
                        {
                            int id = ipc.ID;
                            if (id - 1 >= 0 && id - 1 <= 15)
                            {
                                int ipcID = item.IPC_ID[ipc.ID - 1];
                                IPVideoViewModel ipViewModel = SearchIpVideoViewModel(IPVideoList, ipcID);
                                if (ipViewModel != null)
                                {
                                    bool isConnected = false;
                                    if (item.States[id - 1] == 1)
                                    {
                                        isConnected = true;
                                    }
                                    else
                                    {
                                        isConnected = false;
                                    }

                                    // Page comes from the entry, matching the grid behaviour in
                                    // CreateIPCIntoIPWindows.
                                    ipViewModel.Page = item.Page;
                                    ipc.SetIPVideoViewModelFromIPC(ipViewModel, isConnected, IPC_ID2);
                                }
                            }
                        }
                        else
                        {
                            ipc.ID = item.SignalWinID;
                            int id = item.SignalWinID;
                            if (id == 0)
                            {
                                id = 1;
                            }
                            if (id - 1 >= 0 && id - 1 <= 15)
                            {
                                int ipcID = item.IPC_ID[id - 1];
                                IPVideoViewModel ipViewModel = SearchIpVideoViewModel(IPVideoList, ipcID);
                                if (ipViewModel != null)
                                {
                                    bool isConnected = false;
                                    if (item.States[id - 1] == 1)
                                    {
                                        isConnected = true;
                                    }
                                    else
                                    {
                                        isConnected = false;
                                    }

                                    ipViewModel.Page = item.Page;
                                    ipc.SetIPVideoViewModelFromIPC(ipViewModel, isConnected, IPC_ID2);
                                }
                            }
                        }
                    }
                }

                this.Signal = ipSignal;
            }
        }

        public void CreateIPVideoWindows_ShowWindows_Signal(int num)
        {
            // Adds one full-size window with ID 1 to this window's own IPwnd.IPWnds list. The list
            // is not cleared first, so each call appends another window. num only sets WinNum, a
            // value of zero or less still adds the window, and no camera is bound.
            List<IPVideoViewModel> IPVideoList = NetVideoViewModel.IPVideoList;
            if (this.ParentWall == null ||
                this.ParentWall.ParentVM == null ||
                this.ParentWall.ParentVM.ParentVM == null ||
                this.ParentWall.ParentVM.ParentVM.IPSignals == null)
            {
                return;
            }

            ObservableCollection<IP_Signal> IPSignals = this.ParentWall.ParentVM.ParentVM.IPSignals;


            if (this.Signal is IPSignalViewModel)
            {
                ((IPSignalViewModel)this.Signal).WinNum = num;

                IPCViewModel ipc = new IPCViewModel(this.OwnerVM);
                ipc.ID = 1;
                ipc.WndSizeDisplayed.OriginalLeft = 0;
                ipc.WndSizeDisplayed.OriginalTop = 0;
                ipc.WndSizeDisplayed.OriginalWidth = (int)(this.OwnerVM.WndSizeDisplayed.OriginalWidth);
                ipc.WndSizeDisplayed.OriginalHeight = (int)(this.OwnerVM.WndSizeDisplayed.OverlayOriginalHeight);
                ipc.ScaleFactor = this.OwnerVM.WndSizeDisplayed.ScaleFactor;

                //這個對應產品經理的需求
                //02　防止ip窗被縮小時有重疊的框
                //03　防止放大時按邊線有兩條線
                if (ipc.Width - 1 > 0)
                {
                    ipc.Width = ipc.Width - 1;
                }

                if (ipc.Height - 1 > 0)
                {
                    ipc.Height = ipc.Height - 1;
                }

                if (ipc.Top - 1 > 0)
                {
                    ipc.Top = ipc.Top - 1;
                }

                if (ipc.Left - 1 > 0)
                {
                    ipc.Left = ipc.Left - 1;
                }
                this.ResetOverlayPer(ipc);
                // The window goes into this window's own list, not into an IPSignals entry;
                // UpdateSpanViewModeWnd is the method that copies that list into an entry.
                IPwnd.IPWnds.Add(ipc);
            }
        }

        public void CreateIPVideoWindows_IPWindow_Signal(int num, IPCViewModel ipcView, int WinID)
        {
            // Replaces the windows of every matching entry with one full-size window whose ID is
            // WinID. The new window carries the camera view model and connection status of an
            // existing window, ipcView.
            List<IPVideoViewModel> IPVideoList = NetVideoViewModel.IPVideoList;
            if (this.ParentWall == null ||
                this.ParentWall.ParentVM == null ||
                this.ParentWall.ParentVM.ParentVM == null ||
                this.ParentWall.ParentVM.ParentVM.IPSignals == null)
            {
                return;
            }

            ObservableCollection<IP_Signal> IPSignals = this.ParentWall.ParentVM.ParentVM.IPSignals;


            if (this.Signal is IPSignalViewModel)
            {
                IPSignalViewModel ipSignal = this.Signal as IPSignalViewModel;
                ipSignal.WinNum = num;

                if (num <= 0)
                {
                    return;
                }

                for (int index = 0; index < IPSignals.Count; index++)
                {
                    IP_Signal item = IPSignals[index];
                    if (ipSignal.Index != item.SrcID)
                        continue;

                    if (item.IPWnds != null && item.IPWnds.Count > 0)
                    {
                        item.IPWnds.Clear();
                    }

                    // Each matching entry gets its own new view model, but all of them share the
                    // same camera view model taken from ipcView.
                    IPCViewModel ipc = new IPCViewModel(this.OwnerVM);
                    ipc.ID = WinID;
                    ipc.WndSizeDisplayed.OriginalLeft = 0;
                    ipc.WndSizeDisplayed.OriginalTop = 0;
                    ipc.WndSizeDisplayed.OriginalWidth = (int)(this.OwnerVM.WndSizeDisplayed.OriginalWidth);
                    ipc.WndSizeDisplayed.OriginalHeight = (int)(this.OwnerVM.WndSizeDisplayed.OverlayOriginalHeight);
                    ipc.ScaleFactor = this.OwnerVM.WndSizeDisplayed.ScaleFactor;

                    //這個對應產品經理的需求
                    //02　防止ip窗被縮小時有重疊的框
                    //03　防止放大時按邊線有兩條線
                    if (ipc.Width - 1 > 0)
                    {
                        ipc.Width = ipc.Width - 1;
                    }

                    if (ipc.Height - 1 > 0)
                    {
                        ipc.Height = ipc.Height - 1;
                    }

                    if (ipc.Top - 1 > 0)
                    {
                        ipc.Top = ipc.Top - 1;
                    }

                    if (ipc.Left - 1 > 0)
                    {
                        ipc.Left = ipc.Left - 1;
                    }
                    this.ResetOverlayPer(ipc);

                    // Video and connection state come from ipcView, not from the entry's IPC_ID
                    // and States tables. Only IPC_ID2 is read from the table, at slot WinID - 1,
                    // and it stays 0 outside 1 to 16.
                    IPVideoViewModel vm = ipcView.IpVideo;
                    bool con = ipcView.IPCConnectedStatus;
                    int IPC_ID2 = 0;

                    if (ipc.ID - 1 >= 0 && ipc.ID - 1 <= 15)
                    {
                        IPC_ID2 = item.IPC_ID[ipc.ID - 1];
                    }

                    ipc.SetIPVideoViewModelFromIPC(vm, con, IPC_ID2);
                    item.IPWnds.Add(ipc);
                }

                this.Signal = ipSignal;
            }
        }

        /// <summary>
        /// Swaps two windows' places in the matching entry's list, treating each window's ID minus
        /// one as its position; the IDs themselves are not changed.
        /// </summary>
        public void IPCExchange(IPCViewModel myIPC, IPCViewModel foreignIPC)
        {
            if (this.Signal is IPSignalViewModel)
            {
                IPSignalViewModel ipSignal = this.Signal as IPSignalViewModel;

                if (this.ParentWall == null ||
                    this.ParentWall.ParentVM == null ||
                    this.ParentWall.ParentVM.ParentVM == null ||
                    this.ParentWall.ParentVM.ParentVM.IPSignals == null)
                {
                    return;
                }

                for (int i = 0; i < this.ParentWall.ParentVM.ParentVM.IPSignals.Count; i++)
                {
                    IP_Signal item = this.ParentWall.ParentVM.ParentVM.IPSignals[i];
                    // An entry is skipped when either ID exceeds its window count, so both IDs
                    // must fit within that list.
                    if (ipSignal.Index != item.SrcID
                        || myIPC.ID > item.IPWnds.Count
                        || foreignIPC.ID > item.IPWnds.Count)
                    {
                        continue;
                    }

                    // With IDs 2 and 4 in a four-window list, foreignIPC goes to position 1 and
                    // myIPC to position 3. Each object keeps its ID, so afterwards the window with
                    // ID 4 sits at position 1.
                    if (myIPC.ID - 1 >= 0 && myIPC.ID - 1 < item.IPWnds.Count)
                    {
                        item.IPWnds[myIPC.ID - 1] = foreignIPC;
                    }

                    if (foreignIPC.ID - 1 >= 0 && foreignIPC.ID - 1 < item.IPWnds.Count)
                    {
                        item.IPWnds[foreignIPC.ID - 1] = myIPC;
                    }
                   
                    // Only the first entry that passes the checks is changed, and the method
                    // returns right after it.
                    this.Signal = ipSignal;
                    return;
                }
            }
        }


        /// <summary>
        /// Copies the window view models from this window's IPwnd.IPWnds into the first entry whose
        /// SrcID matches the given signal, replacing what that entry held. Both lists then hold the
        /// same objects, so a change to one window shows in both. Adding or removing a window in
        /// one list does not change the other.
        /// </summary>
        public void UpdateSpanViewModeWnd(IPSignalViewModel ipSignal)
        {
            if (this.ParentWall == null ||
                this.ParentWall.ParentVM == null ||
                this.ParentWall.ParentVM.ParentVM == null ||
                this.ParentWall.ParentVM.ParentVM.IPSignals == null)
            {
                return;
            }

            for (int i = 0; i < this.ParentWall.ParentVM.ParentVM.IPSignals.Count; i++)
            {
                IP_Signal item = this.ParentWall.ParentVM.ParentVM.IPSignals[i];
                if (ipSignal.Index != item.SrcID)
                    continue;

                item.IPWnds.Clear();
                for (int j = 0; j < IPwnd.IPWnds.Count; j++)
                {
                    BaseWindowViewModel ipc = IPwnd.IPWnds[j];
                    item.IPWnds.Add(ipc);
                }
                // Signal is set to the signal passed in, which need not be the one this window
                // held before.
                this.Signal = ipSignal;
                return;
            }
        }

        /// <summary>
        /// Returns the first card matching all three keys. It returns null for a null or empty list
        /// or when no card matches.
        /// </summary>
        public IPVideoCard SearchIPVideoCard(List<IPVideoCard> IPCS, int SrcID, int WallID, int WinID)
        {
            if (IPCS == null)
            {
                return null;
            }
            if (IPCS.Count == 0)
            {
                return null;
            }
            for (int i = 0; i < IPCS.Count; i++)
            {
                IPVideoCard ipc = IPCS[i];
                if (ipc.SrcID == SrcID && ipc.WallID == WallID && ipc.WinID == WinID)
                {
                    return ipc;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first view model whose IPC_Id equals ipcID. It returns null for a null list,
        /// and an empty list or no match also yields null through the loop.
        /// </summary>
        public IPVideoViewModel SearchIpVideoViewModel(List<IPVideoViewModel> IPVideoList, int ipcID)
        {
            if (IPVideoList == null)
            {
                return null;
            }

            for (int i = 0; i < IPVideoList.Count; i++)
            {
                IPVideoViewModel ipvm = IPVideoList[i];
                if (ipvm.IPC_Id == ipcID)
                {
                    return ipvm;
                }
            }
            return null;
        }


        /// <summary>
        /// Returns the WinID of the first card for the source whose DisplayWindow is 1. A null or
        /// empty list, or no marked card, gives 1, so callers always get a 1-based window ID.
        /// </summary>
        public int SearchIPVideoCard_DisplayWindow_WinID(List<IPVideoCard> IPCS, int SrcID)
        {
            if (IPCS == null)
            {
                return 1;
            }
            if (IPCS.Count == 0)
            {
                return 1;
            }
            for (int i = 0; i < IPCS.Count; i++)
            {
                IPVideoCard ipc = IPCS[i];
                if (ipc.SrcID == SrcID && ipc.DisplayWindow == 1)
                {
                    return ipc.WinID;
                }
            }
            return 1;
        }

    }
}
