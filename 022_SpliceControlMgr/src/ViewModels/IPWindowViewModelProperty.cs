/*
 * Holds the view-model state for an IP window on the splice wall: the owning splice pane and IP
 * window view models, the IP_Signal whose sub-windows it shows, and a polling flag. Assigning
 * Signal drives the work. It raises change notification and copies the brush. Then, when the
 * parent wall chain reaches an IPSignals list and the signal's Type is "IP", it looks up the
 * IP_Signal whose SrcID equals the signal's Index. The match's sub-windows are re-parented to this
 * window and laid out from their fractional positions against this window's displayed size, and
 * SPVM, if set, is handed the match. The constructor fixes the window type to IP.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Linq.Expressions;
using SpliceControlMgr.ViewModels;
using SpliceControlMgr;
using DMS.Module;
using DMS.Data;
using DMS.Splice;
using PELRIMEX.MVVMUtils;
using PELRIMEX.MVVMUtils.Controls;
using Caliburn.Micro;



namespace SpliceControlMgr.ViewModels
{
    public class IPWindowViewModelProperty : BaseWindowViewModel
    {
        /// <summary>
        /// Back reference to the splice pane; when set, the Signal setter passes each matched
        /// IP_Signal with sub-windows to its GetAllIpWindwos.
        /// </summary>
        private SplicePaneViewModel sPVM;
        /// <summary>
        /// Owning IP window view model; this class only stores and returns it.
        /// </summary>
        private IPWindowViewModel ownerVM;
        /// <summary>
        /// 改变上层以及父亲窗口
        /// </summary>
        public SplicePaneViewModel SPVM
        {
            get
            {
                return sPVM;
            }
            set
            {
                sPVM = value;
            }
        }
        /// <summary>
        /// 指向上层
        /// </summary>
        public IPWindowViewModel OwnerVM
        {
            get
            {
                return ownerVM;
            }
            set
            {
                ownerVM = value;
            }
        }
        /// <summary>
        /// IP多层嵌套
        /// </summary>
        private IP_Signal ipwnd = new IP_Signal();
        /// <summary>
        /// Backing field for Signal; the getter returns it with no lookup.
        /// </summary>
        private BaseSignalViewModel signal;
        /// <summary>
        /// Starts false and changes only through IsPolling, which raises change notification.
        /// </summary>
        private bool isPolling = false;
        public IPWindowViewModelProperty()
        {
            WndType = WindowType.IP;
        }
        public IP_Signal IPwnd
        {
            get { return ipwnd; }
            // Replacing IPwnd notifies bound views, so a new match found by the Signal setter
            // updates the sub-window display.
            set { ipwnd = value;NotifyOfPropertyChange(() => IPwnd); }
        }
        /// <summary>
        /// 改变编辑状态  IP层级嵌套
        /// </summary>
        public override BaseSignalViewModel Signal
        {
            get { return signal; }
            set
            {
                signal = value;
                NotifyOfPropertyChange(() => Signal);
                // The field is stored and notified before this line reads value.SignalBrush, so
                // assigning null throws here with the null already kept.
                SignalBrush = value.SignalBrush;
                // Without the full wall, pane and parent chain and its IPSignals list, only the
                // brush is copied; SignalText and SignalIco keep their previous values.
                if (ParentWall == null || ParentWall.ParentVM == null || ParentWall.ParentVM.ParentVM == null || ParentWall.ParentVM.ParentVM.IPSignals == null)
                    return ;
                

                // Signals of any other type fall through with no lookup and no text or icon
                // update.
                if (signal.Type == "IP")
                {
                    if (ParentWall != null)
                    {
                        foreach (var iPSignal in ParentWall.ParentVM.ParentVM.IPSignals)
                        {
                            // The first entry whose SrcID equals the signal Index ends the search
                            // at the break below, whether or not it had sub-windows.
                            if (signal.Index == iPSignal.SrcID)
                            {
                                if (iPSignal != null && iPSignal.IPWnds != null && iPSignal.IPWnds.Count > 0)
                                {
                                    // IPwnd is only replaced when the match has at least one
                                    // sub-window, and the layout below only runs for the IPwnd
                                    // taken from this match.
                                    IPwnd = iPSignal;
                                    // 改变上层窗口以及父亲窗口
                                    if (SPVM != null)
                                    {
                                        SPVM.GetAllIpWindwos(iPSignal.SrcID, IPwnd);
                                    }
                                }
                                if (IPwnd == iPSignal)
                                foreach (var item1 in IPwnd.IPWnds)
                                {
                                    // Each laid-out sub-window points to the same wall and to this
                                    // window as its parent.
                                    item1.ParentWall = ParentWall;
                                    item1.ParentWnd = this;
                                        
                                    // 解决IP窗口重叠问题，重新定义Per 
                                    if (double.IsNaN(item1.PerW) || double.IsNaN(item1.PerH) || double.IsNaN(item1.PerY))
                                        break;
                                    if (double.IsNaN(item1.PerX))
                                        break;
                                    // Width and left are fractions of OriginalWidth, height and
                                    // top of OverlayOriginalHeight; e.g. OriginalWidth 800 with
                                    // PerW 0.5 and PerX 0.25 gives width 400 and left 200.
                                    item1.WndSizeDisplayed.OriginalWidth = WndSizeDisplayed.OriginalWidth * item1.PerW;
                                    item1.WndSizeDisplayed.OriginalHeight = WndSizeDisplayed.OverlayOriginalHeight * item1.PerH;
                                    item1.WndSizeDisplayed.OriginalTop = WndSizeDisplayed.OverlayOriginalHeight * item1.PerY;
                                    item1.WndSizeDisplayed.OriginalLeft = WndSizeDisplayed.OriginalWidth * item1.PerX;
                                    // The sub-window takes this window's scale factor, so it is
                                    // scaled the same way as its parent.
                                    item1.WndSizeDisplayed.ScaleFactor = WndSizeDisplayed.ScaleFactor;
                                    item1.ResetOverlayPer(item1);
                                }
                                // At most one IPSignals entry is applied per assignment.
                                break;
                            }

                        }
                    
                    }
                    
                    // Text and icon are set only for IP signals that passed the parent-chain
                    // check.
                    SignalText = signal.Name;
                    SignalIco = signal.SigIco;
                    return;
                }
                
            }
        }
        public bool IsPolling
        {
            get { return isPolling; }
            set
            {
                isPolling = value;
                NotifyOfPropertyChange(() => IsPolling);
            }
        }
    }
}
