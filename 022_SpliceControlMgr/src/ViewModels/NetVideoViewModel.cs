/*
 * Builds and maintains the tree of network video inputs shown by NetVideoView. The constructor
 * registers with the mediator, clears the shared device list and asks the database view model for
 * the records. When a List<NetDecoding> comes back, ReceiveMessage rebuilds the tree from the
 * first level-1 record, recursing depth-first through parent uuids, and then refreshes the device
 * count. The static device list and id counter are shared by every instance. A background thread
 * can later walk the tree, check each device's login and report each result to another colleague
 * by uuid.
 */
using DMS.Models;
using DMS.Module;
using DMS.Splice;
using PELRIMEX.MVVMUtils;
using PELRIMEX.NLogger;
using PELRIMEX.VisualUtils;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO.Ports;
using System.Linq.Expressions;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using System.Windows;
using SpliceControlMgr.Views.NetVideo;

namespace SpliceControlMgr.ViewModels
{
    [View(typeof(NetVideoView), "Modules")]
    public class NetVideoViewModel : NetVideoViewModelFunc
    {
        #region Fields
        /// <summary>
        /// Shared counter for device pelrimex. It is reset on every database load and incremented once
        /// per device node, so pelrimex run 1..n in depth-first tree order.
        /// </summary>
        private static int IPC_Id = 0;
        /// <summary>
        /// Holds only device nodes, never folders, in the order CreateChildNode meets them; being
        /// static, it is shared by all instances.
        /// </summary>
        public static List<IPVideoViewModel> IPVideoList = new List<IPVideoViewModel>();
        #endregion

        #region Constructor
        public NetVideoViewModel(IMediator mediator)
        {
            this.UUID = "884022EB-901E-4ED2-8E7B-9D1C3A0C7151";

            this.Name = "Splice_NetVideo";

            this.Ico = "Pack://application:,,,/SpliceControlMgrRC;Component/left/IP_Input.png";

            this.Mode = 263979008;

            this.mediator = mediator;

            // Registration comes before the load request below.
            mediator.Registor(this);

            //清空IPC信息列表
            if (IPVideoList != null && IPVideoList.Count > 0)
            {
                // Emptying the shared list is what lets NetVideo_Load pass its empty check and
                // send the request.
                IPVideoList.Clear();
            }

            //触发取得数据库IPC列表数据请求
            this.NetVideo_Load();
        }
        #endregion

        #region NetVideo_Load 界面Loaded事件函数，触发向数据库取得IPC数据的请求
        public void NetVideo_Load()
        {
            // Asks only when no devices are loaded yet; otherwise the existing list is kept.
            if (IPVideoList == null || (IPVideoList != null && IPVideoList.Count == 0))
            {
                this.mediator.TargetColleagueReceive((int)SeriaNumberDefinition.NetVideoViewModel, (int)SeriaNumberDefinition.DatabaseOperateViewModel, "hello");
            }
        }
        #endregion

        #region LoadNetVideoFromDatabase 接口函数，被触发点击查询数据库，并更新IPC列表数据
        public void LoadNetVideoFromDatabase(bool isUpdateIPC_ID)
        {
            // Unlike NetVideo_Load, this sends the request even when devices are already loaded;
            // the reply handler always rebuilds with id updates on.
            this.mediator.TargetColleagueReceive((int)SeriaNumberDefinition.NetVideoViewModel, (int)SeriaNumberDefinition.DatabaseOperateViewModel, "hello");
        }
        #endregion

        #region ReceiveMessage 接口函数 数据库查询向量，返回数据IPC设备列表，控制初始化
        public override void ReceiveMessage(int mode, object data)
        {
            // Only a database reply carrying a List<NetDecoding> is handled; other modes and
            // payloads are ignored.
            if (mode == (int)SeriaNumberDefinition.DatabaseOperateViewModel && data != null && data is List<NetDecoding>)
            {
                var lsNetDecoding = (List<NetDecoding>)data;

                this.InitNetVideoFromDatabase(null, lsNetDecoding, true);
                this.InitIPContextMenuFromDatabase(null, lsNetDecoding, true);


                // Runs after the rebuild so the count reflects the new list.
                this.VdNetStateInf_Click(null, null);
            }
        }

