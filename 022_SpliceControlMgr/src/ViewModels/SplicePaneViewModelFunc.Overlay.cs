/*
 * Builds overlay windows on splice walls, and also keeps IP window links and polling flags,
 * overlay and capture settings, and device remark text in an INI file. NorWndOverlay is the main
 * path. It picks a slot from UseList, closes existing overlay card windows and finds the slot's
 * AREA signal. AreaBGSigSet and AreaBGWindow then rebuild that signal's background window, and
 * OverlayOpenSetNew converts the target window. Last, a new overlay window is announced through
 * the mediator, with thread pauses between steps. These methods share UseList, SignalVMList,
 * OverlaySignals and the OwnerVM settings OverlayWndMdoe and ColorString.
 */
using DMS.Data;
using DMS.Interface;
using DMS.Models;
using DMS.Module;
using DMS.Splice;
using SpliceControlMgr.General;
using DMS_Datas;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using SpliceControlMgr.SQL_ToModel;
using SpliceControlMgr.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace SpliceControlMgr.ViewModels
{
    public partial class SplicePaneViewModelFunc : SplicePaneViewModelProperty
    {
        #region   公共方法

        /// <summary>
        /// 信号转换
        /// </summary>
        /// <param name="SignalMode"></param>
        /// <param name="VM"></param>
        /// <returns></returns>
        public BaseSignalViewModel BaseSignalToSignalMode(BaseSignalViewModel SignalMode, BaseSignalViewModel VM)
        {
            // Copies VM's fields into SignalMode in place and returns that same instance, so
            // callers may ignore the return value. Size and Video are copied member by member, so
            // SignalMode.Size and SignalMode.Video must already be non-null. Children is not
            // copied.
            SignalMode.UUID = VM.UUID;
            SignalMode.Name = VM.Name;
            SignalMode.Parent = VM.Parent;
            SignalMode.ParentUUID = VM.ParentUUID;
            SignalMode.Type = VM.Type;
            SignalMode.Level = VM.Level;
            SignalMode.Index = VM.Index;
            SignalMode.Size.AlongY = VM.Size.AlongY;
            SignalMode.Size.AlongX = VM.Size.AlongX;
            SignalMode.Size.Width = VM.Size.Width;
            SignalMode.Size.Height = VM.Size.Height;
            SignalMode.Video.Contrast = VM.Video.Contrast;
            SignalMode.Video.Brightness = VM.Video.Brightness;
            SignalMode.Video.Freq = VM.Video.Freq;
            SignalMode.Video.Phase = VM.Video.Phase;
            SignalMode.Video.ColorMode = VM.Video.ColorMode;
            SignalMode.TreeIndex = VM.TreeIndex;
            SignalMode.ParentIndex = VM.ParentIndex;
            SignalMode.RemakName = VM.RemakName;
            SignalMode.FogIll = VM.FogIll;
            SignalMode.IsExpanded = VM.IsExpanded;
            // The brush is not copied from VM. It is computed from VM by RWCFG.GetSignalBrush.
            SignalMode.SignalBrush = RWCFG.GetSignalBrush(VM);
            SignalMode.Belong = VM.Belong;

            return SignalMode;
        }

        /// <summary>
        /// 获取所有IP窗口
        /// </summary>
        /// <param name="SrcID"></param>
        /// <param name="IPwnd"></param>
        public void GetAllIpWindwos(int SrcID, IP_Signal IPwnd)
        {
            // Assigns IPwnd to every IP window whose signal index equals SrcID, on all walls,
            // including walls that are not enabled. With a null or empty wall list, nothing
            // happens.
            if (ScreenWallVMList != null && ScreenWallVMList.Count > 0)
            {
                for (int i = 0; i < ScreenWallVMList.Count; i++)
                {
                    ObservableCollection<WindowViewModelProperty> WndLst = ScreenWallVMList[i].SpliceWallVM.SpliceWindowVMList;
                    if (WndLst != null && WndLst.Count > 0)
                    {
                        for (int j = 0; j < WndLst.Count; j++)
                        {
                            WindowViewModelProperty wndProp = WndLst[j];
                            // Two checks must both pass: the signal type string must be "IP", and
                            // the window model's runtime type must be IPWindowViewModel.
                            if (wndProp.WndModel.Signal.Type == "IP")
                            {
                                if (wndProp.WndModel is IPWindowViewModel && wndProp.WndModel.Signal.Index == SrcID)
                                {
                                    (wndProp.WndModel as IPWindowViewModel).IPwnd = IPwnd;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 叠加窗口执行方法
        /// </summary>
        /// <param name="data">叠加窗口数据</param>
        public void NorWndOverlay(object data)
        {
            // Steps run in a fixed order: choose a slot, close all overlays, find the AREA signal,
            // reset its background, convert the window, then create and announce the overlay.
            if (data == null)                                               //判断数据源是否为空
                return;                                                     //为空返回

            // With no slots there is nothing to take or reuse. This check also protects the
            // UseList[0] read below.
            if (UseList.Count == 0)
                return;


            // flag and uuid record the first unoccupied slot found in UseList.
            bool flag = false;
            string uuid = "";
            BaseWindowViewModel Wd = (BaseWindowViewModel)data;
            BaseSignalViewModel sig = Wd.Signal;
            BaseSignalViewModel dragsg = null;


            // The first free slot wins. For example, with slots A (occupied), B (free) and C
            // (free), B is chosen.
            foreach (OverlayUse item in UseList)
            {
                if (!item.Occupied)
                {
                    uuid = item.UUID;
                    flag = true;
                    break;
                }
            }

            // Closing runs after the slot is chosen, so the choice uses each slot's occupancy from
            // before the close.
            CloseAllOverlay();                  //关闭叠加窗口

            // When every slot is occupied, the first slot is reused and its Occupied flag is left
            // as it is.
            if (!flag)
            {
                OverlayUse temp = UseList[0];

                foreach (BaseSignalViewModel click in SignalVMList)
                {
                    // A slot's signal is the first child of a top-level signal, and that child
                    // must have type "AREA" and the slot's UUID. Only Children[0] of each signal
                    // is examined.
                    if (click.Children.Count > 0 && click.Children[0].Type == "AREA" && click.Children[0].UUID == temp.UUID)
                    {
                        dragsg = click.Children[0];
                        break;
                    }
                }
            }
            else
            {
                // The chosen slot is marked occupied before the signal lookup. The flag stays set
                // even if no matching AREA signal is found below.
                foreach (OverlayUse item in UseList)
                {
                    if (item.UUID == uuid)
                    {
                        item.Occupied = true;
                        break;
                    }
                }

                foreach (BaseSignalViewModel click in SignalVMList)
                {
                    if (click.Children.Count > 0 && click.Children[0].Type == "AREA" && click.Children[0].UUID == uuid)
                    {
                        dragsg = click.Children[0];
                        break;
                    }
                }
            }


            // Without a matching AREA signal the method stops. By this point CloseAllOverlay has
            // already run.
            if (dragsg == null)
                return;

            //背景窗口设置
            AreaBGSigSet(sig, dragsg, Wd);




            // The result is null when the window type and signal type already match, and the
            // method then stops.
            OverlayCardWindowViewModel Newsig = OverlayOpenSetNew(Wd, dragsg);

            // Newsig is also null when Wd is already an AREA window, because OverlayOpenSetNew
            // skips conversion in that case.
            if (Newsig == null)
                return;

            OverlayWindowViewModel window = Newsig.NewOneOverlay();

            if (window == null)
                return;

            // Wraps the new overlay window so the selected wall can hold it as its selected
            // window. The selection is set before the mediator message is sent.
            WindowViewModelProperty wndprop = new WindowViewModelProperty()
            {
                WndModel = window
            };

            SelectedScreenWall.SpliceWallVM.SelectedWindowVM = wndprop;

            //添加信号浏览
            window.WndOverlay.OverlayWnds.Add(window);
            BaseWindowViewModel w = new BaseWindowViewModel();

            w = window;
            // Payload order: the slot signal's index plus 100, the original window, the new
            // overlay window, and the index of the owner's selected wall. For example,
            // dragsg.Index 3 is sent as 103.
            mediator.SendMessage(260046962, new object[] { dragsg.Index + 100, Wd, w, OwnerVM.SelectedScreenWall.SpliceWallVM.Index });         //发送消息给Wall

            // Blocks the calling thread for one second before Wd's signal is switched. A further
            // 100 ms pause comes before the first-click call, so the receivers get each step in
            // this order.
            System.Threading.Thread.Sleep(1000);
            // Wd now shows the AREA signal. Its earlier signal was stored as Newsig.LastSignal
            // during conversion.
            Wd.Signal = dragsg;
            Wd.SignalIco = dragsg.SigIco;
            Wd.SendMediationCmd(260046852);

            System.Threading.Thread.Sleep(100);
            Newsig.AddOverlayWindow_FirstClick();
        }

        /// <summary>
        /// 关闭所有叠加窗口()
        /// </summary>
        public void CloseAllOverlay()
        {
            // Overlay windows are collected first and closed afterwards. This keeps the loop over
            // SpliceWindowVMList separate from the UnOverlay_My calls.
            OverlayCardWindowViewModel Overlay_sg = null;
            List<BaseWindowViewModel> Overlays = new List<BaseWindowViewModel>();

            // Only enabled walls in OwnerVM's wall list are searched.
            foreach (ScreenWallViewModel screenWall in OwnerVM.ScreenWallVMList)
            {
                if (screenWall.IsEnabled)
                {
                    foreach (WindowViewModelProperty wndprop in screenWall.SpliceWallVM.SpliceWindowVMList)
                    {
                        // A window is closed only when it is an OverlayCard type and IsOverlay is
                        // true.
                        if (wndprop.WndModel.WndType == WindowType.OverlayCard && wndprop.WndModel.IsOverlay == true)
                        {
                            Overlay_sg = wndprop.WndModel as OverlayCardWindowViewModel;
                            Overlays.Add(Overlay_sg);
                        }
                    }
                }
            }

            if (Overlays.Count > 0)
            {
                foreach (var item in Overlays)
                {
                    (item as OverlayCardWindowViewModel).UnOverlay_My();
                    // There is a 200 ms pause after each window. For example, three overlay
                    // windows block the thread for about 600 ms.
                    System.Threading.Thread.Sleep(200);       //延时
                }
            }
        }

        /// <summary>
        /// 重新设定叠加窗口放到大墙上的操作
        /// </summary>
        /// <param name="Wd"></param>
        public OverlayCardWindowViewModel OverlayOpenSetNew(BaseWindowViewModel Wd, BaseSignalViewModel dragsg)
        {
            // WndSignalCheck gives the window type that dragsg needs. Conversion happens only when
            // that type differs from Wd's type and Wd is not an AREA window; otherwise null is
            // returned.
            WindowType type = Wd.WndSignalCheck(dragsg);
            OverlayCardWindowViewModel newCard = null;

            //判断窗口类型和信号类型是否匹配
            if (Wd.WndType != type && !Wd.IsAREAWnd)
            {
                //创建新窗口
                newCard = Walls.SwitchWindow(type, Wd) as OverlayCardWindowViewModel;

                // For a Card-type signal the new window gets the card's first child, so a Card
                // signal must have at least one child. Other signals are used directly.
                if (dragsg.Type == DeviceType.Card.ToString())
                {
                    newCard.Signal = dragsg.Children[0];
                }
                else
                {
                    newCard.Signal = dragsg;
                }

                newCard.IsNewMode = newCard.GetSignalisNewMode();       //全新的开关模式
                newCard.IsOverlay = true;
                // LastSignal keeps the signal Wd showed before conversion. The icon set below also
                // comes from that earlier signal, not from dragsg.
                newCard.LastSignal = Wd.Signal;                                     //存储下之前设置的信号
                
                newCard.SignalIco = Wd.Signal.SigIco;
                // The colour is applied only in mode 0 with a non-empty ColorString.
                // BrushConverter parses WPF colour text such as "#FF0000" and throws on text it
                // cannot parse.
                if (OwnerVM.OverlayWndMdoe == 0 && OwnerVM.ColorString != null && OwnerVM.ColorString != "")
                {
                    BrushConverter brushConverter = new BrushConverter();
                    newCard.Signal.AreaBrush = (Brush)brushConverter.ConvertFromString(OwnerVM.ColorString);
                }
                //窗口替换, 把当前窗口转换为其他模式 
                Switch_AREAToNor(Wd, newCard);

                // 保存修改修改的数据 
                mediator.TargetColleagueReceive(253755392, 260046852, SpliceWall_SQL.ViewModelToModel(newCard));
            }

            // IsNewMode on Wd is recomputed in both branches, including when no conversion took
            // place.
            Wd.IsNewMode = Wd.GetSignalisNewMode();       //全新的开关模式
            return newCard;
        }


        /// <summary>
        /// 重新设定叠加窗口位置到大墙上的操作
        /// </summary>
        /// <param name="Wd"></param>
        /// 
        public void OverlayOpenSet(BaseWindowViewModel Wd, BaseSignalViewModel dragsg)
        {
            // Same steps as OverlayOpenSetNew, but the new window is kept as a BaseWindowViewModel
            // and nothing is returned to the caller.
            WindowType type = Wd.WndSignalCheck(dragsg);

            //判断窗口类型和信号类型是否匹配
            if (Wd.WndType != type && !Wd.IsAREAWnd)
            {
                //创建新窗口
                BaseWindowViewModel newCard = Walls.SwitchWindow(type, Wd);

                if (dragsg.Type == DeviceType.Card.ToString())
                {
                    newCard.Signal = dragsg.Children[0];
                }
                else
                {
                    newCard.Signal = dragsg;
                }

                newCard.IsNewMode = newCard.GetSignalisNewMode();       //全新的开关模式
                newCard.IsOverlay = true;
                newCard.LastSignal = Wd.Signal;                                     //存储下之前设置的信号

                newCard.SignalIco = Wd.Signal.SigIco;
                if (OwnerVM.OverlayWndMdoe == 0 && OwnerVM.ColorString != null && OwnerVM.ColorString != "")
                {
                    BrushConverter brushConverter = new BrushConverter();
                    newCard.Signal.AreaBrush = (Brush)brushConverter.ConvertFromString(OwnerVM.ColorString);
                }
                //窗口替换, 把当前窗口转换为其他模式 
                Switch_AREAToNor(Wd, newCard);

                // 保存修改修改的数据 
                mediator.TargetColleagueReceive(253755392, 260046852, SpliceWall_SQL.ViewModelToModel(newCard));
            }

            Wd.IsNewMode = Wd.GetSignalisNewMode();       //全新的开关模式
        }



        /// <summary>
        /// 背景信号设置
        /// </summary>
        /// <param name="signal"></param>
        public void AreaBGSigSet(BaseSignalViewModel signal, BaseSignalViewModel overlay_sig, BaseWindowViewModel Wd)
        {
            // Only the first Overlay_Signal entry whose SignalUUID matches overlay_sig is handled,
            // and then the method returns. If no entry matches, nothing changes.
            foreach (Overlay_Signal overlay in OverlaySignals)
            {
                if (overlay.SignalUUID == overlay_sig.UUID)
                {
                    BaseWindowViewModel back_wnd = null;
                    foreach (BaseWindowViewModel wnd in overlay.OverlayWnds)
                    {
                        // The background window is the one with Index 1 and type Overlay.
                        // AreaBGWindow creates it with Index 1, so these two methods must agree on
                        // that value. If several windows match, the last one is removed here.
                        if (wnd.Index == 1)
                        {
                            if (wnd.WndType == WindowType.Overlay)
                            {
                                back_wnd = wnd;
                            }
                        }
                    }

                    //发送消息和数据
                    if (back_wnd != null)
                    {
                        overlay.OverlayWnds.Remove(back_wnd);
                        // The removal is persisted through the mediator using the model produced
                        // by SpliceWall_SQL.ViewModelToModel.
                        mediator.TargetColleagueReceive(253755392, 260046850, SpliceWall_SQL.ViewModelToModel(back_wnd));         //删除叠加信息
                    }

                    // A bare card window that carries only the overlay's UUID and the signal
                    // index. It becomes the parent passed to AreaBGWindow.
                    OverlayCardWindowViewModel Switch_AREA_1 = new OverlayCardWindowViewModel()
                    {
                        Signal = new BaseSignalViewModel()
                        {
                            UUID = overlay.SignalUUID,
                            Index = overlay_sig.Index
                        }
                    };

                    //更新背景窗口
                    AreaBGWindow(overlay, signal, Switch_AREA_1);
                    return;
                }
            }
        }

        /// <summary>
        /// 叠加背景窗口
        /// </summary>
        /// <param name="Signal"></param>
        public void AreaBGWindow(Overlay_Signal sig, BaseSignalViewModel Signal, OverlayCardWindowViewModel Wd)
        {
            // The list is cleared in every mode. In mode 0 it stays empty, and only mode 1 adds a
            // new background window.
            mediator.TargetColleagueReceive(253755392, 260046961, sig.SignalUUID);         //清除选中
            sig.OverlayWnds.Clear();

            if (OwnerVM.OverlayWndMdoe == 1)
            {
                OverlayWindowViewModel Switch_AREA_1 = new OverlayWindowViewModel();
                Switch_AREA_1.IsOverBGWnd = true;


                Switch_AREA_1.mediator = OwnerVM.SelectedScreenWall.SpliceWallVM.mediator;              //窗口的通讯站点;
                Switch_AREA_1.ParentWall = OwnerVM.SelectedScreenWall.SpliceWallVM;                     //窗口的父屏幕;
                Switch_AREA_1.ParentWnd = Wd;                                                           //窗口的父窗口
                Switch_AREA_1.IsAREAWnd = true;



                // The size values are fixed: origin 0,0, original width 1920 and height 20. The
                // scale factor is copied from the parent window Wd.
                Switch_AREA_1.WndSizeDisplayed.ScaleFactor = Wd.WndSizeDisplayed.ScaleFactor;              //窗口画面缩放比例
                Switch_AREA_1.WndSizeDisplayed.OriginalLeft = (double)0;                         //窗口画面左边位置
                Switch_AREA_1.WndSizeDisplayed.OriginalTop = (double)0;                            //窗口画面顶部位置
                Switch_AREA_1.WndSizeDisplayed.OriginalWidth = (double)1920;                                     //窗口画面宽度                 
                Switch_AREA_1.WndSizeDisplayed.Height = (double)20;                                    //窗口画面高度

                // Index 1 is the value AreaBGSigSet searches for when it removes the previous
                // background window.
                Switch_AREA_1.Index = 1;                                                                     //窗口的编号
                Switch_AREA_1.Zindex = 1;
                // The background signal is first passed through the selected wall's SignalChange,
                // and the icon is then taken from the result.
                Switch_AREA_1.Signal = SelectedScreenWall.SpliceWallVM.SignalChange(Signal);                                          //窗口背景画面
                Switch_AREA_1.SignalIco = Switch_AREA_1.Signal.SigIco;                                         //窗口背景画面ico

                // Fractions of the parent window: X 0, Y 0, width 1, height 1, so the background
                // fills the whole parent.
                Switch_AREA_1.PerX = 0.0;                               //横向比例值
                Switch_AREA_1.PerY = 0.0;                               //纵向比例值
                Switch_AREA_1.PerW = 1.0;                               //宽度比例值
                Switch_AREA_1.PerH = 1.0;                               //高度比例值
                sig.OverlayWnds.Add(Switch_AREA_1);

                mediator.TargetColleagueReceive(253755392, 260046849, SpliceWall_SQL.ViewModelToModel(Switch_AREA_1));        //添加      
            }
        }
        #endregion

        public void CheckUse()
        {
        }

        private void dv()
        {
            // Sends a fixed mediator message with the value true.
            mediator.TargetColleagueReceive(267386880, 267386904, true);

        }

        public void GetMode(object data)
        {
            
            // data must be a boxed int. A value of 0 selects mode 0 and stores IsBGRGB as true;
            // any other value, such as 2, selects mode 1 and stores false. The background settings
            // are then sent through the mediator.
            if (((int)data) == 0)
            {
                OwnerVM.OverlayWndMdoe = 0;
                MgrConfig.UpdateWriteXmlData("IsBGRGB", true);
            }
            else
            {
                OwnerVM.OverlayWndMdoe = 1;
                MgrConfig.UpdateWriteXmlData("IsBGRGB", false);
            }
            mediator.TargetColleagueReceive(253755392, 267386951, SplicePane_.SplicePaneVMToModel_BG(OwnerVM));
        }

        /// <summary>
        /// 切换采集卡后更改频点
        /// </summary>
        /// <param name="data"></param>
        public void GetMSPTypeMode(object data)
        {
            // A null control info resets the panel instead of failing.
            QueryControlInfo type = (QueryControlInfo)data;
            if (type != null)
            {
                PanelMspType.NCmdType = type.CmdType;
                PanelMspType.NValue = type.nConType;
                PanelMspType.NPic = type.nConPic;
                PanelMspType.NTxt = type.nConTxt;
                PanelMspType.NMode = type.nConMode;
                // Integer division: an nConType of 2500 gives (2500 / 1000) * 4 = 8, and any value
                // below 1000 gives 0.
                PanelMspType.NView = (((type.nConType) / 1000) * 4);
                PanelMspType.SName = type.nConType.ToString();
            }
            else
            {
                // In the null case NCmdType and SName keep their earlier values. Picture and text
                // are set to 4 only when ForcedEnableTxtPic is on.
                PanelMspType.NValue = 0;
                PanelMspType.NMode = 0;
                PanelMspType.NView = 0;
                if (ForcedEnableTxtPic)
                {
                    PanelMspType.NPic = 4;
                    PanelMspType.NTxt = 4;
                }
                else
                {
                    PanelMspType.NPic = 0;
                    PanelMspType.NTxt = 0;
                }
            }
        }

        /// <summary>
        /// 是否开启轮询
        /// </summary>
        /// <param name="data"></param>
        public void GetLoopStatus(object data)
        {
            // Sets IsEnableLoopStatus on the first plan whose enable is 1. The flag is never set
            // back to false here, and an empty list leaves it unchanged.
            List<SplicePlan> res = (List<SplicePlan>)data;
            for (int i = 0; i < res.Count; i++)
            {
                if (res[i].enable == 1)
                {
                    IsEnableLoopStatus = true;
                    return;
                }
            }
        }

        /// <summary>
        /// 是否支持几合一
        /// </summary>
        /// <param name="data"></param>
        public void GetOutList(object data)
        {
            // IsUsedEchoCard becomes true if any card type lies strictly between 100 and 200. For
            // example, 150 counts, while 100 and 200 do not. The flag is never reset here.
            QueryOutMapList qoList = (QueryOutMapList)data;
            if (qoList != null && qoList.CardTypeList.Length > 0)
            {
                for (int i = 0; i < qoList.CardTypeList.Length; i++)
                {
                    if (qoList.CardTypeList[i].nTypeCard > 100 && qoList.CardTypeList[i].nTypeCard < 200)
                    {
                        IsUsedEchoCard = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 设置IP信号轮询
        /// </summary>
        /// <param name="isPoll"></param>
        /// <param name="SrcID"></param>
        public void SetIPWindowsIsPolling(bool isPoll, int SrcID)
        {
            // Unlike GetAllIpWindwos, this method skips walls that are not enabled, and it checks
            // the window and signal for null.
            for (int j = 0; j < ScreenWallVMList.Count; j++)
            {
                ScreenWallViewModel screenModel = ScreenWallVMList[j];
                if (screenModel.IsEnabled)
                {
                    var o = screenModel.SpliceWallVM.SpliceWindowVMList;
                    for (int i = 0; i < o.Count; i++)
                    {
                        BaseWindowViewModel wnd = o[i].WndModel;
                        if (wnd != null && wnd is IPWindowViewModel)
                        {
                            IPWindowViewModel IpWnd = wnd as IPWindowViewModel;
                            if (IpWnd != null && IpWnd.Signal != null && IpWnd.Signal.Index == SrcID)
                            {
                                IpWnd.IsPolling = isPoll;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Static, so one list is shared by all instances of this class.
        /// </summary>
        private static List<IPWindowViewModel> IPWndAllList = new List<IPWindowViewModel>();

        /// <summary>
        /// 改变通道的切割段落样式
        /// </summary>
        public void ChangeChannelPicStyle()
        {
            // Each caption is matched by title to static channel pictures. If two captions share a
            // title, the later caption's styles win.
            for (int i = 0; i < CaptionList.Count(); i++)
            {
                for (int j = 0; j < BGChannelVMList.Count; j++)
                {
                    if (BGChannelVMList[j].PicVM != null && ChannelSourceEnum.Static == BGChannelVMList[j].PicVM.Type)
                    {
                        if (CaptionList[i] != null && CaptionList[i].MyTitle == BGChannelVMList[j].PicVM.Name)
                        {
                            BGChannelVMList[j].PicVM.SerPicCutStyle = CaptionList[i].CutPieceStyle;
                            BGChannelVMList[j].PicVM.SerPicParagStyle = CaptionList[i].ParagraphStyle;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 保存设备备注文本
        /// </summary>
        /// <param name="type"></param>
        public void SaveDevRemarkIni(string type)
        {
            // Writes only when the INI file already exists. The path joins StartupPath and
            // FILENAME directly, so FILENAME must carry its own separator.
            DEVREMARK reIni = new DEVREMARK();
            string path = System.Windows.Forms.Application.StartupPath + reIni.FILENAME;
            IniFile Inifile = new IniFile(path);
            if (System.IO.File.Exists(path))
            {
                if (type == reIni.WALL)
                {
                    // Wall notes are saved whenever there is at least one wall.
                    if (ScreenWallVMList != null && ScreenWallVMList.Count > 0)
                    {
                        foreach (ScreenWallViewModel Wall in ScreenWallVMList)
                        {
                            if (Wall != null && Wall.SpliceWallVM != null && Wall.SpliceWallVM.ScreenVMList != null && Wall.SpliceWallVM.ScreenVMList.Count > 0)
                            {
                                foreach (ScreenArea Screen in Wall.SpliceWallVM.ScreenVMList)
                                {
                                    // Section is WALL plus the wall index, and the key is the
                                    // screen number. For example, wall 2, screen 5 is written to
                                    // section WALL+"2", key "5".
                                    Inifile.IniWriteValue(reIni.WALL + Wall.Index.ToString(), Screen.Num.ToString(), Screen.Remark);
                                }
                            }
                        }
                    }
                }
                else if (type == reIni.INPUT)
                {
                    if (reIni != null)
                    {
                        if (SignalVMList != null && SignalVMList.Count > 0)
                        {
                            foreach (BaseSignalViewModel Signal in SignalVMList)
                            {
                                if (Signal.Children.Count != 0)
                                {
                                    foreach (BaseSignalViewModel Input in Signal.Children)
                                    {
                                        // Only level-2 children are saved. A null remark is
                                        // skipped and leaves the stored value in place, while an
                                        // empty remark overwrites it.
                                        if (Input.Level == 2 && Input.RemakName != null)
                                        {
                                            Inifile.IniWriteValue(reIni.INPUT, Input.Index.ToString(), Input.RemakName);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (type == reIni.SETTINGS)
                {
                    Inifile.IniWriteValue(reIni.SETTINGS, "IsW4", IsW4.ToString());
                }
                else
                {
                    // Any other type rewrites a blank template: INPUT keys 1 to 144, WALL keys 1
                    // to 4, sections WALL1–WALL4 and SCENE1–SCENE4 each with keys 1 to 32, and
                    // then the current IsW4.
                    for (int i = 0; i < 144; i++)
                    {
                        Inifile.IniWriteValue(reIni.INPUT, (i + 1).ToString(), "");
                    }
                    for (int i = 0; i < 4; i++)
                    {
                        Inifile.IniWriteValue(reIni.WALL, (i + 1).ToString(), "");
                        for (int j = 0; j < 32; j++)
                        {
                            Inifile.IniWriteValue(reIni.WALL + (i + 1).ToString(), (j + 1).ToString(), "");
                            Inifile.IniWriteValue(reIni.SCENE + (i + 1).ToString(), (j + 1).ToString(), "");
                        }
                    }
                    Inifile.IniWriteValue(reIni.SETTINGS, "IsW4", IsW4.ToString());
                }
            }
        }
        /// <summary>
        /// 所有文本的读取
        /// </summary>
        /// <param name="filename"></param>
        public DEVREMARK GetDevRemarkIni(string filename)
        {
            // The file name comes from the filename argument here, not from FILENAME. A missing
            // file is created from the same blank template and the default DEVREMARK is returned.
            string path = System.Windows.Forms.Application.StartupPath + filename;
            DEVREMARK devRe = new DEVREMARK();
            IniFile Inifile = new IniFile(path);
            if (System.IO.File.Exists(path))
            {
                // Boolean.Parse accepts only "true" or "false", ignoring case, and throws
                // otherwise. A file without a valid IsW4 entry stops the read here.
                IsW4 = Boolean.Parse(Inifile.IniReadValue(devRe.SETTINGS, "IsW4").Trim());

                List<String> Sections = Inifile.ReadSections();
                for (int i = 0; i < Sections.Count; i++)
                {
                    if (Sections[i] == devRe.INPUT)
                    {
                        devRe.InputRremarkGroup = new List<string[]>();
                        devRe.InputRremarkGroup = Inifile.IniReadValues(Sections[i]);

                    }
                    else if (Sections[i] == devRe.WALL)
                    {
                        devRe.WallRremarkGroup = new List<string[]>();
                        devRe.WallRremarkGroup = Inifile.IniReadValues(Sections[i]);
                    }
                    // Every section is also compared against WALL1–WALL4 and SCENE1–SCENE4. For
                    // example, section WALL+"3" is stored at index 2, so ScreenRremarkGroup and
                    // SceneRremarkGroup need at least four slots.
                    for (int k = 0; k < 4; k++)
                    {
                        if (Sections[i] == devRe.WALL + (k + 1).ToString())
                        {
                            devRe.ScreenRremarkGroup[k] = new List<string[]>();
                            devRe.ScreenRremarkGroup[k] = Inifile.IniReadValues(Sections[i]);
                        }
                        else if (Sections[i] == devRe.SCENE + (k + 1).ToString())
                        {
                            devRe.SceneRremarkGroup[k] = new List<string[]>();
                            devRe.SceneRremarkGroup[k] = Inifile.IniReadValues(Sections[i]);
                        }
                    }

                }

            }
            else
            {
                for (int i = 0; i < 144; i++)
                {
                    Inifile.IniWriteValue(devRe.INPUT, (i + 1).ToString(), "");
                }
                for (int i = 0; i < 4; i++)
                {
                    Inifile.IniWriteValue(devRe.WALL, (i + 1).ToString(), "");
                    for (int j = 0; j < 32; j++)
                    {
                        Inifile.IniWriteValue(devRe.WALL + (i + 1).ToString(), (j + 1).ToString(), "");
                        Inifile.IniWriteValue(devRe.SCENE + (i + 1).ToString(), (j + 1).ToString(), "");
                    }
                }
                // When the file was missing, IsW4 is not read; its current value is written to the
                // new file.
                Inifile.IniWriteValue(devRe.SETTINGS, "IsW4", IsW4.ToString());
            }
            return devRe;
        }

        private void dw()
        {
            // Sends the same fixed mediator message with true, like dv.
            mediator.TargetColleagueReceive(267386880, 267386904, true);
        }

    }
}
