/*
 * Status bar control that shows the current time and passes its button clicks to the
 * StatusBarViewModel set as its DataContext. A one-second DispatcherTimer rewrites the clock text,
 * so the text stays empty until the first tick. The protocol button opens a non-modal test dialog
 * and stays disabled until that dialog closes, so only one is open from here at a time.
 */
using DMS.Interface;
using PELRIMEX.MVVMUtils.Controls;
using SpliceControlMgr.ViewModels;
using DMS.Models;
using System.Windows;

namespace SpliceControlMgr.Views.StatusBar
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;

    /// <summary>
    /// StatusBarView.xaml 的交互逻辑
    /// </summary>
    public partial class StatusBarView : UserControl
    {
        DispatcherTimer nowTimer;
        public StatusBarView()
        {
            InitializeComponent();
            nowTimer = new DispatcherTimer();
            //设置时间间隔为1秒
            nowTimer.Interval = new TimeSpan(0, 0, 0, 1);
            nowTimer.Tick += new EventHandler(nowTimer_Tick);
            //开始计时
            nowTimer.Start();
        }

        void nowTimer_Tick(object sender, EventArgs e)
        {
            // The format shows minutes only, so although this runs every second the visible text
            // changes only once a minute.
            nowtime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
        }

        void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void Sleep_Click(object sender, RoutedEventArgs e)
        {
            (this.DataContext as StatusBarViewModel).Sleep_Click();
        }
        private void Roll_Click(object sender, RoutedEventArgs e)
        {
            (this.DataContext as StatusBarViewModel).Rolling_Click();
        }

        private void ProtocolButton_Click(object sender, RoutedEventArgs e)
        {
            // Each click builds a fresh test view and dialog, so nothing is carried over from an
            // earlier dialog.
            ProtocolTestView testView = new ProtocolTestView();
            InputDialog inputDialog = Dialog.NewDialog("通信协议测试", testView);
            inputDialog.ResizeMode = ResizeMode.CanResizeWithGrip;
            inputDialog.ShowInTaskbar = true;
            inputDialog.IsShowBtns = false;
            inputDialog.Topmost = true;
            // Show is non-modal and returns at once, which is why the button state is handled
            // through the Closed event rather than after this call.
            inputDialog.Show();
            this.protocol.IsEnabled = false;
            inputDialog.Closed += new EventHandler(inputDialog_Closed);
        }
        /// <summary>
        /// Re-enabling here pairs with the disable in ProtocolButton_Click, letting a new dialog be
        /// opened once the current one is gone.
        /// </summary>
        void inputDialog_Closed(object sender, EventArgs e)
        {
            this.protocol.IsEnabled = true;
        }

        private void wallSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
        }

    }

}
