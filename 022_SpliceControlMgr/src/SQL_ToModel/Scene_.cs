/*
 * Converts scene data both ways between the view-model form used by the splice-wall screen
 * (SceneViewMode with its window lists) and the stored form SpliceContextual. ToModel and
 * ListToModel walk a scene's ordinary windows and overlay windows. They flatten each one into a
 * SceneWindow or SceneOverlayWindow record, copying geometry and keeping only the UUIDs of the
 * attached signals. ToViewModel goes the other way: it reloads each signal by UUID through
 * SpliceControlIO, turns it into a typed signal view model, swaps the window to the class that
 * matches the signal type, and rebuilds each overlay's parent window from its stored record.
 * SignalChange_Nor and SignalChange_NorLast are the type dispatchers ToViewModel uses for a
 * window's current signal and its last signal.
 */
using DMS.Models;
using DMS.Module;
using DMS.Splice;
using PELRIMEX.IO;
using SpliceControlMgr.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SpliceControlMgr.SQL_ToModel
{
    /// <summary>
    /// Holds only static conversion methods and no fields, so nothing is kept between calls and
    /// each call builds fresh objects.
    /// </summary>
    public class Scene_
    {
        /// <summary>
        /// VM转Model对象
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static SpliceContextual ToModel(object data)
        {
            // The cast throws InvalidCastException when data is not a SceneViewMode; a null data
            // passes the cast and then fails on the first member read below.
            SceneViewMode OpenClose = (SceneViewMode)data;
            SpliceContextual spliceContextual = new SpliceContextual();

            // Scene-level fields are copied one to one, although the stored names differ, for
            // example idex for Index and Totip for ToolTip.
            spliceContextual.uuid = OpenClose.UUID;
            spliceContextual.parentUUID = OpenClose.ParentSpliceWallUUID;
            spliceContextual.parentwallindex = OpenClose.ParentSpliceWallIndex;
            spliceContextual.isHasScreenShot = OpenClose.IsHasScreenShot;
            spliceContextual.isExist = OpenClose.IsExist;
            spliceContextual.idex = OpenClose.Index;
            spliceContextual.name = OpenClose.Name;
            spliceContextual.remark = OpenClose.Remark;
            spliceContextual.Totip = OpenClose.ToolTip;

            // Each ordinary window becomes a SceneWindow. Two rectangles are stored: the displayed
            // size from WndSizeDisplayed and the size sent out as data from WndSizeDataSend, both
            // taken from their Original values. The wall index comes from the scene, not from the
            // window.
            foreach (WindowViewModelProperty item in OpenClose.SplicescenesWindowVMList)
            {
                // parentUUID is read through WndModel.ParentWall.ParentVM, so each window needs a
                // wall and that wall a parent view model, otherwise this initializer throws a
                // NullReferenceException.
                SceneWindow content = new SceneWindow
                {
                    parentUUID = item.WndModel.ParentWall.ParentVM.UUID,
                    uuid = item.WndModel.UUID,
                    wndIndex = item.WndModel.Index,
                    SceneIndex = item.SceneIndex,
                    parentwallIndex = OpenClose.ParentSpliceWallIndex,
                    zIndex = item.WndModel.Zindex,
                    top = item.WndModel.WndSizeDisplayed.OriginalTop,
                    left = item.WndModel.WndSizeDisplayed.OriginalLeft,
                    width = item.WndModel.WndSizeDisplayed.OriginalWidth,
                    height = item.WndModel.WndSizeDisplayed.OriginalHeight,
                    Overlayheight = item.WndModel.WndSizeDisplayed.OverlayOriginalHeight,
                    wndDataLeft = item.WndModel.WndSizeDataSend.OriginalLeft,
                    wndDataTop = item.WndModel.WndSizeDataSend.OriginalTop,
                    wndDataWidth = item.WndModel.WndSizeDataSend.OriginalWidth,
                    wndDataHeigth = item.WndModel.WndSizeDataSend.OriginalHeight,
                    isAREAWnd = item.WndModel.IsAREAWnd,
                };
                // Only the signal's UUID is kept; ToViewModel reloads the signal itself by this
                // UUID. A window with no signal leaves signalUUID at its default.
                if (item.WndModel.Signal != null)
                {
                    content.signalUUID = item.WndModel.Signal.UUID;
                }
                // The last signal and the overlay flag are written together and only when both
                // hold, so isoverlayopen is stored as true only if a last signal exists.
                // ToViewModel later loads the last signal only when lastsignalUUID is non-null.
                if (item.WndModel.LastSignal != null && item.WndModel.IsOverlay)
                {
                    content.lastsignalUUID = item.WndModel.LastSignal.UUID;
                    content.isoverlayopen = item.WndModel.IsOverlay;
                }
                // spliceWindows here, and overlayWindows below, are used as collections that
                // already exist on the new SpliceContextual.
                spliceContextual.spliceWindows.Add(content);
            }

            // Overlay windows sit inside another window. Each record also stores the
            // PerX/PerY/PerW/PerH values and is always marked as an area window, whatever the view
            // model's own flag says.
            foreach (WindowViewModelProperty item in OpenClose.SplicescenesOverlayWindowVMList)
            {
                // ParentWnd must be set on every overlay. Its UUID is stored as parenWndtuuid, and
                // ToViewModel reads it back to rebuild the parent window.
                SceneOverlayWindow content = new SceneOverlayWindow
                {
                    parentUUID = item.WndModel.ParentWall.ParentVM.UUID,
                    uuid = item.WndModel.UUID,
                    wndIndex = item.WndModel.Index,
                    SceneIndex = item.SceneIndex,
                    parentwallIndex = OpenClose.ParentSpliceWallIndex,

                    parenWndtuuid = item.WndModel.ParentWnd.UUID,

                    zIndex = item.WndModel.Zindex,
                    top = item.WndModel.WndSizeDisplayed.OriginalTop,
                    left = item.WndModel.WndSizeDisplayed.OriginalLeft,
                    width = item.WndModel.WndSizeDisplayed.OriginalWidth,
                    height = item.WndModel.WndSizeDisplayed.OriginalHeight,
                    Overlayheight = item.WndModel.WndSizeDisplayed.OverlayOriginalHeight,
                    wndDataLeft = item.WndModel.WndSizeDataSend.OriginalLeft,
                    wndDataTop = item.WndModel.WndSizeDataSend.OriginalTop,
                    wndDataWidth = item.WndModel.WndSizeDataSend.OriginalWidth,
                    wndDataHeigth = item.WndModel.WndSizeDataSend.OriginalHeight,
                    isAREAWnd = true,
                    px = item.WndModel.PerX,
                    py = item.WndModel.PerY,
                    pw = item.WndModel.PerW,
                    ph = item.WndModel.PerH,
                };
                // areaUUID is taken from the parent window's signal, and only when the overlay has
                // a signal of its own; an overlay with no signal stores neither UUID.
                if (item.WndModel.Signal != null)
                {
                    content.signalUUID = item.WndModel.Signal.UUID;
                    //信号关联区域窗口
                    content.areaUUID = item.WndModel.ParentWnd.Signal.UUID;
                }
                spliceContextual.overlayWindows.Add(content);
            }

            // The result is a new object and the view model passed in is not changed.
            return spliceContextual;
        }

        /// <summary>
        /// VM集合转M集合
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static SpliceContextual[] ListToModel(object data)
        {
            // Array form of ToModel; the same cast rule applies, so data must be a
            // SceneViewMode[].
            SceneViewMode[] OpenCloseAry = (SceneViewMode[])data;

            // The result is sized to all input scenes, but only scenes with IsExist set are
            // written; Count() on an array gives its length.
            SpliceContextual[] spliceContextualAry = new SpliceContextual[OpenCloseAry.Count()];

            // i counts the scenes written, so kept scenes are packed at the front in input order.
            // Example: with five scenes where the second and fourth have IsExist false, slots 0 to
            // 2 hold the first, third and fifth scenes, and slots 3 and 4 stay null.
            int i = 0;
            foreach (var item in OpenCloseAry)
            {
                if (item.IsExist)
                /*
                 * 说明:屏墙中新增的数量应该大于加载所有场景的数量，后续预开关界面右键绑定已有场景时，相应的
                 增加的场景就超出了屏墙设置的4个默认场景
                 * 现选择的方案是:新增的场景打上存在的标记,屏墙缩小后移除不用的场景
                */
                {
                    // Same scene-level mapping as ToModel.
                    SpliceContextual spliceContextual = new SpliceContextual
                    {
                        uuid = item.UUID,
                        parentUUID = item.ParentSpliceWallUUID,
                        parentwallindex = item.ParentSpliceWallIndex,
                        isHasScreenShot = item.IsHasScreenShot,
                        isExist = item.IsExist,
                        idex = item.Index,
                        name = item.Name,
                        remark = item.Remark,
                        Totip = item.ToolTip,
                    };

                    // Window mapping matches the first loop of ToModel, with the wall index taken
                    // from this scene.
                    foreach (WindowViewModelProperty scenewindow in item.SplicescenesWindowVMList)
                    {
                        SceneWindow content = new SceneWindow
                        {
                            parentUUID = scenewindow.WndModel.ParentWall.ParentVM.UUID,
                            uuid = scenewindow.WndModel.UUID,
                            wndIndex = scenewindow.WndModel.Index,
                            SceneIndex = scenewindow.SceneIndex,
                            parentwallIndex = item.ParentSpliceWallIndex,
                            zIndex = scenewindow.WndModel.Zindex,
                            top = scenewindow.WndModel.WndSizeDisplayed.OriginalTop,
                            left = scenewindow.WndModel.WndSizeDisplayed.OriginalLeft,
                            width = scenewindow.WndModel.WndSizeDisplayed.OriginalWidth,
                            height = scenewindow.WndModel.WndSizeDisplayed.OriginalHeight,
                            Overlayheight = scenewindow.WndModel.WndSizeDisplayed.OverlayOriginalHeight,
                            wndDataLeft = scenewindow.WndModel.WndSizeDataSend.OriginalLeft,
                            wndDataTop = scenewindow.WndModel.WndSizeDataSend.OriginalTop,
                            wndDataWidth = scenewindow.WndModel.WndSizeDataSend.OriginalWidth,
                            wndDataHeigth = scenewindow.WndModel.WndSizeDataSend.OriginalHeight,
                            isAREAWnd = scenewindow.WndModel.IsAREAWnd,
                        };
                        if (scenewindow.WndModel.Signal != null)
                        {
                            content.signalUUID = scenewindow.WndModel.Signal.UUID;
                        }
                        // Same pairing rule as in ToModel: the last signal and the overlay flag
                        // are stored only together.
                        if (scenewindow.WndModel.LastSignal != null && scenewindow.WndModel.IsOverlay)
                        {
                            content.lastsignalUUID = scenewindow.WndModel.LastSignal.UUID;
                            content.isoverlayopen = scenewindow.WndModel.IsOverlay;
                        }
                        spliceContextual.spliceWindows.Add(content);
                    }

                    // Overlay mapping matches the second loop of ToModel; isAREAWnd is forced to
                    // true and the parent window's UUID is stored.
                    foreach (var item2 in item.SplicescenesOverlayWindowVMList)
                    {
                        SceneOverlayWindow content = new SceneOverlayWindow
                        {
                            parentUUID = item2.WndModel.ParentWall.ParentVM.UUID,
                            uuid = item2.WndModel.UUID,
                            wndIndex = item2.WndModel.Index,
                            SceneIndex = item2.SceneIndex,
                            parentwallIndex = item.ParentSpliceWallIndex,
                            parenWndtuuid = item2.WndModel.ParentWnd.UUID,
                            zIndex = item2.WndModel.Zindex,
                            top = item2.WndModel.WndSizeDisplayed.OriginalTop,
                            left = item2.WndModel.WndSizeDisplayed.OriginalLeft,
                            width = item2.WndModel.WndSizeDisplayed.OriginalWidth,
                            height = item2.WndModel.WndSizeDisplayed.OriginalHeight,
                            Overlayheight = item2.WndModel.WndSizeDisplayed.OverlayOriginalHeight,
                            wndDataLeft = item2.WndModel.WndSizeDataSend.OriginalLeft,
                            wndDataTop = item2.WndModel.WndSizeDataSend.OriginalTop,
                            wndDataWidth = item2.WndModel.WndSizeDataSend.OriginalWidth,
                            wndDataHeigth = item2.WndModel.WndSizeDataSend.OriginalHeight,
                            isAREAWnd = true,
                            px = item2.WndModel.PerX,
                            py = item2.WndModel.PerY,
                            pw = item2.WndModel.PerW,
                            ph = item2.WndModel.PerH,
                        };

                        // As in ToModel, areaUUID comes from the parent window's signal and is
                        // written only when the overlay has its own signal.
                        if (item2.WndModel.Signal != null)
                        {
                            content.signalUUID = item2.WndModel.Signal.UUID;
                            //信号关联区域窗口
                            content.areaUUID = item2.WndModel.ParentWnd.Signal.UUID;
                        }
                        spliceContextual.overlayWindows.Add(content);
                    }
                    // The post-increment writes the current slot and then advances, so i ends as
                    // the number of existing scenes.
                    spliceContextualAry[i++] = spliceContextual;
                }
            }


            // The array is returned even when no scene exists, in which case every slot is null.
            return spliceContextualAry;
        }

        /// <summary>
        /// Model转VM对象
        /// </summary>
        /// <param name="data"></param>
        /// <param name="mpater"></param>
        /// <param name="splicewall"></param>
        /// <returns></returns>
        public static SceneViewMode ToViewModel(object data, IMediator mpater, SpliceWallViewModel splicewall)
        {
            // Rebuilds a scene view model from a stored scene. splicewall supplies the parent
            // wall, the window mediator and the scale factor. mpater goes to the signal view
            // models built from loaded signals and to the overlay parent windows, while the
            // fallback SDI signal of an ordinary window takes splicewall.mediator.
            SpliceContextual spliceContextual = (SpliceContextual)data;
            SceneViewMode OpenClose = new SceneViewMode();
            // Scene fields mirror the mapping in ToModel, in reverse.
            OpenClose.UUID = spliceContextual.uuid;
            OpenClose.ParentSpliceWallUUID = spliceContextual.parentUUID;
            OpenClose.ParentSpliceWallIndex = spliceContextual.parentwallindex;
            OpenClose.IsHasScreenShot = spliceContextual.isHasScreenShot;
            OpenClose.IsExist = spliceContextual.isExist;
            OpenClose.Index = spliceContextual.idex;
            OpenClose.Name = spliceContextual.name;
            OpenClose.Remark = spliceContextual.remark;
            OpenClose.ToolTip = spliceContextual.Totip;

            // Each stored SceneWindow becomes a new WindowViewModelProperty that wraps a fresh
            // BaseWindowViewModel. Walls.SwitchWindow may replace that window once the signal type
            // is known.
            foreach (SceneWindow item in spliceContextual.spliceWindows)
            {
                BaseWindowViewModel window = new BaseWindowViewModel();
                WindowViewModelProperty content = new WindowViewModelProperty
                {
                    WndModel = window
                };
                // The window takes the wall passed in as its parent, and the stored parentUUID is
                // not read back.
                content.WndModel.ParentWall = splicewall;
                content.WndModel.UUID = item.uuid;
                content.WndModel.Index = item.wndIndex;
                content.SceneIndex = item.SceneIndex;
                content.WndModel.Zindex = item.zIndex;
                content.WndModel.mediator = splicewall.mediator;
                // The wall's scale factor is set on both size objects before their Original values
                // are written.
                content.WndModel.WndSizeDisplayed.ScaleFactor = splicewall.ScaleFactor;
                content.WndModel.WndSizeDataSend.ScaleFactor = splicewall.ScaleFactor;
                content.WndModel.WndSizeDisplayed.OriginalTop = item.top;
                content.WndModel.WndSizeDisplayed.OriginalLeft = item.left;
                content.WndModel.WndSizeDisplayed.OriginalWidth = item.width;
                content.WndModel.WndSizeDisplayed.OriginalHeight = item.height;
                content.WndModel.WndSizeDisplayed.OverlayOriginalHeight = item.Overlayheight;
                content.WndModel.WndSizeDataSend.OriginalLeft = item.wndDataLeft;
                content.WndModel.WndSizeDataSend.OriginalTop = item.wndDataTop;
                content.WndModel.WndSizeDataSend.OriginalWidth = item.wndDataWidth;
                content.WndModel.WndSizeDataSend.OriginalHeight = item.wndDataHeigth;
                // IsAREAWnd is restored as saved, apart from the signal-type switch below.
                content.WndModel.IsAREAWnd = item.isAREAWnd;
                // tempLocation starts equal to the displayed rectangle, so the last-known position
                // begins as the loaded one.
                content.WndModel.tempLocation.lastLeft = content.WndModel.WndSizeDisplayed.OriginalLeft;
                content.WndModel.tempLocation.lastTop = content.WndModel.WndSizeDisplayed.OriginalTop;
                content.WndModel.tempLocation.lastWidth = content.WndModel.WndSizeDisplayed.OriginalWidth;
                content.WndModel.tempLocation.lastHeight = content.WndModel.WndSizeDisplayed.OriginalHeight;

                // The window's signal is looked up by its UUID, and the signals whose parent is
                // that UUID are looked up separately. That second list becomes the signal's
                // children further down, after the window class has been switched.
                SignalInput windowSignalInput = SpliceControlIO.LoadControlInputSignalFromUUID(item.signalUUID);
                List<SignalInput> windowSignalInput2 = SpliceControlIO.LoadControlInputSignalFromParent(item.signalUUID);
                // A missing signal record leaves Signal untouched here. SignalChange_Nor also
                // leaves it untouched for any type it does not list, such as "4K30".
                if (windowSignalInput != null)
                {
                    BaseSignalViewModel signalVM = SignalTree.ToVeiwModel(windowSignalInput);
                    SignalChange_Nor(signalVM, content.WndModel, mpater);
                }

                // The last signal is looked up only when a UUID was stored, which ToModel does
                // only for overlay-open windows that have a last signal.
                if (item.lastsignalUUID != null)
                {
                    SignalInput windowlastSignalInput = SpliceControlIO.LoadControlInputSignalFromUUID(item.lastsignalUUID);
                    if (windowlastSignalInput != null)
                    {
                        BaseSignalViewModel lastSignalVM = SignalTree.ToVeiwModel(windowlastSignalInput);
                        SignalChange_NorLast(lastSignalVM, content.WndModel, mpater);
                    }
                }

                // Fallback when no typed signal was set above, so the type switch below always has
                // a Signal to read; this placeholder uses the wall's mediator.
                if (content.WndModel.Signal == null)
                {
                    SDISignalViewModel wsvm = new SDISignalViewModel(splicewall.mediator);
                    content.WndModel.Signal = wsvm;
                }

                // Signal and LastSignal are saved before the switch and written back onto the
                // window that SwitchWindow returns, so the loaded signals stay attached to
                // whichever window object comes back.
                var mSignal = content.WndModel.Signal;
                var lastSignal = content.WndModel.LastSignal;
                WindowType mType = WindowType.SDI;
                // Maps the signal type to a window class: "AREA" goes to AREA, "4K" to K4, and
                // both "IP" and "IP4K" to IP. Every other type, such as "HDMI" or "Mode", keeps
                // the SDI default. Example: a loaded "HDMI" signal gives an SDI window that still
                // holds its HDMI signal view model.
                switch (content.WndModel.Signal.Type)
                {
                    case "AREA":
                        mType = WindowType.AREA;
                        break;
                    case "4K":
                        mType = WindowType.K4;
                        break;
                    case "IP":
                        mType = WindowType.IP;
                        break;
                    case "IP4K":
                        mType = WindowType.IP;
                        break;
                }

                // The window returned replaces the wrapper's WndModel.
                content.WndModel = Walls.SwitchWindow(mType, content.WndModel);
                content.WndModel.Signal = mSignal;
                content.WndModel.LastSignal = lastSignal;

                //后面的父级和模式都要重新判断，界面呈现用String VM->V的时候不执行SignalChange，重新赋值下级数量避免上级模式错误;
                if (windowSignalInput2 != null)
                {
                    // Children are attached after SwitchWindow, so they land on the signal held by
                    // the final window. Each child is converted with SignalTree and linked back
                    // through Parent, and null entries are skipped.
                    foreach (var item2 in windowSignalInput2)
                    {
                        if (item2 != null)
                        {
                            var windowvm = SignalTree.ToVeiwModel(item2);
                            content.WndModel.Signal.Children.Add(windowvm);
                            windowvm.Parent = content.WndModel.Signal;
                        }
                    }
                    // Fewer than four children: a level-2 signal whose type is not "CVBS_Q" or
                    // "AREA" gets its mode from GetSignalisNewMode, and anything else gets false.
                    // Four or more children always give false. Example: a level-2 "DVI" signal
                    // with two children is asked; the same signal with four children is set to
                    // false.
                    if (windowSignalInput2.Count < 4)
                    {
                        //没有四个信号
                        if (content.WndModel.Signal.Level == 2 && content.WndModel.Signal.Type != "CVBS_Q" && content.WndModel.Signal.Type != "AREA")
                        {
                            content.WndModel.IsNewMode = content.WndModel.GetSignalisNewMode();//此时下级信息已经添加，可以判断判断Mode
                        }
                        else
                        {
                            content.WndModel.IsNewMode = false;
                        }
                    }
                    else
                    {
                        //有四个信号
                        content.WndModel.IsNewMode = false;//牛屏四拼暂时不开放
                    }
                }

                // The stored UUID is written last, so even the SDI placeholder carries the saved
                // signal UUID, which may be null if none was saved.
                content.WndModel.Signal.UUID = item.signalUUID;
                // Restores the overlay flag saved by ToModel, which is true only if that save
                // found both a last signal and IsOverlay set.
                content.WndModel.IsOverlay = item.isoverlayopen;

                // Windows are appended in stored order.
                OpenClose.SplicescenesWindowVMList.Add(content);
            }



            // Overlay windows are rebuilt without SwitchWindow. They stay BaseWindowViewModel, are
            // always flagged as area windows, and carry the PerX/PerY/PerW/PerH values saved by
            // ToModel.
            foreach (SceneOverlayWindow item in spliceContextual.overlayWindows)
            {
                BaseWindowViewModel window = new BaseWindowViewModel();
                WindowViewModelProperty content = new WindowViewModelProperty
                {
                    WndModel = window
                };
                content.WndModel.ParentWall = splicewall;
                content.WndModel.UUID = item.uuid;
                content.WndModel.Index = item.wndIndex;
                content.SceneIndex = item.SceneIndex;
                content.WndModel.Zindex = item.zIndex;
                // Unlike for ordinary windows, no scale factor is set on the size objects here.
                content.WndModel.mediator = splicewall.mediator;
                content.WndModel.WndSizeDisplayed.OriginalTop = item.top;
                content.WndModel.WndSizeDisplayed.OriginalLeft = item.left;
                content.WndModel.WndSizeDisplayed.OriginalWidth = item.width;
                content.WndModel.WndSizeDisplayed.OriginalHeight = item.height;
                content.WndModel.WndSizeDisplayed.OverlayOriginalHeight = item.Overlayheight;
                content.WndModel.WndSizeDataSend.OriginalLeft = item.wndDataLeft;
                content.WndModel.WndSizeDataSend.OriginalTop = item.wndDataTop;
                content.WndModel.WndSizeDataSend.OriginalWidth = item.wndDataWidth;
                content.WndModel.WndSizeDataSend.OriginalHeight = item.wndDataHeigth;
                content.WndModel.IsAREAWnd = true;
                content.WndModel.PerX = item.px;
                content.WndModel.PerY = item.py;
                content.WndModel.PerW = item.pw;
                content.WndModel.PerH = item.ph;


                // Unlike for ordinary windows, the overlay signal's children are not loaded. The
                // type dispatch here is local rather than SignalChange_Nor, so "4K30" and "4K60"
                // are rebuilt as K4 signals.
                SignalInput windowSignalInput = SpliceControlIO.LoadControlInputSignalFromUUID(item.signalUUID);
                if (windowSignalInput != null)
                {
                    // mmm is the generic form; each case builds the typed view model with mpater
                    // and converts mmm into it.
                    var mmm = SignalTree.ToVeiwModel(windowSignalInput);
                    // Only the types listed here are rebuilt. A loaded signal of any other type,
                    // such as AREA or Android, gives the overlay window a default SDI signal.
                    switch (mmm.Type)
                    {
                        case "VGA":
                            //基础设置
                            VGASignalViewModel v = new VGASignalViewModel(mpater);
                            //具体转化
                            v.BaseSignalToSignal(mmm);
                            content.WndModel.Signal = v;
                            break;
                        case "YPbPr":
                            YPbPrSignalViewModel y = new YPbPrSignalViewModel(mpater);
                            y.BaseSignalToSignal(mmm);
                            content.WndModel.Signal = y;
                            break;
                        case "IP":
                            IPSignalViewModel i = new IPSignalViewModel(mpater);
                            i.BaseSignalToSignal(mmm);
                            content.WndModel.Signal = i;
                            break;
                        // "IP4K" shares IPSignalViewModel with "IP".
                        case "IP4K":
                            IPSignalViewModel i2 = new IPSignalViewModel(mpater);
                            i2.BaseSignalToSignal(mmm);
                            content.WndModel.Signal = i2;
                            break;
                        case "CVBS_Q":
                            CVBS_QSignalViewModel pic = new CVBS_QSignalViewModel(mpater);
                            pic.BaseSignalToSignal(mmm);
                            content.WndModel.Signal = pic;
                            break;
                        case "SDI":
                            SDISignalViewModel s = new SDISignalViewModel(mpater);
                            s.BaseSignalToSignal(mmm);
                            content.WndModel.Signal = s;
                            break;
                        case "DVI":
                            //基础设置
                            DVISignalViewModel bnc = new DVISignalViewModel(mpater);
                            //具体转化
                            bnc.BaseSignalToSignal(mmm);
                            content.WndModel.Signal = bnc;
                            break;
                        case "HDMI":
                            HDMISignalViewModel k = new HDMISignalViewModel(mpater);
                            k.BaseSignalToSignal(mmm);
                            content.WndModel.Signal = k;
                            break;
                        case "4K":
                            K4SignalViewModel k4 = new K4SignalViewModel(mpater);
                            k4.BaseSignalToSignal(mmm);
                            content.WndModel.Signal = k4;
                            break;
                        // "4K30" and "4K60" both reuse K4SignalViewModel, like "4K".
                        case "4K30":
                            K4SignalViewModel k430 = new K4SignalViewModel(mpater);
                            k430.BaseSignalToSignal(mmm);
                            content.WndModel.Signal = k430;
                            break;
                        case "4K60":
                            K4SignalViewModel k460 = new K4SignalViewModel(mpater);
                            k460.BaseSignalToSignal(mmm);
                            content.WndModel.Signal = k460;
                            break;
                        case "Mode_New":
                            Mode_NewSignalViewModel modeNew = new Mode_NewSignalViewModel(mpater);
                            modeNew.BaseSignalToSignal(mmm);
                            content.WndModel.Signal = modeNew;
                            break;
                        case "Mode_Quad":
                            Mode_QuadSignalViewModel modeQuad = new Mode_QuadSignalViewModel(mpater);
                            modeQuad.BaseSignalToSignal(mmm);
                            content.WndModel.Signal = modeQuad;
                            break;
                        case "Mode":
                            ModeSignalViewModel modeAll = new ModeSignalViewModel(mpater);
                            modeAll.BaseSignalToSignal(mmm);
                            content.WndModel.Signal = modeAll;
                            break;
                        case "IP_Mode":
                            IPModeSignalViewModel ipm = new IPModeSignalViewModel(mpater);
                            ipm.BaseSignalToSignal(mmm);
                            content.WndModel.Signal = ipm;
                            break;
                        default:
                            content.WndModel.Signal = new SDISignalViewModel(mpater);
                            break;
                    }
                }
                else
                {
                    SDISignalViewModel wsvm = new SDISignalViewModel(mpater);
                    content.WndModel.Signal = wsvm;
                }
                // As for ordinary windows, the saved UUID is written onto whichever signal was
                // chosen, including an SDI default.
                content.WndModel.Signal.UUID = item.signalUUID;

                // The parent window is read from storage by the saved parent UUID rather than
                // taken from the ordinary windows built above. BW is therefore a separate object
                // from any entry in SplicescenesWindowVMList.
                SceneWindow parentwindow = SpliceControlIO.LoadWindowFromUUID(item.parenWndtuuid);
                // Starts as an empty SignalInput, so when no parent window is found the parent
                // still gets an AREA signal converted from this empty record. It becomes null only
                // when a found parent's signal lookup returns null.
                SignalInput parentSignalInput = new SignalInput(); ;
                if (parentwindow != null)
                {
                    parentSignalInput = SpliceControlIO.LoadControlInputSignalFromUUID(parentwindow.signalUUID);
                }


                // BW acts as the overlay's parent window and uses mpater rather than the wall's
                // mediator. Without a stored parent it keeps only the wall and the mediator.
                BaseWindowViewModel BW = new BaseWindowViewModel();
                BW.ParentWall = splicewall;
                BW.ParentWall.UUID = splicewall.UUID;
                BW.mediator = mpater;
                if (parentwindow != null)
                {
                    BW.UUID = parentwindow.uuid;
                    BW.Index = parentwindow.wndIndex;
                    BW.Zindex = parentwindow.zIndex;
                    BW.WndSizeDisplayed.OriginalTop = parentwindow.top;
                    BW.WndSizeDisplayed.OriginalLeft = parentwindow.left;
                    BW.WndSizeDisplayed.OriginalWidth = parentwindow.width;
                    BW.WndSizeDisplayed.OriginalHeight = parentwindow.height;
                    BW.WndSizeDisplayed.OverlayOriginalHeight = parentwindow.Overlayheight;
                    BW.WndSizeDataSend.OriginalLeft = parentwindow.wndDataLeft;
                    BW.WndSizeDataSend.OriginalTop = parentwindow.wndDataTop;
                    BW.WndSizeDataSend.OriginalWidth = parentwindow.wndDataWidth;
                    BW.WndSizeDataSend.OriginalHeight = parentwindow.wndDataHeigth;
                    BW.IsAREAWnd = parentwindow.isAREAWnd;
                }



                // The parent signal is always wrapped as a disabled AREA signal, whatever type it
                // was saved as.
                if (parentSignalInput != null)
                {
                    // The stored parent signal is first converted to a generic view model, then
                    // into the AREA view model.
                    BaseSignalViewModel m = SignalTree.ToVeiwModel(parentSignalInput);
                    AREASignalViewModel siv = new AREASignalViewModel(mpater);
                    siv.BaseSignalToSignal(m);
                    siv.IsEnabled = false;
                    BW.Signal = siv;
                }
                else
                {
                    AREASignalViewModel siv = new AREASignalViewModel(mpater);
                    siv.IsEnabled = false;
                    BW.Signal = siv;
                }

                // Linking the overlay to BW gives it the parent window and area signal that
                // ToModel reads again (ParentWnd.UUID and ParentWnd.Signal.UUID) on the next save.
                content.WndModel.ParentWnd = BW;


                // Overlays are appended in stored order.
                OpenClose.SplicescenesOverlayWindowVMList.Add(content);


            }


            // The scene is only returned; nothing here adds it to the wall.
            return OpenClose;
        }

        /// <summary>
        /// 从数据库加载信号时候转换成对应的VM
        /// </summary>
        /// <param name="VM"></param>
        /// <param name="viewmodel"></param>
        public static void SignalChange_Nor(BaseSignalViewModel VM, BaseWindowViewModel viewmodel, IMediator mpater)
        {
            // Picks a typed signal view model by the string Type, converts VM into it with
            // BaseSignalToSignal and sets it as the window's Signal. Types not listed, for example
            // "4K30" or "4K60", match no case and leave Signal as it was. "IP" and "IP4K" share
            // IPSignalViewModel.
            string newType = VM.Type;
            switch (newType)
            {
                case "VGA":
                    VGASignalViewModel v = new VGASignalViewModel(mpater);
                    v.BaseSignalToSignal(VM);
                    viewmodel.Signal = v;
                    break;
                case "YPbPr":
                    YPbPrSignalViewModel y = new YPbPrSignalViewModel(mpater);
                    y.BaseSignalToSignal(VM);
                    viewmodel.Signal = y;
                    break;
                case "IP":
                    IPSignalViewModel i = new IPSignalViewModel(mpater);
                    i.BaseSignalToSignal(VM);
                    viewmodel.Signal = i;
                    break;
                case "IP4K":
                    IPSignalViewModel i4K = new IPSignalViewModel(mpater);
                    i4K.BaseSignalToSignal(VM);
                    viewmodel.Signal = i4K;
                    break;
                case "CVBS_Q":
                    CVBS_QSignalViewModel pic = new CVBS_QSignalViewModel(mpater);
                    pic.BaseSignalToSignal(VM);
                    viewmodel.Signal = pic;
                    break;
                case "SDI":
                    SDISignalViewModel s = new SDISignalViewModel(mpater);
                    s.BaseSignalToSignal(VM);
                    viewmodel.Signal = s;
                    break;
                case "DVI":
                    DVISignalViewModel bnc = new DVISignalViewModel(mpater);
                    bnc.BaseSignalToSignal(VM);
                    viewmodel.Signal = bnc;
                    break;
                case "HDMI":
                    HDMISignalViewModel hd = new HDMISignalViewModel(mpater);
                    hd.BaseSignalToSignal(VM);
                    viewmodel.Signal = hd;
                    break;
                case "4K":
                    K4SignalViewModel k4 = new K4SignalViewModel(mpater);
                    k4.BaseSignalToSignal(VM);
                    viewmodel.Signal = k4;
                    break;
                // The AREA view model is disabled after it is assigned; since it is the same
                // object, the window's signal ends up disabled.
                case "AREA":
                    AREASignalViewModel area = new AREASignalViewModel(mpater);
                    area.BaseSignalToSignal(VM);
                    viewmodel.Signal = area;
                    area.IsEnabled = false;
                    break;
                case "Mode_New":
                    Mode_NewSignalViewModel modeNew = new Mode_NewSignalViewModel(mpater);
                    modeNew.BaseSignalToSignal(VM);
                    viewmodel.Signal = modeNew;
                    break;
                case "Mode_Quad":
                    Mode_QuadSignalViewModel modeQuad = new Mode_QuadSignalViewModel(mpater);
                    modeQuad.BaseSignalToSignal(VM);
                    viewmodel.Signal = modeQuad;
                    break;
                case "Mode":
                    ModeSignalViewModel modeAll = new ModeSignalViewModel(mpater);
                    modeAll.BaseSignalToSignal(VM);
                    viewmodel.Signal = modeAll;
                    break;
                // "Android" signals become H8SignalViewModel instances.
                case "Android":
                    H8SignalViewModel modeAndroid = new H8SignalViewModel(mpater);
                    modeAndroid.BaseSignalToSignal(VM);
                    viewmodel.Signal = modeAndroid;
                    break;
                case "IP_Mode":
                    IPModeSignalViewModel ipm = new IPModeSignalViewModel(mpater);
                    ipm.BaseSignalToSignal(VM);
                    viewmodel.Signal = ipm;
                    break;
            }
        }

        /// <summary>
        /// 从数据库加载信号时候转换成对应的VM
        /// </summary>
        /// <param name="VM"></param>
        /// <param name="viewmodel"></param>
        public static void SignalChange_NorLast(BaseSignalViewModel VM, BaseWindowViewModel viewmodel, IMediator mpater)
        {
            // Same dispatch as SignalChange_Nor, but the result goes to LastSignal, which ToModel
            // saves together with the overlay flag; Signal is not touched. Types that match no
            // case leave LastSignal as it was.
            string newType = VM.Type;
            switch (newType)
            {
                case "VGA":
                    VGASignalViewModel v = new VGASignalViewModel(mpater);
                    v.BaseSignalToSignal(VM);
                    viewmodel.LastSignal = v;
                    break;
                case "YPbPr":
                    YPbPrSignalViewModel y = new YPbPrSignalViewModel(mpater);
                    y.BaseSignalToSignal(VM);
                    viewmodel.LastSignal = y;
                    break;
                case "IP":
                    IPSignalViewModel i = new IPSignalViewModel(mpater);
                    i.BaseSignalToSignal(VM);
                    viewmodel.LastSignal = i;
                    break;
                case "IP4K":
                    IPSignalViewModel i4K = new IPSignalViewModel(mpater);
                    i4K.BaseSignalToSignal(VM);
                    viewmodel.LastSignal = i4K;
                    break;
                case "CVBS_Q":
                    CVBS_QSignalViewModel pic = new CVBS_QSignalViewModel(mpater);
                    pic.BaseSignalToSignal(VM);
                    viewmodel.LastSignal = pic;
                    break;
                case "SDI":
                    SDISignalViewModel s = new SDISignalViewModel(mpater);
                    s.BaseSignalToSignal(VM);
                    viewmodel.LastSignal = s;
                    break;
                case "DVI":
                    DVISignalViewModel bnc = new DVISignalViewModel(mpater);
                    bnc.BaseSignalToSignal(VM);
                    viewmodel.LastSignal = bnc;
                    break;
                case "HDMI":
                    HDMISignalViewModel hd = new HDMISignalViewModel(mpater);
                    hd.BaseSignalToSignal(VM);
                    viewmodel.LastSignal = hd;
                    break;
                case "4K":
                    K4SignalViewModel k4 = new K4SignalViewModel(mpater);
                    k4.BaseSignalToSignal(VM);
                    viewmodel.LastSignal = k4;
                    break;
                // As in SignalChange_Nor, the AREA view model is disabled after it is set.
                case "AREA":
                    AREASignalViewModel area = new AREASignalViewModel(mpater);
                    area.BaseSignalToSignal(VM);
                    viewmodel.LastSignal = area;
                    area.IsEnabled = false;
                    break;
                case "Mode_New":
                    Mode_NewSignalViewModel modeNew = new Mode_NewSignalViewModel(mpater);
                    modeNew.BaseSignalToSignal(VM);
                    viewmodel.LastSignal = modeNew;
                    break;
                case "Mode_Quad":
                    Mode_QuadSignalViewModel modeQuad = new Mode_QuadSignalViewModel(mpater);
                    modeQuad.BaseSignalToSignal(VM);
                    viewmodel.LastSignal = modeQuad;
                    break;
                case "Mode":
                    ModeSignalViewModel modeAll = new ModeSignalViewModel(mpater);
                    modeAll.BaseSignalToSignal(VM);
                    viewmodel.LastSignal = modeAll;
                    break;
                case "Android":
                    H8SignalViewModel modeAndroid = new H8SignalViewModel(mpater);
                    modeAndroid.BaseSignalToSignal(VM);
                    viewmodel.LastSignal = modeAndroid;
                    break;
                case "IP_Mode":
                    IPModeSignalViewModel ipm = new IPModeSignalViewModel(mpater);
                    ipm.BaseSignalToSignal(VM);
                    viewmodel.LastSignal = ipm;
                    break;
            }
        }
    }
}
