/*
 * Code-behind for a WPF view that lists output channels and lets each channel be toggled for "find
 * out" or dragged elsewhere. A mouse double-click or a single touch on a visible item flips that
 * channel's entry in IsFindOutList and, while the pane is connected and the channel index is
 * positive, sends the new on/off state to the server. The press handlers record the press point in
 * _lastMouseDown, and the move handlers read it, so a press must come before a drag can start.
 */
using DMS.Splice;
using SpliceControlMgr.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using SpliceControlMgr.NET;
using System.Windows.Threading;

namespace SpliceControlMgr.Views.Setting
{
    /// <summary>
    /// OutputManageView.xaml 的交互逻辑
    /// </summary>
    public partial class OutputManageView : UserControl
    {
        /// <summary>
        /// Pane view model passed in through the constructor; its IsConnection flag decides whether
        /// toggles happen at all.
        /// </summary>
        SplicePaneViewModel splicePaneVM;

        public OutputManageView(SplicePaneViewModel panel)
        {
            this.InitializeComponent();

            this.splicePaneVM = panel;
        }

        /// <summary>
        /// Press point in the pressed item's coordinates, written by both the mouse and touch press
        /// handlers and read by both move handlers.
        /// </summary>
        Point _lastMouseDown;

        /// <summary>
        /// Channels whose find-out is currently on: a channel found here is switched off (0) and
        /// removed, otherwise switched on (1) and added.
        /// </summary>
        List<int> IsFindOutList = new List<int>();
        List<int> IsFindOutTempList = new List<int>();

        #region 拖拽通道到窗口中

        private void ListBoxItem_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ListBoxItem lbox = sender as ListBoxItem;

            OutputChannelViewModel imgChannelVM = (OutputChannelViewModel)lbox.DataContext;
            // Hidden channels are ignored entirely, and the press point is not updated for them.
            if (!imgChannelVM.IsVisible)
                return;

            int ch = imgChannelVM.ChannelIndex;

            _lastMouseDown = e.GetPosition(lbox);

            // Only the second click of a double-click toggles; a single click just records the
            // drag origin.
            if (e.ClickCount == 2)
            {
                int onoff = 1;
                if (this.splicePaneVM.IsConnection)
                {
                    if (IsFindOutList.Contains(ch))
                    {
                        onoff = 0;
                        IsFindOutList.Remove(ch);
                    }
                    else
                    {
                        IsFindOutList.Add(ch);
                    }

                    // The list changes even for a channel index of 0 or below, but only positive
                    // indices are sent; e.g. channel 3 double-clicked twice sends (3,1) then
                    // (3,0).
                    if(ch>0)
                    SendToServerService.SendCMDFindOut(ch, onoff);
                }
            }

        }

        private void ListBoxItem_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            e.Handled = true;
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                ListBoxItem lbox = sender as ListBoxItem;
                Point p = e.GetPosition(lbox);

                OutputChannelViewModel imgChannelVM = (OutputChannelViewModel)lbox.DataContext;
                int ch = imgChannelVM.ChannelIndex;
                // Drag starts once either axis moves more than 2 units: a press at (10,10) then
                // (12.5,10) starts it, while (12,11) does not.
                if (Math.Abs(p.X - _lastMouseDown.X) > 2.0 || Math.Abs(p.Y - _lastMouseDown.Y) > 2.0)
                {
                    if (ch > 0)
                    {
                        // The channel view model itself is the drag payload, with this control as
                        // the drag source.
                        DragDrop.DoDragDrop(this, imgChannelVM, DragDropEffects.Move);
                    }
                }
            }
        }

        private void ListBoxItem_PreviewTouchDown(object sender, TouchEventArgs e)
        {
            // Unlike the mouse path, every touch press toggles, with no double-tap check.
            e.Handled = true;

            ListBoxItem lbox = sender as ListBoxItem;

            OutputChannelViewModel imgChannelVM = (OutputChannelViewModel)lbox.DataContext;
            if (!imgChannelVM.IsVisible)
                return;
            int ch = imgChannelVM.ChannelIndex;

            _lastMouseDown = e.GetTouchPoint(lbox).Position;


            int onoff = 1;
            if (this.splicePaneVM.IsConnection)
            {
                if (IsFindOutList.Contains(ch))
                {
                    onoff = 0;
                    IsFindOutList.Remove(ch);
                }
                else
                {
                    IsFindOutList.Add(ch);
                }

                if (ch > 0)
                    SendToServerService.SendCMDFindOut(ch, onoff);
            }

        }

        private void ListBoxItem_PreviewTouchMove(object sender, TouchEventArgs e)
        {
            e.Handled = true;
            ListBoxItem lbox = sender as ListBoxItem;
            Point p = e.GetTouchPoint(lbox).Position;

            OutputChannelViewModel imgChannelVM = (OutputChannelViewModel)lbox.DataContext;
            int ch = imgChannelVM.ChannelIndex;
            if (Math.Abs(p.X - _lastMouseDown.X) > 2.0 || Math.Abs(p.Y - _lastMouseDown.Y) > 2.0)
            {
                if (ch > 0)
                {
                    DragDrop.DoDragDrop(this, imgChannelVM, DragDropEffects.Move);
                }
            }
        }

        #endregion

        private void channelVMList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void bimg_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var ee = sender as Image;
            var dataSource = (OutputCardViewModel)ee.DataContext;
        }

    }
}