        #region InitIPContextMenuFromDatabase 初始化上下文菜单
        private void InitIPContextMenuFromDatabase(object name, List<NetDecoding> lsNetDecoding, bool isUpdateIPC_ID)
        {
        }
        #endregion

        #region InitNetVideoFromDatabase
        private void InitNetVideoFromDatabase(object name, List<NetDecoding> lsNetDecoding, bool isUpdateIPC_ID)
        {
            // Reset so device ids restart at 1 for this build.
            IPC_Id = 0;

            //清空所有IPC列表
            if (IP_Card != null && IP_Card.Count > 0)
            {
                IP_Card.Clear();
            }
            // A reload (DeviceChanage) lists the devices again, not after the earlier ones.
            IPVideoList.Clear();

            // Prepared before any node asks GetIPCSignalBrush in CreateChildNode.
            SpliceControlMgr.General.RWCFG.InitIPCSignalBrush();
            //搜索出根节点
            var headNode = SearchHeadNode(lsNetDecoding);

            // With no level-1 record, the tree stays empty and so does the device list.
            if (headNode != null)
            {
                var headVideoIPC = new IPVideoViewModel(headNode);

                headVideoIPC.CreateMenu_Card(this);

                headVideoIPC.Uuid = headNode.uuid;

                headVideoIPC.Content = headNode.Remark;

                // Node types used here: 0 for the root, 1 for a folder, 2 for a device.
                headVideoIPC.NodeType = 0;

                // The whole subtree is attached before the root joins IP_Card.
                CreateChildNode(headVideoIPC, lsNetDecoding, isUpdateIPC_ID);

                IP_Card.Add(headVideoIPC);

                //默认展开的IPC
                headVideoIPC.IsExpanded = true;
            }
        }
        #endregion

        #region CreateChildNode 递归遍历，创建IP树状图形数据
        public void CreateChildNode(IPVideoViewModel parentNode, List<NetDecoding> lsDec, bool isUpdateIPC_ID)
        {
            if (parentNode == null || lsDec == null)
            {
                return;
            }

            string puuid = parentNode.Uuid;

            // Only an empty uuid stops here; otherwise the search matches records whose puuid
            // equals it.
            if (puuid == string.Empty)
            {
                return;
            }

            // Direct children only: records whose puuid is this node's uuid and whose Level is not
            // 0.
            var lsChild = this.SearchChlidNodes(puuid, lsDec);

            if (lsChild == null || lsChild.Count == 0)
            {
                return;
            }

            for (int i = 0; i < lsChild.Count; i++)
            {
                NetDecoding child = lsChild[i];

                IPVideoViewModel _ip_video = new IPVideoViewModel(child);//ip

                //刷新连接状态
                if (child.IsLine == true)
                {
                    _ip_video.IsWork = true;
                }
                else
                {
                    _ip_video.IsWork = false;
                }

                // A record without an address is a folder, so it gets no id and is not added to
                // the device list.
                if (child.Ipaddr == null || child.Ipaddr == String.Empty)//文件夹
                {
                    _ip_video.NodeType = 1;

                    // Nodes with Level 2 or less start expanded and deeper ones start collapsed;
                    // devices follow the same rule below.
                    if (_ip_video.Level > 2)
                    {
                        _ip_video.IsExpanded = false;
                    }
                    else
                    {
                        _ip_video.IsExpanded = true;
                    }
                }
                else
                {
                    if (_ip_video.Level > 2)
                    {
                        _ip_video.IsExpanded = false;
                    }
                    else
                    {
                        _ip_video.IsExpanded = true;
                    }

                    // Incremented before use, so the first device gets 1. In depth-first order, a
                    // root holding folder A (devices d1, d2) followed by device d3 gives ids 1, 2,
                    // 3.
                    IPC_Id++;
                    _ip_video.NodeType = 2;
                    _ip_video.Type = child.Type;
                    // The brush lookup key is Ip_Net, a colon and Port_Net.
                    string IPC = string.Format("{0}:{1}", _ip_video.Ip_Net, _ip_video.Port_Net.ToString());
                    _ip_video.SignalBrush = SpliceControlMgr.General.RWCFG.GetIPCSignalBrush(IPC);
                    _ip_video.IPC_Id = IPC_Id;
                    _ip_video.CountCH = child.CountCH;
                    _ip_video.StartCH = child.StartCH;
                    IPVideoList.Add(_ip_video);

                    /* IPC右键菜单创建 */
                    _ip_video.CreateMenu_CH(this, _ip_video);

                    // With id updates on, each device's uuid and new id are sent to another
                    // colleague.
                    if (isUpdateIPC_ID)
                    {
                        #region  设置输入画面上通道对应的ID值，用于在分控的动态通道中取得所需的ID值
                        string uuid = _ip_video.Uuid;

                        object[] data = { uuid, IPC_Id };

                        this.mediator.TargetColleagueReceive((int)SeriaNumberDefinition.NetVideoViewModel, 247201863, data);
                        #endregion
                    }
                }
                // The node is attached to its parent before its own children are built, which
                // makes the walk depth-first.
                parentNode.NetDecodingList.Add(_ip_video);
                this.CreateChildNode(_ip_video, lsDec, isUpdateIPC_ID);
            }
        }
        #endregion

