/*
 * Copies one wall's scene set into another scene set, and pushes signal renames and signal
 * replacements out to windows on enabled walls. CopyToScene pairs target and source scenes by list
 * position. It rebuilds each window as a new view model of the kind its signal type calls for and
 * tags it with the wall given by Screen. The two Modify methods share ScreenWallVMList. Each
 * updates the live wall windows first, on the calling thread, then starts a background thread that
 * walks the stored scene windows and applies the same change, without waiting for it.
 */
using Caliburn.Micro;
using DMS.Data;
using DMS.Interface;
using DMS.Splice;
using PELRIMEX.MVVMUtils;
using PELRIMEX.VisualUtils;
using SpliceControlMgr.ViewModels;
using SpliceControlMgr.Views;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

namespace SpliceControlMgr.ViewModels
{
    public partial class SplicePaneViewModelFunc:SplicePaneViewModelProperty
    {
        /// <summary>
        /// Makes the scenes of s mirror the scenes of Scene, entry i to entry i. Screen supplies
        /// the owning wall's UUID and index for everything copied. The loop runs over the source
        /// count, so s.SpliceSceneVMList must hold at least as many entries as
        /// Scene.SpliceSceneVMList. Screen and its SpliceWallVM must be non-null.
        /// </summary>
        public void CopyToScene(SpliceScenesViewModel s, SpliceScenesViewModel Scene, ScreenWallViewModel Screen)
        {
            // With no source scene set, the method returns and the target is left exactly as it
            // was.
            if (Scene==null)
            {
                return;
            }
            for (int i = 0; i < Scene.SpliceSceneVMList.Count(); i++)
            {
                // A null list on either side ends the copy. Entries already copied in earlier
                // passes stay copied.
                if (Scene.SpliceSceneVMList == null || s.SpliceSceneVMList == null)
                {
                    break;
                }
                //多画面预览
                s.SpliceSceneVMList[i].ImgSourceStr = Scene.SpliceSceneVMList[i].ImgSourceStr;
                s.SpliceSceneVMList[i].SceneImage = Scene.SpliceSceneVMList[i].SceneImage;
                //预览
                s.SpliceSceneVMList[i].ImgSourceStr_Poll = Scene.SpliceSceneVMList[i].ImgSourceStr_Poll;
                s.SpliceSceneVMList[i].SceneImage_Poll = Scene.SpliceSceneVMList[i].SceneImage_Poll;
                s.SpliceSceneVMList[i].IsExist = Scene.SpliceSceneVMList[i].IsExist;
                s.SpliceSceneVMList[i].UUID = Scene.SpliceSceneVMList[i].UUID;
                s.SpliceSceneVMList[i].Name = Scene.SpliceSceneVMList[i].Name;
                s.SpliceSceneVMList[i].Remark = Scene.SpliceSceneVMList[i].Remark;
                s.SpliceSceneVMList[i].ToolTip = Scene.SpliceSceneVMList[i].ToolTip;
                // The parent wall UUID and index come from Screen, not from the source scene.
                // Scenes copied from another wall's set are therefore re-homed to Screen's wall.
                s.SpliceSceneVMList[i].ParentSpliceWallUUID = Screen.SpliceWallVM.UUID;
                s.SpliceSceneVMList[i].ParentSpliceWallIndex = Screen.SpliceWallVM.Index;

                s.SpliceSceneVMList[i].ImgSourceStr = Scene.SpliceSceneVMList[i].ImgSourceStr;

                // Both window lists of the target scene are emptied before refilling. The target
                // then holds exactly the source's windows, and running the copy twice does not
                // duplicate them.
                s.SpliceSceneVMList[i].SplicescenesWindowVMList.Clear();
                //添加场景里的窗口至列表
                s.SpliceSceneVMList[i].SplicescenesOverlayWindowVMList.Clear();
                foreach (var ss in Scene.SpliceSceneVMList[i].SplicescenesWindowVMList)//将每个窗口添加至每个场景里
                {
                    // The signal type picks the window class. "AREA" becomes an overlay card
                    // window, "IP" becomes an IP window, and anything else becomes a normal
                    // window. A window whose Signal is null becomes a normal window.
                    if (ss.WndModel.Signal?.Type == "AREA")
                    {
                        // Each window is rebuilt as a fresh view model of the chosen class. The
                        // target scene then owns its own window objects rather than holding the
                        // source's window view models themselves.
                        OverlayCardWindowViewModel OverlayCardWind = new OverlayCardWindowViewModel();
                        OverlayCardWind.UUID = ss.WndModel.UUID;
                        OverlayCardWind.ParentWall = ss.WndModel.ParentWall;
                        OverlayCardWind.Index = ss.WndModel.Index;
                        OverlayCardWind.Zindex = ss.WndModel.Zindex;
                        OverlayCardWind.mediator = ss.WndModel.mediator;
                        OverlayCardWind.WndSizeDisplayed.ScaleFactor = ss.WndModel.WndSizeDisplayed.ScaleFactor;
                        OverlayCardWind.WndSizeDataSend.ScaleFactor = ss.WndModel.WndSizeDisplayed.ScaleFactor;
                        OverlayCardWind.WndSizeDisplayed.Left = ss.WndModel.WndSizeDisplayed.Left;
                        OverlayCardWind.WndSizeDisplayed.Top = ss.WndModel.WndSizeDisplayed.Top;
                        OverlayCardWind.WndSizeDisplayed.Width = ss.WndModel.WndSizeDisplayed.Width;
                        OverlayCardWind.WndSizeDisplayed.Height = ss.WndModel.WndSizeDisplayed.Height;
                        OverlayCardWind.WndSizeDisplayed.OverlayHeight = ss.WndModel.WndSizeDisplayed.OverlayHeight;
                        OverlayCardWind.WndSizeDataSend.Left = ss.WndModel.WndSizeDataSend.Left;
                        OverlayCardWind.WndSizeDataSend.Top = ss.WndModel.WndSizeDataSend.Top;
                        OverlayCardWind.WndSizeDataSend.Width = ss.WndModel.WndSizeDataSend.Width;
                        OverlayCardWind.WndSizeDataSend.Height = ss.WndModel.WndSizeDataSend.Height;
                        OverlayCardWind.IsAREAWnd = ss.WndModel.IsAREAWnd;
                        OverlayCardWind.IsEnabled = ss.WndModel.IsEnabled;
                        OverlayCardWind.Signal = ss.WndModel.Signal;
                        // IsOverlay is forced to true here whatever the source window held.
                        // LastSignal is carried over only in this branch, not for IP or normal
                        // windows.
                        OverlayCardWind.IsOverlay = true;
                        OverlayCardWind.LastSignal = ss.WndModel.LastSignal;

                        WindowViewModelProperty swmv1 = new WindowViewModelProperty();
                        swmv1.WndModel = OverlayCardWind;
                        // SceneIndex is one-based. The first scene, at list position i = 0, tags
                        // its windows with SceneIndex 1, and the third scene tags them with 3.
                        swmv1.SceneIndex = i + 1;
                        swmv1.Parentwallindex = Screen.SpliceWallVM.Index;
                        s.SpliceSceneVMList[i].SplicescenesWindowVMList.Add(swmv1);
                    }
                    else if(ss.WndModel.Signal?.Type == "IP")
                    {
                        // Only the IP window class is built with OwnerVM passed in. The overlay
                        // card and normal window classes use parameterless constructors.
                        IPWindowViewModel IPWind = new IPWindowViewModel(OwnerVM);
                        IPWind.UUID = ss.WndModel.UUID;
                        IPWind.ParentWall = ss.WndModel.ParentWall;
                        IPWind.Index = ss.WndModel.Index;
                        IPWind.Zindex = ss.WndModel.Zindex;
                        IPWind.mediator = ss.WndModel.mediator;
                        IPWind.WndSizeDisplayed.ScaleFactor = ss.WndModel.WndSizeDisplayed.ScaleFactor;
                        IPWind.WndSizeDataSend.ScaleFactor = ss.WndModel.WndSizeDisplayed.ScaleFactor;
                        IPWind.WndSizeDisplayed.Left = ss.WndModel.WndSizeDisplayed.Left;
                        IPWind.WndSizeDisplayed.Top = ss.WndModel.WndSizeDisplayed.Top;
                        IPWind.WndSizeDisplayed.Width = ss.WndModel.WndSizeDisplayed.Width;
                        IPWind.WndSizeDisplayed.Height = ss.WndModel.WndSizeDisplayed.Height;
                        IPWind.WndSizeDisplayed.OverlayHeight = ss.WndModel.WndSizeDisplayed.OverlayHeight;
                        IPWind.WndSizeDataSend.Left = ss.WndModel.WndSizeDataSend.Left;
                        IPWind.WndSizeDataSend.Top = ss.WndModel.WndSizeDataSend.Top;
                        IPWind.WndSizeDataSend.Width = ss.WndModel.WndSizeDataSend.Width;
                        IPWind.WndSizeDataSend.Height = ss.WndModel.WndSizeDataSend.Height;
                        IPWind.IsAREAWnd = ss.WndModel.IsAREAWnd;
                        IPWind.IsEnabled = ss.WndModel.IsEnabled;
                        IPWind.Signal = ss.WndModel.Signal;
                        WindowViewModelProperty swmv2 = new WindowViewModelProperty();
                        swmv2.WndModel = IPWind;
                        swmv2.SceneIndex = i + 1;
                        // Parentwallindex is taken from Screen, like the scene's
                        // ParentSpliceWallIndex, so every copied window points at the same wall as
                        // its scene.
                        swmv2.Parentwallindex = Screen.SpliceWallVM.Index;
                        s.SpliceSceneVMList[i].SplicescenesWindowVMList.Add(swmv2);
                    }
                    else
                    {
                        NormalWindowViewModel NorWind = new NormalWindowViewModel();
                        NorWind.UUID = ss.WndModel.UUID;
                        NorWind.ParentWall = ss.WndModel.ParentWall;
                        NorWind.Index = ss.WndModel.Index;
                        NorWind.Zindex = ss.WndModel.Zindex;
                        NorWind.mediator = ss.WndModel.mediator;
                        NorWind.WndSizeDisplayed.ScaleFactor = ss.WndModel.WndSizeDisplayed.ScaleFactor;
                        NorWind.WndSizeDataSend.ScaleFactor = ss.WndModel.WndSizeDisplayed.ScaleFactor;
                        NorWind.WndSizeDisplayed.Left = ss.WndModel.WndSizeDisplayed.Left;
                        NorWind.WndSizeDisplayed.Top = ss.WndModel.WndSizeDisplayed.Top;
                        NorWind.WndSizeDisplayed.Width = ss.WndModel.WndSizeDisplayed.Width;
                        NorWind.WndSizeDisplayed.Height = ss.WndModel.WndSizeDisplayed.Height;
                        NorWind.WndSizeDisplayed.OverlayHeight = ss.WndModel.WndSizeDisplayed.OverlayHeight;
                        NorWind.WndSizeDataSend.Left = ss.WndModel.WndSizeDataSend.Left;
                        NorWind.WndSizeDataSend.Top = ss.WndModel.WndSizeDataSend.Top;
                        NorWind.WndSizeDataSend.Width = ss.WndModel.WndSizeDataSend.Width;
                        NorWind.WndSizeDataSend.Height = ss.WndModel.WndSizeDataSend.Height;
                        NorWind.IsAREAWnd = ss.WndModel.IsAREAWnd;
                        NorWind.IsEnabled = ss.WndModel.IsEnabled;
                        NorWind.Signal = ss.WndModel.Signal;
                        WindowViewModelProperty swmv3 = new WindowViewModelProperty();
                        swmv3.WndModel = NorWind;
                        swmv3.SceneIndex = i + 1;
                        swmv3.Parentwallindex = Screen.SpliceWallVM.Index;
                        s.SpliceSceneVMList[i].SplicescenesWindowVMList.Add(swmv3);
                    }
                }
                // Overlay windows take no signal-type branch and are always rebuilt as
                // OverlayWindowViewModel. Unlike the main window branches, they also carry over
                // ParentWnd and the PerH, PerW, PerX and PerY values.
                foreach (var ss in Scene.SpliceSceneVMList[i].SplicescenesOverlayWindowVMList)//将每个窗口添加至每个场景里
                {
                    OverlayWindowViewModel OverlayWind = new OverlayWindowViewModel();
                    OverlayWind.UUID = ss.WndModel.UUID;
                    OverlayWind.ParentWall = ss.WndModel.ParentWall;
                    OverlayWind.ParentWnd = ss.WndModel.ParentWnd;
                    OverlayWind.Index = ss.WndModel.Index;
                    OverlayWind.Zindex = ss.WndModel.Zindex;
                    OverlayWind.mediator = ss.WndModel.mediator;
                    OverlayWind.WndSizeDisplayed.ScaleFactor = ss.WndModel.WndSizeDisplayed.ScaleFactor;
                    OverlayWind.WndSizeDataSend.ScaleFactor = ss.WndModel.WndSizeDisplayed.ScaleFactor;
                    OverlayWind.WndSizeDisplayed.Left = ss.WndModel.WndSizeDisplayed.Left;
                    OverlayWind.WndSizeDisplayed.Top = ss.WndModel.WndSizeDisplayed.Top;
                    OverlayWind.WndSizeDisplayed.Width = ss.WndModel.WndSizeDisplayed.Width;
                    OverlayWind.WndSizeDisplayed.Height = ss.WndModel.WndSizeDisplayed.Height;
                    OverlayWind.WndSizeDisplayed.OverlayHeight = ss.WndModel.WndSizeDisplayed.OverlayHeight;
                    OverlayWind.WndSizeDataSend.Left = ss.WndModel.WndSizeDataSend.Left;
                    OverlayWind.WndSizeDataSend.Top = ss.WndModel.WndSizeDataSend.Top;
                    OverlayWind.WndSizeDataSend.Width = ss.WndModel.WndSizeDataSend.Width;
                    OverlayWind.WndSizeDataSend.Height = ss.WndModel.WndSizeDataSend.Height;
                    OverlayWind.IsAREAWnd = ss.WndModel.IsAREAWnd;
                    OverlayWind.IsEnabled = ss.WndModel.IsEnabled;
                    OverlayWind.Signal = ss.WndModel.Signal;
                    OverlayWind.PerH = ss.WndModel.PerH;
                    OverlayWind.PerW = ss.WndModel.PerW;
                    OverlayWind.PerX = ss.WndModel.PerX;
                    OverlayWind.PerY = ss.WndModel.PerY;
                    WindowViewModelProperty swmv1 = new WindowViewModelProperty();
                    swmv1.WndModel = OverlayWind;
                    swmv1.SceneIndex = i + 1;
                    swmv1.Parentwallindex = Screen.SpliceWallVM.Index;
                    // Overlay windows go into the target's overlay list, which was cleared above,
                    // so they stay separate from the main window list.
                    s.SpliceSceneVMList[i].SplicescenesOverlayWindowVMList.Add(swmv1);
                }
            }
        }

