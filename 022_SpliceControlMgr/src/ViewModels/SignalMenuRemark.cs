/*
 * Adds a "Signal Remark" menu entry that keeps the mediator it is given. When clicked, it records
 * the clicked view's window handle through Hwnd and then creates a SignalRemarkView.
 */
using DMS.Module;
using SpliceControlMgr.Views.Signal;
using DMS.Splice;
using System.Windows;
using DMS.Data;


namespace SpliceControlMgr.ViewModels
{
    public class SignalMenuRemark : BaseSignalMenuViewModel
    {
        public SignalMenuRemark(IMediator mediator)
        {
            this.Header = "Signal Remark";
            this.mediator = mediator;

        }

        public override void MenuItem_Click(object view, RoutedEventArgs e)
        {
            Hwnd.SetWindowHwndSource(view); 
            SignalRemarkView testView = new SignalRemarkView(); 
        }
    }
}