        #region SearchChlidNodes 搜索出来指定父路径下的所有节点（一个级别）
        public List<NetDecoding> SearchChlidNodes(string parentUUID, List<NetDecoding> lsDec)
        {
            List<NetDecoding> temp = new List<NetDecoding>();

            if (lsDec == null || lsDec.Count == 0)
            {
                // Returns null rather than an empty list for missing input; CreateChildNode checks
                // for both.
                return null;
            }

            for (int i = 0; i < lsDec.Count; i++)
            {
                var dec = lsDec[i];

                // Level 0 records are never children, and the input order is kept.
                if (dec.Level != 0 && dec.puuid == parentUUID)
                {
                    temp.Add(dec);
                }
            }

            return temp;
        }
        #endregion

        #region SearchHeadNode 搜索得到根节点
        public NetDecoding SearchHeadNode(List<NetDecoding> lsNetDecoding)
        {
            if (lsNetDecoding == null || lsNetDecoding.Count == 0)
            {
                return null;
            }

            for (int i = 0; i < lsNetDecoding.Count; i++)
            {
                var lsNet = lsNetDecoding[i];

                // The first level-1 record wins; any later ones are not used as roots.
                if (lsNet.Level == 1)
                {
                    return lsNet;
                }
            }

            return null;
        }
        #endregion
        #endregion

        #region VdNetStateInf_Click 查看当前所有IPC里面的工作状态，单当前状态，并刷新在IPC列表中，将数据显示在界面上

        public void VdNetStateInf_Click(object sender, RoutedEventArgs e)
        {
            // Counts device nodes only, as text, since folders are not in IPVideoList.
            IpcWorkCount = IPVideoList.Count.ToString();
        }
        #endregion

        #region Ping 尝试ping指定IP是否可通
        private bool Ping(string ip)
        {
            // True only for a Success reply within 1000 ms; any other status or any exception
            // gives false.
            bool res = false;

            try
            {
                Ping test = new Ping();
                PingOptions options = new PingOptions();
                //标志设置为true的话意思就是数据包不能被分段  
                options.DontFragment = true;
                //要发送的数据  
                string data = "Test Data!";
                //把要发送的数据转换成ascii的格式  
                byte[] buffer = Encoding.ASCII.GetBytes(data);
                //超时时间1000ms  
                int timeout = 1000;
                PingReply reply = test.Send(ip, timeout, buffer, options);
                //看状态是不是成功  
                if (reply.Status == IPStatus.Success)//true
                {
                    res = true;
                }
                else
                {
                    res = false;
                }
            }
            catch (Exception)
            {

            }
            return res;
        }
        #endregion