        /// <summary>
        /// Renames a signal in every window that shows it. A window matches when its Signal is
        /// non-null and Signal.Index equals nIndex, and both Signal.Name and the window's
        /// SignalText are set to ModifyName. Windows on walls whose IsEnabled is not true are
        /// skipped. For example, with nIndex 5 and ModifyName "Cam", every live window on an
        /// enabled wall whose signal index is 5 shows "Cam" before the method returns. The matching
        /// scene windows are updated later, by the thread below.
        /// </summary>
        protected void ModifyRemarkChangeWindownName(int nIndex, string ModifyName)
        {
            foreach (var screen in ScreenWallVMList)
            {
                if (screen.IsEnabled == true)
                {
                    foreach (var wnd in screen.SpliceWallVM.SpliceWindowVMList)
                    {
                        // Windows with no signal are passed over, so the index comparison never
                        // reads a null Signal.
                        if (wnd.WndModel.Signal != null)
                        {
                            if (wnd.WndModel.Signal.Index == nIndex)
                            {
                                wnd.WndModel.Signal.Name = ModifyName;
                                wnd.WndModel.SignalText = ModifyName;
                            }
                        }
                    }
                }
            }
            //更新备选场景信号名称
            new Thread(() =>
            {
                // This loop runs on a new background thread. Because IsBackground is true, it does
                // not keep the process alive at exit. The method returns without waiting, so scene
                // windows may still show the old name for a short time after the call. nIndex and
                // ModifyName are captured by the lambda.
                foreach (var screen in ScreenWallVMList)
                {
                    if (screen.IsEnabled == true)
                    {
                        // Here the walk goes through each stored scene of the wall and its window
                        // list, rather than the wall's live SpliceWindowVMList. Only the main
                        // window lists are visited, not the overlay window lists.
                        foreach (var mm in screen.SpliceWallVM.Scenes.SpliceSceneVMList)
                        {
                            foreach (var wnd in mm.SplicescenesWindowVMList)
                            {
                                if (wnd.WndModel.Signal != null)
                                {
                                    if (wnd.WndModel.Signal.Index == nIndex)
                                    {
                                        wnd.WndModel.Signal.Name = ModifyName;
                                        wnd.WndModel.SignalText = ModifyName;
                                    }
                                }
                            }
                        }

                    }
                }
            })
            { IsBackground = true }.Start();
        }

