/*
 * Converts splice-wall window view models into storable window models and back. Saving goes
 * through ViewModelToModel or the list helpers, which pick an OverlayWindow or a SpliceWindow by
 * the IsAREAWnd flag and copy geometry, z-order and signal UUIDs. Loading rebuilds view models
 * from those models. It fetches signal records by UUID through SpliceControlIO and turns each
 * record's type string into a concrete signal view model through one of three lookup tables. The
 * class keeps no state of its own, but ModelToViewModel writes into the wall view model it is
 * given, and it resolves signals before Walls.SwitchWindow and puts them back afterwards.
 */
using DMS.Models;
using DMS.Module;
using DMS.Splice;

using PELRIMEX.IO;

using IronPython.Runtime;

using SpliceControlMgr.ViewModels;

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;


namespace SpliceControlMgr.SQL_ToModel
{
    /// <summary>
    /// Holds only static conversion helpers, so an instance carries nothing and every call works
    /// purely on its arguments.
    /// </summary>
    public class SpliceWall_SQL
    {
        /// <summary>
        /// Saves one window. Area windows (IsAREAWnd true) become an OverlayWindow through
        /// ToModel_, and all others become a SpliceWindow through ToModel; both are returned as
        /// BaseWindow.
        /// </summary>
        public static BaseWindow ViewModelToModel(object data)
        {
            // data must be a BaseWindowViewModel or a subclass, otherwise this cast throws
            // InvalidCastException before anything is built.
            var wndII = (BaseWindowViewModel)data;
            if (wndII.IsAREAWnd)
            {
                return ToModel_(wndII);
            }
            return ToModel(wndII);
        }
        /// <summary>
        /// 把ViewModel转化为Model
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static SpliceWindow ToModel(BaseWindowViewModel wd)
        {
            // ParentWall must be non-null because its UUID and Index are both read. The two size
            // objects go into separate field groups (top/left/width/height and the wndData
            // fields), so both rectangles survive a round trip.
            var sw = new SpliceWindow();
            sw.parentUUID = wd.ParentWall.UUID;
            sw.uuid = wd.UUID;
            sw.wndIndex = wd.Index;
            // A disabled window stores LockZindex instead of its live Zindex. On load,
            // ModelToViewModel puts the stored value straight into Zindex, so a disabled window
            // comes back at its locked layer.
            if (!wd.IsEnabled)
            {
                sw.zIndex = wd.LockZindex;
            }
            else
            {
                sw.zIndex = wd.Zindex;
            }
            sw.top = wd.WndSizeDisplayed.OriginalTop;
            sw.left = wd.WndSizeDisplayed.OriginalLeft;
            sw.width = wd.WndSizeDisplayed.OriginalWidth;
            sw.height = wd.WndSizeDisplayed.OriginalHeight;
            // Overlayheight is written only by this method, not by ToModel_, and ModelToViewModel
            // reads it back into OverlayOriginalHeight.
            sw.Overlayheight = wd.WndSizeDisplayed.OverlayOriginalHeight;
            sw.wndDataLeft = wd.WndSizeDataSend.OriginalLeft;
            sw.wndDataTop = wd.WndSizeDataSend.OriginalTop;
            sw.wndDataWidth = wd.WndSizeDataSend.OriginalWidth;
            sw.wndDataHeigth = wd.WndSizeDataSend.OriginalHeight;
            sw.isAREAWnd = wd.IsAREAWnd;
            sw.parentwallIndex = wd.ParentWall.Index;
            // With no signal, signalUUID is not assigned here and keeps the value SpliceWindow
            // starts with.
            if (wd.Signal != null)
            {
                sw.signalUUID = wd.Signal.UUID;
            }
            // The previous signal is recorded only while an overlay is open. If LastSignal exists
            // but IsOverlay is false, neither lastsignalUUID nor isoverlayopen is written, so this
            // method only ever sets isoverlayopen to true.
            if (wd.LastSignal != null && wd.IsOverlay)
            {
                sw.lastsignalUUID = wd.LastSignal.UUID;
                sw.isoverlayopen = wd.IsOverlay;
            }
            return sw;
        }
        /// <summary>
        /// Saves an area window as an OverlayWindow. Unlike ToModel, it has no LockZindex branch
        /// and no overlay height, and it forces isAREAWnd to true whatever the view model says,
        /// which lets ListViewModelToModel_Overlay pass every item through it.
        /// </summary>
        public static OverlayWindow ToModel_(BaseWindowViewModel wd)
        {
            var sw = new OverlayWindow();
            sw.parentUUID = wd.ParentWall.UUID;
            sw.uuid = wd.UUID;
            sw.wndIndex = wd.Index;
            sw.zIndex = wd.Zindex;
            sw.top = wd.WndSizeDisplayed.OriginalTop;
            sw.left = wd.WndSizeDisplayed.OriginalLeft;
            sw.width = wd.WndSizeDisplayed.OriginalWidth;
            sw.height = wd.WndSizeDisplayed.OriginalHeight;
            sw.wndDataLeft = wd.WndSizeDataSend.OriginalLeft;
            sw.wndDataTop = wd.WndSizeDataSend.OriginalTop;
            sw.wndDataWidth = wd.WndSizeDataSend.OriginalWidth;
            sw.wndDataHeigth = wd.WndSizeDataSend.OriginalHeight;
            sw.isAREAWnd = true;
            // PerX, PerY, PerW and PerH are stored as px, py, pw and ph and are read back
            // unchanged by both overlay loaders.
            sw.px = wd.PerX;
            sw.py = wd.PerY;
            sw.pw = wd.PerW;
            sw.ph = wd.PerH;
            // areaUUID is taken from the parent window's signal only when this window has its own
            // signal and a parent window. A parent window whose Signal is null would throw here.
            // The overlay loaders rebuild that parent as a placeholder that holds just this UUID.
            if (wd.Signal != null)
            {
                sw.signalUUID = wd.Signal.UUID;
                if (wd.ParentWnd != null)
                {
                    sw.areaUUID = wd.ParentWnd.Signal.UUID;
                }
            }
            return sw;
        }
        /// <summary>
        /// Rebuilds an overlay window view model. ParentWall and ParentWnd are fresh placeholders
        /// that carry only the saved UUIDs and are not links to live objects, so ToModel_ can write
        /// parentUUID and areaUUID back unchanged.
        /// </summary>
        public static OverlayWindowViewModel ModelToViewModel_(OverlayWindow mode, IMediator mpater)
        {
            var wc = new OverlayWindowViewModel();
            wc.ParentWall = new BaseWallViewModel();
            wc.ParentWall.UUID = mode.parentUUID;
            wc.mediator = mpater;
            wc.UUID = mode.uuid;
            wc.Index = mode.wndIndex;
            wc.Zindex = mode.zIndex;
            wc.WndSizeDisplayed.OriginalTop = mode.top;
            wc.WndSizeDisplayed.OriginalLeft = mode.left;
            wc.WndSizeDisplayed.OriginalWidth = mode.width;
            wc.WndSizeDisplayed.OriginalHeight = mode.height;
            wc.WndSizeDataSend.OriginalLeft = mode.wndDataLeft;
            wc.WndSizeDataSend.OriginalTop = mode.wndDataTop;
            wc.WndSizeDataSend.OriginalWidth = mode.wndDataWidth;
            wc.WndSizeDataSend.OriginalHeight = mode.wndDataHeigth;
            wc.IsAREAWnd = true;
            wc.PerX = mode.px;
            wc.PerY = mode.py;
            wc.PerW = mode.pw;
            wc.PerH = mode.ph;
            wc.ParentWnd = new BaseWindowViewModel();
            wc.ParentWnd.Signal = new BaseSignalViewModel();
            wc.ParentWnd.Signal.UUID = mode.areaUUID;
            // SignalChange has no AREA case, so a record of that type, a record of an unknown type
            // and a missing record all leave Signal null and fall through to the SDI fallback
            // below.
            SignalInput signalInput = SpliceControlIO.LoadControlInputSignalFromUUID(mode.signalUUID);
            if (signalInput != null)
            {
                SignalChange(SignalTree.ToVeiwModel(signalInput), wc, mpater);
            }
            // Only a signal resolved from the record has mode.signalUUID re-applied; the fallback
            // does not. Example: a missing record yields an SDI signal with whatever UUID its
            // constructor gives, and that is the UUID ToModel_ would save next.
            if (wc.Signal == null)
            {
                wc.Signal = new SDISignalViewModel(mpater);
            }
            else
            {
                wc.Signal.UUID = mode.signalUUID;
            }
            return wc;
        }
        /// <summary>
        /// Follows the same steps as ModelToViewModel_, line for line, but builds an
        /// OverlayWindowBGViewModel. A change to one overlay loader normally belongs in both.
        /// </summary>
        public static OverlayWindowBGViewModel ModelToViewModel_BG(OverlayWindow mode, IMediator mpater)
        {
            var wc = new OverlayWindowBGViewModel();
            wc.ParentWall = new BaseWallViewModel();
            wc.ParentWall.UUID = mode.parentUUID;
            wc.mediator = mpater;
            wc.UUID = mode.uuid;
            wc.Index = mode.wndIndex;
            wc.Zindex = mode.zIndex;
            wc.WndSizeDisplayed.OriginalTop = mode.top;
            wc.WndSizeDisplayed.OriginalLeft = mode.left;
            wc.WndSizeDisplayed.OriginalWidth = mode.width;
            wc.WndSizeDisplayed.OriginalHeight = mode.height;
            wc.WndSizeDataSend.OriginalLeft = mode.wndDataLeft;
            wc.WndSizeDataSend.OriginalTop = mode.wndDataTop;
            wc.WndSizeDataSend.OriginalWidth = mode.wndDataWidth;
            wc.WndSizeDataSend.OriginalHeight = mode.wndDataHeigth;
            wc.IsAREAWnd = true;
            wc.PerX = mode.px;
            wc.PerY = mode.py;
            wc.PerW = mode.pw;
            wc.PerH = mode.ph;
            wc.ParentWnd = new BaseWindowViewModel();
            wc.ParentWnd.Signal = new BaseSignalViewModel();
            wc.ParentWnd.Signal.UUID = mode.areaUUID;
            SignalInput signalInput = SpliceControlIO.LoadControlInputSignalFromUUID(mode.signalUUID);
            if (signalInput != null)
            {
                SignalChange(SignalTree.ToVeiwModel(signalInput), wc, mpater);
            }
            if (wc.Signal == null)
            {
                wc.Signal = new SDISignalViewModel(mpater);
            }
            else
            {
                wc.Signal.UUID = mode.signalUUID;
            }
            return wc;
        }
        /// <summary>
        /// 把Model转化为ViewModel
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static BaseWindowViewModel ModelToViewModel(BaseWindow model, IMediator mpater, SpliceWallViewModel splicewall)
        {
            // Loads a normal wall window. Signals are resolved onto this temporary view model
            // first, then the window object is swapped for its type-specific form, and only then
            // are the child signals and UUID attached.
            var wc = new BaseWindowViewModel();
            // The caller's splicewall becomes ParentWall, and its UUID is then overwritten with
            // model.parentUUID, so the shared wall object is changed as a side effect.
            wc.ParentWall = splicewall;
            wc.ParentWall.UUID = model.parentUUID;
            wc.mediator = mpater;
            wc.UUID = model.uuid;
            wc.Index = model.wndIndex;
            wc.Zindex = model.zIndex;
            wc.WndSizeDisplayed.OriginalTop = model.top;
            wc.WndSizeDisplayed.OriginalLeft = model.left;
            wc.WndSizeDisplayed.OriginalWidth = model.width;
            wc.WndSizeDisplayed.OriginalHeight = model.height;
            wc.WndSizeDisplayed.OverlayOriginalHeight = model.Overlayheight;
            wc.WndSizeDataSend.OriginalLeft = model.wndDataLeft;
            wc.WndSizeDataSend.OriginalTop = model.wndDataTop;
            wc.WndSizeDataSend.OriginalWidth = model.wndDataWidth;
            wc.WndSizeDataSend.OriginalHeight = model.wndDataHeigth;
            wc.IsAREAWnd = model.isAREAWnd;
            // The window's own signal and that signal's children are both looked up by the same
            // signalUUID. The children are attached only after SwitchWindow, once the final window
            // object exists.
            SignalInput signalInput = SpliceControlIO.LoadControlInputSignalFromUUID(model.signalUUID);
            List<SignalInput> signalIn = SpliceControlIO.LoadControlInputSignalFromParent(model.signalUUID);
            if (signalInput != null)
            {
                // SignalChange_Nor, unlike SignalChange, handles AREA and disables such a signal.
                SignalChange_Nor(SignalTree.ToVeiwModel(signalInput), wc, mpater);
            }
            // The previous signal is only looked up when a lastsignalUUID was stored, which
            // ToModel does only for windows with an open overlay.
            if (model.lastsignalUUID != null)
            {
                SignalInput last_signalInput = SpliceControlIO.LoadControlInputSignalFromUUID(model.lastsignalUUID);
                if (last_signalInput != null)
                {
                    SignalChange_NorLast(SignalTree.ToVeiwModel(last_signalInput), wc, mpater);
                }
            }
            if (wc.Signal == null)
            {
                // This fallback takes the mediator from splicewall rather than from the mpater
                // argument used everywhere else.
                wc.Signal = new SDISignalViewModel(splicewall.mediator);
            }
            // wc is replaced by the result of Walls.SwitchWindow, so Signal and LastSignal are
            // held here and assigned again to whatever it returns. Without this, the resolved
            // signals would not be guaranteed to be on the returned object.
            BaseSignalViewModel tmpsig, tmpLastsig;
            tmpsig = wc.Signal;
            tmpLastsig = wc.LastSignal;
            // A type with no case below, such as VGA, HDMI or SDI, leaves wty at the enum's
            // default value, and that value is still passed to SwitchWindow.
            WindowType wty = new WindowType();
            // IP and IP4K both map to the IP window type, and AREA maps to OverlayCard.
            switch (wc.Signal.Type)
            {
                case "AREA":
                    wty = WindowType.OverlayCard;
                    break;
                case "4K":
                    wty = WindowType.K4;
                    break;
                case "IP":
                    wty = WindowType.IP;
                    break;
                case "IP4K":
                    wty = WindowType.IP;
                    break;
                default:
                    break;
            }
            wc = Walls.SwitchWindow(wty, wc);
            wc.Signal = tmpsig;
            wc.LastSignal = tmpLastsig;
            // IsNewMode is only touched when the children query returned a list. With a null list,
            // it keeps the value it had on the object SwitchWindow returned.
            if (signalIn != null)
            {
                foreach (var item in signalIn)
                {
                    // Each child view model has its Parent set to the window's signal, which
                    // builds a two-level tree. Null entries are skipped but still count toward
                    // signalIn.Count below.
                    if (item != null)
                    {
                        BaseSignalViewModel bs_child_f = SignalTree.ToVeiwModel(item);
                        wc.Signal.Children.Add(bs_child_f);
                        bs_child_f.Parent = wc.Signal;
                    }
                }
                // IsNewMode is computed only for fewer than four children on a level-2 signal that
                // is neither CVBS_Q nor AREA. Example: three children, Level 2 and type HDMI call
                // GetSignalisNewMode, while four children, or type CVBS_Q, give false.
                if (signalIn.Count < 4)
                {
                    if (wc.Signal.Level == 2 && wc.Signal.Type != "CVBS_Q" && wc.Signal.Type != "AREA")
                    {
                        wc.IsNewMode = wc.GetSignalisNewMode();
                    }
                    else
                    {
                        wc.IsNewMode = false;
                    }
                }
                else
                {
                    wc.IsNewMode = false;
                }
            }
            // The saved UUID is applied last, after SwitchWindow, so even the SDI fallback ends up
            // carrying model.signalUUID here, unlike in the overlay loaders.
            wc.Signal.UUID = model.signalUUID;
            // IsOverlay is copied straight from isoverlayopen, which ToModel writes only when an
            // overlay was open with a last signal.
            wc.IsOverlay = model.isoverlayopen;
            //窗口状态列表记录
            wc.tempLocation.lastLeft = wc.WndSizeDisplayed.OriginalLeft;
            // tempLocation is seeded from the displayed rectangle just loaded, not from the
            // data-send rectangle.
            wc.tempLocation.lastTop = wc.WndSizeDisplayed.OriginalTop;
            wc.tempLocation.lastWidth = wc.WndSizeDisplayed.OriginalWidth;
            wc.tempLocation.lastHeight = wc.WndSizeDisplayed.OriginalHeight;
            return wc;
        }
        /// <summary>
        /// parameter Is Winodw to display,SignalInput
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static List<BaseWindow> ListViewModelToModel(object data)
        {
            var windows = ((ObservableCollection<WindowViewModelProperty>)data).ToList();
            List<BaseWindow> mdls = new List<BaseWindow>();
            BaseWindow md = null;
            foreach (var item in windows)
            {
                md = ViewModelToModel(item.WndModel);
                mdls.Add(md);
            }
            return mdls;
        }
        /// <summary>
        /// Saves overlay windows. Every item goes through ToModel_ regardless of its own IsAREAWnd
        /// flag, so each result is marked as an area window.
        /// </summary>
        public static List<OverlayWindow> ListViewModelToModel_Overlay(object data)
        {
            var windows = ((ObservableCollection<BaseWindowViewModel>)data).ToList();
            List<OverlayWindow> mdls = new List<OverlayWindow>();
            OverlayWindow md = null;
            foreach (var item in windows)
            {
                md = ToModel_(item);
                mdls.Add(md);
            }
            return mdls;
        }
        /// <summary>
        /// Replaces viewmodel.Signal with a typed signal view model chosen by VM.Type and copies
        /// VM's base data into it through BaseSignalToSignal. Matching is exact and case-sensitive.
        /// A null, unknown or AREA type matches no case and leaves viewmodel.Signal as it was,
        /// which the overlay loaders check afterwards.
        /// </summary>
        public static void SignalChange(BaseSignalViewModel VM, BaseWindowViewModel viewmodel, IMediator mpater)
        {
            //启动对应的信号处理
            string signalType = VM.Type;//设置的信号类型
            switch (signalType)
            {
                case "VGA":
                    var sign01 = new VGASignalViewModel(mpater);
                    sign01.BaseSignalToSignal(VM);
                    viewmodel.Signal = sign01;
                    break;
                case "YPbPr":
                    var sign02 = new YPbPrSignalViewModel(mpater);
                    sign02.BaseSignalToSignal(VM);
                    viewmodel.Signal = sign02;
                    break;
                case "IP":
                    var sign03 = new IPSignalViewModel(mpater);
                    sign03.BaseSignalToSignal(VM);
                    viewmodel.Signal = sign03;
                    break;
                // IP4K shares IPSignalViewModel with IP, so the two differ only in the data
                // BaseSignalToSignal copies from VM.
                case "IP4K":
                    var sign04 = new IPSignalViewModel(mpater);
                    sign04.BaseSignalToSignal(VM);
                    viewmodel.Signal = sign04;
                    break;
                case "CVBS_Q":
                    var sign05 = new CVBS_QSignalViewModel(mpater);
                    sign05.BaseSignalToSignal(VM);
                    viewmodel.Signal = sign05;
                    break;
                case "SDI":
                    var sign06 = new SDISignalViewModel(mpater);
                    sign06.BaseSignalToSignal(VM);
                    viewmodel.Signal = sign06;
                    break;
                case "DVI":
                    var sign07 = new DVISignalViewModel(mpater);
                    sign07.BaseSignalToSignal(VM);
                    viewmodel.Signal = sign07;
                    break;
                case "HDMI":
                    var sign08 = new HDMISignalViewModel(mpater);
                    sign08.BaseSignalToSignal(VM);
                    viewmodel.Signal = sign08;
                    break;
                case "4K":
                    var sign09 = new K4SignalViewModel(mpater);
                    sign09.BaseSignalToSignal(VM);
                    viewmodel.Signal = sign09;
                    break;
                case "Mode_New":
                    var sign13 = new Mode_NewSignalViewModel(mpater);
                    sign13.BaseSignalToSignal(VM);
                    viewmodel.Signal = sign13;
                    break;
                case "Mode_Quad":
                    var sign14 = new Mode_QuadSignalViewModel(mpater);
                    sign14.BaseSignalToSignal(VM);
                    viewmodel.Signal = sign14;
                    break;
                case "Mode":
                    var sign15 = new ModeSignalViewModel(mpater);
                    sign15.BaseSignalToSignal(VM);
                    viewmodel.Signal = sign15;
                    break;
                // The Android type is handled by H8SignalViewModel.
                case "Android":
                    var sign16 = new H8SignalViewModel(mpater);
                    sign16.BaseSignalToSignal(VM);
                    viewmodel.Signal = sign16;
                    break;
                case "IP_Mode":
                    var sign17 = new IPModeSignalViewModel(mpater);
                    sign17.BaseSignalToSignal(VM);
                    viewmodel.Signal = sign17;
                    break;
                default:
                    break;

            }
        }
        /// <summary>
        /// Uses the same table as SignalChange and is used for normal wall windows, with one extra
        /// case: AREA becomes an AREASignalViewModel that is disabled after being assigned.
        /// </summary>
        public static void SignalChange_Nor(BaseSignalViewModel VM, BaseWindowViewModel viewmodel, IMediator mpater)
        {
            //启动对应的信号处理
            string signalType = VM.Type;//设置的信号类型
            switch (signalType)
            {
                case "VGA":
                    var sign01 = new VGASignalViewModel(mpater);
                    sign01.BaseSignalToSignal(VM);
                    viewmodel.Signal = sign01;
                    break;
                case "YPbPr":
                    var sign02 = new YPbPrSignalViewModel(mpater);
                    sign02.BaseSignalToSignal(VM);
                    viewmodel.Signal = sign02;
                    break;
                case "IP":
                    var sign03 = new IPSignalViewModel(mpater);
                    sign03.BaseSignalToSignal(VM);
                    viewmodel.Signal = sign03;
                    break;
                case "IP4K":
                    var sign04 = new IPSignalViewModel(mpater);
                    sign04.BaseSignalToSignal(VM);
                    viewmodel.Signal = sign04;
                    break;
                case "CVBS_Q":
                    var sign05 = new CVBS_QSignalViewModel(mpater);
                    sign05.BaseSignalToSignal(VM);
                    viewmodel.Signal = sign05;
                    break;
                case "SDI":
                    var sign06 = new SDISignalViewModel(mpater);
                    sign06.BaseSignalToSignal(VM);
                    viewmodel.Signal = sign06;
                    break;
                case "DVI":
                    var sign07 = new DVISignalViewModel(mpater);
                    sign07.BaseSignalToSignal(VM);
                    viewmodel.Signal = sign07;
                    break;
                case "HDMI":
                    var sign08 = new HDMISignalViewModel(mpater);
                    sign08.BaseSignalToSignal(VM);
                    viewmodel.Signal = sign08;
                    break;
                case "4K":
                    var sign09 = new K4SignalViewModel(mpater);
                    sign09.BaseSignalToSignal(VM);
                    viewmodel.Signal = sign09;
                    break;
                case "AREA":
                    var sign10 = new AREASignalViewModel(mpater);
                    sign10.BaseSignalToSignal(VM);
                    viewmodel.Signal = sign10;
                    // IsEnabled is set after the assignment, on the same object viewmodel.Signal
                    // now holds, so the window sees the disabled state.
                    sign10.IsEnabled = false;
                    break;
                case "Mode_New":
                    var sign13 = new Mode_NewSignalViewModel(mpater);
                    sign13.BaseSignalToSignal(VM);
                    viewmodel.Signal = sign13;
                    break;
                case "Mode_Quad":
                    var sign14 = new Mode_QuadSignalViewModel(mpater);
                    sign14.BaseSignalToSignal(VM);
                    viewmodel.Signal = sign14;
                    break;
                case "Mode":
                    var sign15 = new ModeSignalViewModel(mpater);
                    sign15.BaseSignalToSignal(VM);
                    viewmodel.Signal = sign15;
                    break;
                case "Android":
                    var sign16 = new H8SignalViewModel(mpater);
                    sign16.BaseSignalToSignal(VM);
                    viewmodel.Signal = sign16;
                    break;
                case "IP_Mode":
                    var sign17 = new IPModeSignalViewModel(mpater);
                    sign17.BaseSignalToSignal(VM);
                    viewmodel.Signal = sign17;
                    break;
                default:
                    break;

            }
        }
        /// <summary>
        /// Uses the same table as SignalChange_Nor, including the disabled AREA case, but writes
        /// the result into viewmodel.LastSignal and leaves Signal alone. An unmatched type leaves
        /// LastSignal unchanged, so ModelToViewModel's saved copy stays whatever it was.
        /// </summary>
        public static void SignalChange_NorLast(BaseSignalViewModel VM, BaseWindowViewModel viewmodel, IMediator mpater)
        {
            //启动对应的信号处理
            string signalType = VM.Type;//设置的信号类型
            switch (signalType)
            {
                case "VGA":
                    var sign01 = new VGASignalViewModel(mpater);
                    sign01.BaseSignalToSignal(VM);
                    viewmodel.LastSignal = sign01;
                    break;
                case "YPbPr":
                    var sign02 = new YPbPrSignalViewModel(mpater);
                    sign02.BaseSignalToSignal(VM);
                    viewmodel.LastSignal = sign02;
                    break;
                case "IP":
                    var sign03 = new IPSignalViewModel(mpater);
                    sign03.BaseSignalToSignal(VM);
                    viewmodel.LastSignal = sign03;
                    break;
                case "IP4K":
                    var sign04 = new IPSignalViewModel(mpater);
                    sign04.BaseSignalToSignal(VM);
                    viewmodel.LastSignal = sign04;
                    break;
                case "CVBS_Q":
                    var sign05 = new CVBS_QSignalViewModel(mpater);
                    sign05.BaseSignalToSignal(VM);
                    viewmodel.LastSignal = sign05;
                    break;
                case "SDI":
                    var sign06 = new SDISignalViewModel(mpater);
                    sign06.BaseSignalToSignal(VM);
                    viewmodel.LastSignal = sign06;
                    break;
                case "DVI":
                    var sign07 = new DVISignalViewModel(mpater);
                    sign07.BaseSignalToSignal(VM);
                    viewmodel.LastSignal = sign07;
                    break;
                case "HDMI":
                    var sign08 = new HDMISignalViewModel(mpater);
                    sign08.BaseSignalToSignal(VM);
                    viewmodel.LastSignal = sign08;
                    break;
                case "4K":
                    var sign09 = new K4SignalViewModel(mpater);
                    sign09.BaseSignalToSignal(VM);
                    viewmodel.LastSignal = sign09;
                    break;
                case "AREA":
                    var sign10 = new AREASignalViewModel(mpater);
                    sign10.BaseSignalToSignal(VM);
                    viewmodel.LastSignal = sign10;
                    sign10.IsEnabled = false;
                    break;
                case "Mode_New":
                    var sign13 = new Mode_NewSignalViewModel(mpater);
                    sign13.BaseSignalToSignal(VM);
                    viewmodel.LastSignal = sign13;
                    break;
                case "Mode_Quad":
                    var sign14 = new Mode_QuadSignalViewModel(mpater);
                    sign14.BaseSignalToSignal(VM);
                    viewmodel.LastSignal = sign14;
                    break;
                case "Mode":
                    var sign15 = new ModeSignalViewModel(mpater);
                    sign15.BaseSignalToSignal(VM);
                    viewmodel.LastSignal = sign15;
                    break;
                case "Android":
                    var sign16 = new H8SignalViewModel(mpater);
                    sign16.BaseSignalToSignal(VM);
                    viewmodel.LastSignal = sign16;
                    break;
                case "IP_Mode":
                    var sign17 = new IPModeSignalViewModel(mpater);
                    sign17.BaseSignalToSignal(VM);
                    viewmodel.LastSignal = sign17;
                    break;
                default:
                    break;

            }
        }
    }

}
