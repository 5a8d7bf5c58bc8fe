/*
 * Turns the device's wall and window query replies into view-model state for the splice pane. Each
 * wall reply becomes a ScreenAttr in ScreenAttrVMList, with its panel layout and total size, and
 * the wall lists are rebuilt when the reply for wall index 4 arrives. Each window reply becomes a
 * window view-model placed on a wall in ScreenWallVMList. IP-source windows are then gathered in
 * IPWndAllList and bound to their playback pages. Results go out through the mediator to the
 * SpliceSetting, Database, SignalGroup and SpliceWindow colleagues, and windows are only placed
 * once ScreenWallVMList holds at least four walls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Caliburn.Micro;
using DMS.Data;
using DMS.DatabaseRW;
using DMS.Interface;
using DMS.Limits;
using DMS.Models;
using DMS.Module;
using DMS.Splice;
using DMS_Datas.ReturnInfos;
using PELRIMEX.MVVMUtils;
using SpliceControlMgr.ViewModels;



namespace SpliceControlMgr.ViewModels
{
    public partial class SplicePaneViewModelFunc : SplicePaneViewModelProperty
    {
        /// <summary>
        /// 【从电视墙获取屏幕墙、输出数据】
        /// <para>从设备中获取所有墙及墙内监视器输出口的数据</para> 
        /// </summary>
        protected void ReadWallFromControlSet(object data)
        {
            List<QueryWallInfoReturns> queryWallInfoReturns = new List<QueryWallInfoReturns>();

            // data must really be a List<QueryWallInfoReturns>, or the cast throws
            // InvalidCastException. Entries are handled in list order, and each one appends a new
            // ScreenAttr to ScreenAttrVMList.
            foreach (var query in (List<QueryWallInfoReturns>)data)
            {
                // A null entry ends the whole method, so every entry after it is dropped, not just
                // that one.
                if (query == null)
                {
                    return;
                }

                // query.index is 1-based and wallIndex is its 0-based position in SplicePaneUUIDs.
                // For example, index 4 gives wallIndex 3, the value that triggers the rebuild
                // further down.
                int wallIndex = query.index - 1;

                #region 融合墙
                // Only mspMode 0xFC or 0xFD takes this branch; every other value takes the
                // normal-wall branch below.
                if (query.mspMode == 0xFC || query.mspMode == 0xFD)
                {
                    // This method only ever sets the flag to true and never clears it, so one such
                    // wall leaves it set for all later processing.
                    IsFullLogicLineMode = true;

                    ScreenAttr screenAttr = new ScreenAttr();
                    screenAttr.Name = "Splice_ScreenWall";
                    screenAttr.UUID = SplicePaneUUIDs[wallIndex];
                    screenAttr.Index = query.index;
                    screenAttr.Side.Top = query.vGapU;
                    screenAttr.Side.Bottom = query.vGapD;
                    screenAttr.Side.Left = query.hGapL;
                    screenAttr.Side.Right = query.hGapR;
                    screenAttr.ScreenWidth = query.panelWidth;
                    screenAttr.ScreenHeight = query.panelHeight;
                    screenAttr.ScreenColumn = query.hNum;
                    screenAttr.ScreenRow = query.vNum;
                    // The resolution is built from the reply's timing fields, and its Index is
                    // looked up in listResolutionInfo.
                    screenAttr.ResAttr = toAttrResolution(query);
                    screenAttr.ResAttr.Index = screenAttr.ResAttr.Index;
                    // The active size from the reply becomes the per-panel pixel size that the
                    // generated grid below uses for each panel's position and size.
                    screenAttr.DpiHeight = query.actVsize;
                    screenAttr.DpiWidth = query.actHsize;
                    screenAttr.ResAttr.WallUUID = screenAttr.UUID;
                    screenAttr.IsEnabled = Convert.ToBoolean(query.screenEnable);
                    screenAttr.SpliceMode = query.mspMode;

                    // Logic_RW is indexed by the 1-based wall index. A wall whose index is past
                    // Logic_RW's count keeps its default logic row and column.
                    if ((Logic_RW.Count > 0)&&(screenAttr.Index<= Logic_RW.Count))
                    {
                        screenAttr.LogicRow = Logic_RW[screenAttr.Index - 1].Logic_R;
                        screenAttr.LogicColumn = Logic_RW[screenAttr.Index  - 1].Logic_W;
                    }
                    //获取屏幕有效信号用于计算融合机自定义模式图层大小
                    int Width = 0;
                    int Height = 0;
                    // The panel layout comes either from the device's own panel list or, when that
                    // list is absent or empty, from a generated uniform grid. A disabled wall with
                    // no list gets no panels at all.
                    if (query.listPanelPos == null || query.listPanelPos.Count == 0)
                    {
                        if (screenAttr.IsEnabled)
                        {
                            // The grid is filled row by row, with idex = row * hNum + column + 1.
                            // For example, with hNum 3, row 1 and column 2 give idex 6, and the
                            // output index is the same number.
                            for (int i = 0; i < query.vNum; i++)
                            {
                                for (int j = 0; j < query.hNum; j++)
                                {
                                    ScreenPosition screenPosition = new ScreenPosition();
                                    screenPosition.uuid = Guid.NewGuid().ToString();
                                    screenPosition.wallUUID = screenAttr.UUID;
                                    screenPosition.idex = i * query.hNum + j + 1;
                                    screenPosition.columIndex = j;
                                    screenPosition.rowIndex = i;
                                    screenPosition.wallID = screenAttr.Index;
                                    screenPosition.ouputIndex = screenPosition.idex;
                                    screenPosition.left = screenAttr.DpiWidth * j;
                                    screenPosition.top = screenAttr.DpiHeight * i;
                                    screenPosition.width = screenAttr.DpiWidth;
                                    screenPosition.height = screenAttr.DpiHeight;
                                    // Width and Height keep the farthest right and bottom panel
                                    // edge seen so far. With DpiWidth 1920 and hNum 3, the last
                                    // column's left edge is 3840, so Width ends at 5760.
                                    Width = screenPosition.left + screenPosition.width > Width ? screenPosition.left + screenPosition.width : Width;
                                    Height = screenPosition.top + screenPosition.height > Height ? screenPosition.top + screenPosition.height : Height;

                                    screenAttr.ListResScreen.Add(screenPosition);
                                }
                            }
                        }
                    }
                    else
                    {
                        // The device list supplies each panel's idex, output index, wall ID and
                        // rectangle. Only the UUID, the wall UUID and the row and column are set
                        // locally.
                        for (int i = 0; i < query.listPanelPos.Count; i++)
                        {
                            ScreenPosition screenPosition = new ScreenPosition();
                            // From here on the fields are written onto the entry taken from
                            // query.listPanelPos, which replaces the freshly made instance.
                            screenPosition = query.listPanelPos[i];

                            screenPosition.uuid = Guid.NewGuid().ToString();
                            screenPosition.wallUUID = screenAttr.UUID;
                            screenPosition.idex = query.listPanelPos[i].idex;
                            // Position i in the list is treated as row-major over ScreenColumn
                            // (hNum). For example, i = 4 with 3 columns gives column 1 and row 1.
                            screenPosition.columIndex = i % screenAttr.ScreenColumn;
                            int row = i / screenAttr.ScreenColumn;
                            screenPosition.rowIndex = row;
                            screenPosition.ouputIndex = query.listPanelPos[i].ouputIndex;
                            screenPosition.wallID = query.listPanelPos[i].wallID;
                            screenPosition.left = query.listPanelPos[i].left;
                            screenPosition.top = query.listPanelPos[i].top;
                            screenPosition.width = query.listPanelPos[i].width;
                            screenPosition.height = query.listPanelPos[i].height;
                            Width = screenPosition.left + screenPosition.width > Width ? screenPosition.left + screenPosition.width : Width;
                            Height = screenPosition.top + screenPosition.height > Height ? screenPosition.top + screenPosition.height : Height;

                            screenAttr.ListResScreen.Add(screenPosition);
                        }

                    }
                    // For this branch the wall's physical size is the bounding extent of its
                    // panels, not rows times panel size. It stays 0 x 0 when no panels were added.
                    screenAttr.AllPhyHeight = Height;
                    screenAttr.AllPhyWidth = Width;
                    ScreenAttrVMList.Add(screenAttr);

                    // Only the wall whose index is 4 triggers the rebuild, and it uses everything
                    // accumulated in ScreenAttrVMList so far. If the reply list has no index-4
                    // entry, these lists are never rebuilt by this method.
                    if (wallIndex == 3)
                    {
                        IsFromControl_wall = 1;
                        ToNewScreenWallVMList(ScreenAttrVMList);
                        CopyToSpliceSettingVMList(ScreenAttrVMList);
                        ResettingSpliceSize();

                        // After the rebuild, the whole splice pane is converted to a model and
                        // sent to the SpliceSetting colleague. The normal-wall branch does not
                        // send this.
                        mediator.TargetColleagueReceive((int)ColleagueID.SplicePane, (int)ColleagueID.SpliceSetting, (object)SQL_ToModel.SplicePane_.SplicePaneVMToModel(OwnerVM));
                    }
                }
                #endregion 融合墙

                #region 普通墙
                else
                {
                    ScreenAttr screenAttr = new ScreenAttr();
                    screenAttr.Name = "Splice_ScreenWall";
                    screenAttr.UUID = SplicePaneUUIDs[wallIndex];
                    screenAttr.Index = query.index;

                    screenAttr.Side.Top = query.vGapU;
                    screenAttr.Side.Bottom = query.vGapD;
                    screenAttr.Side.Left = query.hGapL;
                    screenAttr.Side.Right = query.hGapR;

                    screenAttr.ScreenWidth = query.panelWidth;
                    screenAttr.ScreenHeight = query.panelHeight;
                    screenAttr.IsEnabled = Convert.ToBoolean(query.screenEnable);
                    screenAttr.ResAttr = toAttrResolution(query);
                    screenAttr.ResAttr.Index = screenAttr.ResAttr.Index;
                    screenAttr.DpiHeight = query.actVsize;
                    screenAttr.DpiWidth = query.actHsize;
                    screenAttr.ResAttr.WallUUID = screenAttr.UUID;

                    // Row and column counts are always taken from vNum and hNum, whatever the new
                    // ScreenAttr held by default.
                    if ((screenAttr.ScreenRow != query.vNum) || (screenAttr.ScreenColumn != query.hNum))
                    {
                        screenAttr.ScreenRow = query.vNum;
                        screenAttr.ScreenColumn = query.hNum;
                    }
                    if ((Logic_RW.Count > 0) && (screenAttr.Index <= Logic_RW.Count))
                    {
                        screenAttr.LogicRow = Logic_RW[screenAttr.Index - 1].Logic_R;
                        screenAttr.LogicColumn = Logic_RW[screenAttr.Index - 1].Logic_W;
                    }
                    // A normal wall is a uniform grid, so its size is count times panel size. For
                    // example, 2 rows of 1080 give AllPhyHeight 2160.
                    screenAttr.AllPhyHeight = screenAttr.ScreenRow * screenAttr.DpiHeight;
                    screenAttr.AllPhyWidth = screenAttr.ScreenColumn * screenAttr.DpiWidth;

                    ScreenAttrVMList.Add(screenAttr);

                    // Same trigger as the other branch, but here the setting copy runs before
                    // ToNewScreenWallVMList, and nothing is sent to SpliceSetting.
                    if (wallIndex == 3)
                    {
                        IsFromControl_wall = 1;
                        CopyToSpliceSettingVMList(ScreenAttrVMList);
                        ToNewScreenWallVMList(ScreenAttrVMList);
                        ResettingSpliceSize();
                    }
                    // The output table is saved for every normal wall, and for index 4 only after
                    // the rebuild above; walls in the other branch never save one.
                    Dictionary<int, int>  dictOutTable = query.OutTable;

                    SaveSyncOutScreen(dictOutTable, query.index,screenAttr.UUID); //插入数据库
                }
                #endregion
            }
        }
        /// <summary>
        /// 【QueryWallInfoReturns转AttrResolution】
        /// <para>将QueryWallInfoReturns转AttrResolution输出格式</para> 
        /// </summary>
        public AttrResolution toAttrResolution(QueryWallInfoReturns res)
        {
            // Copies the reply's timing fields one-to-one, and its active size becomes the
            // resolution's width and height.
            AttrResolution attrResolution = new AttrResolution();
            attrResolution.Fps = res.fps;
            attrResolution.HFront = res.hFrontPorch;
            attrResolution.VFront = res.vFrontPorch;
            attrResolution.Hs_width = res.hswidth;
            attrResolution.Vs_width = res.vswidth;
            attrResolution.Hsync_pol = res.hsyncPol;
            attrResolution.Vsync_pol = res.vsyncPol;
            attrResolution.HTotal = res.hTotal;
            attrResolution.VTotal = res.vTotal;
            attrResolution.Width = res.actHsize;
            attrResolution.Height = res.actVsize;
            // Index defaults to 5 when no entry matches. The loop has no break, so the last
            // matching entry wins: if entries 2 and 7 are both 1920x1080, Index becomes 7.
            attrResolution.Index = 5;
            for (int i = 0; i < listResolutionInfo.Count; i++)
            {
                if ((attrResolution.Width == listResolutionInfo[i].width) && (attrResolution.Height == listResolutionInfo[i].height))
                {
                    attrResolution.Index = i;
                }
            }
            return attrResolution;
        }
        /// <summary>
        /// 保存同步输出屏幕,插入同步输出屏幕数据库
        /// </summary>
        /// <param name="dictOutTable"></param>
        /// <param name="ScreenID"></param>
        /// <param name="ScreenUUID"></param>
        public void SaveSyncOutScreen(Dictionary<int, int> dictOutTable, int ScreenID, string ScreenUUID)
        {
            List<SpliceBGWindow> listSpliceBGWindows = new List<SpliceBGWindow>();
            // Each key is a 0-based channel and each value is the 0-based output device driven by
            // that channel.
            foreach (var item in dictOutTable)
            {
                int ChannelID = item.Key;
                int OutDevID = item.Value;
                // Values of 255 or more produce no row, so such channels are not stored.
                if (OutDevID < 255)
                {
                    SpliceBGWindow spliceBGWindow = new SpliceBGWindow();
                    spliceBGWindow.uuid = Guid.NewGuid().ToString();
                    spliceBGWindow.parentUUID = ScreenUUID;
                    spliceBGWindow.WallID = ScreenID;
                    // Both numbers are shifted to 1-based. For example, key 0 with value 3 becomes
                    // ChannelIndex 1 and Idex 4.
                    spliceBGWindow.Idex = OutDevID + 1;
                    spliceBGWindow.ChannelIndex = ChannelID + 1;
                    listSpliceBGWindows.Add(spliceBGWindow);

                }
            }
            // The Database colleague receives one batch per wall, and only when at least one
            // channel passed the filter.
            if (listSpliceBGWindows != null && listSpliceBGWindows.Count > 0)
            {
                mediator.TargetColleagueReceive((int)ColleagueID.SplicePane, (int)ColleagueID.Database, listSpliceBGWindows);
            }
        }

        /// <summary>
        /// 【从电视墙获取窗口数据】
        /// <para>从电视墙获取窗口数据</para> 
        /// </summary>
        protected void ReadWindowFromControlSet(object data)
        {
            // data must be a QueryWindowInfoReturns; the cast throws for any other type and yields
            // null for null, which returns at once.
            QueryWindowInfoReturns queryWindowInfoReturns = (QueryWindowInfoReturns)data;
            if (queryWindowInfoReturns == null)
            {
                return;
            }

            // IPWndAllList is rebuilt on each call, so it only ever holds the IP windows from this
            // reply when it is synced below.
            if ((IPWndAllList).Count>0)
            {
                IPWndAllList.Clear();
            }
            //记录IP窗口源状态
            if (queryWindowInfoReturns != null && queryWindowInfoReturns.IPSrcInfAck != null)
            {
                //更新 SyncIpVideoRuningState【查询是否需要自动请求IP轮播状态】
                ReceiveIPVideoSyncPageStatus(0, queryWindowInfoReturns.IPSrcInfAck);
                //更新 SyncVdNetIpcMatrix
                ReceiveSyncVdNetIpcMatrix(0, queryWindowInfoReturns.IPCMatrixAck);

                // The decode states are updated before any window is built, and only when the
                // reply carries IP source info.
                SearchAllIpcDecodeState(queryWindowInfoReturns.IPSrcInfAck);
            }

            // Only wallindex 4 sets this flag, and this method never clears it.
            if (queryWindowInfoReturns.wallindex == 4)
            {
                IsFromControl_wnd = 1;
            }
            // UsdNum marks the signal indexes already reported as occupied during this call, so
            // each signal is reported once. A signal index must stay below 2000.
            int[] UsdNum = new int[2000];

            foreach (var item in queryWindowInfoReturns.lstQueryWindowInfoReturn)
            {
                BaseSignalViewModel TempSignal = new BaseSignalViewModel();

                // Looks up the signal view model for the window's source; every property of the
                // new window below depends on it.
                TempSignal = MatchingSignal(item);
                if (queryWindowInfoReturns.wallindex >= 0 && queryWindowInfoReturns.wallindex <= 4)
                {
                    // While fewer than four walls exist, no windows are placed and every reply
                    // item is ignored.
                    if (ScreenWallVMList.Count >= 4)
                    {
                        // Signals of type AREA become overlay windows; every other type goes to
                        // the normal or IP path below.
                        if (TempSignal.Type == "AREA")
                        {
                            OverlayCardWindowViewModel TempOverlayWindow = new OverlayCardWindowViewModel();
                            TempOverlayWindow.SignalIco = TempSignal.SigIco;
                            TempOverlayWindow.Signal = TempSignal;
                            // Only the first UseList entry with the signal's UUID is marked
                            // occupied.
                            foreach (OverlayUse item2 in UseList)
                            {
                                if (TempSignal.UUID == item2.UUID)
                                {
                                    item2.Occupied = true;
                                    break;
                                }
                            }
                            TempOverlayWindow.UUID = System.Guid.NewGuid().ToString();
                            TempOverlayWindow.mediator = mediator;
                            // Both the sent and the displayed sizes share the parent wall's scale
                            // factor, and wallindex is 1-based into ScreenWallVMList.
                            TempOverlayWindow.WndSizeDisplayed.ScaleFactor = ScreenWallVMList[queryWindowInfoReturns.wallindex - 1].SpliceWallVM.ScaleFactor;
                            TempOverlayWindow.WndSizeDataSend.ScaleFactor = ScreenWallVMList[queryWindowInfoReturns.wallindex - 1].SpliceWallVM.ScaleFactor;
                            // The device's window ID is 0-based and the view model's Index is
                            // 1-based.
                            TempOverlayWindow.Index = item.nId + 1;
                            // A level of 9000 or more puts the window in the locked band: it is
                            // disabled and gets LockZindex = Zindex - 8999. For example, nLevelNum
                            // 8999 gives Zindex 9000 and LockZindex 1.
                            if (item.nLevelNum + 1 >= 9000)
                            {
                                TempOverlayWindow.IsEnabled = false;
                                TempOverlayWindow.Zindex = item.nLevelNum + 1;
                                TempOverlayWindow.LockZindex = TempOverlayWindow.Zindex - 8999;
                                TempOverlayWindow.IsLock = "Lang_UnLocked";		
                            }
                            else
                            {
                                TempOverlayWindow.Zindex = item.nLevelNum + 1;
                            }
                            TempOverlayWindow.ParentWall = ScreenWallVMList[queryWindowInfoReturns.wallindex - 1].SpliceWallVM;
                            TempOverlayWindow.WndSizeDataSend.OriginalLeft = item.nWin_X0;
                            TempOverlayWindow.WndSizeDataSend.OriginalTop = item.nWin_Y0;
                            TempOverlayWindow.WndSizeDataSend.OriginalWidth = item.nWin_width;
                            TempOverlayWindow.WndSizeDataSend.OriginalHeight = item.nWin_height;
                            TempOverlayWindow.WndSizeDisplayed.OriginalLeft = item.nWin_X0;
                            TempOverlayWindow.WndSizeDisplayed.OriginalTop = item.nWin_Y0;
                            TempOverlayWindow.WndSizeDisplayed.OriginalWidth = item.nWin_width;
                            TempOverlayWindow.WndSizeDisplayed.OriginalHeight = item.nWin_height;
                            // Both size records start from the device's coordinates. The edge
                            // offset and original size are then computed against the wall's parent
                            // view model, so the displayed values below are read only after these
                            // two calls.
                            TempOverlayWindow.CaluEdgeOffset(false, TempOverlayWindow.ParentWall.ParentVM);
                            TempOverlayWindow.GetOriginalSize(TempOverlayWindow, TempOverlayWindow.ParentWall.ParentVM);
                            // The overlay area is 20 less than the displayed window height.
                            TempOverlayWindow.WndSizeDisplayed.OverlayHeight = TempOverlayWindow.WndSizeDisplayed.Height - 20;
                            // The starting geometry is stored in tempLocation as the window's last
                            // known position and size.
                            TempOverlayWindow.tempLocation.lastLeft = TempOverlayWindow.WndSizeDisplayed.OriginalLeft;
                            TempOverlayWindow.tempLocation.lastTop = TempOverlayWindow.WndSizeDisplayed.OriginalTop;
                            TempOverlayWindow.tempLocation.lastWidth = TempOverlayWindow.WndSizeDisplayed.OriginalWidth;
                            TempOverlayWindow.tempLocation.lastHeight = TempOverlayWindow.WndSizeDisplayed.OriginalHeight;
                            TempOverlayWindow.IsOverlay = true;
                            // When OverlayWndMdoe is 0, LastSignal becomes the first enabled child
                            // of the first signal group; otherwise it stays unset.
                            if (SignalVMList.Count > 0 && OwnerVM.OverlayWndMdoe == 0)
                            {
                                foreach (var itemSignal in SignalVMList[0].Children)
                                {
                                    if (itemSignal.IsEnabled == true)
                                    {
                                        TempOverlayWindow.LastSignal = itemSignal;
                                        break;
                                    }
                                }
                            }
                            // Windows are appended to the wall's list, and this method never
                            // clears that list.
                            ScreenWallVMList[queryWindowInfoReturns.wallindex - 1].SpliceWallVM.SpliceWindowVMList.Add(new WindowViewModelProperty()
                            {
                                WndModel = TempOverlayWindow
                            });

                            // The occupied message goes to SignalGroup only for the first overlay
                            // window that uses a given signal index.
                            if (UsdNum[TempOverlayWindow.Signal.Index] == 0)
                            {
                                UsdNum[TempOverlayWindow.Signal.Index] = 1;
                                mediator.TargetColleagueReceive((int)ColleagueID.SignalGroup, (int)ColleagueID.SignalOccupied, new object[] { TempOverlayWindow.Signal.Index, 0, 0, TempOverlayWindow.Signal.UUID });
                            }
                        }
                        else
                        {
                            // An IP signal gets an IPWindowViewModel bound to OwnerVM; every other
                            // signal gets a NormalWindowViewModel. The geometry and z-order steps
                            // match the overlay path.
                            BaseWindowViewModel TempSpliceWindows = null;
                            if (TempSignal.Type == "IP")
                            {
                                //创建IP源窗口
                                TempSpliceWindows = new IPWindowViewModel(OwnerVM);
                            }
                            else
                            {
                                TempSpliceWindows = new NormalWindowViewModel();
                            }
                            TempSpliceWindows.Signal = TempSignal;
                            TempSpliceWindows.SignalIco = TempSignal.SigIco;
                            TempSpliceWindows.UUID = System.Guid.NewGuid().ToString();
                            TempSpliceWindows.mediator = mediator;
                            TempSpliceWindows.WndSizeDisplayed.ScaleFactor = ScreenWallVMList[queryWindowInfoReturns.wallindex - 1].SpliceWallVM.ScaleFactor;
                            TempSpliceWindows.WndSizeDataSend.ScaleFactor = ScreenWallVMList[queryWindowInfoReturns.wallindex - 1].SpliceWallVM.ScaleFactor;
                            TempSpliceWindows.Index = item.nId + 1;
                            if (item.nLevelNum + 1 >= 9000)
                            {
                                TempSpliceWindows.IsEnabled = false;
                                TempSpliceWindows.Zindex = item.nLevelNum + 1;
                                TempSpliceWindows.LockZindex = TempSpliceWindows.Zindex - 8999;
                                TempSpliceWindows.IsLock = "Lang_UnLocked";
                            }
                            else
                            {
                                TempSpliceWindows.Zindex = item.nLevelNum + 1;
                            }
                            TempSpliceWindows.ParentWall = ScreenWallVMList[queryWindowInfoReturns.wallindex - 1].SpliceWallVM;
                            TempSpliceWindows.WndSizeDataSend.OriginalLeft = item.nWin_X0;
                            TempSpliceWindows.WndSizeDataSend.OriginalTop = item.nWin_Y0;
                            TempSpliceWindows.WndSizeDataSend.OriginalWidth = item.nWin_width;
                            TempSpliceWindows.WndSizeDataSend.OriginalHeight = item.nWin_height;
                            TempSpliceWindows.WndSizeDisplayed.OriginalLeft = item.nWin_X0;
                            TempSpliceWindows.WndSizeDisplayed.OriginalTop = item.nWin_Y0;
                            TempSpliceWindows.WndSizeDisplayed.OriginalWidth = item.nWin_width;
                            TempSpliceWindows.WndSizeDisplayed.OriginalHeight = item.nWin_height;
                            TempSpliceWindows.CaluEdgeOffset(false, TempSpliceWindows.ParentWall.ParentVM);
                            TempSpliceWindows.GetOriginalSize(TempSpliceWindows, TempSpliceWindows.ParentWall.ParentVM);
                            TempSpliceWindows.tempLocation.lastLeft = TempSpliceWindows.WndSizeDisplayed.OriginalLeft;
                            TempSpliceWindows.tempLocation.lastTop = TempSpliceWindows.WndSizeDisplayed.OriginalTop;
                            TempSpliceWindows.tempLocation.lastWidth = TempSpliceWindows.WndSizeDisplayed.OriginalWidth;
                            TempSpliceWindows.tempLocation.lastHeight = TempSpliceWindows.WndSizeDisplayed.OriginalHeight;
                            // IsNewMode is true only for a level-2 signal that is neither CVBS_Q
                            // nor AREA and has fewer than four children. A level-2 signal with
                            // four or more children stays false.
                            if (TempSpliceWindows.Signal.Level == 2 && TempSpliceWindows.Signal.Type != "CVBS_Q" && TempSpliceWindows.Signal.Type != "AREA")
                            {//信号卡
                                if (TempSpliceWindows.Signal.Children.Count < 4)
                                {
                                    TempSpliceWindows.IsNewMode = true;
                                }
                                else
                                {
                                    TempSpliceWindows.IsNewMode = false;
                                }
                            }
                            else
                            {
                                TempSpliceWindows.IsNewMode = false;
                            }
                            WindowViewModelProperty windowviewmodel=new WindowViewModelProperty
                            {
                                WndModel = TempSpliceWindows
                            };
                            //初始化IP源窗口的信息
                            InitIPWindowsParameter(windowviewmodel.WndModel);
                            // The window joins the wall's list only after InitIPWindowsParameter
                            // has run on it.
                            ScreenWallVMList[queryWindowInfoReturns.wallindex - 1].SpliceWallVM.SpliceWindowVMList.Add(windowviewmodel);
                            //添加IP源窗口
                            if (TempSignal.Type == "IP" && TempSpliceWindows.Signal is IPSignalViewModel && TempSpliceWindows is IPWindowViewModel)
                            {
                                // Only windows that are IP-typed both by signal type and by
                                // runtime class are given the IP signal's name and icon and
                                // collected for the page sync below.
                                IPSignalViewModel ipsignal = (IPSignalViewModel)TempSpliceWindows.Signal;
                                IPWindowViewModel curientWindow = (IPWindowViewModel)TempSpliceWindows;
                                var wallIndex = curientWindow.ParentWall.Index;
                                TempSpliceWindows.SignalText = ipsignal.Name;
                                TempSpliceWindows.SignalIco = ipsignal.SigIco;
                                var ipSignalUUID = ipsignal.UUID;
                                IPWndAllList.Add(curientWindow);
                            }
                        }
                    }
                }
            }

            // Mode 1 makes SyncIPCWindowsProcess save, rather than update, the page information
            // for the IP windows just collected.
            if (queryWindowInfoReturns != null && queryWindowInfoReturns.IPSrcInfAck != null)
            {
                //初始化IP窗口信息
                SyncIPCWindowsProcess(IPWndAllList, queryWindowInfoReturns.IPSrcInfAck,1);
            }
                // The wall's whole window list, converted to models, is sent to SpliceWindow with
                // the 1-based wall index. This happens even when the reply had no windows.
                if (ScreenWallVMList.Count >= 4)
                {
                    mediator.TargetColleagueReceive((int)ColleagueID.SplicePane, (int)ColleagueID.SpliceWindow, new object[] { SQL_ToModel.SpliceWall_SQL.ListViewModelToModel(ScreenWallVMList[queryWindowInfoReturns.wallindex - 1].SpliceWallVM.SpliceWindowVMList), queryWindowInfoReturns.wallindex });
                }

        }

        /// <summary>
        /// IP窗口同步信号源覆盖信息
        /// </summary>
        /// <param name="IPWndAllList"></param>
        /// <param name="IPSrcInfAck"></param>
        /// <param name="CreateOrUpdateType"></param>
        public void SyncIPCWindowsProcess(List<IPWindowViewModel> IPWndAllList, QueryIPSrcInfAck IPSrcInfAck, int CreateOrUpdateType)
        {
            // Without the page reply nothing is synced, whatever windows are passed in.
            if (IPSrcInfAck == null)
            {
                return;
            }
            // Windows are grouped by IP signal. The work grows with the number of IP signals times
            // the number of windows.
            for (int j = 0; j < IPSignals.Count; j++)
            {
                IP_Signal Temp = IPSignals[j];
                if (IPWndAllList != null && IPWndAllList.Count > 0)
                {
                    List<IPWindowViewModel> currentGroupIPWndList = new List<IPWindowViewModel>();
                    //遍历窗口信息
                    for (int n = 0; n < IPWndAllList.Count; n++)
                    {
                        IPWindowViewModel window = IPWndAllList[n];
                        IPSignalViewModel ipsignal = (IPSignalViewModel)window.Signal;
                        // In IP mode the window's signal is a child, so the owning IP signal is
                        // its Parent. Grouping and page lookup use that owner.
                        if (window.IsIPMode)
                        {
                            ipsignal = (IPSignalViewModel)window.Signal.Parent;
                        }
                        // A window belongs to the current group when its owning IP signal's UUID
                        // equals the IP_Signal's SignalUUID.
                        if (Temp.SignalUUID == ipsignal.UUID)
                        {
                            currentGroupIPWndList.Add(window);
                        }
                    }
                    if (currentGroupIPWndList.Count > 0)
                    {
                        //遍历同样的IP源窗口
                        IPWindowViewModel curientWindow = currentGroupIPWndList[0];
                        // The first window in the group supplies the signal and wall index for the
                        // whole group, and the full group is passed on.
                        IPSignalViewModel ipsignal = (IPSignalViewModel)curientWindow.Signal;
                        if (curientWindow.IsIPMode)
                        {
                            ipsignal = (IPSignalViewModel)curientWindow.Signal.Parent;
                        }
                        var wallIndex = curientWindow.ParentWall.Index;
                        //根据查询页的IPC_ID查询当前页信息
                        DMS_Datas.ReturnInfos.IPSrcInf IPSrcinfo = SearchIPWindowsPageMode(IPSrcInfAck, ipsignal.Index);
                        // When no page information is found for the signal's Index, the group is
                        // left unchanged.
                        if (IPSrcinfo != null)
                        {
                            // Mode 1 reads and saves, and mode 2 updates; any other value does
                            // nothing.
                            if (CreateOrUpdateType == 1)
                            {
                                //保存信号源信息
                                ReadSelectIPVideoCardFromControl(ipsignal.Index, wallIndex, currentGroupIPWndList, IPSrcinfo.Page);
                            }
                            else if (CreateOrUpdateType == 2)
                            {
                                //更新信号源信息
                                UpdateSelectIPVideoCardFromControl(ipsignal.Index, wallIndex, currentGroupIPWndList, IPSrcinfo.Page);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 获取ipc当前窗口播放页
        /// </summary>
        /// <param name="query"></param>
        public void SearchAllIpcDecodeState(QueryIPSrcInfAck query)
        {

            if (query == null)
            {
                return;
            }
            List<IPSrcInf> IPSrcInfses = query.LsIPSrcInf;
            // Nothing happens unless both the reply's source list and IPSignals are non-empty.
            if (IPSrcInfses != null && IPSrcInfses.Count > 0 && IPSignals != null && IPSignals.Count > 0)
            {
                //存在IP源URL
                for (int i = 0; i < IPSignals.Count; i++)
                {
                    IP_Signal ipSignal = IPSignals[i];
                    //查询相同信号源
                    for (int j = 0; j < IPSrcInfses.Count; j++)
                    {
                        IPSrcInf ipSrcInf = IPSrcInfses[j];
                        // Sources are matched by channel: each reply entry whose Src_Ch equals the
                        // signal's SrcID passes its States to UpdateIPCStatus, in list order.
                        if (ipSrcInf.Src_Ch == ipSignal.SrcID)
                        {
                            //查询IPC解码状态并将记录解码状态记录到IP源管理中
                            int[] States = ipSrcInf.States;
                            //更新IP源解码状态
                            UpdateIPCStatus(ipSignal, States);
                        }
                    }
                    //更新自动轮播界面的播放状态
                    if (SignalVMList.Count > 0 && IsAutoIPMode)
                    {
                        // In auto IP mode, the matching IP or IP4K child under each CARD group
                        // also gets its mode refreshed. Type names are compared in upper case.
                        foreach (var item in SignalVMList)
                        {
                            if (item.Type.ToUpper() == "CARD")
                            {
                                foreach (var child in item.Children)
                                {
                                    if (child.Type.ToUpper() == "IP" || child.Type.ToUpper() == "IP4K")
                                    {
                                        // A child is matched when its Index equals the IP signal's
                                        // SrcID, and that child is assumed to be an
                                        // IPSignalViewModel.
                                        if (ipSignal.SrcID == child.Index)
                                        {
                                            IPSignalViewModel ipvm = (IPSignalViewModel)child;
                                            UpdateIPSignalMode(ipvm, ipSignal);
                                            // The break stops the search within this card only, so
                                            // matching children in other cards are still updated.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 查找IPC
        /// </summary>
        /// <param name="IPVideoList"></param>
        /// <param name="ipcID"></param>
        /// <returns></returns>
        public IPVideoViewModel FindIpVideoViewModel(List<IPVideoViewModel> IPVideoList, int ipcID)
        {
            // Returns null both when the list is null and when no entry has the IPC ID.
            if (IPVideoList == null)
            {
                return null;
            }
            // Linear search that returns the first view model whose IPC_Id equals ipcID.
            for (int i = 0; i < IPVideoList.Count; i++)
            {
                IPVideoViewModel vm = IPVideoList[i];
                if (vm.IPC_Id == ipcID)
                {
                    return vm;
                }
            }
            return null;
        }
    }
}
