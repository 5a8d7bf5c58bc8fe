/*
 * Takes requests from the mediator, queues them and runs them one at a time on a worker thread
 * against the SpliceControlIO and SpliceGeneralIO routines. ReceiveMessage wraps mode and data in
 * a DataPump and appends it under RWLock. The worker takes the oldest entry, and CommandHandle
 * masks its Mode to pick a module handler, which then matches the full Mode. Reads reply by
 * calling the mediator through the application dispatcher. A static IPVideoCard cache is shared by
 * all instances and is marked stale by the IP video setting handlers. Nothing runs until Start,
 * and Stop ends the loop after its current pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DMS.Module;
using PELRIMEX.IO;
using System.Threading;
using DMS.Models;
using System.Windows.Threading;
using System.Windows;
using System.Collections;

namespace DMS.DatabaseRW
{
    public class DataRW : Colleague
    {
        /// <summary>
        /// The constructor creates this worker but does not start it. Start runs it, and it loops
        /// until IsExit is set.
        /// </summary>
        private Thread thread;
        /// <summary>
        /// Only Stop sets this, and the worker loop reads it before each pass.
        /// </summary>
        private bool IsExit;
        /// <summary>
        /// First-in, first-out list of pending requests. ThreadAddData appends at the end and
        /// DataProcessing removes from index 0, both under RWLock.
        /// </summary>
        private List<DataPump> lsdataPump = new List<DataPump>();
        /// <summary>
        /// Helper that receives every OutWall request before this class's own OutSpliceWall_Handel
        /// sees it.
        /// </summary>
        OutSpliceWallDataRW _OutSpliceWallDataRW = new OutSpliceWallDataRW();
        BGSpliceWallDataRW _BGSpliceWallDataRW = new BGSpliceWallDataRW();
        /// <summary>
        /// Guards every change to lsdataPump, whether from the enqueuing task or from the worker
        /// thread.
        /// </summary>
        private object RWLock = new object();
        /// <summary>
        /// Static cache of camera cards shared by every instance; refreshed from the database when
        /// empty, when another source or wall is requested, or when bIPVideoCardIsUpdate is set.
        /// </summary>
        static List<IPVideoCard> IPCSList = new List<IPVideoCard>();
        /// <summary>
        /// The IP video setting handlers set this after their writes, which forces the next
        /// OpenIPCWindows call to reload. OpenIPCWindows clears it as soon as it reloads.
        /// </summary>
        static bool bIPVideoCardIsUpdate = false;
        /// <summary>
        /// Together with iCachedWallID, records the ids the cached list was read for. Both are null
        /// before the first load, so the first comparison with any int id is unequal and triggers a
        /// read.
        /// </summary>
        static int? iCachedSrcID;
        static int? iCachedWallID;
        public DataRW(IMediator mediator)
            : base()
        {
            // Mode is set before Registor, so it already identifies this colleague as DataCache
            // when the mediator receives the instance.
            base.Mode = (int)MODULE.DataCache;
            this.mediator = mediator;
            this.mediator.Registor(this);
            // The thread is only configured here, so queued requests wait until Start. As a
            // background thread it does not keep the process alive at exit.
            thread = new Thread(Thread_Handle);
            thread.SetApartmentState(ApartmentState.STA);
            thread.Priority = ThreadPriority.Highest;
            thread.IsBackground = true;
        }
        public override void ReceiveMessage(int mode, object data)
        {
            // Returns once the request is queued and before it runs. Any result comes back later
            // as a mediator message sent from the worker thread.
            DataPump _Data = new DataPump();
            _Data.Mode = mode;
            _Data.Data = data;
            ThreadAddData(_Data);
        }
        /// <summary>
        /// Adds the request from a thread-pool task and waits for it, so two requests sent back to
        /// back are queued in the order they were sent.
        /// </summary>
        private void ThreadAddData(DataPump data)
        {
            System.Threading.Tasks.Task.Factory
                .StartNew(
                    () =>
                    {
                        // This is the same lock DataProcessing holds while removing, so an add
                        // never overlaps a removal.
                        lock (RWLock)
                        {

                            lsdataPump.Add(data);
                        }
                    }
                ).Wait();
        }
        public void DataProcessing()
        {
            try
            {
                DataPump theData = null;
                // On the idle path the worker sleeps 100 ms, so a request that arrives then waits
                // up to about that long before it is picked up.
                if (lsdataPump != null && lsdataPump.Count > 0)
                {
                    // Only the removal is locked. The handler runs after the lock is released, so
                    // new requests can still be queued during a long IO call.
                    lock (RWLock)
                    {
                        theData = lsdataPump[0];
                        lsdataPump.RemoveAt(0);
                    }
                    if (theData != null)
                    {
                        CommandHandle(theData);
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(100);
                }
            }
            catch (Exception ex)
            {
                // Any exception from a handler, including a failed cast of Data, ends here. The
                // request was already removed from the queue, so it is not retried and the next
                // pass takes the following request.
                ex.ToString();
            }
        }
        private void CommandHandle(object Data)
        {
            DataPump TheData = (DataPump)Data;
            // The mask keeps bits 20 to 27 to choose the module group: a Mode of 0x01234567 gives
            // 0x01200000. A group without a case falls through with no effect.
            switch (TheData.Mode & 0x0FF00000)
            {
                case (int)MODULE.SpliceWall:
                    SpliceWall_Handle(TheData);
                    break;
                case (int)MODULE.OutWall:
                    // OutWall requests run through two handlers in sequence: first the helper,
                    // which is also handed the mediator, then OutSpliceWall_Handel.
                    _OutSpliceWallDataRW.OutSpliceWall_Handle(TheData, mediator);
                    OutSpliceWall_Handel(TheData);
                    break;
                case (int)MODULE.MenuBar:
                    MenuBar_Handle(TheData);
                    break;
                case (int)MODULE.MenuSetting:
                    MenuSetting_Handel(TheData);
                    break;
                case (int)MODULE.SceneSignalTree:
                    // Within these two groups a wider mask, which adds bits 16 to 19, picks the
                    // sub-module: the Mode 0x01234567 gives 0x01230000. A sub-module without a
                    // case is ignored.
                    switch (TheData.Mode & 0x0FFF0000)
                    {
                        case (int)MODULE.Scene:
                            Scene_Handel(TheData);
                            break;
                        case (int)MODULE.SignalTree:
                            SignalTree_Handle(TheData);
                            break;
                    }
                    break;
                case (int)MODULE.Setting:
                    switch (TheData.Mode & 0x0FFF0000)
                    {
                        case (int)MODULE.SignalSetting:
                            SignalSetting_Handel(TheData);
                            break;
                        case (int)MODULE.IPVideoSetting:
                            IPVideoSetting_Handler(TheData);
                            break;
                    }
                    break;
                case (int)MODULE.SplicePane:
                    SplicePane_Handle(TheData);
                    break;
                case (int)MODULE.BGSpliceWall:
                    // Exact-Mode routing for this group is done inside BGSpliceWallDataRW.
                    _BGSpliceWallDataRW.BGSpliceWallDataRW_Handle(TheData);
                    break;

            }
        }
        private void MenuBar_Handle(DataPump Data)
        {
            int code = Data.Mode;
            // The handlers below compare the unmasked Mode, so a case fires only for a value that
            // also passed the group mask in CommandHandle.
            switch (code)
            {
                case (int)MODULE_SPLICEWALL.DeleteAllWindow:
                    {
                        // Data must be a SpliceWall, and its uuid is what
                        // DeleteSpliceWindowFormParent receives.
                        if (Data.Data != null)
                        {
                            DeleteAllWndFromSQL(Data.Data);
                        }
                    }
                    break;

                default:
                    break;
            }
        }
        private void SpliceWall_Handle(DataPump Data)
        {
            int code = Data.Mode;
            switch (code)
            {
                // INSERT_WINDOW, MOVE_WINDOWS and SaveWindowToDB all end in OpWndSaveToSQL with
                // the single window passed as Data.
                case (int)WALL.INSERT_WINDOW:
                    {
                        OpWndSaveToSQL(Data.Data);
                    }
                    break;
                // Removes the window passed as Data through DeleteWndFromSQL; nothing is saved in
                // this case.
                case (int)MODULE_SPLICEWALL.ReadOpWndSaveToSQL:
                    {
                        DeleteWndFromSQL(Data.Data);
                    }
                    break;
                case (int)WALL.MOVE_WINDOWS:
                    {
                        OpWndSaveToSQL(Data.Data);
                    }
                    break;

                // Saves one window with the same overlay-or-splice choice as OpWndSaveToSQL.
                case (int)WALL.SAVE_OLD_SEED_LOCATION:
                    {
                        SaveAllSpliceWindow(Data.Data);
                    }
                    break;
                // Data is a List<BaseWindow> whose windows are written together in one batch call.
                case (int)WALL.SAVE_WALL_WINDOW:
                    {
                        SaveWallSpliceWindow(Data.Data);
                    }
                    break;
                case (int)WALL.DELETE_WALL_WINDOW:
                    {
                        DeleteWallWindow(Data.Data);
                    }
                    break;
                case (int)MODULE_SPLICEWALL.SaveIPCWnd2DB:
                    {
                        // This is the same branch as OpWndSaveToSQL, written inline: isAREAWnd
                        // decides whether the window is saved as an OverlayWindow or a
                        // SpliceWindow.
                        if (Data != null && Data.Data != null)
                        {
                            BaseWindow _wnd = (BaseWindow)Data.Data;
                            if (_wnd.isAREAWnd)
                            {
                                SpliceControlIO.SaveOverlayWindow((OverlayWindow)_wnd);
                            }
                            else
                            {
                                SpliceControlIO.SaveSpliceWindow((SpliceWindow)_wnd);
                            }
                        }
                        break;
                    }
                case (int)MODULE_SPLICEWALL.SaveWindowToDB:
                    {
                        OpWndSaveToSQL(Data.Data);
                    }
                    break;
                // For both _Com cases, Data is an object[] holding a window list followed by a
                // boxed int that is passed on as iCreateType.
                case (int)MODULE_SPLICEWALL.SaveWindowsToDB_Com:
                    {
                        OpWndSaveToSQL_Com(Data.Data);
                    }
                    break;
                case (int)MODULE_SPLICEWALL.SaveOverlayWindowsToDB_Com:
                    {
                        OverlayWndSaveToSQL_Com(Data.Data);
                    }
                    break;
                case (int)MODULE_SPLICEWALL.OpenIPCWindows:
                    {
                        OpenIPCWindows(Data.Data);
                    }
                    break;
                case (int)MODULE_SPLICEWALL.SaveSceneWindows:
                    {
                        SaveSceneW(Data.Data);
                    }
                    break;
                case (int)MODULE_SPLICEWALL.DeleteSpliceWallTable:
                    {
                        DeleteSpliceWallFormTable();
                    }
                    break;
                case (int)MODULE_SPLICEWALL.DeleteAllOverlay:
                    {
                        SpliceControlIO.DeleteAllOverlay();
                    }
                    break;
                // Data must be a string or null, and it is handed to DeleteOverlayFromPa
                // unchanged.
                case (int)MODULE_SPLICEWALL.DISPLAYOVERLAY:
                    {
                        SpliceControlIO.DeleteOverlayFromPa((string)Data.Data);
                    }
                    break;

                default:
                    break;
            }

        }
        /// <summary>
        /// Saves one window through the overlay or splice path chosen by isAREAWnd. The cast throws
        /// if the flag does not match the runtime type, and DataProcessing catches that exception.
        /// </summary>
        private void OpWndSaveToSQL(object data)
        {
            if (data != null)
            {

                BaseWindow _wnd = (BaseWindow)data;
                if (_wnd.isAREAWnd)
                {
                    SpliceControlIO.SaveOverlayWindow((OverlayWindow)_wnd);
                }
                else
                {
                    SpliceControlIO.SaveSpliceWindow((SpliceWindow)_wnd);
                }

            }
        }
        private void OpWndSaveToSQL_Com(object data)
        {
            if (data != null)
            {
                // Expects at least two elements: AD[0] as a List<BaseWindow> and AD[1] as a boxed
                // int. A null list skips the save, while a missing or null AD[1] throws and is
                // caught in DataProcessing.
                object[] AD = (object[])data;
                if (AD[0] != null)
                {
                    List<BaseWindow> lsWindow = (List<BaseWindow>)AD[0];
                    int iCreateType = (int)AD[1];
                    SpliceControlIO.SaveSpliceWindow_Com(lsWindow, iCreateType);
                }
            }
        }
        private void OverlayWndSaveToSQL_Com(object data)
        {
            if (data != null)
            {
                object[] AD = (object[])data;
                if (AD[0] != null)
                {
                    // Uses the same layout as OpWndSaveToSQL_Com, except that the list must be a
                    // List<OverlayWindow>.
                    List<OverlayWindow> lsWindow = (List<OverlayWindow>)AD[0];
                    int iCreateType = (int)AD[1];
                    SpliceControlIO.SaveOverlayWindow_Com(lsWindow, iCreateType);
                }
            }
        }
        /// <summary>
        /// Mirrors OpWndSaveToSQL for deletion: isAREAWnd chooses between DeleteOverlayWindow and
        /// DeleteSpliceWindow.
        /// </summary>
        private void DeleteWndFromSQL(object data)
        {
            if (data != null)
            {
                BaseWindow _wnd = (BaseWindow)data;
                if (_wnd.isAREAWnd)
                {
                    SpliceControlIO.DeleteOverlayWindow((OverlayWindow)_wnd);
                }
                else
                {
                    SpliceControlIO.DeleteSpliceWindow((SpliceWindow)_wnd);
                }

            }
        }
        /// <summary>
        /// Uses the same save logic as OpWndSaveToSQL and is reached through
        /// SAVE_OLD_SEED_LOCATION.
        /// </summary>
        private void SaveAllSpliceWindow(object data)
        {
            if (data != null)
            {

                BaseWindow wnd = (BaseWindow)data;
                if (wnd.isAREAWnd)
                {
                    SpliceControlIO.SaveOverlayWindow((OverlayWindow)wnd);
                }
                else
                {
                    SpliceControlIO.SaveSpliceWindow((SpliceWindow)wnd);
                }

            }
        }
        private void DeleteAllWndFromSQL(object data)
        {
            if (data != null)
            {
                SpliceWall _dd = (SpliceWall)data;
                SpliceControlIO.DeleteSpliceWindowFormParent(_dd.uuid);
            }
        }
        private void SaveWallSpliceWindow(object data)
        {
            if (data != null)
            {
                List<BaseWindow> ls = (List<BaseWindow>)data;
                // Collects one SQL text per window so that all of them go to
                // BatchTransactionStorageData in a single call. For three windows, one overlay and
                // two splice, the list holds three strings in input order.
                System.Collections.ArrayList ShutterDelaySetList = new System.Collections.ArrayList();
                foreach (BaseWindow sp in ls)
                {
                    if (sp.isAREAWnd)
                    {
                        string sql = SpliceGeneralIO.GetOverlayWindowSQLText((OverlayWindow)sp);
                        ShutterDelaySetList.Add(sql);
                    }
                    else
                    {
                        string sql = SpliceGeneralIO.GetSpliceWindowSQLText((SpliceWindow)sp);
                        ShutterDelaySetList.Add(sql);
                    }
                }
                // An empty input list makes no batch call.
                if (ShutterDelaySetList.Count > 0)
                {
                    SpliceGeneralIO.BatchTransactionStorageData(ShutterDelaySetList);
                }
            }
        }
        private void OpenIPCWindows(object data)
        {
            if (data != null)
            {
                // Expected layout is [source id, wall id, window id, payload], with the ids as
                // boxed ints. An array of any other length is ignored and no reply is sent.
                object[] resArray = (object[])data;
                if (resArray.Length == 4)
                {
                    int iSrcID = (int)resArray[0];
                    int iWallID = (int)resArray[1];
                    int iWinID = (int)resArray[2];
                    object data1 = resArray[3];
                    // Reload on first use, after the cache was emptied, when another source or
                    // wall is requested, or after a card was changed.
                    if (IPCSList == null || (IPCSList != null && IPCSList.Count == 0) || bIPVideoCardIsUpdate || iCachedSrcID != iSrcID || iCachedWallID != iWallID)//第一次从数据库读取
                    {
                        // The ids are recorded only after the read. For example, after a load for
                        // source 1 and wall 2, a request for source 1 and wall 3 reads again. A
                        // repeat of source 1 and wall 2 reuses the list unless
                        // bIPVideoCardIsUpdate was set in between.
                        IPCSList = SpliceControlIO.ReadIPVideoCard(iSrcID, iWallID);
                        iCachedSrcID = iSrcID;
                        iCachedWallID = iWallID;
                        bIPVideoCardIsUpdate = false;
                    }
                    // A null read sends no message. Because the cache is then null, the next
                    // request reads again.
                    if (IPCSList != null)
                    {
                        // The reply carries the cached list object itself, so the receiver and
                        // later requests share one list. Invoke runs SendMessage on the UI thread
                        // and the worker waits until it returns.
                        object[] res = new object[] { data1, IPCSList, iWinID };
                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(delegate
                        {
                            mediator.SendMessage((int)MODULE_SPLICEWALL.READ_IPVIDEO, res);
                        }));
                    }
                }
            }
        }
        private void SaveSceneW(object data)
        {
            if (data != null)
            {
                // Every element must be a SpliceWindow, because there is no overlay branch here.
                // The texts are written in one batch call only when the list is non-empty.
                List<BaseWindow> ls = (List<BaseWindow>)data;
                System.Collections.ArrayList ShutterDelaySetList = new System.Collections.ArrayList();
                foreach (BaseWindow sp in ls)
                {
                    string sql = SpliceGeneralIO.GetSpliceWindowSQLText((SpliceWindow)sp);
                    ShutterDelaySetList.Add(sql);
                }
                if (ShutterDelaySetList.Count > 0)
                {
                    SpliceGeneralIO.BatchTransactionStorageData(ShutterDelaySetList);
                }
            }
        }
        private void DeleteWallWindow(object data)
        {
            if (data != null)
            {
                // Data is the parent id string itself, whereas DeleteAllWndFromSQL takes it from a
                // SpliceWall's uuid. Both end in DeleteSpliceWindowFormParent.
                string s = (string)data;
                SpliceControlIO.DeleteSpliceWindowFormParent(s);
            }
        }
        private void DeleteSpliceWallFormTable()
        {
            SpliceControlIO.DeleteSpliceWallFormTable();
        }
        private void SignalTree_Handle(DataPump Data)
        {

            // Compared against the full Mode; a value without a case is ignored.
            switch (Data.Mode)
            {
                case (int)MODULE_SPLICETREE.SAVESIGNALTREE:
                    {
                        SaveSignalTree(Data.Data);
                    }
                    break;
                case (int)MODULE_SPLICETREE.SAVESIGNALTREE_COM:
                    {
                        SaveSignalTree_Com(Data.Data);
                    }
                    break;
                case (int)MODULE_SPLICETREE.DeleteAllSignalTree:
                    {
                        DeleteAllSignalTree(Data.Data);
                    }
                    break;

                // SETSIGMODE passes the node in Data to DeleteSignalMode.
                case (int)MODULE_SPLICETREE.SETSIGMODE:
                    {
                        DeleteSignalMode(Data.Data);
                    }
                    break;
                case (int)MODULE_SPLICETREE.SAVESIGNALTREEBYID:
                    {
                        SaveSingleSig(Data.Data);
                    }
                    break;
                case (int)MODULE_SPLICETREE.DELETEALLSIG:
                    {
                        DeleteSignalChrild(Data.Data);
                    }
                    break;
                // COPYCHILD is saved exactly like SAVESIGNALTREE, from a List<SignalInput>.
                case (int)MODULE_SPLICETREE.COPYCHILD:
                    {
                        SaveSignalTree(Data.Data);
                    }
                    break;
            }
        }
        private void Scene_Handel(DataPump Data)
        {
            switch (Data.Mode)
            {
                case (int)MODULE_SCENE.ADD_SCENE:
                    {
                        SaveScene(Data.Data);
                    }
                    break;
                case (int)MODULE_SCENE.ADD_SCENE_COM:
                    {
                        SaveSceneList(Data.Data);
                    }
                    break;
                case (int)MODULE_SCENE.DELETE_ALL_SCENE:
                    {
                        DeleteAllSenes(Data.Data);
                    }
                    break;
                case (int)MODULE_SCENE.INSERT_SAVE_DELETE:
                    {
                        Save_Delete(Data.Data);
                    }
                    break;
                // READ_POSTION runs the same Save_Delete call as INSERT_SAVE_DELETE. The three
                // numbered READ_POSTION values are accepted and do nothing.
                case (int)MODULE_SCENE.READ_POSTION:
                    {
                        Save_Delete(Data.Data);
                    }
                    break;
                case (int)MODULE_SCENE.READ_POSTION_0:

                case (int)MODULE_SCENE.READ_POSTION_1:

                case (int)MODULE_SCENE.READ_POSTION_2:
                    break;
                default:
                    break;
            }



        }
        private void SignalSetting_Handel(DataPump Data)
        {
            // Only DVM is handled, and for it Data must be a DVMOsd.
            int code = Data.Mode;
            switch (code)
            {
                case (int)COMMUNICATION_SIGNAL.DVM:
                    {
                        SaveStringOverlay(Data.Data);
                    }
                    break;

                default:
                    break;
            }
        }


        /// <summary>
        /// Six cases set bIPVideoCardIsUpdate after their write: connect, disconnect, close all,
        /// card save, window id update and state update. The page, single-window and net decoding
        /// cases leave the flag alone, so the cache survives them.
        /// </summary>
        private void IPVideoSetting_Handler(DataPump Data)
        {
            int code = Data.Mode;
            switch (code)
            {
                case (int)IPVIDEO_SETTING.SaveClientSetDataToDB2:
                    {
                        if (Data.Data != null)
                        {
                            // Data is an int[] read as [source, wall, window] without a length
                            // check, so fewer than three items throws IndexOutOfRangeException,
                            // which DataProcessing catches. ClientDisConnect below uses the same
                            // layout but passes false.
                            int[] iArray = (int[])Data.Data;
                            int iSrcID = iArray[0];
                            int iWallID = iArray[1];
                            int iWinID = iArray[2];
                            PELRIMEX.IO.SpliceGeneralIO.UpdateIPCConnectedStatus(iSrcID, iWallID, iWinID, true);
                            bIPVideoCardIsUpdate = true;
                        }

                    }
                    break;
                case (int)IPVIDEO_SETTING.ClientDisConnect:
                    {
                        if (Data.Data != null)
                        {
                            int[] iArray = (int[])Data.Data;
                            int iSrcID = iArray[0];
                            int iWallID = iArray[1];
                            int iWinID = iArray[2];
                            PELRIMEX.IO.SpliceGeneralIO.UpdateIPCConnectedStatus(iSrcID, iWallID, iWinID, false);
                            bIPVideoCardIsUpdate = true;
                        }

                    }
                    break;
                case (int)IPVIDEO_SETTING.CloseAllIPC:
                    {
                        if (Data.Data != null)
                        {
                            int[] iArray = (int[])Data.Data;
                            // Any length other than two is ignored, and the cache flag stays as it
                            // was.
                            if (iArray.Length == 2)
                            {
                                int iSrcID = iArray[0];
                                int iWallID = iArray[1];
                                PELRIMEX.IO.SpliceGeneralIO.CloseAllIPCConnected(iSrcID, iWallID, false);
                                bIPVideoCardIsUpdate = true;
                            }


                        }

                    }
                    break;

                case (int)IPVIDEO_SETTING.SaveIPVideoCard:
                    {
                        if (Data.Data != null)
                        {
                            // Data must be an IPVideoCard. SaveSaveIPVideoDB sets its uuid before
                            // the save.
                            IPVideoCard _IpVideo = (IPVideoCard)Data.Data;

                            if (_IpVideo == null)
                            {
                                return;
                            }
                            SaveSaveIPVideoDB(_IpVideo);
                            bIPVideoCardIsUpdate = true;
                        }
                    }
                    break;

                case (int)IPVIDEO_SETTING.UpdateWinID_Bak:
                    {
                        if (Data.Data != null)
                        {
                            object[] res = (object[])Data.Data;
                            // Expected layout is [string, int]. The return here leaves the whole
                            // handler, which has the same effect as break because nothing follows
                            // the switch.
                            if (res == null || res.Length != 2)
                                return;
                            string s = (string)res[0];
                            int i = (int)res[1];
                            PELRIMEX.IO.SpliceGeneralIO.UpdateIPCWinID(s, i);
                            bIPVideoCardIsUpdate = true;
                        }
                        break;
                    }
                case (int)IPVIDEO_SETTING.UpdatePVideoState:
                    {
                        if (Data.Data != null)
                        {
                            int[] arr = (int[])Data.Data;
                            // Expected layout is [source, wall, window, state]. Any other length
                            // ends the call with nothing written and the flag unchanged.
                            if (arr == null || arr.Length != 4)
                                return;
                            int SrcID = arr[0];
                            int WallID = arr[1];
                            int WinID = arr[2];
                            int State = arr[3];
                            UpdatePVideoState(SrcID, WallID, WinID, State);
                            bIPVideoCardIsUpdate = true;
                        }
                    }
                    break;
                case (int)IPVIDEO_SETTING.UpdateIPVideoPage:
                    {
                        if (Data.Data != null)
                        {
                            int[] arr = (int[])Data.Data;
                            // Expected layout is [source, wall, page].
                            if (arr == null || arr.Length != 3)
                                return;
                            int SrcID = arr[0];
                            int WallID = arr[1];
                            int Page = arr[2];
                            UpdateIPVideoPage(SrcID, WallID, Page);
                        }
                    }
                    break;
                case (int)IPVIDEO_SETTING.UpdateDisplayOneWindow:
                    {
                        if (Data.Data != null)
                        {
                            // Expected layout is [source, wall, window], but only the source and
                            // window ids reach DisplayOneWindow.
                            int[] arr = (int[])Data.Data;
                            if (arr == null || arr.Length != 3)
                                return;
                            int SrcID = arr[0];
                            int WallID = arr[1];
                            int WinID = arr[2];
                            DisplayOneWindow(SrcID, WinID);
                        }
                    }
                    break;
                case (int)IPVIDEO_SETTING.UpdateNetDecodingStatus:
                    {
                        if (Data.Data != null)
                        {
                            object[] res = (object[])Data.Data;
                            // Expected layout is [bool, string], and both are passed on in that
                            // order.
                            if (res == null || res.Length != 2)
                                return;
                            bool b = (bool)res[0];
                            string s = (string)res[1];
                            PELRIMEX.IO.SpliceGeneralIO.UpdateNetDecodingStatus(b, s);
                        }
                    }
                    break;
                case (int)IPVIDEO_SETTING.UpdateNetDecodingIPCID:
                    {
                        // Expected layout is [string, int], and the call takes them as (int,
                        // string). A null Data casts to a null array and returns at the test
                        // below.
                        object[] res = (object[])Data.Data;
                        if (res == null || res.Length != 2)
                            return;
                        string s = (string)res[0];
                        PELRIMEX.IO.SpliceGeneralIO.UpdateNetDecodingIPCID((int)(res[1]), s);
                    }
                    break;
                case (int)IPVIDEO_SETTING.ReadNetDecodingList:
                    {
                        // Data is ignored. The loaded list goes back on the UI thread through
                        // TargetColleagueReceive, together with READ_NET_DECODING and
                        // ReadNetDecodingList.
                        List<NetDecoding> lsNetDecoding = SpliceControlIO.LoadNetVideoDecodingIP(string.Empty);
                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(delegate
                        {
                            mediator.TargetColleagueReceive((int)MODULE_SPLICEWALL.READ_NET_DECODING, (int)IPVIDEO_SETTING.ReadNetDecodingList, lsNetDecoding);
                        }));
                    }
                    break;
                case (int)IPVIDEO_SETTING.UpdateNetDecodingIndexCH:
                    {
                        object[] res = (object[])Data.Data;
                        // Uses the same layout as UpdateNetDecodingIPCID. A wrong array is skipped
                        // through the if instead of a return, with the same outcome.
                        if (res != null && res.Length == 2)
                        {
                            string s = (string)res[0];
                            PELRIMEX.IO.SpliceGeneralIO.UpdateNetDecodingIndexCH((int)(res[1]), s);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Chooses the uuid the card is saved under. If the lookup by source, wall and window
        /// returns null or empty, a new GUID is assigned; otherwise the found id is reused. So a
        /// second save for ids (1, 2, 3) keeps the id from the first. The caller's card object is
        /// modified in place.
        /// </summary>
        public void SaveSaveIPVideoDB(IPVideoCard IpVideo)
        {
            int SrcID = IpVideo.SrcID;
            int WallID = IpVideo.WallID;
            int WinID = IpVideo.WinID;
            string SubID = PELRIMEX.IO.SpliceGeneralIO.IsIPVideoCardRecord(SrcID, WallID, WinID);
            if (SubID == null || SubID == string.Empty)//数据库中取出的值为空
            {
                IpVideo.uuid = System.Guid.NewGuid().ToString();
                PELRIMEX.IO.SpliceControlIO.SaveIPVideoCardData(IpVideo);
            }
            else
            {
                IpVideo.uuid = SubID;
                PELRIMEX.IO.SpliceControlIO.SaveIPVideoCardData(IpVideo);
            }
        }

        public void UpdatePVideoState(int SrcID, int WallID, int WinID, int State)
        {
            PELRIMEX.IO.SpliceGeneralIO.UpdatePVideoState(SrcID, WallID, WinID, State);
        }

        public void UpdateIPVideoPage(int SrcID, int WallID, int Page)
        {
            PELRIMEX.IO.SpliceGeneralIO.UpdateIPVideoPage(SrcID, WallID, Page);
        }

        public void DisplayOneWindow(int SrcID, int WinID)
        {
            // The clear for the source runs first and the set for the window second, so the set is
            // the last write for that source.
            PELRIMEX.IO.SpliceGeneralIO.ClearDisplayOneWindow(SrcID);
            PELRIMEX.IO.SpliceGeneralIO.SetDisplayOneWindow(SrcID, WinID);
        }
        private void SaveStringOverlay(object data)
        {
            if (data != null)
            {
                DVMOsd item = (DVMOsd)data;
                PELRIMEX.IO.SpliceControlIO.SaveDVM(item);
            }
        }

        private void SaveSignalTree(object data)
        {
            if (data != null)
            {
                List<SignalInput> ls = (List<SignalInput>)data;
                PELRIMEX.IO.SpliceControlIO.SaveAllControlInputSignal(ls);
            }
        }
        private void SaveSingleSig(object data)
        {
            if (data != null)
            {
                SignalInput ls = (SignalInput)data;
                SpliceControlIO.SaveSingleSIg(ls);
            }
        }
        private void SaveSignalTree_Com(object data)
        {
            if (data != null)
            {
                object[] objData = (object[])data;
                // Whenever objData[0] is not null, objData[1] must exist as a boxed int. A
                // one-element array that holds a list throws at the next index.
                if (objData.Count() > 0 && objData[0] != null)
                {
                    List<SignalInput> ls = (List<SignalInput>)objData[0];
                    int iCreateType = (int)objData[1];
                    PELRIMEX.IO.SpliceControlIO.SaveAllControlInputSignal_Com(ls, iCreateType);
                }
            }
        }
        /// <summary>
        /// Data is ignored, and the only call made is DeleteAllControlInputSignal.
        /// </summary>
        private void DeleteAllSignalTree(object data)
        {
            SpliceControlIO.DeleteAllControlInputSignal();
        }


        private void DeleteSignalMode(object data)
        {
            if (data != null)
            {
                // Data must be both a BaseSignalViewModel and a BaseSignalViewModelProperty,
                // because the UUID is read through the second cast.
                var temp = (Splice.BaseSignalViewModel)data;
                PELRIMEX.IO.SpliceControlIO.DeleteSignalMode(((Splice.BaseSignalViewModelProperty)temp).UUID);
            }
        }
        private void DeleteSignalChrild(object data)
        {
            if (data != null)
            {
                Splice.BaseSignalViewModel temp = (Splice.BaseSignalViewModel)data;
                // A node with no children makes no call.
                if (((Splice.BaseSignalViewModelProperty)temp).Children.Count > 0)
                {
                    PELRIMEX.IO.SpliceControlIO.DeleteSignalChrild(((Splice.BaseSignalViewModelProperty)temp).UUID);
                }
            }
        }
        private void SaveScene(object data)
        {
            if (data != null)
            {
                SpliceContextual sp = (SpliceContextual)data;
                PELRIMEX.IO.SpliceControlIO.SaveSpliceContextual(sp);
            }
        }
        private void SaveSceneList(object data)
        {
            if (data != null)
            {
                // Data is an array, not a list. Null entries are skipped, and each scene is saved
                // by its own call rather than in a batch.
                SpliceContextual[] ls = (SpliceContextual[])data;
                foreach (SpliceContextual sp in ls)
                {
                    if (sp != null)
                    {
                        PELRIMEX.IO.SpliceControlIO.SaveSpliceContextual(sp);
                    }
                }
            }
        }
        private void DeleteAllSenes(object data)
        {
            if (data != null)
            {
                // Data must be a boxed int; a boxed long or other numeric type fails the unboxing
                // cast.
                int i = (int)data;
                PELRIMEX.IO.SpliceControlIO.DeleteSpliceContetual(i);
            }
        }
        private void Save_Delete(object data)
        {
            if (data != null)
            {
                // Data is an object[] whose first two items are boxed ints, copied into an int[2]
                // for Delete_Scene. Any further items are ignored.
                object[] obj = (object[])data;
                int[] ints = new int[] { (int)obj[0], (int)obj[1] };
                PELRIMEX.IO.SpliceControlIO.Delete_Scene(ints);
            }
        }

        private void MenuSetting_Handel(DataPump Data)
        {
            // SETHEARTBEAT saves a List<ScreenPosition> through SaveScreenPositionToSQL.
            // SaveSpliceSettingClick ends in the same SaveSpliceControl call as SAVESPLICEPANE.
            switch (Data.Mode)
            {
                case (int)MODULE_MENU.SaveCommunicationSettingClick:
                    {
                        SaveCommunicationSettingToSQL(Data.Data);
                    }
                    break;
                case (int)MODULE_MENU.READCOMMUNICATION:
                    {
                        ReadCommunication();
                    }
                    break;
                case (int)MODULE_MENU.SaveSpliceSettingClick:
                    {
                        SaveSpliceSettingToSQL(Data.Data);
                    }
                    break;
                case (int)MODULE_MENU.SAVERESOLUTION:
                    {
                        SaveResolutionToSQL(Data.Data);
                    }
                    break;
                case (int)MODULE_MENU.SETHEARTBEAT:
                    {
                        SaveScreenPositionToSQL(Data.Data);
                    }
                    break;

                default:
                    break;
            }
        }

        public void SaveCommunicationSettingToSQL(Object Data)
        {
            if (Data != null)
            {
                Communication TheCom = (Communication)Data;
                SpliceControlIO.SaveCommnication(TheCom);
            }
        }
        private void SplicePane_Handle(DataPump Data)
        {
            int code = Data.Mode;
            switch (code)
            {
                case (int)MODULE_SPLICEPANE.SAVESPLICEPANE:
                    {
                        SaveSplicePaneToSQL(Data.Data);
                    }
                    break;
                case (int)MODULE_SPLICEPANE.READSPLICEPANE:
                    {
                        ReadSplicePaneFromSQL(Data.Data);
                    }
                    break;
                case (int)MODULE_SPLICEPANE.DELETEALLWALL:
                    {
                        DeleteAllWall();
                    }
                    break;
                case (int)MODULE_SPLICEPANE.DELETEALLWINDOW:
                    {
                        DeleteAllWindow();
                    }
                    break;
                case (int)MODULE_SPLICEPANE.SAVE_PANE:
                    {
                        // SAVE_PANE uses SaveSpliceControl_BG, not the SaveSpliceControl call used
                        // by SAVESPLICEPANE.
                        SavePane(Data.Data);
                    }
                    break;
                // Both backup-channel values are accepted and do nothing here.
                case (int)MODULE_SPLICEPANE.ADDNEWBACKUPCHANNEL:
                case (int)MODULE_SPLICEPANE.DELETECURRENTBACKUPCHANNEL:
                    break;

                default:
                    break;
            }
        }
        private void SaveSplicePaneToSQL(Object Data)
        {
            if (Data != null)
            {
                SplicePane TheSpPane = (SplicePane)Data;
                SpliceControlIO.SaveSpliceControl(TheSpPane);
            }
        }
        private void SavePane(object data)
        {
            if (data != null)
            {
                SplicePane thespPane = (SplicePane)data;
                PELRIMEX.IO.SpliceControlIO.SaveSpliceControl_BG(thespPane);
            }
        }
        private void ReadSplicePaneFromSQL(Object Data)
        {
            // The argument is ignored. Only the first loaded pane is sent, and null is sent when
            // none load, so the requester gets a reply either way.
            var splicepane = SpliceControlIO.LoadAllSpliceControl();
            if (splicepane != null && splicepane.Count > 0)
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(delegate
                {
                    mediator.SendMessage((int)MODULE_SPLICEPANE.READSPLICEPANE, splicepane.First());

                }));
            }
            else
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(delegate
                {
                    mediator.SendMessage((int)MODULE_SPLICEPANE.READSPLICEPANE, null);

                }));
            }
        }
        private void DeleteAllWall()
        {
            SpliceControlIO.DeleteAllWall();
        }
        private void DeleteAllWindow()
        {
            SpliceControlIO.DeleteAllWindow();
        }
        private void SaveSpliceSettingToSQL(Object Data)
        {
            if (Data != null)
            {
                SplicePane thepane = (SplicePane)Data;
                SpliceControlIO.SaveSpliceControl(thepane);
            }
        }
        private void SaveResolutionToSQL(object data)
        {
            if (data != null)
            {
                Resolution res = (Resolution)data;
                SpliceControlIO.SaveResolution(res);

            }
        }
        private void SaveScreenPositionToSQL(object data)
        {
            if (data != null)
            {
                List<ScreenPosition> ls = (List<ScreenPosition>)data;
                SpliceControlIO.SaveScreenPosition(ls);
            }
        }
        private void ReadCommunication()
        {
            // Loads the record stored under this fixed identifier, and the result is sent even
            // when it is null.
            Communication com = SpliceControlIO.LoadCommnication("8cce78c2-3c5b-45e2-9316-24f7f4e739dc");
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(delegate
            {
                mediator.SendMessage((int)MODULE_MENU.READCOMMUNICATION, com);
            }));
        }

        private void OutSpliceWall_Handel(DataPump Data)
        {
            int index = Data.Mode;
            switch (index)
            {
                case (int)MODULE_OUTWALL.READSPLICEBGWINDOW:
                    {
                        // This is the only case handled here. TargetColleagueReceive gets
                        // MODULE.SplicePane, the original Mode and the list, and nothing is sent
                        // when the load returns null.
                        List<SpliceBGWindow> lsSpliceBGWindow = PELRIMEX.IO.SpliceControlIO.LoadSpliceBGWindow(string.Empty);
                        if (lsSpliceBGWindow != null)
                        {
                            System.Windows.Application.Current.Dispatcher.Invoke(new Action(delegate
                            {
                                mediator.TargetColleagueReceive((int)MODULE.SplicePane, index, lsSpliceBGWindow);
                            }));
                        }
                        break;
                    }
            }
        }

        public void Start()
        {
            // Must be called once after construction; a second Start on the same thread throws
            // ThreadStateException.
            thread.Start();
        }
        public void Stop()
        {
            // Only sets the flag. The worker leaves after its current pass, either a running
            // handler or a 100 ms sleep, and Stop does not wait for it.
            IsExit = true;
        }
        private void Thread_Handle()
        {
            // Each pass handles at most one request, so a burst is drained one request per
            // iteration in queue order.
            while (!IsExit)
            {
                DataProcessing();
            }
        }
    }
}
