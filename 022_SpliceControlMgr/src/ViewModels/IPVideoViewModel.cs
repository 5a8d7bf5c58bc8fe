/*
 * Represents one IPC network video source as bindable properties. ToModel fills the view model
 * from a NetDecoding record and FromModel builds a new record from it, so the connection, stream
 * and channel settings can round-trip between the two. Content is the text shown for the source;
 * the Alias setter drives it and falls back to the IP address when the alias is blank.
 * CreateMenu_Card gives the source its context menu, with items that act on a NetVideoViewModel.
 */
using Caliburn.Micro;
using DMS.Module;
using DMS.Models;
using DMS.Splice;
using PELRIMEX.MVVMUtils;
using System;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Media;

namespace SpliceControlMgr.ViewModels
{
    public class IPVideoViewModel : BaseSignalViewModel
    {
        #region 视窗：IPC
        /// <summary>
        /// SensVideo IPC显示列表
        /// </summary>
        ObservableCollection<BaseSignalViewModel> netDecodingList = new ObservableCollection<BaseSignalViewModel>();
        public ObservableCollection<BaseSignalViewModel> NetDecodingList
        {
            get { return netDecodingList; }
            set { netDecodingList = value; NotifyOfPropertyChange(() => NetDecodingList); }
        }
        /// <summary>
        /// Id   标记
        /// </summary>
        int ipc_Id = 0;
        public int IPC_Id
        {
            get { return ipc_Id; }
            set { ipc_Id = value; NotifyOfPropertyChange(() => IPC_Id); }
        }

        String uuid = String.Empty;
        /// <summary>
        /// Uuid and Puuid raise no change notification, so bindings do not refresh when they are
        /// set.
        /// </summary>
        public String Uuid
        {
            get { return uuid; }
            set { uuid = value; }
        }

        String puuid = String.Empty;
        public String Puuid
        {
            get { return puuid; }
            set { puuid = value; }
        }

        /// <summary>
        /// 信息前端显示的
        /// </summary>
        String content = String.Empty;
        public String Content
        {
            get { return content; }
            set { content = value; NotifyOfPropertyChange(() => Content); }
        }

        /// <summary>
        /// IPC地址
        /// </summary>
        string ip_Net = String.Empty;
        public string Ip_Net
        {
            get { return ip_Net; }
            set { ip_Net = value; NotifyOfPropertyChange(() => Ip_Net); }
        }
        /// <summary>
        /// 端口
        /// </summary>
        int port_Net = 5001;
        /// <summary>
        /// Defaults to 5001 until ToModel copies the record's port.
        /// </summary>
        public int Port_Net
        {
            get { return port_Net; }
            set { port_Net = value; NotifyOfPropertyChange(() => port_Net); }
        }
        /// <summary>
        /// The channel fields start at 1 and are replaced by the record's StartCH, CountCH and
        /// IndexCH in ToModel.
        /// </summary>
        int countCH = 1;
        /// <summary>
        /// 显示通道数
        /// </summary>
        public int CountCH
        {
            get { return countCH; }
            set { countCH = value; NotifyOfPropertyChange(() => CountCH); }
        }
        int indexCH = 1;
        /// <summary>
        /// ipc那个输出通道
        /// </summary>
        public int IndexCH
        {
            get { return indexCH; }
            set { indexCH = value; NotifyOfPropertyChange(() => IndexCH); }
        }
        int startCH = 1;
        /// <summary>
        /// 起始显示通道
        /// </summary>
        public int StartCH
        {
            get { return startCH; }
            set { startCH = value; NotifyOfPropertyChange(() => StartCH); }
        }
        /// <summary>
        /// 用户名
        /// </summary>
        string userName_Net = String.Empty;
        public String UserName_Net
        {
            get { return userName_Net; }
            set { userName_Net = value; NotifyOfPropertyChange(() => userName_Net); }
        }
        /// <summary>
        /// ipc是否工作
        /// </summary>
        bool isWork = false;
        public bool IsWork
        {
            get { return isWork; }
            set { isWork = value; NotifyOfPropertyChange(() => IsWork); }
        }
        /// <summary>
        /// 密码
        /// </summary>
        String password_Net = String.Empty;
        public String Password_Net
        {
            get { return password_Net; }
            set { password_Net = value; NotifyOfPropertyChange(() => password_Net); }
        }
        /// <summary>
        /// 品牌属性
        /// </summary>
        String brand = String.Empty;
        public String Brand
        {
            get { return brand; }
            set { brand = value; NotifyOfPropertyChange(() => Brand); }
        }
        /// <summary>
        /// 型号属性
        /// </summary>
        String model = String.Empty;
        public String Model
        {
            get { return model; }
            set { model = value; NotifyOfPropertyChange(() => Model); }
        }

        /// <summary>
        /// 别名属性
        /// </summary>
        String alias = String.Empty;
        public String Alias
        {
            get { return alias; }
            set
            {
                // Content follows the alias: a non-blank alias is shown as is, a blank one falls
                // back to Ip_Net if that is non-blank, and a null alias leaves Content unchanged.
                alias = value;
                if (alias != null && alias.Trim() != String.Empty)
                {
                    Content = alias;
                }
                else
                {
                    if (alias != null && alias.Trim() == String.Empty && Ip_Net != null && Ip_Net.Trim() != String.Empty)
                    {
                        Content = Ip_Net;
                    }
                }
                NotifyOfPropertyChange(() => Alias);
            }
        }

