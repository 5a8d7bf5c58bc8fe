/*
 * Manages the echo-board settings panel: it queries each board the parent pane lists, keeps one
 * editable ECHOCardProperty per replying board, and sends restart, address and channel-mask
 * commands through the mediator to the SendSocketTarget colleague. Info replies rebuild the card
 * lists and hand them to Parent.CMD_Echo_Channel; channel replies mark each card's four channels
 * as echo or PVW. Setting_Click validates the edited addresses before resending them, and drops
 * and reopens the parent's connections around the resend when echo or PVW is open. Parent must be
 * set before the view loads, since loading, restarting and setting all reach through it.
 */
using PELRIMEX.Tools;
using DMS.Module;
using DMS.Splice;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using PELRIMEX.MVVMUtils.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    
    public class ECHOCardSettingViewModel : Colleague
    {
        /// <summary>
        /// Mediator modes: EchoSettingMode is this colleague's own Mode, and the others either tag
        /// outgoing commands or are matched in ReceiveMessage. SendSocketTarget is the colleague
        /// that every board command is addressed to.
        /// </summary>
        private const int EchoSettingMode = 242221056;
        private const int EchoInfoMode = 242221057;
        private const int EchoChannelInfoMode = 242221058;
        private const int EchoRestartMode = 242221059;
        private const int EchoAddrSetMode = 242221060;
        private const int EchoChannelSetMode = 242221061;
        private const int SendSocketTarget = 252706816;

        private bool isEdit;
        public SplicePaneViewModel Parent;
        /// <summary>
        /// Holds the same ECHOCardProperty objects as ECHOCardList, which Init_EchoChard_Info adds
        /// and removes in both lists together, so the two stay aligned by position as long as only
        /// that method changes them.
        /// </summary>
        private ObservableCollection<ECHOCardProperty> tempEchoCardList = new ObservableCollection<ECHOCardProperty>();
        private ObservableCollection<ECHOCardProperty> eCHOCardList = new ObservableCollection<ECHOCardProperty>();
        /// <summary>
        /// Per-card 16-byte channel mask with four bytes per channel, in the same layout that
        /// Init_EchoCard_Channel reads back from channel replies.
        /// </summary>
        public class PVMCHANNEL
        {
            public int CardID;
            public byte[] CH = new byte[16];
        }

        public ECHOCardSettingViewModel(IMediator mediator)
            : base()
        {
            this.Mode = EchoSettingMode;
            this.mediator = mediator;
            mediator.Registor(this);
        }

        public override void ReceiveMessage(int mode, object data)
        {
            // Element 1 of the object array carries the decoded reply; shorter arrays are dropped,
            // and modes other than the two reply modes fall through.
            object[] objs = data as object[];
            if (objs is object[] && objs.Length < 2)
            {
                return;
            }
            switch (mode)
            {
                case (EchoInfoMode):
                {
                        QueryEchoInf tmp = (QueryEchoInf)objs[1];
                        if (tmp != null)
                        {
                            Init_EchoChard_Info(tmp);
                        }
                        break;
                    }
                case (EchoChannelInfoMode):
                {
                        QueryEchoSetInf tmp = objs[1] as QueryEchoSetInf;
                        Init_EchoCard_Channel(tmp);
                        break;
                    }
            }
        }
        private void Init_EchoChard_Info(QueryEchoInf data)
        {
            // Every info reply replaces any earlier entry for the same board, so after the query
            // loop each replying card appears once in ECHOCardList.
            if (data is QueryEchoInf)
            {
                ECHOCardProperty old = ECHOCardList.FirstOrDefault(echo => echo.Idex == data.BoardId);
                if (old != null)
                {
                    ECHOCardList.Remove(old);
                }
                ECHOCardProperty oldTemp = tempEchoCardList.FirstOrDefault(echo => echo.Idex == data.BoardId);
                if (oldTemp != null)
                {
                    tempEchoCardList.Remove(oldTemp);
                }
            }

            ECHOCardProperty card = new ECHOCardProperty();
            card.Parent = this;
            card.Idex = data.BoardId;
            card.Addr = data.IP;
            card.Mask = data.Mask;
            card.Gate = data.Gate;
            card.Dns = data.Dns;
            card.Mac = data.Mac.ToUpper();
            card.Ports = data.Ports;
            // A board that reports an all-zero address is given fixed default address, mask,
            // gateway and DNS values, so the editor starts from a filled-in configuration.
            if (card.Addr == "0.0.0.0")
            {
                card.Addr = "192.168.1.225";                      
                card.Mask = "255.255.255.0";
                card.Gate = card.Dns = "192.168.1.1";
            }
            ECHOCardList.Add(card);
            tempEchoCardList.Add(card);
            // The count is at least one after the Add, so each info reply hands the whole current
            // list, not just the new card, to Parent.CMD_Echo_Channel.
            if (ECHOCardList.Count > 0)
            {
                Parent.CMD_Echo_Channel(ECHOCardList);
            }
        }
        /// <summary>
        /// 回显板卡PVW、PGM信息
        /// </summary>
        /// <param name="data"></param>
        private void Init_EchoCard_Channel(QueryEchoSetInf data)
        {
            ECHOCardProperty card = ECHOCardList.ToList().Find(echo => echo.Idex == data.BoardId);
            if (card is ECHOCardProperty)
            {
                // CH is read left to right as four groups of four bytes, one group per channel,
                // and a channel counts as echo when its group sums to zero. For example, CH
                // starting 0,0,0,0,1,1,1,1 makes channel 0 echo and channel 1 PVW. CH needs at
                // least 16 bytes and the card at least four Channels.
                int j = 0;
                bool[] IsChecks = new bool[4];
                IsChecks[0] = ((data.CH[j++] + data.CH[j++] + data.CH[j++] + data.CH[j++]) == 0);
                IsChecks[1] = ((data.CH[j++] + data.CH[j++] + data.CH[j++] + data.CH[j++]) == 0);
                IsChecks[2] = ((data.CH[j++] + data.CH[j++] + data.CH[j++] + data.CH[j++]) == 0);
                IsChecks[3] = ((data.CH[j++] + data.CH[j++] + data.CH[j++] + data.CH[j++]) == 0);
                for (int i = 0; i < 4; i++)
                {
                    card.Channels[i].ISECHO = IsChecks[i];
                }
            }
        }
        public void View_Loaded(object view)
        {
            Get_EchoCard_Click(null);
        }

        public void View_UnLoaded(object view)
        {
            mediator.UnRegistor(this);
        }

        #region 界面按钮事件处理
        public void Restart_Click(object sender)
        {
            // IsRestarted gates the click and is cleared before sending, so further clicks return
            // at once until something sets it true again. The restart loop sleeps 40 ms per card
            // on the calling thread.
            if (!Parent.IsRestarted)
            {
                return;
            }
            Parent.IsRestarted = false;
            foreach (ECHOCardProperty card in ECHOCardList)
            {
                CMDEchoRst cmd = new CMDEchoRst(card.Idex);
                int mode = EchoRestartMode;
                mediator.TargetColleagueReceive(SendSocketTarget, mode, cmd);
                Thread.Sleep(40);
            }
            if (Parent.IsOpened_ECHO || Parent.IsOpenedPVW)
            {
                Parent.Task_Waitting_Restart();
            }
        }

        public void Get_EchoCard_Click(object sender)
        {
            // Runs on a background task so the click returns at once, sending one info query per
            // board ID in Parent.ListEchoCard, 50 ms apart; ReceiveMessage handles the
            // EchoInfoMode replies.
            Task.Factory.StartNew(() => {
                for (int i = 0; i < Parent.ListEchoCard.Count; i++)
                {
                    CMDEchoInf cmd = new CMDEchoInf(Parent.ListEchoCard[i]);
                    int mode = EchoInfoMode;
                    mediator.TargetColleagueReceive(SendSocketTarget, mode, cmd);
                    Thread.Sleep(50);
                }
            });
        }
        #region 编辑卡片信息
        public void Edit_Click(object sender)
        {
            // Flips the panel flag and copies it to every current card; a card added by a later
            // info reply isn't updated.
            IsEdit = !IsEdit;
            foreach (ECHOCardProperty card in ECHOCardList)
            {
                card.IsEdit = IsEdit;
            }
        }
        
        #endregion
        

       

        public void Random_MAC(ref string tempMac)
        {
            tempMac = Tools.GetComMAC();
        }
        #region 卡片信息设置
        public void Setting_Click(object sender)
        {
            // Nothing is sent when any card fails validation.
            if (!JudgeCards_Addr())
            {
                return;
            }
            bool ipadd_chanaged = Judge_Card_IP_Changed();
            if (ipadd_chanaged)
            {
                if (Parent.IsOpenedPVW || Parent.IsOpened_ECHO)
                {
                    DisconnectAll();
                }
                Resetting_Cards_Addr();
            }
            if (ipadd_chanaged)
            {
                if (Parent.IsOpenedPVW || Parent.IsOpened_ECHO)
                {
                    // Reconnection walks Parent.ECHO_Cards, not ECHOCardList, and runs in the
                    // background after the address commands have been sent.
                    ConnectAll();
                }
            }
        }
        private void Resetting_Cards_Addr()
        {
            // Sends each card's address, mask, gateway, DNS, MAC and first four ports, 40 ms
            // apart, so every card's Ports must hold at least four entries.
            foreach (ECHOCardProperty card in ECHOCardList)
            {
                int mode = EchoAddrSetMode;
                CMDEchoInfSet cmd = new CMDEchoInfSet(card.Idex, card.Addr, card.Mask, card.Gate, card.Dns
                    , card.Mac, card.Ports[0], card.Ports[1], card.Ports[2], card.Ports[3]);
                mediator.TargetColleagueReceive(SendSocketTarget, mode, cmd);
                Thread.Sleep(40);
            }
        }
        private bool JudgeCards_Addr()
        {
            if (!(RegexAddr()))
            {
                ExPromptBox.Show("回显板卡地址输入错误，请先确认输入！", true, 3); 
                return false;
            }
            return true;
        }
        private bool Judge_Card_IP_Changed()
        {
            bool ipadd_chanaged = true;
            // Compares the two lists position by position over the first Parent.ECHO_Cards.Count
            // entries, so both lists must hold at least that many cards or the indexing throws.
            for (int i = 0; i < Parent.ECHO_Cards.Count; i++)
            {
                if (tempEchoCardList[i].Addr != ECHOCardList[i].Addr ||
                    tempEchoCardList[i].Gate != ECHOCardList[i].Gate || tempEchoCardList[i].Mask != ECHOCardList[i].Mask ||
                    tempEchoCardList[i].Dns != ECHOCardList[i].Dns || tempEchoCardList[i].Mac != ECHOCardList[i].Mac)
                {
                    ipadd_chanaged = true;
                    break;
                }
            }
            return ipadd_chanaged;
        }
        private bool RegexAddr()
        {
            //验证IP地址
            bool flag = true;
            // Each of the four dotted parts must be 0 to 255. The loop checks address, gateway,
            // mask and DNS but not MAC, and stops at the first failure. The pattern isn't
            // anchored, so Regex.Match succeeds when a valid dotted quad appears anywhere in the
            // string. A null field throws, and an empty card list passes.
            const string pattern = "((25[0-5]|2[0-4]\\d|((1\\d{2})|([1-9]?\\d)))\\.){3}(?:25[0-5]|2[0-4]\\d|((1\\d{2})|([1-9]?\\d)))";
            foreach (ECHOCardProperty card in ECHOCardList)
            {
                if (!(Regex.Match(card.Addr, pattern).Success))
                {
                    flag = false;
                    break;
                }
                else if (!(Regex.Match(card.Gate, pattern).Success))
                {
                    flag = false;
                    break;
                }
                else if (!(Regex.Match(card.Mask, pattern).Success))
                {
                    flag = false;
                    break;
                }
                else if (!(Regex.Match(card.Dns, pattern).Success))
                {
                    flag = false;
                    break;
                }
            }
            return flag;
        }
        /// <summary>
        /// 重新匹配回显板卡通道
        /// </summary>
        private void Resetting_Channels_Flags()
        {
            // Non-echo channels are the PVW channels: any at all puts the parent in PVW mode, and
            // none puts it in PGM.
            List<PORTYPROPERTY> lst = GetPVW_List();
            if (lst is List<PORTYPROPERTY> && lst.Count > 0)
            {   //找到可用PVW通道
                Parent.IsUsed_PVW_Channel = true;
            }
            else
            {   //没有可用PVW通道
                Parent.IsUsed_PVW_Channel = false;
            }
            Parent.PvwMode = Parent.IsUsed_PVW_Channel ? ECHOMODE.PVW : ECHOMODE.PGM;
            Parent.PVW_Ports.Clear();
            // With no PVW channel, each card gets a CMDEchoSet carrying only its board ID, and the
            // switch is set to PVW with 0 before returning.
            if (lst.Count == 0)
            {
                foreach (ECHOCardProperty card in ECHOCardList)
                {
                    CMDEchoSet cmd = new CMDEchoSet();
                    cmd.nBoardId = card.Idex;
                    int mode = EchoChannelSetMode;
                    mediator.TargetColleagueReceive(SendSocketTarget, mode, cmd);
                }
                Reset_Card_TaskMode(lst);
                Parent.Setting_ECHO_Channels_Switch(ECHOMODE.PVW, 0);
                return;
            }
            // Each PVW channel becomes a PVW_Ports entry tagged with its card's Idex, which
            // Setting_PVW_Channel_Flags groups by.
            foreach (PORTYPROPERTY porty in lst)
            {
                PVWPORT pvw_port = new PVWPORT();
                pvw_port.Addr = porty.Parent.Addr;
                pvw_port.Port = porty.Port;
                pvw_port.CardID = porty.Parent.Idex;
                Parent.PVW_Ports.Add(pvw_port);             
             }
            // Echo flags are sent before the PVW flags, so each card's PVW mask is written after
            // its all-zero echo command.
            Setting_ECHO_Channel_Flags();       
            Setting_PVW_Channel_Flags();          
            Parent.Setting_ECHO_Channels_Switch(ECHOMODE.ECHO, 0);
            Reset_Card_TaskMode(lst);
        } 

        private void DisconnectAll()
        {
        }

        private void ConnectAll()
        {
            // Connects window card.hWnd[i] to port i of each card in the background, 200 ms apart,
            // so hWnd needs an entry for each port. One unmanaged ANSI copy of the address is made
            // per card and shared by all its ports.
            Task.Factory.StartNew(
                () =>
                {
                    // Card pelrimex count from 1 in ECHO_Cards order, not from the card's own Idex.
                    int CardID = 1;
                    foreach (ECHO_CARD card in Parent.ECHO_Cards)
                    {
                        int i = 0;
                        IntPtr chAddr = Marshal.StringToHGlobalAnsi(card.Addr);
                        foreach (int j in card.Ports)
                        {
                            Parent.ConnectWndEcho(new IntPtr(card.hWnd[i]), chAddr, CardID, card.Ports[i], 0);
                            i++;
                            Thread.Sleep(200);
                        }
                        CardID++;
                    }
                }
                );
        }
        /// <summary>
        /// 回显板卡PGM、PVW任务工作模式
        /// </summary>
        /// <param name="list"></param>
        public void  Reset_Card_TaskMode(List<PORTYPROPERTY> list)
        {
        }

        public void Setting_ECHO_Channel_Flags()
        {
            // Sends one board-ID-only CMDEchoSet per card with no pause between cards, unlike the
            // restart and address loops.
            foreach (ECHOCardProperty card in ECHOCardList)
            {
                CMDEchoSet cmd = new CMDEchoSet();
                cmd.nBoardId = card.Idex;
                int mode = EchoChannelSetMode;
                mediator.TargetColleagueReceive(SendSocketTarget, mode, cmd);
            }
        }
        /// <summary>
        /// 拼接VPW通道
        /// </summary>
        public void Setting_PVW_Channel_Flags()
        {
            // Builds one 16-byte mask per CardID from Parent.PVW_Ports, then sends one command per
            // card in order of first appearance. For example, a card with ports 9601 and 9603 gets
            // bytes 0-3 and 8-11 set to 1 and the rest 0. Cards without a PVW port get no command
            // here.
            List<PVMCHANNEL> pvm_ch_lst = new List<PVMCHANNEL>();
            foreach (PVWPORT tmp in Parent.PVW_Ports)
            {
                PVMCHANNEL pvw_ch = pvm_ch_lst.Find(ch => ch.CardID == tmp.CardID);
                if (pvw_ch == null)
                {
                    PVMCHANNEL pvw_new_ch = new PVMCHANNEL();
                    pvw_new_ch.CardID = tmp.CardID;
                    pvm_ch_lst.Add(pvw_new_ch);
                    Setting_CHS(ref pvw_new_ch.CH, tmp.Port);
                }
                else
                {
                    Setting_CHS(ref pvw_ch.CH, tmp.Port);
                }
            }
            foreach (PVMCHANNEL ch in pvm_ch_lst)
            {
                CMDEchoSet cmd = new CMDEchoSet(ch.CardID, ch.CH);
                int mode = EchoChannelSetMode;
                mediator.TargetColleagueReceive(SendSocketTarget, mode, cmd);
            }
        }
        private void Setting_CHS(ref byte[] chs, int port)
        {
            // Maps ports 9601 to 9604 onto byte groups 0-3 through 12-15. Other ports leave the
            // mask unchanged, and bytes already set stay set, so several ports on one card
            // accumulate in one mask.
            switch (port)
            {
                case (9601):
                    chs[0] = chs[1] = chs[2] = chs[3] = 1;
                    break;
                case (9602):
                    chs[4] = chs[5] = chs[6] = chs[7] = 1;
                    break;
                case (9603):
                    chs[8] = chs[9] = chs[10] = chs[11] = 1;
                    break;
                case (9604):
                    chs[12] = chs[13] = chs[14] = chs[15] = 1;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 要跳过选中的通道
        /// </summary>
        internal void PVW_Port_Checked(string addr, int port)
        {
            // Collects non-echo channels across cards in list order and records the 0-based
            // position of the one matching addr and port. The last match wins, and with no match
            // the position stays 0.
            List<PORTYPROPERTY> lst = new List<PORTYPROPERTY>();
            int Index = 0;
            int tmpIndex = 0;
            foreach (ECHOCardProperty card in ECHOCardList)
            {
                foreach (PORTYPROPERTY chInfo in card.Channels)
                {
                    if (!(chInfo.ISECHO))
                    {
                        lst.Add(chInfo);
                        Index++;
                        if (addr == card.Addr && port == chInfo.Port)
                        {
                            tmpIndex = Index - 1;
                        }
                    }
                }

            }
            if (lst.Count <= 2)
            {
                //列表数小于两个，返回
                return;
            }
            // With three or more PVW channels, one other channel goes back to echo: checked at 0
            // marks position 2, checked at 1 or 2 marks position 0, and later positions change
            // nothing. For example, with PVW channels A, B and C and B checked, A becomes echo,
            // leaving B and C.
            switch (tmpIndex)
            {
                case (0):
                    lst[2].ISECHO = true;
                    break;
                case (1):
                    lst[0].ISECHO = true;
                    break;
                case (2):
                    lst[0].ISECHO = true;
                    break;
                default:
                    break;
            }
            
        }
        private List<PORTYPROPERTY> GetPVW_List()
        {
            // Returns a new list, never null, of every channel with ISECHO false, card by card in
            // ECHOCardList order.
            List<PORTYPROPERTY> lst = new List<PORTYPROPERTY>();
            foreach (ECHOCardProperty card in ECHOCardList)
            {
                foreach (PORTYPROPERTY item in card.Channels)
                {
                    if (!(item.ISECHO))
                    {
                        lst.Add(item);
                    }
                }

            }
            return lst;
        }
        #region Properties
        public bool IsEdit
        {
            get { return this.isEdit; }
            set
            {
                this.isEdit = value;
                NotifyOfPropertyChange(() => IsEdit);
            }
        }

        public ObservableCollection<ECHOCardProperty> ECHOCardList
        {
            get { return this.eCHOCardList; }
            set
            {
                // Replacing the collection here raises the change notification but leaves
                // tempEchoCardList untouched.
                this.eCHOCardList = value;
                NotifyOfPropertyChange(() => ECHOCardList);
            }
        }

        #endregion
        #endregion


        #endregion
    }
}
