/*
 * Code-behind for a channel list where a drag starts once a mouse or touch pointer moves more than
 * 2 units from where it went down. Both paths share the _lastMouseDown point, and each drag
 * carries the channel's Index with a Move effect. Mouse entry and a left click turn the static
 * CreateRollIsEnabled flag off and on. Opening either combo box selects a background channel from
 * the box's Tag.
 */
using SpliceControlMgr.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SpliceControlMgr.Views.BaseMap
{
    /// <summary>
    /// BGChannelListView.xaml 的交互逻辑
    /// </summary>
    public partial class BGChannelListView : UserControl
    {
         //开始拖拽的坐标
        private Point _lastMouseDown;
       
        public BGChannelListView()
        {
            InitializeComponent();
        }
       

        // Handles the MouseLeftButtonDown event for the ListViewItem.
        private void ListViewItem_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The point is taken relative to ChannelListView, the same element MouseMove measures
            // against, so both positions share one coordinate space.
            _lastMouseDown = e.GetPosition(ChannelListView);
        }

        private void ListViewItem_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                Point currentPosition = e.GetPosition(ChannelListView);
                // A drag begins only when either axis moves more than 2. For example, going from
                // (10,10) to (12,11) does nothing, while going to (13,10) starts a drag.
                if ((Math.Abs(currentPosition.X - _lastMouseDown.X) > 2) ||
                     (Math.Abs(currentPosition.Y - _lastMouseDown.Y) > 2))
                {
                    // The mouse path drags the list's selected item, while the touch path drags
                    // the item under the touch target.
                    if (ChannelListView.SelectedItem != null)
                    {
                        BGChannelViewModel selectedChannelVM = ChannelListView.SelectedItem as BGChannelViewModel;
                        DragDrop.DoDragDrop(this, selectedChannelVM.Index, DragDropEffects.Move);
                    }
                }
            }
            // The event is marked handled whether or not a drag started.
            e.Handled = true;
        }

        public void ListViewItem_PreviewTouchDown(object sender, TouchEventArgs e)
        {
            // Handling the preview touch event keeps WPF from promoting it to mouse events, so the
            // mouse handlers do not also run for this touch.
            e.Handled = true;
            _lastMouseDown = e.GetTouchPoint(ChannelListView).Position;
        }

        public void ListViewItem_PreviewTouchMove(object sender, TouchEventArgs e)
        {
            e.Handled = true;
            Point currentPosition = e.GetTouchPoint(ChannelListView).Position;
            if ((Math.Abs(currentPosition.X - _lastMouseDown.X) > 2) ||
                 (Math.Abs(currentPosition.Y - _lastMouseDown.Y) > 2))
            {
                // The channel comes from the DataContext of the element under the touch. If the
                // target is not an element, or its DataContext is not a channel, the handler
                // returns without dragging.
                FrameworkElement frameworkElement = e.TouchDevice.Target as FrameworkElement;
                if (frameworkElement == null)
                    return;
                BGChannelViewModel selectedChannelVM = frameworkElement.DataContext as BGChannelViewModel;
                if (selectedChannelVM == null)
                    return;
                DragDrop.DoDragDrop(this, selectedChannelVM.Index, DragDropEffects.Move);
            }
        }

        private void ChannelListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
        }

        public void ChannelListView_MouseEnter(object sender, EventArgs e)
        {
            SplicePaneViewModelProperty.CreateRollIsEnabled = false;
        }
        
        public void ChannelListView_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SplicePaneViewModelProperty.CreateRollIsEnabled = true;
        }
        //选择输入源
        void combox2_DropDownOpened(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            // Tag holds a 1-based channel number as text, and only 1 to 4 map into
            // BGChannelVMList. For example, Tag "3" selects element 2, while 0 or 5 changes
            // nothing. A Tag that is not an integer makes int.Parse throw.
            int index = int.Parse(cb.Tag.ToString());
            SplicePaneViewModel view = (SplicePaneViewModel)this.DataContext;
            if (index > 0 && index < 5)
            {
                view.SelectedBGChannel = view.BGChannelVMList[index - 1];
            }
        }

        void combox1_DropDownOpened(object sender, EventArgs e)
        {
            // Uses the same Tag-to-channel mapping as combox2_DropDownOpened.
            ComboBox cb = (ComboBox)sender;
            int index = int.Parse(cb.Tag.ToString());
            SplicePaneViewModel view = (SplicePaneViewModel)this.DataContext;
            if (index > 0 && index < 5)
            {
                view.SelectedBGChannel = view.BGChannelVMList[index - 1];
            }
        }
    }
}