        /// <summary>
        /// rtsp属性
        /// </summary>
        String rtsp = String.Empty;
        public String RTSP
        {
            get { return rtsp; }
            set { rtsp = value; NotifyOfPropertyChange(() => RTSP); }
        }

        /// <summary>
        /// subRtsp属性
        /// </summary>
        String subrtsp = String.Empty;
        public String SubRTSP
        {
            get { return subrtsp; }
            set { subrtsp = value; NotifyOfPropertyChange(() => SubRTSP); }
        }

        Brush signalBrush;
        public Brush SignalBrush
        {
            get
            {
                return signalBrush;
            }
            set
            {
                signalBrush = value;
                NotifyOfPropertyChange(() => SignalBrush);
            }
        }

        bool isitem;
        public bool Isitem
        {
            get { return isitem; }
            set { isitem = value; NotifyOfPropertyChange(() => Isitem); }
        }

        /// <summary>
        /// NodeType, Page and DisplayWindow are plain stored values without change notification.
        /// </summary>
        int nodeType;
        public int NodeType
        {
            get { return nodeType; }
            set { nodeType = value; }
        }

        int page;
        public int Page
        {
            get { return page; }
            set { page = value; }
        }

        int displayWindow;
        public int DisplayWindow
        {
            get { return displayWindow; }
            set { displayWindow = value; }
        }

        /// <summary>
        /// Leaves every field at its default; ToModel can fill it later.
        /// </summary>
        public IPVideoViewModel() { }
        /// <summary>
        /// If the record lacks a uuid or puuid, ToModel returns early and the object keeps its
        /// defaults.
        /// </summary>
        public IPVideoViewModel(NetDecoding ip4)
        {
            this.ToModel(ip4);
        }



        /// <param name="ip4"></param>
        public void ToModel(NetDecoding ip4)
        {
            // Returns without changing anything when the record is null or its uuid or puuid is
            // null or empty; otherwise every listed field is overwritten.
            if (ip4 == null) return;
            if (ip4.uuid == null || ip4.uuid == String.Empty) return;
            if (ip4.puuid == null || ip4.puuid == String.Empty) return;
            Uuid = ip4.uuid;
            Puuid = ip4.puuid;
            this.Ip_Net = ip4.Ipaddr;
            this.Content = ip4.Remark;
            this.Port_Net = ip4.Ipport;
            this.UserName_Net = ip4.User;
            this.Password_Net = ip4.Password;
            this.Brand = ip4.Firm;
            this.Model = ip4.Model;
            // Alias is set after Ip_Net and Content, so it overrides the Content taken from
            // Remark. With a blank Remark and a non-blank address, Content ends up showing the
            // address; with a null Remark, Content stays null.
            this.Alias = ip4.Remark;
            this.RTSP = ip4.RTSP;
            this.SubRTSP = ip4.SubRTSP;
            this.Level = ip4.Level;
            this.StartCH = ip4.StartCH;
            this.CountCH = ip4.CountCH;
            this.IndexCH = ip4.IndexCH;

        }
        /// <summary>
        /// Builds a new record on each call; Remark is taken from Alias, not Content, so the
        /// address fallback shown in Content is not written back.
        /// </summary>
        public NetDecoding FromModel()
        {
            NetDecoding nip4 = new NetDecoding();
            nip4.uuid = this.uuid;
            nip4.Ipaddr = this.Ip_Net;
            nip4.Ipport = this.Port_Net;
            nip4.User = this.UserName_Net;
            nip4.Password = this.Password_Net;
            nip4.Firm = this.Brand;
            nip4.Model = this.Model;
            nip4.Remark = this.Alias;
            nip4.RTSP = this.RTSP;
            nip4.Level = this.Level;
            nip4.SubRTSP = this.SubRTSP;
            nip4.StartCH = this.StartCH;
            nip4.CountCH = this.CountCH;
            nip4.IndexCH = this.IndexCH;
            return nip4;
        }

        #region 菜单：NetVideo-IPC
        /// <summary>
        /// IPC显示的菜单
        /// </summary>
        /// <param name="_NetVideo"></param>
        public void CreateMenu_Card(NetVideoViewModel _NetVideo)
        {
            // Replaces any existing menu with a new collection, so calling it again drops earlier
            // items rather than adding duplicates.
            ContextMenu = new ObservableCollection<BaseSignalMenuViewModel>();

            ContextMenu.Add(new VdNetStateInfMenuItem(_NetVideo));
            ContextMenu.Add(new VideoIpStatusMenuItem(_NetVideo));
        }
        #endregion
        #region 菜单：NetVideo-CH（暂时没用到）
        /// <summary>
        /// 通道IPC显示菜单
        /// </summary>
        /// <param name="_NetVideo"></param>
        /// <param name="_IPVideo"></param>
        public void CreateMenu_CH(NetVideoViewModel _NetVideo, IPVideoViewModel _IPVideo)
        {
        }
        #endregion
        #endregion
    }
}
