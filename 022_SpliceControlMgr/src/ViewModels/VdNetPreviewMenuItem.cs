/*
 * Menu item that hands a preview click to the network-video view model, passing its IP video and
 * the channel index inherited from the base menu item.
 */
using DMS.Splice;
using System.Windows.Controls;
using PELRIMEX.IO;
using DMS;
using Caliburn.Micro;
using DMS_Datas;
using PELRIMEX.MVVMUtils.Controls;
using System.Windows;
using System.Windows.Media.Animation;
using Microsoft.Win32;
using DMS_Datas.Protocols;
using PELRIMEX.MVVMUtils;
using DMS.Models;

namespace SpliceControlMgr.ViewModels
{
    public class VdNetPreviewMenuItem : BaseSignalMenuViewModel
    {
        private string header = "Lang_Video_Preview";
        /// <summary>
        /// Both references come from the constructor and are read only on click.
        /// </summary>
        private NetVideoViewModel _NetVideoViewModel;
        private IPVideoViewModel _IPVideo;
        /// <summary>
        /// 申明变量
        /// </summary>
        public VdNetPreviewMenuItem(NetVideoViewModel _NetVideo, IPVideoViewModel _IPVideo, int nCH)
        {
            // The click uses the inherited IndexCH rather than nCH; IndexCH is not set in this
            // constructor.
            this._IPVideo = _IPVideo;
            base.Mediator = _NetVideo.mediator;
            _NetVideoViewModel = _NetVideo;
        }

        /// <summary>
        /// 预览
        /// </summary>
        public string Header
        {
            get { return header; }
            set
            {
                header = value;
                NotifyOfPropertyChange(() => Header);
            }
        }
        /// <summary>
        ///  预览
        /// </summary>
        public override void MenuItem_Click(object view, RoutedEventArgs e)
        {
            // All preview work happens in VdNetPlauerCH_Click of the network-video view model.
            _NetVideoViewModel.VdNetPlauerCH_Click(_IPVideo, base.IndexCH);
        }
    }
}
