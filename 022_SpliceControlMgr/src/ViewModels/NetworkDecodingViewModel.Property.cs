/*
 * Holds the network-decoding dialog's state as one bindable property per option group: base
 * settings, channel info, display mode, network parameters, channel count, resolution and display
 * margins. Each group is created together with its field, so none is null until a setter replaces
 * it. Replacing one raises a notification for that property only. Three plain values complete the
 * class: the BAdvShow flag, the ShowContent text and the ShowNetVersion string.
 */
using System.Windows;
using DMS.Communicate;
using DMS.Module;
using SignalViewModel = DMS.Splice.BaseSignalViewModel;
using DMS.Splice;
using Caliburn.Micro;

namespace SpliceControlMgr.ViewModels
{
    public class NetworkDecodingViewModelProperty : BaseSignalMenuViewModel
    {
        #region 数据绑定

        /// <summary>
        /// 基础
        /// </summary>
        private OptNetworkDecodingBaseSetting networkDecodingBase = new OptNetworkDecodingBaseSetting();
        /// <summary>
        /// 信息
        /// </summary>
        private OptNetDecodingVdNetChinf netDecodingVdNetChinf = new OptNetDecodingVdNetChinf();
        /// <summary>
        /// 多画面显示
        /// </summary>
        private OptNetDisplayMode netDisplayMode = new OptNetDisplayMode();
        /// <summary>
        /// 网络参数
        /// </summary>
        private OptVdNetParameter netVdNetParameter = new OptVdNetParameter();
        /// <summary>
        /// 画面数
        /// </summary>
        private OptNetChannelCount netChannelCount = new OptNetChannelCount();
        /// <summary>
        /// 分辨率
        /// </summary>
        private OptNetDecodingResolution netDecodingResolution = new OptNetDecodingResolution();
        /// <summary>
        /// 边界值
        /// </summary>
        private OptNetDecodingDisplayMargin netDecodingDisplayMargin = new OptNetDecodingDisplayMargin();
        /// <summary>
        /// 基础
        /// </summary>
        public OptNetworkDecodingBaseSetting NetworkDecodingBase
        {
            // Setting a new object notifies bindings that read through NetworkDecodingBase.
            // Changes made inside the object are announced only by that object, not here. The same
            // holds for the other option groups below.
            get { return networkDecodingBase; }
            set
            {
                networkDecodingBase = value;
                NotifyOfPropertyChange(() => NetworkDecodingBase);
            }
        }
        /// <summary>
        /// 信息
        /// </summary>
        public OptNetDecodingVdNetChinf NetDecodingVdNetChinf
        {
            get { return netDecodingVdNetChinf; }
            set
            {
                netDecodingVdNetChinf = value;
                NotifyOfPropertyChange(() => NetDecodingVdNetChinf);
            }
        }
        /// <summary>
        /// 多画面显示
        /// </summary>
        public OptNetDisplayMode NetDisplayMode
        {
            get { return netDisplayMode; }
            set
            {
                netDisplayMode = value;
                NotifyOfPropertyChange(() => NetDisplayMode);
            }
        }
        /// <summary>
        /// 网络参数
        /// </summary>
        public OptVdNetParameter NetVdNetParameter
        {
            get { return netVdNetParameter; }
            set
            {
                netVdNetParameter = value;
                NotifyOfPropertyChange(() => NetVdNetParameter);
            }
        }
        /// <summary>
        /// 画面数
        /// </summary>
        public OptNetChannelCount NetChannelCount
        {
            get { return netChannelCount; }
            set
            {
                netChannelCount = value;
                NotifyOfPropertyChange(() => NetChannelCount);
            }
        }
        /// <summary>
        /// 分辨率
        /// </summary>
        public OptNetDecodingResolution NetDecodingResolution
        {
            get { return netDecodingResolution; }
            set
            {
                netDecodingResolution = value;
                NotifyOfPropertyChange(() => NetDecodingResolution);
            }
        }
        /// <summary>
        /// 边界值
        /// </summary>
        public OptNetDecodingDisplayMargin NetDecodingDisplayMargin
        {
            get { return netDecodingDisplayMargin; }
            set
            {
                netDecodingDisplayMargin = value;
                NotifyOfPropertyChange(() => NetDecodingDisplayMargin);
            }
        }
        /// <summary>
        /// False until set.
        /// </summary>
        private bool bAdvShow;
        public bool BAdvShow
        {
            get { return bAdvShow; }
            set
            {
                bAdvShow = value;
                NotifyOfPropertyChange(() => BAdvShow);
            }
        }
        /// <summary>
        /// Starts as a single character. Any text assigned later is pushed to bindings through the
        /// notification below.
        /// </summary>
        private string showContent = "》";
        public string ShowContent
        {
            get { return showContent; }
            set
            {
                showContent = value;
                NotifyOfPropertyChange(() => ShowContent);
            }
        }
        /// <summary>
        /// Empty until a version string is assigned, so bound text shows nothing at first.
        /// </summary>
        private string showNetVersion=string.Empty;
        public string ShowNetVersion
        {
            get { return showNetVersion; }
            set
            {
                showNetVersion = value;
                NotifyOfPropertyChange(() => ShowNetVersion);
            }
        }
        #endregion
    }
}
