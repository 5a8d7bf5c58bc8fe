/*
 * Reads and writes the output resolution of one network-decoding channel.
 * SetControlInputSignalViewModel stores the parent signal and its Index for both click handlers.
 * The get handler sends a query, and a QueryVdNetRtAck passed to SetReceiveMessage sets the
 * selected index. The set handler sends that index as a CMDVdNetRtSet command.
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
using DMS_Datas.ReturnInfos;
using DMS_Datas.Protocols;

namespace SpliceControlMgr.ViewModels
{
    public class OptNetDecodingResolution : OptNetDecodingResolutionFunc
    {
        private int Src_Ch;
        private SignalViewModel ParentVM = null;

        /// <param name="parentVM"></param>
        public void SetControlInputSignalViewModel(SignalViewModel parentVM)
        {
            ParentVM = parentVM;
            Src_Ch = parentVM.Index;
        }
        public OptNetDecodingResolution()
        {
            // The order of the list is the mapping between index and resolution. For example,
            // index 3 is 1920x1080, and the index is what is sent and received.
            CbxResolution = new List<string>();
            CbxResolution.Add("800x600");
            CbxResolution.Add("1024x768");
            CbxResolution.Add("1280x1024");
            CbxResolution.Add("1920x1080");
            CbxResolution.Add("1440x900");
            CbxResolution.Add("1532x1532");

        }

        /// <summary>
        /// 接收消息，CH切换
        /// </summary>
        /// <param name="data"></param>
        public void SetReceiveMessage(int mode, object data)
        {
            if (data != null)
            {
                QueryVdNetRtAck queryRt = (QueryVdNetRtAck)data;
                if (queryRt != null)
                {
                    // nResolution is used directly as the position in CbxResolution, so a reply of
                    // 1 selects 1024x768.
                    ResolutionIndex = queryRt.nResolution;
                }
            }
        }

        /// <summary>
        /// 获取网络解码器参数时间
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void vdnetrtget_Click(object view, RoutedEventArgs e)
        {
            ParentVM.mediator.TargetColleagueReceive((int)DMS_Datas.Constants.ARA_MESSAGES.MSG_NETWORK_DECODING, (int)DMS_Datas.Constants.MsgMenuNetDecodeFlag.MSG_IDM_VDNETRT_GET, Src_Ch);
        }

        /// <summary>
        /// 设置网络解码器参数时间
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void vdnetrtset_Click(object view, RoutedEventArgs e)
        {
            // The command carries the index, not the resolution text.
            CMDVdNetRtSet cmd = new CMDVdNetRtSet(Src_Ch, ResolutionIndex);
            ParentVM.mediator.TargetColleagueReceive((int)DMS_Datas.Constants.ARA_MESSAGES.MSG_NETWORK_DECODING, (int)DMS_Datas.Constants.MsgMenuNetDecodeFlag.MSG_IDM_VDNETRT_SET, cmd);
        }

    }
}
