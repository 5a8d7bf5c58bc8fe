/*
 * Context-menu entry that refreshes the IP video status by calling VideoIpStatus_Click on the
 * NetVideoViewModel it was built with. It takes its mediator from that view model and declares its
 * own notifying Header, which starts as a resource key.
 */
using DMS.Module;
using DMS.Splice;
using SpliceControlMgr.Views.Signal;
using System.Windows;
using SpliceControlMgr.ViewModels;

namespace SpliceControlMgr.ViewModels
{
    public class VideoIpStatusMenuItem : BaseSignalMenuViewModel
    {
        public VideoIpStatusMenuItem(NetVideoViewModel _NetVideo)
        {
            _NetVideoViewModel = _NetVideo;
            this.Mediator = _NetVideo.mediator;
        }
        private NetVideoViewModel _NetVideoViewModel;
        private string header = "Lang_Prog_StateRefresh";
        public string Header
        {
            get { return header; }
            set
            {
                header = value;
                NotifyOfPropertyChange(() => Header);
            }   
        }

        public override void MenuItem_Click(object view, RoutedEventArgs e)
        {
                // The click's view and event arguments are not passed on. Null is sent for both.
                _NetVideoViewModel.VideoIpStatus_Click(null, null);
        }
    }
}
