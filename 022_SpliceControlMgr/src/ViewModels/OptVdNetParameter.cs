using DMS.Module;
using SignalViewModel = DMS.Splice.BaseSignalViewModel;
using DMS_Datas.ReturnInfos;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The decoder's network parameters as the controller reports them.
    /// </summary>
    public class OptVdNetParameter : Colleague
    {
        private int Src_Ch;
        private SignalViewModel ParentVM = null;

        private QueryVdNetIpAck vdNetIp;
        public QueryVdNetIpAck VdNetIp
        {
            get { return vdNetIp; }
            set
            {
                vdNetIp = value;
                NotifyOfPropertyChange(() => VdNetIp);
            }
        }

        /// <param name="parentVM"></param>
        public void SetControlInputSignalViewModel(SignalViewModel parentVM)
        {
            ParentVM = parentVM;
            Src_Ch = parentVM.Index;
        }

        /// <summary>
        /// 接收消息，网络参数
        /// </summary>
        /// <param name="data"></param>
        public void SetReceiveMessage(int mode, object data)
        {
            if (data != null)
            {
                VdNetIp = (QueryVdNetIpAck)data;
            }
        }
    }
}
