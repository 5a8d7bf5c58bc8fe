using DMS.Module;
using SignalViewModel = DMS.Splice.BaseSignalViewModel;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The base settings of the network decoding: the IP signal they are for.
    /// </summary>
    public class OptNetworkDecodingBaseSetting : Colleague
    {
        private int Src_Ch;
        private SignalViewModel ParentVM = null;

        /// <param name="parentVM"></param>
        public void SetControlInputSignalViewModel(SignalViewModel parentVM)
        {
            ParentVM = parentVM;
            Src_Ch = parentVM.Index;
        }
    }
}
