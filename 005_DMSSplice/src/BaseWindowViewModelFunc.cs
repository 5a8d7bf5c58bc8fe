using System.Windows;

namespace DMS.Splice
{
    public partial class BaseWindowViewModelFunc : BaseWindowViewModelProperty
    {
        /// <summary>
        /// Hands this window to the mediator under mode (open, close, switch, move, z-order…),
        /// which turns it into the controller command and the stored record. Nothing is sent
        /// while no mediator is set.
        /// </summary>
        public virtual void SendMediationCmd(int mode)
        {
            if (mediator != null)
            {
                mediator.SendMessage(mode, this);
            }
        }

        /// <summary>
        /// Keeps wvm's rectangle as the one Restore goes back to.
        /// </summary>
        public void SaveLastStep(BaseWindowViewModel wvm)
        {
            wvm.SaveLastStep();
        }

        /// <summary>
        /// Puts wvm back on the rectangle kept by SaveLastStep and moves the window there.
        /// </summary>
        public void BackToOldWVM(BaseWindowViewModel wvm)
        {
            wvm.WndSizeDisplayed.OriginalLeft = wvm.lastLocation.lastLeft;
            wvm.WndSizeDisplayed.OriginalTop = wvm.lastLocation.lastTop;
            wvm.WndSizeDisplayed.OriginalWidth = wvm.lastLocation.lastWidth;
            wvm.WndSizeDisplayed.OriginalHeight = wvm.lastLocation.lastHeight;
            wvm.SettingScreenSpan(wvm);
            wvm.GetNotEdgeSize(wvm, wvm.ParentWall.ParentVM);
            wvm.SendMediationCmd((int)DMS.Module.SpliceWallModes.WndSizeChanged);
        }

        /// <summary>
        /// The kind of window a signal is shown in, by the signal's type as Walls.NewWindow reads it.
        /// </summary>
        public WindowType WndSignalCheck(BaseSignalViewModel signal)
        {
            switch (signal.Type.ToLowerInvariant())
            {
                case "area":
                case "card":
                    return WindowType.OverlayCard;
                case "ip":
                case "ip_mode":
                    return WindowType.IP;
                case "echo":
                    return WindowType.ECHO;
                default:
                    return WindowType.Normal;
            }
        }

        /// <summary>
        /// Puts newWnd, made by Walls.SwitchWindow from this window, in this window's place on the
        /// wall and switches the controller's window to newWnd's signal.
        /// </summary>
        public void SwitchTheNewWindow(BaseWindowViewModel newWnd)
        {
            ParentWall.FindWindowVM(UUID).WndModel = newWnd;
            newWnd.SendMediationCmd((int)DMS.Module.SpliceWallModes.SwitchSignal);
        }

        /// <summary>
        /// Opens the context menu of the window's view.
        /// </summary>
        public virtual void ShowWndMenu(object view)
        {
            FrameworkElement element = view as FrameworkElement;
            if (element != null && element.ContextMenu != null)
            {
                element.ContextMenu.PlacementTarget = element;
                element.ContextMenu.IsOpen = true;
            }
        }

        /// <summary>
        /// A press on the window's menu button; the window kinds that have one open their menu.
        /// </summary>
        public virtual void WindowMenu_PreviewMouseLeftButtonDown(object view, System.Windows.Input.MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Keeps wnd's place inside its parent window as fractions of the parent's width and
        /// overlay height, so it follows when the parent is resized.
        /// </summary>
        public void ResetOverlayPer(BaseWindowViewModel wnd)
        {
            if (wnd.ParentWnd == null)
            {
                return;
            }
            wnd.PerX = wnd.WndSizeDisplayed.OriginalLeft / wnd.ParentWnd.WndSizeDisplayed.OriginalWidth;
            wnd.PerY = wnd.WndSizeDisplayed.OriginalTop / wnd.ParentWnd.WndSizeDisplayed.OverlayOriginalHeight;
            wnd.PerW = wnd.WndSizeDisplayed.OriginalWidth / wnd.ParentWnd.WndSizeDisplayed.OriginalWidth;
            wnd.PerH = wnd.WndSizeDisplayed.OriginalHeight / wnd.ParentWnd.WndSizeDisplayed.OverlayOriginalHeight;
        }
    }
}
