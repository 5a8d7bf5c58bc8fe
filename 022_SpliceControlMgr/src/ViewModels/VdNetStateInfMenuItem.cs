using System.Windows;
using DMS.Splice;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// Context-menu entry of the network video root that counts the IP devices again
    /// (NetVideoViewModel.VdNetStateInf_Click).
    /// </summary>
    public class VdNetStateInfMenuItem : BaseSignalMenuViewModel
    {
        private NetVideoViewModel _NetVideoViewModel;

        public VdNetStateInfMenuItem(NetVideoViewModel _NetVideo)
        {
            this.Header = "Lang_Prog_StateInf";
            _NetVideoViewModel = _NetVideo;
            this.Mediator = _NetVideo.mediator;
        }

        public override void MenuItem_Click(object view, RoutedEventArgs e)
        {
            _NetVideoViewModel.VdNetStateInf_Click(null, null);
        }
    }
}
