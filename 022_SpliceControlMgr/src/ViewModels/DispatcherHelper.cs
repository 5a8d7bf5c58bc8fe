using System.Windows.Threading;

namespace SpliceControlMgr.ViewModels
{
    public static class DispatcherHelper
    {
        /// <summary>
        /// Lets the dispatcher work off what is queued down to background priority (drawing among
        /// it) before the caller goes on.
        /// </summary>
        public static void DoEvents()
        {
            var frame = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(f =>
            {
                ((DispatcherFrame)f).Continue = false;
                return null;
            }), frame);
            Dispatcher.PushFrame(frame);
        }
    }
}