        #region VdNetSwtichIPCH_Click 切换或取消切换IPC通道号
        public void VdNetSwtichIPCH_Click(IPVideoViewModel _IPVideo, int indexCH)
        {
            // Appends to the current name on each call: "Cam" with channel 3 becomes "Cam-3", and
            // a second call with 4 gives "Cam-3-4".
            _IPVideo.Name = string.Format("{0}-{1}", _IPVideo.Name, indexCH);

            string uuid = _IPVideo.Uuid;

            object[] data = { uuid, indexCH };

            // The uuid and channel number go to the grid area view model.
            this.mediator.TargetColleagueReceive((int)SeriaNumberDefinition.NetVideoViewModel, (int)SeriaNumberDefinition.GridAreaViewModel, data);
        }
        #endregion

        #region VdNetPlauerCH_Click 试验：播放IPC输入通道信号 备用接口函数
        public void VdNetPlauerCH_Click(IPVideoViewModel _IPVideo, int indexCH)
        {

        }
        #endregion

        #region VideoIpStatus_Click 在后台，开启线程，对IPC设备ping测试
        public void VideoIpStatus_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Stays disabled until the walk ends; the thread re-enables it on the UI thread
                // through the dispatcher.
                IsBtnEnabled = false;

                //开启线程
                var _thread = new Thread(new ThreadStart(() =>
                {
                    if (IP_Card != null && IP_Card.Count > 0)
                    {
                        // Only the first root's subtree is checked.
                        var ip = IP_Card[0];

                        if (ip.NetDecodingList != null && ip.NetDecodingList.Count > 0)
                        {
                            RecursiveTraversalTreeNode(ip.NetDecodingList);
                        }
                    }

                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        IsBtnEnabled = true;
                    }));
                }));

                _thread.Start();
                _thread.IsBackground = true;
            }
            catch (ThreadStateException ex)
            {
                ex.ToString();
            }
        }
        #endregion

        #region RecursiveTraversalTreeNode 在后台，对IPC设备ping测试
        private void RecursiveTraversalTreeNode(ObservableCollection<BaseSignalViewModel> IPNodes)
        {
            // Every node, folders included, is cast to IPVideoViewModel and gets a status.
            foreach (IPVideoViewModel nodeip in IPNodes)
            {
                // A login check needs an address, RTSP, user name, password and a nonzero port. A
                // node missing any of them is marked not working without a check.
                if (nodeip.Ip_Net != null && nodeip.RTSP != null && nodeip.UserName_Net != null && nodeip.Password_Net != null && nodeip.Port_Net != 0)
                {
                    #region 判断权限
                    bool xx = CommandSender.Compression.SearchVideoNetIP.CheckPermission(nodeip.Ip_Net, nodeip.UserName_Net, nodeip.Password_Net, nodeip.Port_Net);

                    if (xx == true)
                    {
                        nodeip.IsWork = true;
                        object[] data = { true, nodeip.Uuid };
                        // Each result is sent as the status flag followed by the node's uuid.
                        this.mediator.TargetColleagueReceive((int)SeriaNumberDefinition.NetVideoViewModel, 247201862, data);
                    }
                    else
                    {
                        nodeip.IsWork = false;
                        object[] data = { false, nodeip.Uuid };
                        this.mediator.TargetColleagueReceive((int)SeriaNumberDefinition.NetVideoViewModel, 247201862, data);
                    }
                    #endregion
                }
                else
                {
                    #region 对接口中未设置网络授权认证的控制器置操作
                    nodeip.IsWork = false;
                    object[] data = { false, nodeip.Uuid };
                    this.mediator.TargetColleagueReceive((int)SeriaNumberDefinition.NetVideoViewModel, 247201862, data);
                    #endregion
                }
                // Children are checked after their parent's result has been sent.
                if (nodeip.NetDecodingList != null && nodeip.NetDecodingList.Count > 0)
                {
                    RecursiveTraversalTreeNode(nodeip.NetDecodingList);
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Adds no members; NetVideoViewModel gets its properties from NetVideoViewModelProperty
    /// through this class.
    /// </summary>
    public class NetVideoViewModelFunc : NetVideoViewModelProperty
    {

    }
}
