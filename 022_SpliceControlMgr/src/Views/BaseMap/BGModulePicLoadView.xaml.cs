/*
 * Code-behind for a picture preview. Selecting a local picture reuses or builds a compressed
 * thumbnail with the "_ss" suffix and shows it in ViewedPhoto through the Photo kept in _photo. On
 * load, the view redisplays _photo's image and stores its own window handle in Hwnd.TmpHandle.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Interop;
using PELRIMEX.PelteLor;
using Microsoft.Win32;
using SpliceControlMgr.ViewModels;
using DMS.Data;

namespace SpliceControlMgr.Views.BaseMap
{
    /// <summary>
    /// BGModulePicLoadView.xaml 的交互逻辑
    /// </summary>
    public partial class BGModulePicLoadView : UserControl
    {

        private Photo _photo;
      
        public BGModulePicLoadView()
        {
            InitializeComponent();
        }

        private void WindowLoaded(object sender, RoutedEventArgs e)
        {
            ViewedPhoto.Source = _photo.Image;
            string fullName = _photo.Source;
            UserControl uc = sender as UserControl;
            Window win = Window.GetWindow(uc);
            Hwnd.TmpHandle = Hwnd.GetWindowHwndSource(this);
        }

        private void LocalPicListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string sFullName = string.Empty;
            object selItem = LocalPicListView.SelectedItem;
            if (selItem == null)
                return;
            BGPicViewModel viewModel = selItem as BGPicViewModel;
            BuildSmallImage image = new BuildSmallImage();
            string endWith = "_ss";
            string path = viewModel.FullName.Trim();
            // An empty result means no thumbnail exists yet, so one is generated with 1280 passed
            // as the size. If that also returns blank text, the original path is shown instead.
            string sSmallPic = image.IsValidFileDefaultThumbnail_CompressPath(path, endWith, image.PicCompressPath);
            if (sSmallPic == string.Empty)
                sFullName = image.EngenderSmallImage_CompressPath(path, 1280, endWith, image.PicCompressPath);
            else
                sFullName = sSmallPic;
            if (sFullName.Trim() == string.Empty)
            {
                sFullName = path;
            }
            // _photo is replaced on each selection, so a later WindowLoaded shows the most recent
            // picture.
            _photo = new Photo(sFullName);
            ViewedPhoto.Source = _photo.Image;
        }
       
    }

   
}
