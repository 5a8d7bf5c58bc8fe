/*
 * Holds the editable settings of one echo card for a Caliburn.Micro settings view: network fields,
 * a port list, and four ports of four channel slots each. Every setter raises a change
 * notification so bound controls refresh. The card's constructor points each default port back at
 * the card through Parent. A port's Echo_Click climbs Parent twice to reach the
 * ECHOCardSettingViewModel and passes it the card's Addr with the port number. Both links must be
 * in place before any port button is clicked, or the handlers dereference null.
 */
using Caliburn.Micro;
using PELRIMEX.Tools;
using System.Collections.ObjectModel;

namespace SpliceControlMgr.ViewModels
{
    public class ECHOCardProperty : PropertyChangedBase
    {
        #region -->字段<--
        /// <summary>
        /// Owning settings view model, assigned from outside; only PORTYPROPERTY.Echo_Click reads
        /// it, to call PVW_Port_Checked.
        /// </summary>
        public ECHOCardSettingViewModel Parent;
        private bool isEdit;
        /// <summary>
        /// Card number read by EchoCardShowIdex, which returns "Card." followed by this value, so
        /// Idex 2 is shown as "Card.2".
        /// </summary>
        private int idex;
        private string echoCardShowIdex;
        private string cardName = "Card";
        /// <summary>
        /// 卡IP
        /// </summary>
        private string addr = "192.168.1.222";
        /// <summary>
        /// 子网掩码
        /// </summary>
        private string mask = "255.255.0.0";
        /// <summary>
        /// 网关
        /// </summary>
        private string gate = "192.168.1.1";
        /// <summary>
        /// DNS
        /// </summary>
        private string dns = "8.8.8.8";
        /// <summary>
        /// 卡MAC地址
        /// </summary>
        private string mac = "10:22:33:44:55:66";
        /// <summary>
        /// 端口
        /// </summary>
        private int[] ports = new int[] { 9601, 9602, 9603, 9604 };
        /// <summary>
        /// 端口集合
        /// </summary>
        private ObservableCollection<PORTYPROPERTY> channels = new ObservableCollection<PORTYPROPERTY>()
        {
            new PORTYPROPERTY(){Port = 9601,ISECHO = true, Channels= new ObservableCollection<CHANNELPROPERTY>(){
                    new CHANNELPROPERTY{ Idex =1},
                    new CHANNELPROPERTY{ Idex =2},
                    new CHANNELPROPERTY{ Idex =3},
                    new CHANNELPROPERTY{ Idex =4},
                }
            },
            new PORTYPROPERTY(){Port = 9602, ISECHO = true, Channels= new ObservableCollection<CHANNELPROPERTY>(){
                    new CHANNELPROPERTY{ Idex =5},
                    new CHANNELPROPERTY{ Idex =6},
                    new CHANNELPROPERTY{ Idex =7},
                    new CHANNELPROPERTY{ Idex =8},
                }
            },
            new PORTYPROPERTY(){Port = 9603,ISECHO = true, Channels= new ObservableCollection<CHANNELPROPERTY>(){
                    new CHANNELPROPERTY{ Idex =9},
                    new CHANNELPROPERTY{ Idex =10},
                    new CHANNELPROPERTY{ Idex =11},
                    new CHANNELPROPERTY{ Idex =12},
                }
            },
            new PORTYPROPERTY(){Port = 9604,ISECHO = true, Channels= new ObservableCollection<CHANNELPROPERTY>(){
                    new CHANNELPROPERTY{ Idex =13},
                    new CHANNELPROPERTY{ Idex =14},
                    new CHANNELPROPERTY{ Idex =15},
                    new CHANNELPROPERTY{ Idex =16},
                }
            },
        };
        #endregion
        #region -->属性<--
        /// <summary>
        /// 是否编辑
        /// </summary>
        public bool IsEdit { get { return isEdit; } set { isEdit = value; NotifyOfPropertyChange(() => IsEdit); } }
        /// <summary>
        /// 当前回显索引
        /// </summary>
        public int Idex { get { return idex; } set { idex = value; NotifyOfPropertyChange(() => Idex); } }
        /// <summary>
        /// 当前回显卡
        /// </summary>
        public string EchoCardShowIdex { get { return "Card." + Idex.ToString(); } set { echoCardShowIdex = "Card." + Idex.ToString(); NotifyOfPropertyChange(() => EchoCardShowIdex); } }
        /// <summary>
        /// 卡名称
        /// </summary>
        public string CardName { get { return cardName; } set { cardName = value; NotifyOfPropertyChange(() => CardName); } }
        /// <summary>
        /// 卡IP
        /// </summary>
        public string Addr { get { return addr; } set { addr = value; NotifyOfPropertyChange(() => Addr); } }
        /// <summary>
        /// 子网掩码
        /// </summary>
        public string Mask { get { return mask; } set { mask = value; NotifyOfPropertyChange(() => Mask); } }
        /// <summary>
        /// 网关
        /// </summary>
        public string Gate { get { return gate; } set { gate = value; NotifyOfPropertyChange(() => Gate); } }
        /// <summary>
        /// DNS
        /// </summary>
        public string Dns { get { return dns; } set { dns = value; NotifyOfPropertyChange(() => Dns); } }
        /// <summary>
        /// 网络MAC地址
        /// </summary>
        public string Mac { get { return mac; } set { mac = value; NotifyOfPropertyChange(() => Mac); } }
        /// <summary>
        /// PORT端口
        /// </summary>
        public int[] Ports { get { return ports; } set { ports = value; NotifyOfPropertyChange(() => Ports); } }
        /// <summary>
        /// 端口集合
        /// </summary>
        public ObservableCollection<PORTYPROPERTY> Channels { get { return channels; } set { channels = value; NotifyOfPropertyChange(() => Channels); } }
        #endregion
        #region -->方法/事件<--
        /// <summary>
        /// Links only the ports present at construction. A collection assigned later through
        /// Channels gets no Parent, so its Echo_Click and Random_EchoMAC would fail until each
        /// item's Parent is set by hand.
        /// </summary>
        public ECHOCardProperty()
        {
            foreach (var item in Channels)
            {
                item.Parent = this;
            }
        }
        /// <summary>
        /// Flips IsEdit on each click, so two clicks restore the starting state; the setter's
        /// notification updates bound controls.
        /// </summary>
        public void Edit_Click(object sender)
        {
            IsEdit = !IsEdit;
        }
        public void Setting_Click(object sender)
        {

        }
        #endregion
    }
    /// <summary>
    /// One port of the card with its channel slots; Parent must point at the owning
    /// ECHOCardProperty, since both handlers read the card's Addr or Mac through it.
    /// </summary>
    public class PORTYPROPERTY : PropertyChangedBase
    {
        #region -->字段/属性<--
        public ECHOCardProperty Parent;

