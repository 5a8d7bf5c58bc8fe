/*
 * Handles mouse and touch input on the output channel items of a WPF list. A press records its
 * position in _lastMouseDown and, while the splice pane is connected, toggles the channel's index
 * in IsFindOutList. A later move compares against that stored point and starts a drag of the
 * channel view model once it passes the threshold, so a press must come before the move it is
 * measured from. Hidden channels are skipped by both the press and the drag paths.
 */
using DMS.Data;
using DMS.Models;
using DMS.Splice;
using PELRIMEX.MVVMUtils;
using SpliceControlMgr.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace SpliceControlMgr.Views.Setting
{
    /// <summary>
    /// ScreenMapManageView.xaml 的交互逻辑
    /// </summary>
    public partial class ScreenMapManageView : UserControl
    {
        #region 字段
        /// <summary>
        /// Channel indices toggled by the press handlers: a press adds an absent index and removes
        /// a present one, so these handlers never store duplicates.
        /// </summary>
        List<int> IsFindOutList = new List<int>();
        List<int> IsFindOutTempList = new List<int>(); // 临时选中索引
        #endregion
        private SplicePaneViewModel splicePaneVM;
        public ScreenMapManageView(SplicePaneViewModel panel)
        {
            InitializeComponent();
            splicePaneVM = panel;
        }


        #region 拖动部分
        /// <summary>
        /// Start point relative to the pressed item, written by both press handlers and read by
        /// both move handlers; before any press it is (0,0).
        /// </summary>
        Point _lastMouseDown;
        private void ListBoxItem_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var item = sender as ListBoxItem;
            var vm = (OutputChannelViewModel)item.DataContext;
            // Hidden channels record no start point and toggle nothing.
            if (!vm.IsVisible)
            {             
                return;
            }
            var index = vm.ChannelIndex;

            _lastMouseDown = e.GetPosition(item);//记录鼠标按下的开始位置

            //按下处理寻找屏逻辑
            if (e.ClickCount == 2 && (this.splicePaneVM as BaseScreenWallPaneViewModelProperty).IsConnection)
            {
                // Reached only on a double click while connected; double-clicking channel 3 twice
                // adds and then removes 3.
                if (IsFindOutList.Contains(index))
                {
                    IsFindOutList.Remove(index);
                }
                else
                {
                    IsFindOutList.Add(index);
                }
            }
        }

        private void ListBoxItem_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Marking the move handled stops it from reaching other handlers on its route.
            e.Handled = true;
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                var item = sender as ListBoxItem;
                var mousePos = e.GetPosition(item);//当前鼠标位置
                var vm = (OutputChannelViewModel)item.DataContext;
                var index = vm.ChannelIndex;
                
                // A drag begins only past 2 units on either axis: a press at (10,10) and a move to
                // (12.5,10) gives 2.5, which starts one, while a move to (12,11) does not.
                if (Math.Abs(mousePos.X - _lastMouseDown.X) > 2.0 || Math.Abs(mousePos.Y - _lastMouseDown.Y) > 2.0)//判断拖动
                {
                    // A channel with index 0, or a hidden one, is never dragged.
                    if (index > 0 && vm.IsVisible)
                    {
                        // The view model is the drag data; DoDragDrop returns only when the drag
                        // ends.
                        DragDrop.DoDragDrop(this, vm, DragDropEffects.Move);
                    }
                }
            }
        }

        private void ListBoxItem_PreviewTouchDown(object sender, TouchEventArgs e)
        {
            e.Handled = true;
            var item = sender as ListBoxItem;
            var vm = (OutputChannelViewModel)item.DataContext;
            if (!vm.IsVisible)
            {
              
                return;
            }
            var index = vm.ChannelIndex;
            // Unlike the mouse path, a single touch is enough to toggle the index while connected.
            _lastMouseDown = e.GetTouchPoint(item).Position;//记录鼠标按下的开始位置

            //按下处理寻找屏逻辑
            if ((this.splicePaneVM as BaseScreenWallPaneViewModelProperty).IsConnection)
            {
                if (IsFindOutList.Contains(index))
                {
                    IsFindOutList.Remove(index);
                }
                else
                {
                    IsFindOutList.Add(index);
                }
            }

        }

        private void ListBoxItem_PreviewTouchMove(object sender, TouchEventArgs e)
        {
            e.Handled = true;
            var item = sender as ListBoxItem;
            var mousePos = e.GetTouchPoint(item).Position;//当前鼠标位置
            var vm = (OutputChannelViewModel)item.DataContext;
            var index = vm.ChannelIndex;
            
            // Uses the same 2-unit threshold, with no button check.
            if (Math.Abs(mousePos.X - _lastMouseDown.X) > 2.0 || Math.Abs(mousePos.Y - _lastMouseDown.Y) > 2.0)//判断拖动
            {
                if (index > 0 && vm.IsVisible)
                {
                    DragDrop.DoDragDrop(this, vm, DragDropEffects.Move);
                }
            }
        }




        #endregion


        private void channelVMList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void bimg_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var tbtn = sender as Image;
            var selected = (OutputCardViewModel)tbtn.DataContext;
        }
    }
}
