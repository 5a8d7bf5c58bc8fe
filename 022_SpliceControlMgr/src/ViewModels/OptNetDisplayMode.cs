using System.Windows;
using DMS.Module;
using SignalViewModel = DMS.Splice.BaseSignalViewModel;
using DMS_Datas.ReturnInfos;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// Reads the decoder's display mode (multi-picture) and route, which decide the source
    /// channels the channel information offers.
    /// </summary>
    public class OptNetDisplayMode : Colleague
    {
        private int Src_Ch;
        private SignalViewModel ParentVM = null;
        private NetworkDecodingViewModel MyNetworkDecodingViewModel = null;

        /// <param name="parentVM"></param>
        public void SetControlInputSignalViewModel(SignalViewModel parentVM, NetworkDecodingViewModel myNetworkDecodingViewModel)
        {
            ParentVM = parentVM;
            Src_Ch = parentVM.Index;
            MyNetworkDecodingViewModel = myNetworkDecodingViewModel;
        }

        /// <summary>
        /// 接收消息，显示模式
        /// </summary>
        /// <param name="data"></param>
        public void SetReceiveMessage(int mode, object data)
        {
            if (data != null)
            {
                QueryVdNetMdAck queryMd = (QueryVdNetMdAck)data;
                if (queryMd != null)
                {
                    MyNetworkDecodingViewModel.NetDecodingVdNetChinf.InitCH(queryMd.nMode, queryMd.nRout);
                }
            }
        }

        /// <summary>
        /// 获取显示模式
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void vdnetmdget_Click(object view, RoutedEventArgs e)
        {
            ParentVM.mediator.TargetColleagueReceive((int)DMS_Datas.Constants.ARA_MESSAGES.MSG_NETWORK_DECODING, (int)DMS_Datas.Constants.MsgMenuNetDecodeFlag.MSG_IDM_VDNETMD_GET, Src_Ch);
        }
    }
}
