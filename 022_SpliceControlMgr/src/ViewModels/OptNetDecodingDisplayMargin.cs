/*
 * Reads and writes the four display margins of one network-decoding channel.
 * SetControlInputSignalViewModel stores the parent signal and its Index first, for use by both
 * click handlers. The get handler asks for the channel's margins, and a QueryVdNetMgAck given to
 * SetReceiveMessage copies them into the bound properties. The set handler sends the current
 * values and then an apply request.
 */
using System;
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
    public class OptNetDecodingDisplayMargin : OptNetDecodingDisplayMarginFunc
    {
        private int Src_Ch;
        private SignalViewModel ParentVM = null;

        //################################视频帐户端边界值###############################################
        /// <param name="parentVM"></param>
        public void SetControlInputSignalViewModel(SignalViewModel parentVM)
        {
            ParentVM = parentVM;
            // Src_Ch is copied once. A later change of parentVM.Index is not seen until this
            // method runs again.
            Src_Ch = parentVM.Index;
        }
        public OptNetDecodingDisplayMargin()
        {
        }
        /// <summary>
        /// 接收消息，CH切换
        /// </summary>
        /// <param name="data"></param>
        public void SetReceiveMessage(int mode, object data)
        {
            if (data != null)
            {
                QueryVdNetMgAck queryMg = (QueryVdNetMgAck)data;
                if (queryMg != null)
                {
                    // The reply's T and B values map to MarginUp and MarginDown. Each assignment
                    // raises its own notification, four in all.
                    MarginLeft = queryMg.nMarginL;
                    MarginRight = queryMg.nMarginR;
                    MarginUp = queryMg.nMarginT;
                    MarginDown = queryMg.nMarginB;
                }
            }
        }

        /// <param name="view"></param>
        /// <param name="e"></param>
        public void vdnetmgget_Click(object view, RoutedEventArgs e)
        {
            ParentVM.mediator.TargetColleagueReceive((int)DMS_Datas.Constants.ARA_MESSAGES.MSG_NETWORK_DECODING, (int)DMS_Datas.Constants.MsgMenuNetDecodeFlag.MSG_IDM_VDNETMG_GET, Src_Ch);
        }

        /// <summary>
        /// 设置视频帐户边界值
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void vdnetmgset_Click(object view, RoutedEventArgs e)
        {
            // Argument order is channel, left, right, up, down, matching the property order in the
            // margin class.
            CMDVdNetMgSet cmd = new CMDVdNetMgSet(Src_Ch, MarginLeft, MarginRight,
                MarginUp, MarginDown);
            ParentVM.mediator.TargetColleagueReceive((int)DMS_Datas.Constants.ARA_MESSAGES.MSG_NETWORK_DECODING, (int)DMS_Datas.Constants.MsgMenuNetDecodeFlag.MSG_IDM_VDNETMG_SET, cmd);
            // The apply message goes after the set message and carries only the channel number.
            // Both go through the same mediator call, in this order.
            ParentVM.mediator.TargetColleagueReceive((int)DMS_Datas.Constants.ARA_MESSAGES.MSG_NETWORK_DECODING, (int)DMS_Datas.Constants.MsgMenuNetDecodeFlag.MSG_IDM_VDNETMG_APPLY, Src_Ch);
        }
    }
}
