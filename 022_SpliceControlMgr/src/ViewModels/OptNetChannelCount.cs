/*
 * Reads and writes how many pictures a network-decoding channel shows, with a choice of 4, 9 or
 * 16. SetControlInputSignalViewModel must run first: it stores the parent signal and its Index,
 * which both click handlers use to send requests through the parent's mediator. The get handler
 * sends a query for the channel, and a QueryVdNetRdAck passed to SetReceiveMessage moves the
 * selection. The set handler sends the selected count as a CMDVdNetRdSet command.
 */
using System;
using System.Collections.Generic;
using DMS.Communicate;
using DMS.Data;
using DMS.Interface;
using System.Windows;
using DMS.Module;
using SignalViewModel = DMS.Splice.BaseSignalViewModel;
using DMS.Splice;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;

namespace SpliceControlMgr.ViewModels
{
    public class OptNetChannelCount : OptNetChannelCountFunc
    {
        private int Src_Ch;
        private SignalViewModel ParentVM = null;

        /// <param name="parentVM"></param>
        public void SetControlInputSignalViewModel(SignalViewModel parentVM, NetworkDecodingViewModel myNetworkDecodingViewModel)
        {
            ParentVM = parentVM;
            // Src_Ch is copied once. A later change of parentVM.Index takes effect only after this
            // method is called again.
            Src_Ch = parentVM.Index;
        }
        public OptNetChannelCount()
        {
            // The list order defines the index mapping used when receiving and sending: 0 is 4, 1
            // is 9, 2 is 16.
            CbxCount = new List<string>();
            CbxCount.Add("4");
            CbxCount.Add("9");
            CbxCount.Add("16");
        }
        /// <summary>
        /// 接收消息，CH切换
        /// </summary>
        /// <param name="data"></param>
        public void SetReceiveMessage(int mode, object data)
        {
            if (data != null)
            {
                QueryVdNetRdAck queryRm = (QueryVdNetRdAck)data;
                if (queryRm != null)
                {
                    // A count other than 4, 9 or 16 matches no case and leaves CountIndex as it
                    // was. For example, nCount 9 sets index 1, the position of "9" in CbxCount.
                    switch (queryRm.nCount)
                    {
                        case 4:
                            CountIndex = 0;
                            break;
                        case 9:
                            CountIndex = 1;
                            break;
                        case 16:
                            CountIndex = 2;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 获取网络解码器参数时间
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void vdnetrdget_Click(object view, RoutedEventArgs e)
        {
            // Sends only the channel number. No result comes back from this call; any reply
            // arrives through SetReceiveMessage.
            ParentVM.mediator.TargetColleagueReceive((int)DMS_Datas.Constants.ARA_MESSAGES.MSG_NETWORK_DECODING, (int)DMS_Datas.Constants.MsgMenuNetDecodeFlag.MSG_IDM_VDNETRD_GET, Src_Ch);
        }

        /// <summary>
        /// 设置网络解码器参数时间
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void vdnetrdset_Click(object view, RoutedEventArgs e)
        {
            // The list text at CountIndex is turned back into a number, so index 0 sends 4 and
            // index 2 sends 16.
            int tmp= Convert.ToInt32(CbxCount[CountIndex]);
            CMDVdNetRdSet cmd = new CMDVdNetRdSet(Src_Ch, tmp);
            ParentVM.mediator.TargetColleagueReceive((int)DMS_Datas.Constants.ARA_MESSAGES.MSG_NETWORK_DECODING, (int)DMS_Datas.Constants.MsgMenuNetDecodeFlag.MSG_IDM_VDNETRD_SET, cmd);
        }

    }
}
