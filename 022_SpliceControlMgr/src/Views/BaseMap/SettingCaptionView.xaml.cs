/*
 * Button handlers for caption settings. Each one casts the DataContext to SplicePaneViewModel and
 * forwards to it or to its CaptionFunc. Deleting a rolling caption is followed by a sync. Clear,
 * load and edit follow the same calls as the background settings view, and the caption buttons
 * clear captions or add rolling or static ones.
 */
using SpliceControlMgr.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace SpliceControlMgr.Views.BaseMap
{
    /// <summary>
    /// SettingCaptionView.xaml 的交互逻辑
    /// </summary>
    public partial class SettingCaptionView : UserControl
    {
        public SettingCaptionView()
        {
            InitializeComponent();
        }
        
        
        /// <summary>
        /// This handler (Server, with an r) deletes through DeleteSeverRoll and is separate from
        /// SeverDelete_Click further down.
        /// </summary>
        public void ServerDelete_Click(object sender, RoutedEventArgs e)
        {
            SplicePaneViewModel view = (SplicePaneViewModel)this.DataContext;
            // Removing a rolling caption is followed by SyncSeverPic, the same sync the picture
            // handlers use.
            view.DeleteSeverRoll();
            view.SyncSeverPic(); 
        }

        public void SeverClear_Click(object sender, RoutedEventArgs e)
        {
            SplicePaneViewModel view = (SplicePaneViewModel)this.DataContext;
            // Server pictures are cleared before every screen's background windows, in the same
            // order as the background settings view.
            view.ClearSeverPic();
            view.ClearAllScreenBGWindow();
        }

        public void ServerLoad_Click(object sender, RoutedEventArgs e)
        {
            SplicePaneViewModel view = (SplicePaneViewModel)this.DataContext;
            view.SyncSeverPic(); 
        }

        public void EditChannelOperation_Click(object sender, RoutedEventArgs e)
        {
            SplicePaneViewModel view = (SplicePaneViewModel)this.DataContext;
            view.EditChannelOperation();
        }

       

        public void TextClear_Click(object sender, RoutedEventArgs e)
        {
            SplicePaneViewModel view = (SplicePaneViewModel)this.DataContext;
            // Each CaptionFunc call here passes null as its argument.
            view.CaptionFunc.CaptionClear(null);
        }

        public void SeverAddRoll_Click(object sender, RoutedEventArgs e)
        {
            SplicePaneViewModel view = (SplicePaneViewModel)this.DataContext;
            // Rolling and static captions are added through separate CaptionFunc methods.
            view.CaptionFunc.RollingCaptionAdd(null);
        }

        public void SeverAddStatic_Click(object sender, RoutedEventArgs e)
        {
            SplicePaneViewModel view = (SplicePaneViewModel)this.DataContext;
            view.CaptionFunc.StaticCaptionAdd(null);
        }

        public void SeverDelete_Click(object sender, RoutedEventArgs e)
        {
            SplicePaneViewModel view = (SplicePaneViewModel)this.DataContext;
            view.CaptionFunc.StaticCaptionAdd(null);
        }
    }
}
