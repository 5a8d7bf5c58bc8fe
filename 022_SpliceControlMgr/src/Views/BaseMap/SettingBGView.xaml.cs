/*
 * Button handlers for background picture settings. Each one casts the DataContext to
 * SplicePaneViewModel and forwards to it or to its BGFunc. Adding, deleting and loading server
 * pictures each end with SyncSeverPic. Clearing removes the server pictures and then calls
 * ClearAllScreenBGWindow. The picture buttons clear the background or switch between full and
 * single modes.
 */
using SpliceControlMgr.ViewModels;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace SpliceControlMgr.Views.BaseMap
{
    public partial class SettingBGView : UserControl
    {
        public SettingBGView()
        {
            InitializeComponent();
        }

       
        public void SeverAdd_Click(object sender, RoutedEventArgs e)
        {
            // Every handler here depends on this cast; a DataContext of any other type makes it
            // throw.
            SplicePaneViewModel view = (SplicePaneViewModel)this.DataContext;
            view.BGFunc.PictureLoad(null);
            // The UI thread pauses 5 ms after PictureLoad returns and before SyncSeverPic runs.
            System.Threading.Thread.Sleep(5);
            view.SyncSeverPic(); 
        }

        public void SeverDelete_Click(object sender, RoutedEventArgs e)
        {
            SplicePaneViewModel view = (SplicePaneViewModel)this.DataContext; 
            view.DeleteSeverPic(); 
            // The sync runs after the delete, so it sees the state after removal.
            view.SyncSeverPic(); 
        }

        public void SeverClear_Click(object sender, RoutedEventArgs e)
        {
            SplicePaneViewModel view = (SplicePaneViewModel)this.DataContext; 
            view.ClearSeverPic();
            //清除所有屏上背景图片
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
       
       

        public void PictureClear_Click(object sender, RoutedEventArgs e)
        {
            SplicePaneViewModel view = (SplicePaneViewModel)this.DataContext;
            // Each BGFunc call here passes null as its argument.
            view.BGFunc.BGClear(null);
        }

        public void PictureFull_Click(object sender, RoutedEventArgs e)
        {
            SplicePaneViewModel view = (SplicePaneViewModel)this.DataContext;
            view.BGFunc.BGFullMode(null);
        }

         public void PictureSingle_Click(object sender, RoutedEventArgs e)
        {
            SplicePaneViewModel view = (SplicePaneViewModel)this.DataContext;
            view.BGFunc.BGSingleMode(null);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
           
        }
       

       
        
    }

   
}