        private int port;
        /// <summary>
        /// 端口
        /// </summary>
        public int Port { get { return port; } set { port = value; NotifyOfPropertyChange(() => Port); } }
        private uint hWnd;
        /// <summary>
        /// 句柄
        /// </summary>
        public uint HWnd { get { return hWnd; } set { hWnd = value; NotifyOfPropertyChange(() => HWnd); } }
        private bool iSECHO;
        /// <summary>
        /// 选定设备
        /// </summary>
        public bool ISECHO { get { return iSECHO; } set { iSECHO = value; NotifyOfPropertyChange(() => ISECHO); } }
        /// <summary>
        /// Starts empty; the card's field initializer replaces it with four slots per port.
        /// </summary>
        private ObservableCollection<CHANNELPROPERTY> channels = new ObservableCollection<CHANNELPROPERTY>();

        /// <summary>
        /// 端口下面的子通道
        /// </summary>
        public ObservableCollection<CHANNELPROPERTY> Channels { get { return channels; } set { channels = value; NotifyOfPropertyChange(() => Channels); } }
        #endregion
        #region -->方法/事件<--
        /// <summary>
        /// Passes the card's address and this port's number up two Parent levels; for the second
        /// default port, the settings view model receives the card's Addr and 9602.
        /// </summary>
        public void Echo_Click(object sender)
        {
            Parent.Parent.PVW_Port_Checked(Parent.Addr, Port);
        }
        public void Random_EchoMAC(object sender)
        {
            // Replaces the MAC with the result of Tools.GetComMAC only when one is already set, so
            // a null Mac stays null; the card's setter raises the change notification.
            if (Parent.Mac != null)
            {
                Parent.Mac = Tools.GetComMAC();
            }
        }
        #endregion
    }

    /// <summary>
    /// A single numbered channel slot. The default card numbers them 1 to 16 in port order, with
    /// port n holding 4n-3 to 4n, so port 9603 holds 9 to 12.
    /// </summary>
    public class CHANNELPROPERTY : PropertyChangedBase
    {
        /// <summary>
        /// 绑定编号
        /// </summary>
        private int idex;    //绑定内容编号 
        public int Idex { get { return idex; } set { idex = value; NotifyOfPropertyChange(() => Idex); } }
    }
}