        /// <summary>
        /// Replaces the signal of matching windows with a rebuilt copy of baseSignal and recomputes
        /// their IsNewMode flag. A window matches when its current signal has the same Index, has
        /// Level 2, and has a Type other than "AREA" or "CVBS_Q". A null baseSignal does nothing at
        /// all. Live windows on enabled walls are handled first, then stored scene windows on a
        /// background thread.
        /// </summary>
        protected void ModifyWindownSignal(BaseSignalViewModel baseSignal)
        {
            if (baseSignal != null)
            {
                foreach (var screen in ScreenWallVMList)
                {
                    if (screen.IsEnabled == true)
                    {
                        foreach (var wnd in screen.SpliceWallVM.SpliceWindowVMList)
                        {
                            if (wnd.WndModel.Signal != null)
                            {
                                // AREA and CVBS_Q windows, and signals at any level other than 2,
                                // are never replaced, even when their index matches.
                                if (wnd.WndModel.Signal.Index == baseSignal.Index && wnd.WndModel.Signal.Level == 2 && wnd.WndModel.Signal.Type != "AREA" && wnd.WndModel.Signal.Type != "CVBS_Q")
                                {
                                    BaseSignalViewModel bsignal = new BaseSignalViewModel();
                                    // A fresh BaseSignalViewModel is passed to
                                    // BaseSignalToSignalMode, and the window receives the object
                                    // that call returns. Matching windows therefore do not share
                                    // baseSignal itself.
                                    bsignal = BaseSignalToSignalMode(bsignal, baseSignal);
                                    if (baseSignal.Children.Count > 0)
                                    {
                                        foreach (BaseSignalViewModel bsVM in baseSignal.Children)
                                        {
                                            // Each child of baseSignal becomes a new
                                            // Mode_NewSignalViewModel built with this class's
                                            // mediator, filled by BaseSignalToSignalMode and
                                            // appended in the same order as the source children.
                                            BaseSignalViewModel childrenStart = new Mode_NewSignalViewModel(mediator);
                                            childrenStart = BaseSignalToSignalMode(childrenStart, bsVM);
                                            bsignal.Children.Add(childrenStart);
                                        }
                                    }
                                    wnd.WndModel.Signal = bsignal;

                                    // IsNewMode is read from the newly assigned signal. It is true
                                    // only when that signal's type is not "CVBS_Q" and it has
                                    // fewer than four children. For example, a baseSignal with
                                    // three children gives a signal with three children and
                                    // IsNewMode true, while one with four or more children gives
                                    // false.
                                    if (wnd.WndModel.Signal != null && wnd.WndModel.Signal.Type != "CVBS_Q" && wnd.WndModel.Signal.Children.Count < 4)
                                    {
                                        wnd.WndModel.IsNewMode = true;
                                    }
                                    else
                                    {
                                        wnd.WndModel.IsNewMode = false;
                                    }
                                }
                                else
                                {
                                    // Any window that has a signal but fails the match has
                                    // IsNewMode cleared. This includes windows showing unrelated
                                    // signals on enabled walls, so one call can reset the flag
                                    // across the wall. Windows with no signal keep their flag.
                                    wnd.WndModel.IsNewMode = false;
                                }
                            }
                        }
                    }
                }

                // The same replacement and IsNewMode rule is applied to every stored scene window
                // of each enabled wall, on a background thread that the method does not wait for.
                // baseSignal is captured by the lambda and read after the method has returned.
                new Thread(() =>
                {
                    foreach (var screen in ScreenWallVMList)
                    {
                        if (screen.IsEnabled == true)
                        {
                            foreach (var mm in screen.SpliceWallVM.Scenes.SpliceSceneVMList)
                            {
                                foreach (var wnd in mm.SplicescenesWindowVMList)
                                {
                                    if (wnd.WndModel.Signal != null)
                                    {
                                        if (wnd.WndModel.Signal.Index == baseSignal.Index && wnd.WndModel.Signal.Level == 2 && wnd.WndModel.Signal.Type != "AREA" && wnd.WndModel.Signal.Type != "CVBS_Q")
                                        {
                                            // Each matching scene window gets its own freshly
                                            // built signal and children, so scene windows do not
                                            // share signal objects with the live windows updated
                                            // above.
                                            BaseSignalViewModel bsignal = new BaseSignalViewModel();
                                            bsignal = BaseSignalToSignalMode(bsignal, baseSignal);
                                            if (baseSignal.Children.Count > 0)
                                            {
                                                foreach (BaseSignalViewModel bsVM in baseSignal.Children)
                                                {
                                                    BaseSignalViewModel childrenStart = new Mode_NewSignalViewModel(mediator);
                                                    childrenStart = BaseSignalToSignalMode(childrenStart, bsVM);
                                                    bsignal.Children.Add(childrenStart);
                                                }
                                            }
                                            wnd.WndModel.Signal = bsignal;

                                            if (wnd.WndModel.Signal != null && wnd.WndModel.Signal.Type != "CVBS_Q" && wnd.WndModel.Signal.Children.Count < 4)
                                            {
                                                wnd.WndModel.IsNewMode = true;
                                            }
                                            else
                                            {
                                                wnd.WndModel.IsNewMode = false;
                                            }
                                        }
                                        else
                                        {
                                            // As with the live windows, every scene window holding
                                            // a non-matching signal has IsNewMode set to false.
                                            wnd.WndModel.IsNewMode = false;
                                        }

                                    }
                                }
                            }
                        }
                    }
                })
                { IsBackground = true }.Start();
            }
        }
    }
}
