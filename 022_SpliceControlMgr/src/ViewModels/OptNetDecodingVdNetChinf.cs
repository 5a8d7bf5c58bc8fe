using System;
using System.Windows;
using SignalViewModel = DMS.Splice.BaseSignalViewModel;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// Reads the decoder's channel information: the state and address of the chosen source
    /// channel.
    /// </summary>
    public class OptNetDecodingVdNetChinf : OptNetDecodingVdNetChinfFunc
    {
        private int Src_Ch;
        private SignalViewModel ParentVM = null;

        /// <param name="parentVM"></param>
        public void SetControlInputSignalViewModel(SignalViewModel parentVM)
        {
            ParentVM = parentVM;
            Src_Ch = parentVM.Index;
        }

        /// <summary>
        /// 接收消息，通道信息
        /// </summary>
        /// <param name="data"></param>
        public void SetReceiveMessage(int mode, object data)
        {
            if (data != null)
            {
                QueryVdNetChack queryCh = (QueryVdNetChack)data;
                if (queryCh != null)
                {
                    State = queryCh.nState;
                    IP = queryCh.IP;
                }
            }
        }

        /// <summary>
        /// 获取通道信息
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void vdnetchinf_Click(object view, RoutedEventArgs e)
        {
            // The route is the chosen source channel; with none offered nothing is asked.
            if (RoutIndex < 0 || RoutIndex >= CbxRoutSource.Count)
            {
                return;
            }
            CMDVdNetChinf cmd = new CMDVdNetChinf(Src_Ch, Convert.ToInt32(CbxRoutSource[RoutIndex]));
            ParentVM.mediator.TargetColleagueReceive((int)DMS_Datas.Constants.ARA_MESSAGES.MSG_NETWORK_DECODING, (int)DMS_Datas.Constants.MsgMenuNetDecodeFlag.MSG_IDM_VDNETCHINF, cmd);
        }
    }
}
