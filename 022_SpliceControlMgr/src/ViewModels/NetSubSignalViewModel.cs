/*
 * Child node of a network signal that stands for one sub-window. It holds a numeric Id, an
 * optional IPVideoViewModel, and two bindable strings: the sub-window's IP address and its
 * connection status text. Only IPAddress and IpConnected raise change notifications; setting Id or
 * IpVideo does not.
 */
using DMS.Splice;
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// 超级通道子窗口
    /// </summary>
    public class NetSubSignalViewModel : BaseSignalViewModel
    {
        private string iPAddress = "127.0.0.1";
        /// <summary>
        /// Starts with the localized offline text from the application resources. If that resource
        /// is missing, the as-cast yields null.
        /// </summary>
        private string ipConnected = Application.Current.TryFindResource("Lang_Splice_Menu_UnLine") as string;
        private int id;
        private IPVideoViewModel ipVideo;

        #region 构造函数
        /// <summary>
        /// Only Id is set here. The address, status and IpVideo keep their defaults until assigned.
        /// </summary>
        public NetSubSignalViewModel(int _id)
        {
            Id = _id;
        }

        #endregion
        #region 数据绑定
        public int Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        public IPVideoViewModel IpVideo
        {
            get
            {
                return ipVideo;
            }
            set
            {
                ipVideo = value;
            }
        }
        //小窗口IP地址
        public string IPAddress
        {
            get { return iPAddress; }
            set
            {
                iPAddress = value;
                NotifyOfPropertyChange(() => IPAddress);
            }
        }
        //IP连接状态
        public string IpConnected
        {
            get { return ipConnected; }
            set
            {
                ipConnected = value;
                NotifyOfPropertyChange(() => IpConnected);
            }
        }
        #endregion
    }
}
