/*
 * Hosts the network decoding page of a signal channel. The constructor borrows the parent signal's
 * mediator, registers under NetworkDecodingModePenetrate, and hands the parent to each settings
 * part: encryption, display mode, device parameters, channel count, output resolution and margin.
 * Two of those parts also receive this view model. ReceiveMessage routes each response mode to the
 * matching part and handles the decoder version reply itself by updating ShowNetVersion.
 * Registration is undone when the page unloads.
 */
#region auto
using System;
using System.Linq;
using System.Windows;
using DMS.Splice;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using Colleague = DMS.Module.Colleague;

#endregion

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// NetworkDecodingViewModel.xaml 的交互逻辑, 
    /// </summary>
    public class NetworkDecodingViewModel : NetworkDecodingViewModelFunc
    {
        private BaseSignalViewModel ParentVM;

        public NetworkDecodingViewModel(BaseSignalViewModel parentVM)
        {
            //获取父对象
            ParentVM = parentVM;
            this.mediator = ParentVM.mediator;
            Mode = (int)Modes.NetworkDecodingModePenetrate;
            parentVM.mediator.Registor(this); //注册到中介者
            NetworkDecodingBase.SetControlInputSignalViewModel(parentVM);
            NetDecodingVdNetChinf.SetControlInputSignalViewModel(parentVM); //网络解码加密
            NetDisplayMode.SetControlInputSignalViewModel(parentVM, this); //显示模式设置
            NetVdNetParameter.SetControlInputSignalViewModel(parentVM); //网络解码设备参数 
            NetChannelCount.SetControlInputSignalViewModel(parentVM, this); //通道数
            NetDecodingResolution.SetControlInputSignalViewModel(parentVM); //输出分辨率参数
            NetDecodingDisplayMargin.SetControlInputSignalViewModel(parentVM); //输出边距          
        }

        #region 界面事件

        public void NetworkDecoding_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            mediator.UnRegistor(this);
        }
        /// <summary>
        /// Asks the main management colleague for this channel's decoder version by its Index. The
        /// reply comes back under Req_GetVdNetVersion, not under a Rsp_ mode.
        /// </summary>
        public void NetVerRead_Click(object view, System.Windows.RoutedEventArgs e)
        {
            int num = (ParentVM.Index);
            mediator.TargetColleagueReceive((int)Modes.MainManagementColleaguePush, (int)Modes.Req_GetVdNetVersion, num);
        }

        #endregion

        #region 接收消息—通过中介者

        /// <summary>
        /// Null data is dropped before dispatch. The parts receive the mode and data unchanged, and
        /// unknown modes are ignored.
        /// </summary>
        public override void ReceiveMessage(int mode, object data)
        {
            if (data == null)
            {
                return;
            }
            switch (mode)
            {
                case (int)Modes.Rsp_OutputResolutionInformation:
                    NetDecodingResolution.SetReceiveMessage(mode, data);
                    break;
                case (int)Modes.Rsp_ScreenMarginInformation:
                    NetDecodingDisplayMargin.SetReceiveMessage(mode, data);
                    break;
                case (int)Modes.Rsp_VdNetEncrypt:
                    NetDecodingVdNetChinf.SetReceiveMessage(mode, data);
                    break;
                case (int)Modes.Rsp_DisplayMode:
                    NetDisplayMode.SetReceiveMessage(mode, data);
                    break;
                case (int)Modes.Rsp_GetVdNetParam:
                    NetVdNetParameter.SetReceiveMessage(mode, data);
                    break;
                case (int)Modes.Rsp_ChannelCount:
                    NetChannelCount.SetReceiveMessage(mode, data);
                    break;
                case (int)Modes.Req_GetVdNetVersion:
                    if (data is QueryVdNetGetSoftVer reqVdNetVer)
                    {
                        var nVersion = reqVdNetVer.nVersion;
                        // A null version leaves the shown version as it was.
                        if (nVersion != null)
                            ShowNetVersion = nVersion;
                    }
                    break;
                default:
                    break;
            }
        }

        #endregion
    }

}
