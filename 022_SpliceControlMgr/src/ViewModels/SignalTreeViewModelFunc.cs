/*
 * Builds and keeps up to date a three-level input-signal tree held in the shared SignalVMList:
 * cards at level 1, their input signals at level 2, and mode or quad windows at level 3. The tree
 * comes from one of three sources: a default eight-card layout, rows stored under this tree's
 * UUID, or a device query reply that GetInput_Handle turns into cards and inputs before
 * GetInputModel_Handle hangs mode windows under them. Before clearing the old tree,
 * GetInput_Handle records remarks, UUIDs, AREA ownership and expansion in shared lists, and the
 * rebuilt nodes and later the mode windows get them back by matching Index-Type keys. After each
 * build, AREA UUIDs, IP inputs and the tree itself are pushed to other colleagues through the
 * mediator and enabled flags are re-read from MgrConfig; the query path also selects a first
 * input. Input_Chack later refreshes only working state from status replies.
 */
using Caliburn.Micro;
using PELRIMEX.Tools;
using DMS.Models;
using DMS.Splice;
using DMS_Datas;
using DMS_Datas.ReturnInfos;
using PELRIMEX.IO;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SpliceControlMgr.General;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// 处理事件函数
    /// </summary>
    public class SignalTreeViewModelFunc : SignalTreeViewModelProperty
    {
        /// <summary>
        /// 新建信号元素
        /// </summary>
        public BaseSignalViewModel NewSignal(string type)
        {
            // sig stays null when no case matches, so an unrecognised type name returns null and
            // callers must check for it.
            BaseSignalViewModel sig = null;

            // The name is lowered with the invariant culture first, so "HDMI", "Hdmi" and "hdmi"
            // pick the same case; a null type throws here. Some keys differ from the class they
            // build: "android" gives an H8SignalViewModel and "4k" a K4SignalViewModel.
            switch (type.ToLowerInvariant())
            {
                case "card":
                    // Only a card gets this tree view model as its owner; every other signal is
                    // built from the mediator alone.
                    sig = new CardSignalViewModel(mediator, this);
                    break;

                case "vga":
                    sig = new VGASignalViewModel(mediator);
                    break;

                case "ypbpr":
                    sig = new YPbPrSignalViewModel(mediator);
                    break;

                case "cvbs_q":
                    sig = new CVBS_QSignalViewModel(mediator);
                    break;

                case "mode":
                    sig = new ModeSignalViewModel(mediator);
                    break;

                case "mode_new":
                    sig = new Mode_NewSignalViewModel(mediator);
                    break;
                case "mode_quad":
                    sig = new Mode_QuadSignalViewModel(mediator);
                    break;

                case "sdi":
                    sig = new SDISignalViewModel(mediator);
                    break;

                case "dvi":
                    sig = new DVISignalViewModel(mediator);
                    break;

                case "hdmi":
                    sig = new HDMISignalViewModel(mediator);
                    break;

                case "4k":
                    sig = new K4SignalViewModel(mediator);
                    break;

                case "area":
                    sig = new AREASignalViewModel(mediator);
                    break;

                case "ip":
                    sig = new IPSignalViewModel(mediator);
                    break;

                case "android":
                    sig = new H8SignalViewModel(mediator);
                    break;

                case "ip_mode":
                    sig = new IPModeSignalViewModel(mediator);
                    break;
            }

            return sig;
        }

        /// <summary>
        /// 初始化信号树
        /// </summary>
        protected void InitSignalVMList()
        {
            //读取到第一层数据
            List<SignalInput> _signalInputList = SpliceControlIO.LoadControlInputSignalFromParent(this.UUID);

            // A null or empty first level means nothing is stored under this tree's UUID, so the
            // default eight-card layout is built instead of reading rows.
            if (_signalInputList == null || _signalInputList.Count() == 0)
            {
                //数据库没有数据，新建
                CreateSigVMList();
                // The fresh tree is pushed to the mediator before any enabled flag is written, so
                // listeners see it in its constructor state.
                mediator.SendMessage(263913492, SignalVMList);

                // Each input's current IsEnabled is written to MgrConfig with its channel Index,
                // the same Index that SignalEnabledSetting later passes to GetSignalEnabled, so
                // the defaults written here become the stored state. An AREA child instead writes
                // true under "SignalEnabledCard" plus its card's Index, e.g. "SignalEnabledCard3".
                foreach (var vm in this.SignalVMList)
                {
                    foreach (var child in vm.Children)
                    {
                        if (child.Type != "AREA")
                        {
                            MgrConfig.UpdateWriteSignalEnabled(child.Index, child.IsEnabled);
                        }
                        else
                        {
                            MgrConfig.UpdateWriteXmlData("SignalEnabledCard" + vm.Index.ToString(), true);
                        }
                    }
                }
            }
            else
            {
                //从数据库生成
                this.SignalVMList = new System.Collections.ObjectModel.ObservableCollection<BaseSignalViewModel>();
                // Every stored first-level row becomes a CardSignalViewModel whatever its stored
                // type; the first level is treated as cards only.
                foreach (var signalInput in _signalInputList)
                {
                    // ToVeiwModel turns the row into a base view model whose fields
                    // BaseSignalToSignal then copies onto the card.
                    BaseSignalViewModel bsvm = SQL_ToModel.SignalTree.ToVeiwModel(signalInput);

                    CardSignalViewModel _signalVM;
                    _signalVM = new CardSignalViewModel(mediator, this);

                    // The card is tied to this tree and starts with no context menu; LoadAllSignal
                    // gives a menu back only to cards that hold an AREA input.
                    _signalVM.SignalTreeVM = this;
                    _signalVM.ContextMenu = null;

                    // The copy comes after the card is linked and before it is added, so the list
                    // only receives cards that already carry the stored values.
                    _signalVM.BaseSignalToSignal(bsvm);

                    this.SignalVMList.Add(_signalVM);
                }
                //生成与父级UUID一致的子UUID对应关系的信号源
                LoadAllSignal(this.SignalVMList);
            }

            // Both branches end here: AREA UUIDs and the IP list are published, enabled flags are
            // re-read from MgrConfig, and only then is the list sent to the colleague, so it
            // receives the final IsEnabled values.
            InitOverlay();
            InitIP();
            SignalEnabledSetting();
            mediator.TargetColleagueReceive(267386880, 263913497, this.SignalVMList);

            // Stored remarks are applied by comparing entry [0] as text with each input's Index,
            // e.g. key "5" matches the input with Index 5, and entry [1] becomes its RemakName. A
            // null name is skipped, while a non-null one overwrites any remark already set, unlike
            // ReadInputRemark. The break leaves only the child loop, so the search goes on in
            // later cards.
            for (int j = 0; j < ParentVM.DevRemark.InputRremarkGroup.Count; j++)
            {
                foreach (var element in this.SignalVMList)
                {
                    foreach (var signalVMP in this.SignalVMList)
                    {
                        if (signalVMP.Children.Count != 0)
                        {
                            foreach (var item in signalVMP.Children)
                            {
                                if (ParentVM.DevRemark.InputRremarkGroup[j][0] == item.Index.ToString())
                                {
                                    if (ParentVM.DevRemark.InputRremarkGroup[j][1] != null)
                                    {
                                        item.RemakName = ParentVM.DevRemark.InputRremarkGroup[j][1];
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 设置重命名
        /// </summary>
        public void ReadInputRemark()
        {
            // Remarks are applied only when the tree holds more than three cards; with three or
            // fewer, or a null list, nothing changes.
            if (this.SignalVMList != null && this.SignalVMList.Count > 3)
            {
                foreach (var element in this.SignalVMList)
                {
                    if (element != null && element.Children.Count > 0)
                    {
                        foreach (var item in element.Children)
                        {
                            // For each input the remark groups are scanned in order, and the first
                            // entry whose key parses to the input's Index decides the result.
                            for (int i = 0; i < ParentVM.DevRemark.InputRremarkGroup.Count; i++)
                            {
                                // A stored key is the input's Index, as the remark save writes it.
                                // A key that is not a number throws here.
                                int index = int.Parse(ParentVM.DevRemark.InputRremarkGroup[i][0]);
                                if (item.Index == index)
                                {
                                    // An input that already has a non-empty remark keeps it, so
                                    // calling this again, or after InitSignalVMList, never
                                    // overwrites a name.
                                    if (item.RemakName == null || item.RemakName == "")
                                    {
                                        item.RemakName = ParentVM.DevRemark.InputRremarkGroup[i][1];
                                    }

                                    // The scan stops at the first matching key even when nothing
                                    // was assigned, so a later entry with the same key is never
                                    // used.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Receives screen wall ids from the mediator, stores them in ScreenWallID, and refreshes
        /// every card that holds an AREA input; mode is not read.
        /// </summary>
        protected void GetScreenWallID_Handle(int mode, object data)
        {
            if (data == null)
                return;

            // A non-null payload that is not an int[] throws InvalidCastException here.
            this.ScreenWallID = (int[])data;
            if (this.ScreenWallID == null)
                return;

            // Only cards whose Type is "Card" and whose first child is an AREA input get the new
            // menu; other cards are left as they are.
            foreach (var SigtitleVM in SignalVMList)
            {
                //限制地方
                if (SigtitleVM.Type == "Card" && SigtitleVM.Children.Count > 0 && SigtitleVM.Children[0].Type == "AREA")
                {
                    ((CardSignalViewModel)SigtitleVM).SetSignalMenu(ScreenWallID, mediator);

                    // With OverlayWndMdoe 0 and a non-empty ColorString, the same colour is set as
                    // string and brush on both the AREA input and its card so both draw alike; a
                    // string BrushConverter can't parse makes ConvertFromString throw.
                    if (ParentVM.OverlayWndMdoe == 0 && ParentVM.ColorString != null && ParentVM.ColorString != "")
                    {
                        var bc = new System.Windows.Media.BrushConverter();
                        SigtitleVM.Children[0].ColorString = ParentVM.ColorString;
                        SigtitleVM.Children[0].AreaBrush = (System.Windows.Media.Brush)bc.ConvertFromString(ParentVM.ColorString);

                        SigtitleVM.ColorString = ParentVM.ColorString;
                        SigtitleVM.AreaBrush = (System.Windows.Media.Brush)bc.ConvertFromString(ParentVM.ColorString);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole tree from a device input query reply. The current tree is first mined
        /// for remarks, UUIDs, AREA ownership and expansion, then cleared and rebuilt card by card
        /// and channel by channel, and finally the saved values are matched back by Index-Type
        /// keys. Mode windows other than quad windows are not rebuilt here; GetInputModel_Handle
        /// adds them later from its own reply.
        /// </summary>
        protected void GetInput_Handle(object data)
        {
            // A payload of another type throws InvalidCastException.
            QuerySrcInfoReturns temp = (QuerySrcInfoReturns)data;

            // The record lists are emptied so they describe only the tree as it stands now, just
            // before it is discarded below.
            SignalRemak.Clear();
            SignalModeRemak.Clear();
            SignalUUID.Clear();
            ModeUUID.Clear();
            Belog.Clear();

            // Belog keeps, for each card whose first input is AREA, that input's Belong and
            // channel Index, so a recreated AREA card can take its old Belong back.
            foreach (var itemTitle in SignalVMList)
            {
                //限制地方
                if (itemTitle.Children.Count > 0 && itemTitle.Children[0].Type == "AREA")
                {
                    AREABelog temp2 = new AREABelog();
                    temp2.Belog = itemTitle.Children[0].Belong;
                    temp2.Index = itemTitle.Children[0].Index;
                    Belog.Add(temp2);
                }
            }

            //记录重命名
            //每次查询输入记录是否展开信息
            bool[] IsExpanded = new bool[2000];
            // IsExpanded is indexed by channel Index, so channel ids must stay below 2000. Every
            // input present now is marked true, whether or not it is currently expanded.
            foreach (var itemTitle in SignalVMList)
            {
                foreach (var item in itemTitle.Children)
                {
                    IsExpanded[item.Index] = true;

                    //记录重命名
                    Remak temp1 = new Remak();
                    // The key has the form Index-Type, e.g. an input with Index 5 gives "5-"
                    // followed by its Type; the rebuilt inputs are new objects, and this key is
                    // how they are matched to these records later.
                    temp1.SignalName = item.Index + "-" + item.Type;
                    temp1.UUID = item.UUID;
                    SignalUUID.Add(temp1);
                    // A remark is recorded whenever RemakName is non-null, even if empty; the
                    // restore step later skips empty ones.
                    if (item.RemakName != null)
                    {
                        Remak tempRemak = new Remak();
                        tempRemak.SignalName = item.Index + "-" + item.Type;
                        tempRemak.SignalRemaName = item.RemakName;
                        SignalRemak.Add(tempRemak);
                    }

                    //记录重命名模式输入
                    foreach (var itemMode in item.Children)
                    {
                        // Mode windows are recorded with their parent's key as well, because the
                        // same mode key can occur under several inputs; ParentName guards the UUID
                        // restore and ParentID the remark restore in GetInputModel_Handle.
                        Remak temp3 = new Remak();
                        temp3.SignalName = itemMode.Index + "-" + itemMode.Type;
                        temp3.UUID = itemMode.UUID;
                        temp3.ParentName = item.Index + "-" + item.Type;
                        ModeUUID.Add(temp3);
                        if (itemMode.RemakName != null)
                        {
                            Remak temp2 = new Remak();

                            // The old display Name is kept with the remark, and
                            // GetInputModel_Handle puts it back as the window's Name.
                            temp2.Name = itemMode.Name;
                            temp2.SignalName = itemMode.Index + "-" + itemMode.Type;

                            temp2.SignalRemaName = itemMode.RemakName;

                            //保留父级ID防止重名
                            temp2.ParentID = item.Index;

                            SignalModeRemak.Add(temp2);
                        }
                    }
                }
            }

            // IsFind marks the card Indexes that exist before the rebuild, so those cards come
            // back expanded and new ones collapsed; card Indexes must stay below 2000.
            bool[] IsFind = new bool[2000];
            foreach (var itemTitle in SignalVMList)
            {
                IsFind[itemTitle.Index] = true;
            }

            //清除列表
            SignalVMList.Clear();
            // The selection goes with the old nodes, so SelectedFirstSignal at the end picks a
            // fresh one.
            SelectedSignalVM = null;

            //每次查询完返回全部信息
            List<int> cardindex = new List<int>();
            // toBGAindex maps a card number to that card's position in SignalVMList; entries for
            // card numbers never seen stay at 0.
            int[] toBGAindex = new int[2000];
            int _index = 0;
            // parentindex numbers the AREA cards in the order they are created, starting at 1.
            int parentindex = 1;

            foreach (var channel in temp.lstInputChannel)
            {
                // Channel pelrimex run from 1, four per card, so pelrimex 1 to 4 are card 1 and pelrimex 5 to 8
                // are card 2. Id 4 gives 4/4+1 = 2, and the remainder-zero rule lowers it to 1. Id
                // 5 gives 5/4+1 = 2 and stays 2.
                int CardIndex = channel.nSrcId / 4 + 1;
                if (channel.nSrcId % 4 == 0)
                    CardIndex--;

                // Only the first channel seen for a card creates it, so a card's kind, AREA or
                // ordinary, follows that first channel's strType, and later channels of the same
                // card are passed over in this loop.
                if (!cardindex.Contains(CardIndex))
                {
                    cardindex.Add(CardIndex);
                    BaseSignalViewModel card;
                    if (channel.strType == "AREA")
                    {
                        card = new CardSignalViewModel(true, mediator, this);
                        card.Index = CardIndex;
                        card.TreeIndex = CardIndex.ToString();
                        card.Level = 1;
                        //解决左侧树重命名问题
                        card.ParentUUID = this.UUID;
                        // Without any Belog record every AREA card gets Belong 1. Otherwise the
                        // record whose Index equals this channel's id wins, with a stored 0 turned
                        // into 1; when no record matches, Belong stays as the constructor set it.
                        if (Belog.Count == 0)
                        {
                            card.Belong = 1;
                        }
                        else
                        {
                            foreach (var beloITEM in Belog)
                            {
                                if (beloITEM.Index == channel.nSrcId)
                                {
                                    if (beloITEM.Belog == 0)
                                    {
                                        card.Belong = 1;
                                    }
                                    else
                                    {
                                        card.Belong = beloITEM.Belog;
                                    }
                                }
                            }
                        }
                        card.IsEnabled = false;
                        // Example: the first AREA card created, with card number 3, is named
                        // "Card3-CBD1", and the next AREA card gets the suffix CBD2.
                        card.Name = "Card" + card.Index + "-CBD" + parentindex++;
                        ((BaseSignalViewModel)card).mediator = mediator;
                        SignalVMList.Add(card);
                    }
                    else
                    {
                        card = new CardSignalViewModel(mediator, this);
                        card.Index = CardIndex;
                        card.TreeIndex = CardIndex.ToString();
                        card.Level = 1;
                        // Ordinary cards are named Type-Index, e.g. card 2 gives its Type followed
                        // by "-2".
                        card.Name = card.Type + "-" + card.Index;
                        //解决左侧树重命名问题
                        card.ParentUUID = this.UUID;
                        SignalVMList.Add(card);
                    }
                    // _index equals the number of cards added before this one, which is this
                    // card's position in SignalVMList; card numbers of 2000 or more get no entry.
                    if (CardIndex < toBGAindex.Count())
                    {
                        toBGAindex[CardIndex] = _index;
                    }
                    _index++;
                }
            }

            Is4KCard = false;
            // SrcCh maps each 4K channel id to its card, e.g. id 6 gives (6-1)/4+1 = 2. A channel
            // id listed twice as 4K throws ArgumentException from Dictionary.Add.
            Dictionary<int, int> SrcCh = new Dictionary<int, int>();
            foreach (var channel in temp.lstInputChannel)
            {
                if (channel.strType == "4K")
                {
                    int CardIndex = ((channel.nSrcId - 1) / 4) + 1;
                    int chindex = channel.nSrcId;
                    SrcCh.Add(chindex, CardIndex);
                    // Is4KCard is set when at least one 4K channel exists; the 4K30 and 4K60
                    // branches below read and reset it.
                    Is4KCard = true;
                }
            }

            // istemp is local and never set to true in this method, so the 4K collapse near the
            // end depends only on child count and type.
            bool istemp = false;
            // Second pass: each channel becomes a level-2 input under its card. strType is
            // compared exactly, so an unknown or differently cased type creates nothing.
            foreach (var channel in temp.lstInputChannel)
            {
                #region VGA
                if (channel.strType == "VGA")
                {
                    VGASignalViewModel sig = new VGASignalViewModel(mediator);
                    sig.Level = 2;
                    sig.Index = channel.nSrcId;
                    sig.TreeIndex = channel.nSrcId.ToString();

                    // A new view model's remark is whatever its constructor leaves, so the name is
                    // normally Index-Type, e.g. "5-" plus the Type; saved remarks are appended
                    // later from SignalRemak.
                    if (sig.RemakName == "" || sig.RemakName == null)
                    {
                        sig.Name = sig.Index + "-" + sig.Type;
                    }
                    else
                    {
                        sig.Name = sig.RemakName;
                    }

                    // The input counts as working when nSubValid is 1 or more.
                    sig.IsWork = channel.nSubValid >= 1;
                    // A CmdType below 4 enables the input whatever nEnable says; from 4 upward
                    // only nEnable 1 enables it.
                    if (channel.nEnable == 1 || temp.CmdType < 4)
                    {
                        sig.IsEnabled = true;
                    }
                    else
                    {
                        sig.IsEnabled = false;
                    }

                    sig.Angle = channel.nAngle;
                    // A rotation of 1 to 360 degrees adds a star to the name, e.g. Angle 90 turns
                    // "5-" plus Type into the same text ending in "*"; 0 and values above 360
                    // leave it unmarked.
                    if (sig.Angle > 0 && sig.Angle < 361)
                    {
                        sig.Name += "*";
                    }

                    // The brush is fetched after Index, name, state and angle are set, since
                    // GetSignalBrush receives the whole view model.
                    sig.SignalBrush = RWCFG.GetSignalBrush(sig);
                    // This gives the same card as the division with the remainder fix, for pelrimex of
                    // 1 and up. Id 4 gives 3/4+1 = 1 and id 5 gives 4/4+1 = 2.
                    int cardIndex = (channel.nSrcId - 1) / 4 + 1;
                    sig.CardIndex = cardIndex;
                    // Disabled inputs are built but never attached, so they are missing from the
                    // tree until a later query enables them.
                    if (sig.IsEnabled)
                    {
                        // The card position comes from toBGAindex, and both checks keep the
                        // lookups inside toBGAindex and SignalVMList.
                        if (cardIndex < toBGAindex.Count() && toBGAindex[cardIndex] < SignalVMList.Count)
                        {
                            sig.ParentUUID = SignalVMList[toBGAindex[cardIndex]].UUID;
                            sig.Parent = SignalVMList[toBGAindex[cardIndex]];
                            sig.ParentIndex = SignalVMList[toBGAindex[cardIndex]].Index;
                            SignalVMList[toBGAindex[cardIndex]].Children.Add(sig);
                        }
                    }
                }
                #endregion VGA

                #region SDI
                // SDI inputs follow the VGA rules: working from nSubValid 1, enabled by nEnable 1
                // or a CmdType below 4, starred for angles 1 to 360, attached only when enabled.
                if (channel.strType == "SDI")
                {
                    SDISignalViewModel sig = new SDISignalViewModel(mediator);
                    sig.Level = 2;
                    sig.Index = channel.nSrcId;
                    sig.TreeIndex = channel.nSrcId.ToString();
                    if (sig.RemakName == "" || sig.RemakName == null)
                    {
                        sig.Name = sig.Index + "-" + sig.Type;
                    }
                    else
                    {
                        sig.Name = sig.RemakName;
                    }

                    sig.IsWork = channel.nSubValid >= 1;
                    if (channel.nEnable == 1 || temp.CmdType < 4)
                    {
                        sig.IsEnabled = true;
                    }
                    else
                    {
                        sig.IsEnabled = false;
                    }

                    sig.Angle = channel.nAngle;
                    if (sig.Angle > 0 && sig.Angle < 361)
                    {
                        sig.Name += "*";
                    }

                    sig.SignalBrush = RWCFG.GetSignalBrush(sig);
                    int cardIndex = (channel.nSrcId - 1) / 4 + 1;
                    sig.CardIndex = cardIndex;
                    if (sig.IsEnabled)
                    {
                        if (cardIndex < toBGAindex.Count() && toBGAindex[cardIndex] < SignalVMList.Count)
                        {
                            sig.ParentUUID = SignalVMList[toBGAindex[cardIndex]].UUID;
                            sig.Parent = SignalVMList[toBGAindex[cardIndex]];
                            sig.ParentIndex = SignalVMList[toBGAindex[cardIndex]].Index;
                            SignalVMList[toBGAindex[cardIndex]].Children.Add(sig);
                        }
                    }
                }
                #endregion SDI

                #region DVI
                // DVI inputs use the VGA rules unchanged.
                if (channel.strType == "DVI")
                {
                    DVISignalViewModel sig = new DVISignalViewModel(mediator);
                    sig.Level = 2;
                    sig.Index = channel.nSrcId;
                    sig.TreeIndex = channel.nSrcId.ToString();
                    if (sig.RemakName == "" || sig.RemakName == null)
                    {
                        sig.Name = sig.Index + "-" + sig.Type;
                    }
                    else
                    {
                        sig.Name = sig.RemakName;
                    }

                    sig.IsWork = channel.nSubValid >= 1;
                    if (channel.nEnable == 1 || temp.CmdType < 4)
                    {
                        sig.IsEnabled = true;
                    }
                    else
                    {
                        sig.IsEnabled = false;
                    }
                    sig.Angle = channel.nAngle;
                    if (sig.Angle > 0 && sig.Angle < 361)
                    {
                        sig.Name += "*";
                    }
                    sig.SignalBrush = RWCFG.GetSignalBrush(sig);
                    int cardIndex = (channel.nSrcId - 1) / 4 + 1;
                    sig.CardIndex = cardIndex;
                    if (sig.IsEnabled)
                    {
                        if (cardIndex < toBGAindex.Count() && toBGAindex[cardIndex] < SignalVMList.Count)
                        {
                            sig.ParentUUID = SignalVMList[toBGAindex[cardIndex]].UUID;
                            sig.Parent = SignalVMList[toBGAindex[cardIndex]];
                            sig.ParentIndex = SignalVMList[toBGAindex[cardIndex]].Index;
                            SignalVMList[toBGAindex[cardIndex]].Children.Add(sig);
                        }
                    }
                }
                #endregion DVI

                #region IP
                // IP inputs get no star for rotation, unlike VGA; the angle is still stored.
                if (channel.strType == "IP")
                {
                    IPSignalViewModel sig = new IPSignalViewModel(mediator);
                    sig.Level = 2;
                    sig.Index = channel.nSrcId;
                    sig.TreeIndex = channel.nSrcId.ToString();
                    if (sig.RemakName == "" || sig.RemakName == null)
                    {
                        sig.Name = sig.Index + "-" + sig.Type;
                    }
                    else
                    {
                        sig.Name = sig.RemakName;
                    }

                    sig.IsWork = channel.nSubValid >= 1;
                    if (channel.nEnable == 1 || temp.CmdType < 4)
                    {
                        sig.IsEnabled = true;
                    }
                    else
                    {
                        sig.IsEnabled = false;
                    }

                    sig.Angle = channel.nAngle;

                    sig.SignalBrush = RWCFG.GetSignalBrush(sig);
                    int cardIndex = (channel.nSrcId - 1) / 4 + 1;
                    sig.CardIndex = cardIndex;
                    //奇数判断是否挂虚拟子卡
                    if (sig.Index % 2 == 0 && sig.IsEnabled)
                    {
                        //子卡
                        if (channel.nSubValid == 1)
                            sig.IsWork = true;
                        // Together with the even-Index test above, only even channels are
                        // attached: with ids 17 to 20, channels 18 and 20 appear and 17 and 19 are
                        // dropped even when enabled.
                        if (cardIndex < toBGAindex.Count() && toBGAindex[cardIndex] < SignalVMList.Count)
                        {
                            sig.ParentUUID = SignalVMList[toBGAindex[cardIndex]].UUID;
                            sig.Parent = SignalVMList[toBGAindex[cardIndex]];
                            sig.ParentIndex = SignalVMList[toBGAindex[cardIndex]].Index;
                            SignalVMList[toBGAindex[cardIndex]].Children.Add(sig);
                        }
                    }
                }
                #endregion IP

                #region 4K
                // 4K inputs ignore CmdType: they are enabled from nEnable alone, 1 or more meaning
                // enabled, before the nEnable 2 rule below narrows that.
                if (channel.strType == "4K")
                {
                    K4SignalViewModel sig = new K4SignalViewModel(mediator);
                    sig.Level = 2;
                    sig.Index = channel.nSrcId;
                    sig.TreeIndex = channel.nSrcId.ToString();
                    if (sig.RemakName == "" || sig.RemakName == null)
                    {
                        sig.Name = sig.Index + "-" + sig.Type;
                    }
                    else
                    {
                        sig.Name = sig.RemakName;
                    }

                    sig.IsWork = channel.nSubValid >= 1;
                    sig.IsEnabled = channel.nEnable >= 1;
                    int cardIndex = (channel.nSrcId - 1) / 4 + 1;

                    sig.CardIndex = cardIndex;
                    // With nEnable 2, only the first channel of each card stays enabled, meaning
                    // pelrimex 1, 5, 9 and so on.
                    if (channel.nEnable == 2)
                    {
                        if ((channel.nSrcId - 1) % 4 == 0)
                        {
                            sig.IsEnabled = true;
                        }
                        else
                        {
                            sig.IsEnabled = false;
                        }
                    }
                    // The brush is taken after the final enabled state is known.
                    sig.SignalBrush = RWCFG.GetSignalBrush(sig);
                    if (sig.IsEnabled)
                    {
                        if (cardIndex < toBGAindex.Count() && toBGAindex[cardIndex] < SignalVMList.Count)
                        {
                            sig.ParentUUID = SignalVMList[toBGAindex[cardIndex]].UUID;
                            sig.Parent = SignalVMList[toBGAindex[cardIndex]];
                            sig.ParentIndex = SignalVMList[toBGAindex[cardIndex]].Index;
                            SignalVMList[toBGAindex[cardIndex]].Children.Add(sig);
                        }
                    }
                }
                #endregion 4K

                #region IP4K
                // IP4K channels reuse IPSignalViewModel and differ from IP in that every enabled
                // channel is attached, odd or even, and flagged IsIP4K once attached.
                if (channel.strType == "IP4K")
                {
                    IPSignalViewModel sig = new IPSignalViewModel(mediator);
                    sig.Level = 2;
                    sig.Index = channel.nSrcId;
                    sig.TreeIndex = channel.nSrcId.ToString();
                    if (sig.RemakName == "" || sig.RemakName == null)
                    {
                        sig.Name = sig.Index + "-" + sig.Type;
                    }
                    else
                    {
                        sig.Name = sig.RemakName;
                    }

                    sig.IsWork = channel.nSubValid >= 1;
                    if (channel.nEnable == 1 || temp.CmdType < 4)
                    {
                        sig.IsEnabled = true;
                    }
                    else
                    {
                        sig.IsEnabled = false;
                    }

                    sig.Angle = channel.nAngle;
                    sig.SignalBrush = RWCFG.GetSignalBrush(sig);
                    int cardIndex = (channel.nSrcId - 1) / 4 + 1;

                    sig.CardIndex = cardIndex;
                    if (sig.IsEnabled)
                    {
                        //子卡
                        if (cardIndex < toBGAindex.Count() && toBGAindex[cardIndex] < SignalVMList.Count)
                        {
                            sig.ParentUUID = SignalVMList[toBGAindex[cardIndex]].UUID;
                            sig.Parent = SignalVMList[toBGAindex[cardIndex]];
                            sig.ParentIndex = SignalVMList[toBGAindex[cardIndex]].Index;
                            sig.IsIP4K = true;
                            SignalVMList[toBGAindex[cardIndex]].Children.Add(sig);
                        }
                    }
                }
                #endregion IP4K

                #region 黑白QUAD
                // A BNCQ channel becomes a CVBS_Q input that, when enabled and its card is found,
                // gets four quad windows as level-3 children.
                if (channel.strType == "BNCQ")
                {
                    CVBS_QSignalViewModel sig = new CVBS_QSignalViewModel(mediator);
                    sig.Level = 2;
                    sig.Index = channel.nSrcId;
                    sig.TreeIndex = channel.nSrcId.ToString();
                    if (sig.RemakName == "" || sig.RemakName == null)
                    {
                        sig.Name = sig.Index + "-" + sig.Type;
                    }
                    else
                    {
                        sig.Name = sig.RemakName;
                    }

                    // BNCQ sets IsWork only inside the enabled branch, from Isworksum, so a
                    // disabled channel keeps the constructor's IsWork.
                    if (channel.nEnable == 1 || temp.CmdType < 4)
                    {
                        sig.IsEnabled = true;
                    }
                    else
                    {
                        sig.IsEnabled = false;
                    }

                    sig.Angle = channel.nAngle;
                    if (sig.Angle > 0 && sig.Angle < 361)
                    {
                        sig.Name += "*";
                    }

                    sig.SignalBrush = RWCFG.GetSignalBrush(sig);
                    int cardIndex = (channel.nSrcId - 1) / 4 + 1;
                    sig.CardIndex = cardIndex;
                    if (sig.IsEnabled)
                    {
                        // Isworksum takes nSubValid as it is; any value above 0 marks the input
                        // working.
                        sig.Isworksum = channel.nSubValid;
                        if (sig.Isworksum > 0)
                        {
                            sig.IsWork = true;
                        }
                        if (cardIndex < toBGAindex.Count() && toBGAindex[cardIndex] < SignalVMList.Count)
                        {
                            sig.ParentUUID = SignalVMList[toBGAindex[cardIndex]].UUID;
                            sig.Parent = SignalVMList[toBGAindex[cardIndex]];
                            sig.ParentIndex = SignalVMList[toBGAindex[cardIndex]].Index;

                            //子卡信号创建
                            int remarkname = 1;
                            // The nested loops run i (row) and j (column) over 0 and 1, and
                            // remarkname numbers the windows 1 to 4 in row order.
                            for (int i = 0; i < 2; i++)
                            {
                                for (int j = 0; j < 2; j++)
                                {
                                    Mode_QuadSignalViewModel Modesig = new Mode_QuadSignalViewModel(mediator);
                                    Modesig.Index = remarkname++;
                                    Modesig.Level = 3;
                                    if (Modesig.RemakName == "" || Modesig.RemakName == null)
                                    {
                                        Modesig.Name = Modesig.Index + "-" + Modesig.Type;
                                        // The remark is the input's Index-Type text directly
                                        // followed by the window's Name, with no separator between
                                        // them.
                                        Modesig.RemakName = sig.Index + "-" + sig.Type + Modesig.Name;
                                    }
                                    else
                                    {
                                        Modesig.Name = Modesig.RemakName;
                                    }

                                    // Each window is a quarter of a 1920 by 1080 frame: window 1
                                    // at (0,0), 2 at (960,0), 3 at (0,540), 4 at (960,540), each
                                    // 960 by 540.
                                    Modesig.Size.AlongX = j * 1920 / 2;
                                    Modesig.Size.AlongY = i * 1080 / 2;
                                    Modesig.Size.Width = 960;
                                    Modesig.Size.Height = 540;
                                    // iswokList is read at positions 1 to 4, one per window, and 1
                                    // marks that window working; the same test below gives the
                                    // same result.
                                    if (sig.iswokList[Modesig.Index] == 1)
                                    {
                                        Modesig.IsWork = true;
                                    }

                                    // The windows point at this input's current UUID; the UUID
                                    // restore pass after the loop re-points them if the input's
                                    // UUID is replaced.
                                    Modesig.ParentUUID = sig.UUID;
                                    Modesig.Parent = sig;
                                    Modesig.SignalBrush = sig.SignalBrush;
                                    Modesig.ParentIndex = sig.Index;
                                    if (sig.iswokList[Modesig.Index] == 1)
                                    {
                                        Modesig.IsWork = true;
                                    }

                                    sig.Children.Add(Modesig);
                                }
                            }

                            // The input joins its card only after all four windows exist, and only
                            // when the card lookup succeeds.
                            SignalVMList[toBGAindex[cardIndex]].Children.Add(sig);
                        }
                    }
                }
                #endregion 黑白QUAD

                #region HDMI
                // HDMI inputs get no rotation star; instead the angle drives IsEndInputModelk.
                if (channel.strType == "HDMI")
                {
                    HDMISignalViewModel sig = new HDMISignalViewModel(mediator);
                    sig.Level = 2;
                    sig.Index = channel.nSrcId;
                    sig.TreeIndex = channel.nSrcId.ToString();
                    if (sig.RemakName == "" || sig.RemakName == null)
                    {
                        sig.Name = sig.Index + "-" + sig.Type;
                    }
                    else
                    {
                        sig.Name = sig.RemakName.ToString();
                    }

                    sig.IsWork = channel.nSubValid >= 1;
                    if (channel.nEnable == 1 || temp.CmdType > 3)
                    {
                        sig.IsEnabled = true;
                    }
                    else
                    {
                        sig.IsEnabled = false;
                    }

                    sig.Angle = channel.nAngle;
                    // Within 1 to 360, angles 2 and 3 set IsEndInputModelk and any other angle
                    // clears it; an angle of 0 or above 360 leaves the flag unchanged.
                    if (sig.Angle > 0 && sig.Angle < 361)
                    {
                        //限制4k卡信号输入
                        if (sig.Angle == 2)
                        {
                            sig.IsEndInputModelk = true;
                        }
                        else if (sig.Angle == 3)
                        {
                            sig.IsEndInputModelk = true;
                        }
                        else
                        {
                            sig.IsEndInputModelk = false;
                        }
                    }

                    sig.SignalBrush = RWCFG.GetSignalBrush(sig);
                    int cardIndex = (channel.nSrcId - 1) / 4 + 1;
                    sig.CardIndex = cardIndex;
                    if (sig.IsEnabled)
                    {
                        if (cardIndex < toBGAindex.Count() && toBGAindex[cardIndex] < SignalVMList.Count)
                        {
                            sig.ParentUUID = SignalVMList[toBGAindex[cardIndex]].UUID;
                            sig.Parent = SignalVMList[toBGAindex[cardIndex]];
                            sig.ParentIndex = SignalVMList[toBGAindex[cardIndex]].Index;
                            SignalVMList[toBGAindex[cardIndex]].Children.Add(sig);
                        }
                    }
                }
                #endregion HDMI

                #region 4K30
                // 4K30 and 4K60 channels become K4 inputs that list the 4K channels of their own
                // card in SubList.
                if (channel.strType == "4K30")
                {
                    K4SignalViewModel sig = new K4SignalViewModel(mediator);
                    sig.Level = 2;
                    int cardIndex = (channel.nSrcId - 1) / 4 + 1;
                    sig.Index = channel.nSrcId;
                    sig.TreeIndex = channel.nSrcId.ToString();
                    sig.CardIndex = cardIndex;
                    if (sig.RemakName == "" || sig.RemakName == null)
                    {
                        sig.Name = sig.Index + "-" + sig.Type;
                    }
                    else
                    {
                        sig.Name = sig.RemakName;
                    }

                    // Working needs nSubValid exactly 1 here, not 1 or more.
                    sig.IsWork = channel.nSubValid == 1;
                    if (channel.nEnable == 1 || temp.CmdType < 4)
                    {
                        sig.IsEnabled = true;
                    }
                    else
                    {
                        sig.IsEnabled = false;
                    }

                    sig.Angle = channel.nAngle;
                    // Any positive angle stars the name here, with no 360 upper limit.
                    if (sig.Angle > 0)
                    {
                        sig.Name += "*";
                    }

                    sig.SignalBrush = RWCFG.GetSignalBrush(sig);
                    //切换到30帧信源
                    if (sig.IsEnabled)
                    {
                        // Every 4K channel on the same card is added to SubList, e.g. a 4K30 on
                        // card 2 collects whichever of 4K ids 5 to 8 are present; a 4K channel on
                        // any other card sets Is4KCard.
                        foreach (KeyValuePair<int, int> kvp in SrcCh)
                        {
                            if (cardIndex == kvp.Value)
                            {
                                sig.SubList.Add(kvp.Key);
                            }
                            else
                            {
                                Is4KCard = true;
                            }
                        }

                        // The input is attached only while Is4KCard is true, and the flag is then
                        // cleared. With any 4K channel in the reply, the first enabled 4K30 or
                        // 4K60 finds it set from the pre-pass; a later one is attached only if
                        // some 4K channel sits on a different card. With no 4K channel at all,
                        // nothing is attached.
                        if (Is4KCard)
                        {
                            Is4KCard = false;
                            if (cardIndex < toBGAindex.Count() && toBGAindex[cardIndex] < SignalVMList.Count)
                            {
                                sig.ParentUUID = SignalVMList[toBGAindex[cardIndex]].UUID;
                                sig.Parent = SignalVMList[toBGAindex[cardIndex]];
                                sig.ParentIndex = SignalVMList[toBGAindex[cardIndex]].Index;
                                SignalVMList[toBGAindex[cardIndex]].Children.Add(sig);
                            }
                        }
                    }
                }
                #endregion 4K30

                #region 4K60
                // 4K60 follows the 4K30 rules and shares Is4KCard with it, so an earlier 4K30 that
                // cleared the flag also affects the first 4K60.
                if (channel.strType == "4K60")
                {
                    K4SignalViewModel sig = new K4SignalViewModel(mediator);
                    sig.Level = 2;
                    int cardIndex = (channel.nSrcId - 1) / 4 + 1;
                    sig.Index = channel.nSrcId;
                    sig.TreeIndex = channel.nSrcId.ToString();
                    sig.CardIndex = cardIndex;
                    if (sig.RemakName == "" || sig.RemakName == null)
                    {
                        sig.Name = sig.Index + "-" + sig.Type;
                    }
                    else
                    {
                        sig.Name = sig.RemakName;
                    }

                    sig.IsWork = channel.nSubValid == 1;
                    if (channel.nEnable == 1 || temp.CmdType < 4)
                    {
                        sig.IsEnabled = true;
                    }
                    else
                    {
                        sig.IsEnabled = false;
                    }

                    sig.Angle = channel.nAngle;
                    if (sig.Angle > 0)
                    {
                        sig.Name += "*";
                    }

                    sig.SignalBrush = RWCFG.GetSignalBrush(sig);
                    //切换到60帧信源
                    if (sig.IsEnabled)
                    {
                        foreach (KeyValuePair<int, int> kvp in SrcCh)
                        {
                            if (cardIndex == kvp.Value)
                            {
                                sig.SubList.Add(kvp.Key);
                            }
                            else
                            {
                                Is4KCard = true;
                            }
                        }

                        if (Is4KCard)
                        {
                            Is4KCard = false;
                            if (cardIndex < toBGAindex.Count() && toBGAindex[cardIndex] < SignalVMList.Count)
                            {
                                sig.ParentUUID = SignalVMList[toBGAindex[cardIndex]].UUID;
                                sig.Parent = SignalVMList[toBGAindex[cardIndex]];
                                sig.ParentIndex = SignalVMList[toBGAindex[cardIndex]].Index;
                                SignalVMList[toBGAindex[cardIndex]].Children.Add(sig);
                            }
                        }
                    }
                }
                #endregion 4K60

                #region AREA
                if (channel.strType == "AREA")
                {
                    AREASignalViewModel sig = new AREASignalViewModel(mediator);
                    sig.Level = 2;
                    sig.Index = channel.nSrcId;
                    sig.TreeIndex = channel.nSrcId.ToString();
                    // AREA channels use the same remainder rule as the card pass, so they map to
                    // the card that was created for them.
                    int cardIndex = channel.nSrcId / 4 + 1;
                    if (channel.nSrcId % 4 == 0)
                        cardIndex--;
                    if (sig.RemakName == "" || sig.RemakName == null)
                    {
                        // Without a remark the AREA input takes its card's name, e.g.
                        // "Card3-CBD1".
                        sig.Name = SignalVMList[toBGAindex[cardIndex]].Name;
                    }
                    else
                    {
                        sig.Name = sig.RemakName;
                    }

                    sig.IsWork = channel.nSubValid == 1;
                    if (channel.nEnable == 1 || temp.CmdType < 4)
                    {
                        sig.IsEnabled = true;
                    }
                    else
                    {
                        sig.IsEnabled = false;
                    }

                    // Belong is copied from the card, which got it from Belog in the card pass.
                    sig.Belong = SignalVMList[toBGAindex[cardIndex]].Belong;

                    sig.Angle = channel.nAngle;
                    if (sig.Angle > 0 && sig.Angle < 361)
                    {
                        sig.Name += "*";
                    }

                    sig.SignalBrush = RWCFG.GetSignalBrush(sig);
                    // AREA inputs are attached whether or not they were enabled above, and are
                    // then forced disabled.
                    if (cardIndex < toBGAindex.Count() && toBGAindex[cardIndex] < SignalVMList.Count)
                    {
                        sig.ParentUUID = SignalVMList[toBGAindex[cardIndex]].UUID;
                        sig.Parent = SignalVMList[toBGAindex[cardIndex]];
                        sig.ParentIndex = SignalVMList[toBGAindex[cardIndex]].Index;
                        sig.IsEnabled = false;
                        // The saved overlay colour is applied to the AREA input and its card under
                        // the same conditions as in GetScreenWallID_Handle.
                        if (ParentVM.OverlayWndMdoe == 0 && ParentVM.ColorString != null && ParentVM.ColorString != "")
                        {
                            //当前为配置文件保存覆盖
                            var bc = new System.Windows.Media.BrushConverter();
                            sig.ColorString = ParentVM.ColorString;
                            sig.AreaBrush = (System.Windows.Media.Brush)bc.ConvertFromString(ParentVM.ColorString);

                            SignalVMList[toBGAindex[cardIndex]].ColorString = ParentVM.ColorString;
                            SignalVMList[toBGAindex[cardIndex]].AreaBrush = (System.Windows.Media.Brush)bc.ConvertFromString(ParentVM.ColorString);
                        }

                        SignalVMList[toBGAindex[cardIndex]].Children.Add(sig);
                    }
                }
                #endregion AREA

                #region YPBPR
                // YPbPr inputs follow the VGA rules.
                if (channel.strType == "YPbPr")
                {
                    YPbPrSignalViewModel sig = new YPbPrSignalViewModel(mediator);
                    sig.Level = 2;
                    sig.Index = channel.nSrcId;
                    sig.TreeIndex = channel.nSrcId.ToString();
                    if (sig.RemakName == "" || sig.RemakName == null)
                    {
                        sig.Name = sig.Index + "-" + sig.Type;
                    }
                    else
                    {
                        sig.Name = sig.RemakName;
                    }

                    sig.IsWork = channel.nSubValid >= 1;
                    if (channel.nEnable == 1 || temp.CmdType < 4)
                    {
                        sig.IsEnabled = true;
                    }
                    else
                    {
                        sig.IsEnabled = false;
                    }

                    sig.Angle = channel.nAngle;
                    if (sig.Angle > 0 && sig.Angle < 361)
                    {
                        sig.Name += "*";
                    }

                    sig.SignalBrush = RWCFG.GetSignalBrush(sig);
                    int cardIndex = (channel.nSrcId - 1) / 4 + 1;
                    sig.CardIndex = cardIndex;
                    if (sig.IsEnabled)
                    {
                        if (cardIndex < toBGAindex.Count() && toBGAindex[cardIndex] < SignalVMList.Count)
                        {
                            sig.ParentUUID = SignalVMList[toBGAindex[cardIndex]].UUID;
                            sig.Parent = SignalVMList[toBGAindex[cardIndex]];
                            sig.ParentIndex = SignalVMList[toBGAindex[cardIndex]].Index;
                            SignalVMList[toBGAindex[cardIndex]].Children.Add(sig);
                        }
                    }
                }
                #endregion YPBPR

                #region ANDROID
                // Android channels become H8 inputs; as with IP, only even channels are attached,
                // and working needs nSubValid exactly 1.
                if (channel.strType == "Android")
                {
                    H8SignalViewModel sig = new H8SignalViewModel(mediator);
                    sig.Level = 2;
                    sig.Index = channel.nSrcId;
                    sig.TreeIndex = channel.nSrcId.ToString();
                    if (sig.RemakName == "" || sig.RemakName == null)
                    {
                        sig.Name = sig.Index + "-" + sig.Type;
                    }
                    else
                    {
                        sig.Name = sig.RemakName;
                    }

                    sig.IsWork = channel.nSubValid == 1;
                    if (channel.nEnable == 1 || temp.CmdType < 4)
                    {
                        sig.IsEnabled = true;
                    }
                    else
                    {
                        sig.IsEnabled = false;
                    }

                    sig.Angle = channel.nAngle;
                    if (sig.Angle > 0 && sig.Angle < 361)
                    {
                        sig.Name += "*";
                    }

                    sig.SignalBrush = RWCFG.GetSignalBrush(sig);
                    int cardIndex = (channel.nSrcId - 1) / 4 + 1;
                    sig.CardIndex = cardIndex;
                    if (sig.Index % 2 == 0 && sig.IsEnabled)
                    {
                        if (cardIndex < toBGAindex.Count() && toBGAindex[cardIndex] < SignalVMList.Count)
                        {
                            sig.ParentUUID = SignalVMList[toBGAindex[cardIndex]].UUID;
                            sig.Parent = SignalVMList[toBGAindex[cardIndex]];
                            sig.ParentIndex = SignalVMList[toBGAindex[cardIndex]].Index;
                            SignalVMList[toBGAindex[cardIndex]].Children.Add(sig);
                        }
                    }
                }
                #endregion ANDROID
            }

            // Saved remarks are matched by Index-Type key. The name gains the remark after a dash,
            // after any rotation star, e.g. a remark "Lobby" on "5-" plus Type gives that text
            // plus "-Lobby". Empty remarks are skipped.
            foreach (var sigremark in SignalRemak)
            {
                foreach (var itemTitle in SignalVMList)
                {
                    foreach (var item in itemTitle.Children)
                    {
                        if (item.Index + "-" + item.Type == sigremark.SignalName)
                        {
                            if (sigremark.SignalRemaName != null && sigremark.SignalRemaName != "")
                            {
                                item.RemakName = sigremark.SignalRemaName;
                                item.Name = item.Name + "-" + sigremark.SignalRemaName;
                                item.IsExpanded = sigremark.CardIsExpanded;
                                //子卡只支持1个，读取后进入飞点则为子卡的名字
                                if (item.Type == "AREA")
                                {
                                    // An AREA card shows the remark of its AREA input, which
                                    // replaces the card's generated name outright.
                                    item.Parent.RemakName = sigremark.SignalRemaName;
                                    item.Parent.Name = sigremark.SignalRemaName;
                                }

                                // The break only leaves the child loop, so the same key is still
                                // searched in later cards.
                                break;
                            }
                        }
                    }
                }
            }

            // Saved UUIDs go back onto inputs with the same Index-Type key, so an input keeps the
            // UUID it had before the rebuild; children built above, such as quad windows, are
            // re-pointed to the restored UUID.
            foreach (var sigremark in SignalUUID)
            {
                foreach (var itemTitle in SignalVMList)
                {
                    foreach (var item in itemTitle.Children)
                    {
                        if (item.Index + "-" + item.Type == sigremark.SignalName)
                        {
                            item.UUID = sigremark.UUID;
                            if (item.Children.Count > 0)
                            {
                                foreach (var itemMode in item.Children)
                                {
                                    itemMode.ParentUUID = item.UUID;
                                }
                            }
                            break;
                        }
                    }
                }
            }

            // Cards that existed before the rebuild open expanded; new card numbers stay
            // collapsed.
            foreach (var itemTitle in SignalVMList)
            {
                itemTitle.IsExpanded = IsFind[itemTitle.Index];
            }
            //记录card扩展的信息

            foreach (var itemTitle in SignalVMList)
            {
                // Inputs whose Index was present before the rebuild open expanded; new ones stay
                // collapsed.
                foreach (var item in itemTitle.Children)
                {
                    //4K小卡忽略默认切换
                    if (item.Type != "IP4K" || item.Type != "IP")
                        item.IsExpanded = IsExpanded[item.Index];
                }
                //4k卡切换到30hz图像信号时，卡槽中下面3个黑信号，只显示第一个4k30hz信号
                if (itemTitle.Children.Count >= 4 && !istemp)
                {
                    // For a card with at least four inputs and any 4K input, only the first stays
                    // of the first four: it takes the third input's IsWork, and positions 3, 2 and
                    // 1 are removed from the top down so each RemoveAt index is still valid.
                    // Inputs beyond the fourth, if any, are kept.
                    if (itemTitle.Children.Any(c => c.Type == "4K"))
                    {
                        itemTitle.Children[0].IsWork = itemTitle.Children[2].IsWork;
                        for (int i = 3; i >= 1; i--)
                        {
                            itemTitle.Children.RemoveAt(i);
                        }
                    }
                }
            }

            // The rebuilt tree is converted to SignalInput rows and sent with flag 1;
            // GetInputModel_Handle sends its mode rows with flag 0.
            List<SignalInput> temMo = SQL_ToModel.SignalTree.GetModelSignal_Com(SignalVMList);
            mediator.TargetColleagueReceive(253755392, 263913509, new Object[] { temMo, 1 });
            // The list is published, then the after-connect overlay list and the IP list are sent
            // and enabled flags re-read from MgrConfig; selection comes last so it sees the final
            // IsEnabled values.
            mediator.TargetColleagueReceive(267386880, 263913497, this.SignalVMList);

            InitOverlay_Connet();
            InitIP();

            SignalEnabledSetting();

            SelectedFirstSignal();
        }

        /// <summary>
        /// Keeps an existing selection; otherwise picks the first enabled level-2 input in tree
        /// order, skipping odd IP inputs, and marks whatever is selected as IsSelected. With no
        /// enabled input nothing is selected.
        /// </summary>
        public void SelectedFirstSignal()
        {
            if (SelectedSignalVM == null)
            {
                foreach (var titleVM in SignalVMList)
                {
                    if (titleVM.Children.Count != 0)
                    {
                        // Once a card has produced a selection, later cards are not scanned.
                        if (SelectedSignalVM != null)
                        {
                            break;
                        }

                        foreach (var item in titleVM.Children)
                        {
                            if (item.Level == 2 && item.IsEnabled == true)
                            {
                                if (item.Type == "IP")
                                {
                                    // Odd IP channels are passed over, matching the even-only rule
                                    // used when building IP inputs, and the scan moves to the next
                                    // child.
                                    if (item.Index % 2 != 0)
                                        continue;
                                    SelectedSignalVM = item;
                                }
                                else
                                {
                                    SelectedSignalVM = item;
                                }

                                break;
                            }
                        }
                    }
                }
            }
            if (SelectedSignalVM != null)
            {
                SelectedSignalVM.IsSelected = true;
            }
        }

        /// <summary>
        /// Applies the stored enabled state to every input and fixes AREA handling: an AREA input
        /// is always disabled and flagged IsokAREA, and a card whose first input is AREA is
        /// enabled.
        /// </summary>
        public void SignalEnabledSetting()
        {
            foreach (var titleVM in SignalVMList)
            {
                // The break makes this loop look only at a card's first input; a card is only ever
                // enabled here, never disabled.
                foreach (var item in titleVM.Children)
                {
                    if (item.Type == "AREA")
                    {
                        titleVM.IsEnabled = true;
                    }
                    break;
                }
                foreach (var item in titleVM.Children)
                {
                    // Every input, AREA ones included, first takes MgrConfig's value for its
                    // Index; AREA inputs are then overridden.
                    bool isEnable = MgrConfig.GetSignalEnabled(item.Index);
                    item.IsEnabled = isEnable;
                    if (item.Type == "AREA")
                    {
                        item.IsokAREA = true;
                        item.IsEnabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// 设置模式输入信号源
        /// </summary>
        protected void GetInputModel_Handle(object data)
        {
            // Attaches mode windows from a device reply under their inputs, restores the remarks,
            // names and UUIDs that GetInput_Handle recorded, then publishes the mode rows and the
            // tree. It relies on GetInput_Handle having filled SignalModeRemak and ModeUUID for
            // the same tree.
            if (data == null)
                return;

            // A non-null payload of another type throws InvalidCastException.
            List<SyncSignalModelReturns> modelSingal = (List<SyncSignalModelReturns>)data;
            // 记录当前index对应的BGAVM序列号
            int[] toBGAindex = new int[2000]; //防止视频编号大于100
            int[] toModeindex = new int[2000]; //防止Mode编号大于100
            for (int i = 0; i < 400; i++)
            {
                toBGAindex[i] = -1;
                toModeindex[i] = -1;
            }

            int _index = 0;
            int _index2 = 0;

            // toModeindex is keyed by channel id alone, across all cards. This works because
            // channel pelrimex are unique across cards, and it stores the input's position inside its
            // own card.
            foreach (var data1 in SignalVMList)
            {
                // Card numbers and channel ids index these arrays directly, so both must stay
                // below 2000.
                toBGAindex[data1.Index] = _index;
                _index++;
                _index2 = 0;
                foreach (var data2 in data1.Children)
                {
                    toModeindex[data2.Index] = _index2;
                    _index2++;
                }
            }

            foreach (var signalData in modelSingal)
            {
                // Same card rule as in GetInput_Handle: nSrc_Ch 8 gives 8/4+1 = 3, lowered to 2 by
                // the zero remainder.
                int CardIndex = signalData.nSrc_Ch / 4 + 1;
                if (signalData.nSrc_Ch % 4 == 0)
                    CardIndex--;
                // A mode window is built only when both its card and its channel are known in the
                // current tree.
                if (toBGAindex[CardIndex] != -1 && toModeindex[signalData.nSrc_Ch] != -1)
                {
                    Mode_NewSignalViewModel sig = new Mode_NewSignalViewModel(mediator);
                    // The window's Index is its sub-source number, and its default name is the
                    // reply's area code.
                    sig.Index = signalData.nSubSrc_Num;
                    sig.Level = 3;
                    if (sig.RemakName == "" || sig.RemakName == null)
                    {
                        sig.Name = signalData.strAreaCode;
                        // The remark is the parent input's Index-Type followed by a dash and the
                        // area code, e.g. input 5 and code A1 give "5-", its Type, then "-A1".
                        if (CardIndex < toBGAindex.Count() && toBGAindex[CardIndex] < SignalVMList.Count
                            && signalData.nSrc_Ch < toModeindex.Count() && toModeindex[signalData.nSrc_Ch] < SignalVMList[toBGAindex[CardIndex]].Children.Count)
                            sig.RemakName = SignalVMList[toBGAindex[CardIndex]].Children[toModeindex[signalData.nSrc_Ch]].Index + "-" + SignalVMList[toBGAindex[CardIndex]].Children[toModeindex[signalData.nSrc_Ch]].Type + "-" + sig.Name;
                    }
                    else
                    {
                        sig.Name = sig.RemakName;
                    }

                    // Position and size come straight from the reply's source start and size
                    // fields.
                    sig.Size.AlongX = signalData.nSrc_hstart;
                    sig.Size.AlongY = signalData.nSrc_vstart;
                    sig.Size.Width = signalData.nSrc_hsize;
                    sig.Size.Height = signalData.nSrc_vsize;
                    // The window inherits its parent's brush and working state and is appended to
                    // the parent's children; existing windows are not cleared first.
                    if (CardIndex < toBGAindex.Count() && toBGAindex[CardIndex] < SignalVMList.Count
                        && signalData.nSrc_Ch < toModeindex.Count() && toModeindex[signalData.nSrc_Ch] < SignalVMList[toBGAindex[CardIndex]].Children.Count)
                    {
                        sig.ParentUUID = SignalVMList[toBGAindex[CardIndex]].Children[toModeindex[signalData.nSrc_Ch]].UUID;
                        sig.Parent = SignalVMList[toBGAindex[CardIndex]].Children[toModeindex[signalData.nSrc_Ch]];
                        sig.ParentIndex = SignalVMList[toBGAindex[CardIndex]].Children[toModeindex[signalData.nSrc_Ch]].Index;
                        sig.IsWork = SignalVMList[toBGAindex[CardIndex]].Children[toModeindex[signalData.nSrc_Ch]].IsWork;
                        sig.SignalBrush = SignalVMList[toBGAindex[CardIndex]].Children[toModeindex[signalData.nSrc_Ch]].SignalBrush;
                        sig.IsWork = SignalVMList[toBGAindex[CardIndex]].Children[toModeindex[signalData.nSrc_Ch]].IsWork;
                        SignalVMList[toBGAindex[CardIndex]].Children[toModeindex[signalData.nSrc_Ch]].Children.Add(sig);
                    }
                }
            }
            // Remarks match on key and parent channel id; Name is set back to the name saved with
            // the remark, replacing the area code.
            foreach (var sigremark in SignalModeRemak)
            {
                foreach (var card in SignalVMList)
                {
                    foreach (var itemTitle in card.Children)
                    {
                        foreach (var item in itemTitle.Children)
                        {
                            // Mode remarks are matched on both the key and the parent channel id,
                            // because the same mode key can appear under several inputs.
                            if (item.Index + "-" + item.Type == sigremark.SignalName && itemTitle.Index == sigremark.ParentID)
                            {
                                item.RemakName = sigremark.SignalRemaName;
                                item.Name = sigremark.Name;
                                break;
                            }
                        }
                    }
                }
            }
            // UUIDs are restored only when both the window key and the parent key match.
            foreach (var sigremark in ModeUUID)
            {
                foreach (var card in SignalVMList)
                {
                    foreach (var itemTitle in card.Children)
                    {
                        foreach (var item in itemTitle.Children)
                        {
                            if (item.Index + "-" + item.Type == sigremark.SignalName)
                            {
                                // The UUID is restored only if the parent key also matches, so
                                // mode windows with equal pelrimex under different inputs keep their
                                // own UUIDs.
                                if (sigremark.ParentName==itemTitle.Index + "-" + itemTitle.Type)
                                {
                                    item.UUID = sigremark.UUID;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // All level-3 windows in the tree, quad windows included, are gathered for conversion.
            ObservableCollection<BaseSignalViewModel> mmoo = new ObservableCollection<BaseSignalViewModel>();
            foreach (var SigtitleVM in SignalVMList)
            {
                foreach (var dms in SigtitleVM.Children)
                {
                    foreach (var dat in dms.Children)
                    {
                        mmoo.Add(dat);
                    }
                }
            }

            // Mode rows go out with flag 0, then the whole tree is published again.
            List<SignalInput> temMo = SQL_ToModel.SignalTree.GetModelSignal(mmoo);
            mediator.TargetColleagueReceive(253755392, 263913509, new Object[] { temMo, 0 });
            mediator.TargetColleagueReceive(267386880, 263913497, this.SignalVMList);
        }

        /// <summary>
        /// 初始化叠加窗口信号
        /// </summary>
        public void InitOverlay()
        {
            // Collects the UUID of the first level-2 AREA input of each card, in card order, into
            // a 20-slot array whose unused slots stay null.
            string[] areaUUIDs = new string[20];
            int count = 0;
            foreach (var titleVM in SignalVMList)
            {
                foreach (var item in titleVM.Children)
                {
                    if (item.Type == "AREA" && item.Level == 2)
                    {
                        areaUUIDs[count++] = item.UUID;
                        break;
                    }
                }
            }
            // The array is sent to the mediator; InitOverlay_Connet builds the same array and
            // sends it under a different message id.
            mediator.SendMessage(263913489, areaUUIDs);
        }

        /// <summary>
        /// 初始化IP信号
        /// </summary>
        public void InitIP()
        {
            // Every IP input, odd or even, goes into the list with its UUID, Index and current
            // name, in tree order.
            ObservableCollection<IP_Signal> ipSignals = new ObservableCollection<IP_Signal>();
            foreach (var titleVM in SignalVMList)
            {
                foreach (var item in titleVM.Children)
                {
                    if (item.Type == "IP")
                    {
                        IP_Signal ipSignal = new IP_Signal(item.UUID, item.Index, item.Name);
                        ipSignals.Add(ipSignal);
                    }
                }
            }
            // The list is sent even when empty.
            mediator.SendMessage(263913508, ipSignals);
        }

        /// <summary>
        /// Appends four entries to the given list without clearing it; each uses the fixed UUID
        /// string "65535" and a name made of "预案" and the number 1 to 4.
        /// </summary>
        private void InitProgIPSignal(ObservableCollection<IP_Signal> lsIpSignal, int srcID)
        {
            for (int i = 0; i < 4; i++)
            {
                // Prog entries get pelrimex of srcID*100 plus 1 to 4. For example, srcID 3 gives 301 to
                // 304.
                IP_Signal ipSignal = new IP_Signal("65535", srcID * 100 + (i + 1), "预案" + (i + 1).ToString());
                lsIpSignal.Add(ipSignal);
            }
        }

        /// <summary>
        /// 连接后初始化叠加窗口信号
        /// </summary>
        public void InitOverlay_Connet()
        {
            // Same collection as InitOverlay, sent under another message id; GetInput_Handle calls
            // this one after a rebuild, InitSignalVMList calls InitOverlay.
            string[] areaUUIDs = new string[20];
            int count = 0;
            foreach (var titleVM in SignalVMList)
            {
                foreach (var item in titleVM.Children)
                {
                    if (item.Type == "AREA" && item.Level == 2)
                    {
                        areaUUIDs[count++] = item.UUID;
                        break;
                    }
                }
            }
            mediator.SendMessage(263913507, areaUUIDs);
        }

        /// <summary>
        /// 设置AREA信号的UUID
        /// </summary>
        public void AREAUUIDSet(object data)
        {
            // Gives the first AREA input of each card, in card order, the UUID of the overlay
            // signal at the same position, the order InitOverlay uses when it collects them; a
            // payload of another type throws.
            ObservableCollection<Overlay_Signal> overlaySignals = (ObservableCollection<Overlay_Signal>)data;
            // index counts AREA inputs assigned so far and is the next overlay position to read.
            int index = 0;
            foreach (var titleVM in SignalVMList)
            {
                foreach (var item in titleVM.Children)
                {
                    if (item.Type == "AREA" && item.Level == 2)
                    {
                        // Assignment stops once index reaches the number of overlay signals.
                        if (index < 0 || index >= overlaySignals.Count)
                            break;

                        item.UUID = overlaySignals[index++].SignalUUID;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 添加模式信号
        /// </summary>
        public void AddSignalMode(object data)
        {
            // Merges level-3 mode windows into the tree. Each window goes under the first input,
            // across all cards, whose Index equals the window's parent Index; a window with the
            // same Index there is replaced, otherwise it is added. Any exception ends the merge
            // silently, keeping the windows merged before it.
            if (data != null)
            {
                try
                {
                    ObservableCollection<BaseSignalViewModel> modeList = (ObservableCollection<BaseSignalViewModel>)data;
                    if (modeList != null)
                    {
                        foreach (var mode in modeList)
                        {
                            bool isFind = false;
                            // Null entries, windows without a parent and anything not on level 3
                            // are skipped.
                            if (mode != null && mode.Parent != null && mode.Level == 3)
                            {
                                foreach (var titleVM in SignalVMList)
                                {
                                    foreach (var item in titleVM.Children)
                                    {
                                        if (item.Index == mode.Parent.Index)
                                        {
                                            // The constructed Mode_NewSignalViewModel is replaced
                                            // by whatever BaseSignalToSignalMode returns for mode.
                                            BaseSignalViewModel newMode = new Mode_NewSignalViewModel(mediator);
                                            newMode = BaseSignalToSignalMode(newMode, mode);

                                            int replaceIndex = 0;
                                            bool isExist = false;
                                            if (item.Children.Count > 0)
                                            {
                                                // Only the first child with a matching Index is
                                                // replaced.
                                                for (int i = 0; i < item.Children.Count; i++)
                                                {
                                                    if (item.Children[i].Index == newMode.Index)
                                                    {
                                                        replaceIndex = i;
                                                        isExist = true;
                                                        break;
                                                    }
                                                }
                                            }

                                            if (isExist)
                                            {
                                                item.Children[replaceIndex] = newMode;
                                            }
                                            else
                                            {
                                                item.Children.Add(newMode);
                                            }

                                            List<BaseSignalViewModel> sortList = item.Children.ToList();
                                            // Children are sorted by Index as text, not as
                                            // numbers, so Indexes 1, 2 and 10 end up ordered 1,
                                            // 10, 2.
                                            sortList.Sort((p1, p2) => Comparer<string>.Default.Compare(p1.Index.ToString(), p2.Index.ToString()));
                                            // Children is given a new collection rather than
                                            // reordered in place.
                                            item.Children = new ObservableCollection<BaseSignalViewModel>(sortList);
                                            isFind = true;
                                            break;
                                        }
                                    }

                                    // After a window is placed the remaining cards are not
                                    // searched, so an input Index that appears on two cards only
                                    // receives it on the first.
                                    if (isFind)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// 从数据库加载卡槽下的信号
        /// </summary>
        public void LoadAllSignal(ObservableCollection<BaseSignalViewModel> signalVMs)
        {
            // For each card, the rows whose parent is the card's UUID are loaded and turned into
            // typed inputs, each with its mode windows; a null result skips the card.
            foreach (var signalVM in signalVMs)
            {
                List<SignalInput> inputList = SpliceControlIO.LoadControlInputSignalFromParent(signalVM.UUID);
                if (inputList == null)
                    continue;

                foreach (var input in inputList)
                {
                    BaseSignalViewModel model = SQL_ToModel.SignalTree.ToVeiwModel(input);
                    model.Parent = signalVM;

                    // The row's Type picks the view model class; a type not listed here, such as
                    // 4K30, is skipped. IP and IP4K rows both become IPSignalViewModel.
                    switch (model.Type)
                    {
                        case "VGA":
                            VGASignalViewModel vga = new VGASignalViewModel(mediator);
                            vga.BaseSignalToSignal(model);
                            // Mode windows are looked up with the row model's UUID and attached to
                            // the typed view model.
                            LoadModeSignal(model, vga);
                            signalVM.Children.Add(vga);
                            break;

                        case "YPbPr":
                            YPbPrSignalViewModel ypbpr = new YPbPrSignalViewModel(mediator);
                            ypbpr.BaseSignalToSignal(model);
                            LoadModeSignal(model, ypbpr);
                            signalVM.Children.Add(ypbpr);
                            break;

                        case "IP":
                            IPSignalViewModel ip = new IPSignalViewModel(mediator);
                            ip.BaseSignalToSignal(model);
                            LoadModeSignal(model, ip);
                            signalVM.Children.Add(ip);
                            break;

                        case "IP4K":
                            IPSignalViewModel ip4k = new IPSignalViewModel(mediator);
                            ip4k.BaseSignalToSignal(model);
                            LoadModeSignal(model, ip4k);
                            signalVM.Children.Add(ip4k);
                            break;

                        case "CVBS_Q":
                            CVBS_QSignalViewModel cvbsQ = new CVBS_QSignalViewModel(mediator);
                            cvbsQ.BaseSignalToSignal(model);
                            LoadModeSignal(model, cvbsQ);
                            signalVM.Children.Add(cvbsQ);
                            break;

                        case "SDI":
                            SDISignalViewModel sdi = new SDISignalViewModel(mediator);
                            sdi.BaseSignalToSignal(model);
                            LoadModeSignal(model, sdi);
                            signalVM.Children.Add(sdi);
                            break;

                        case "DVI":
                            DVISignalViewModel dvi = new DVISignalViewModel(mediator);
                            dvi.BaseSignalToSignal(model);
                            LoadModeSignal(model, dvi);
                            signalVM.Children.Add(dvi);
                            break;

                        case "HDMI":
                            HDMISignalViewModel hdmi = new HDMISignalViewModel(mediator);
                            hdmi.BaseSignalToSignal(model);
                            LoadModeSignal(model, hdmi);
                            signalVM.Children.Add(hdmi);
                            break;

                        case "4K":
                            K4SignalViewModel k4 = new K4SignalViewModel(mediator);
                            k4.BaseSignalToSignal(model);
                            LoadModeSignal(model, k4);
                            signalVM.Children.Add(k4);
                            break;

                        case "AREA":
                            AREASignalViewModel area = new AREASignalViewModel(mediator);
                            area.BaseSignalToSignal(model);
                            // An AREA input is disabled, takes the card's Belong and loads no mode
                            // windows; the card gets the mediator and a new context menu holding
                            // only a SignalMenuModifyRemark entry.
                            area.IsEnabled = false;
                            area.Belong = signalVM.Belong;
                            signalVM.Children.Add(area);
                            signalVM.mediator = mediator;
                            signalVM.ContextMenu = new ObservableCollection<BaseSignalMenuViewModel>();
                            signalVM.ContextMenu.Add(new SignalMenuModifyRemark(mediator));
                            break;

                        case "Android":
                            H8SignalViewModel android = new H8SignalViewModel(mediator);
                            android.BaseSignalToSignal(model);
                            LoadModeSignal(model, android);
                            signalVM.Children.Add(android);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 从数据库加载信号下的模式信号
        /// </summary>
        private void LoadModeSignal(BaseSignalViewModel parentModel, BaseSignalViewModel parentVM)
        {
            // Loads the rows stored under the parent row's UUID and adds each as a mode window of
            // parentVM, sharing its brush; rows of other types are skipped.
            foreach (var modeInput in SpliceControlIO.LoadControlInputSignalFromParent(parentModel.UUID))
            {
                BaseSignalViewModel modeModel = SQL_ToModel.SignalTree.ToVeiwModel(modeInput);
                modeModel.Parent = parentModel;

                switch (modeModel.Type)
                {
                    case "Mode_New":
                        Mode_NewSignalViewModel modeNew = new Mode_NewSignalViewModel(mediator);
                        modeNew.BaseSignalToSignal(modeModel);
                        // Parent points at the tree's view model, not at the intermediate row
                        // model.
                        modeNew.Parent = parentVM;
                        modeNew.SignalBrush = parentVM.SignalBrush;
                        parentVM.Children.Add(modeNew);
                        break;

                    case "Mode_Quad":
                        Mode_QuadSignalViewModel modeQuad = new Mode_QuadSignalViewModel(mediator);
                        modeQuad.BaseSignalToSignal(modeModel);
                        modeQuad.Parent = parentVM;
                        modeQuad.SignalBrush = parentVM.SignalBrush;
                        parentVM.Children.Add(modeQuad);
                        break;

                    case "Mode":
                        ModeSignalViewModel modeSig = new ModeSignalViewModel(mediator);
                        modeSig.BaseSignalToSignal(modeModel);
                        modeSig.Parent = parentVM;
                        modeSig.SignalBrush = parentVM.SignalBrush;
                        parentVM.Children.Add(modeSig);
                        break;
                }
            }
        }

        /// <summary>
        /// 声明状态查询回复
        /// </summary>
        protected void Input_Chack(object data)
        {
            // IsEndInputCheck works as a busy flag: a reply that arrives while it is false is
            // dropped, and it is set again only after the whole reply has been processed.
            if (IsEndInputCheck)
            {
                IsEndInputCheck = false;
            }
            else
            {
                return;
            }

            // The reply only updates working state of inputs already in the tree; nothing is added
            // or removed.
            QuerySrcInfoReturns temp = (QuerySrcInfoReturns)data;

            // Here the lookup arrays hold 400 entries, so card numbers and channel ids in the tree
            // must stay below 400; reply ids outside that range are skipped by the checks below.
            int[] toBGAindex = new int[400];
            int[] toModeindex = new int[400];
            for (int i = 0; i < 400; i++)
            {
                toBGAindex[i] = -1;
                toModeindex[i] = -1;
            }

            int _index = 0;
            int _index2 = 0;
            foreach (var titleVM in SignalVMList)
            {
                toBGAindex[titleVM.Index] = _index;
                _index++;
                _index2 = 0;
                foreach (var modeVM in titleVM.Children)
                {
                    toModeindex[modeVM.Index] = _index2;
                    _index2++;
                }
            }

            foreach (var data1 in temp.lstInputChannel)
            {
                // Same card rule as elsewhere: id 4 is card 1, id 5 is card 2.
                int CardIndex = data1.nSrcId / 4 + 1;
                if (data1.nSrcId % 4 == 0)
                    CardIndex--;
                //4K卡预案下读取会发生溢出
                if (CardIndex < toBGAindex.Count() && toBGAindex[CardIndex] != -1)
                {
                    if (data1.nSrcId < toModeindex.Count() && toModeindex[data1.nSrcId] != -1) //4K卡预案下读取会发生溢出
                    {
                        if (data1.strType != "BNCQ")
                        {
                            // For non-BNCQ channels, nSubValid exactly 1 marks the input and all
                            // its mode windows working; any other value marks them all not
                            // working.
                            if (data1.nSubValid == 1)
                            {
                                if (CardIndex < toBGAindex.Count() && toBGAindex[CardIndex] < SignalVMList.Count
                                    && data1.nSrcId < toModeindex.Count() && toModeindex[data1.nSrcId] < SignalVMList[toBGAindex[CardIndex]].Children.Count)
                                {
                                    try
                                    {
                                        SignalVMList[toBGAindex[CardIndex]].Children[toModeindex[data1.nSrcId]].IsWork = true;
                                        foreach (var mode in SignalVMList[toBGAindex[CardIndex]].Children[toModeindex[data1.nSrcId]].Children)
                                        {
                                            mode.IsWork = true;
                                        }
                                    }
                                    catch (StackOverflowException)
                                    {
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                if (CardIndex < toBGAindex.Count() && toBGAindex[CardIndex] < SignalVMList.Count
                                    && data1.nSrcId < toModeindex.Count() && toModeindex[data1.nSrcId] < SignalVMList[toBGAindex[CardIndex]].Children.Count)
                                {
                                    try
                                    {
                                        SignalVMList[toBGAindex[CardIndex]].Children[toModeindex[data1.nSrcId]].IsWork = false;
                                        foreach (var mode in SignalVMList[toBGAindex[CardIndex]].Children[toModeindex[data1.nSrcId]].Children)
                                        {
                                            mode.IsWork = false;
                                        }
                                    }
                                    catch (StackOverflowException)
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (CardIndex < toBGAindex.Count() && toBGAindex[CardIndex] < SignalVMList.Count
                                && data1.nSrcId < toModeindex.Count() && toModeindex[data1.nSrcId] < SignalVMList[toBGAindex[CardIndex]].Children.Count)
                            {
                                try
                                {
                                    // BNCQ channels update only inputs of type CVBS_Q: Isworksum
                                    // takes nSubValid, IsWork turns on when it is above 0 but is
                                    // not turned off here, and each quad window follows iswokList
                                    // at its own Index.
                                    if (SignalVMList[toBGAindex[CardIndex]].Children[toModeindex[data1.nSrcId]].Type == "CVBS_Q")
                                    {
                                        CVBS_QSignalViewModel Quad = (CVBS_QSignalViewModel)SignalVMList[toBGAindex[CardIndex]].Children[toModeindex[data1.nSrcId]];
                                        Quad.Isworksum = data1.nSubValid;
                                        if (Quad.Isworksum > 0)
                                        {
                                            Quad.IsWork = true;
                                        }
                                        foreach (var mode in SignalVMList[toBGAindex[CardIndex]].Children[toModeindex[data1.nSrcId]].Children)
                                        {
                                            if (Quad.iswokList[mode.Index] == 1)
                                            {
                                                mode.IsWork = true;
                                            }
                                            else
                                            {
                                                mode.IsWork = false;
                                            }
                                        }
                                    }
                                }
                                catch (StackOverflowException)
                                {
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            IsEndInputCheck = true;
        }

        public BaseSignalViewModel BaseSignalToSignalMode(BaseSignalViewModel SignalMode, BaseSignalViewModel VM)
        {
            SignalMode = Tools.TransReflection<BaseSignalViewModel, BaseSignalViewModel>(VM);
            return SignalMode;
        }

        /// <summary>
        /// 创建数据
        /// </summary>
        public void CreateSigVMList()
        {
            //根据卡槽创建卡槽信号数据
            SignalVMList.Clear();

            // The default tree has 8 cards. Channel pelrimex run on across cards: HDMI 1 to 4, VGA 5 to
            // 8, CVBS_Q 9 to 12, YPbPr 13 to 16, IP 17 to 20 and 4K 21 to 22. Cards 7 and 8 are
            // left empty.
            BaseSignalViewModel[] sigWind = new BaseSignalViewModel[8]; //卡槽系列信号列表信息
            BaseSignalViewModel sigVM;

            // subindex runs across all cards, so the first input of card 2 has Index 5 while its
            // TreeIndex, its position inside the card, is 1 again.
            int subindex = 1;
            // sigWind.Count() is 8, so cards get Index 1 to 8 and are named Type, dot, Index,
            // unlike the dash used in GetInput_Handle.
            for (int i = 0; i < sigWind.Count(); i++)
            {
                sigWind[i] = new CardSignalViewModel(mediator, this);
                sigWind[i].Index = i + 1;
                sigWind[i].TreeIndex = (i + 1).ToString();
                sigWind[i].Level = 1;
                sigWind[i].ParentUUID = this.UUID;
                //子信号添加
                sigWind[i].Name = sigWind[i].Type + "." + sigWind[i].Index;

                SignalVMList.Add(sigWind[i]);
                // The card is added to the list before its inputs are created; each case fills the
                // card at that position.
                switch (i)
                {
                    // Card 1 gets four HDMI inputs with Index 1 to 4; each records its card's UUID
                    // and Index, and IsEnabled is left as the constructor sets it.
                    case 0:
                        for (int ii = 0; ii < 4; ii++)
                        {
                            sigVM = new HDMISignalViewModel(mediator);
                            sigVM.Index = subindex++;
                            sigVM.Level = 2;
                            sigVM.Name = sigVM.Index.ToString() + "-" + sigVM.Type;
                            sigVM.TreeIndex = (ii + 1).ToString();
                            sigVM.ParentUUID = sigWind[i].UUID;
                            sigVM.ParentIndex = sigWind[i].Index;
                            // The brush is fetched after Index, name and level are set.
                            sigVM.SignalBrush = RWCFG.GetSignalBrush(sigVM);
                            (sigWind[i]).Children.Add(sigVM);
                        }

                        break;

                    // Card 2: four VGA inputs, Index 5 to 8.
                    case 1:
                        for (int ii = 0; ii < 4; ii++)
                        {
                            sigVM = new VGASignalViewModel(mediator);
                            sigVM.Index = subindex++;
                            sigVM.Level = 2;
                            sigVM.Name = sigVM.Index.ToString() + "-" + sigVM.Type;
                            sigVM.TreeIndex = (ii + 1).ToString();
                            sigVM.ParentUUID = sigWind[i].UUID;
                            sigVM.ParentIndex = sigWind[i].Index;
                            sigVM.SignalBrush = RWCFG.GetSignalBrush(sigVM);
                            (sigWind[i]).Children.Add(sigVM);
                        }

                        break;

                    // Card 3: four CVBS_Q inputs, Index 9 to 12, without the quad windows that
                    // GetInput_Handle builds for BNCQ.
                    case 2:
                        for (int ii = 0; ii < 4; ii++)
                        {
                            sigVM = new CVBS_QSignalViewModel(mediator);
                            sigVM.Index = subindex++;
                            sigVM.Level = 2;
                            sigVM.Name = sigVM.Index.ToString() + "-" + sigVM.Type;
                            sigVM.TreeIndex = (ii + 1).ToString();
                            sigVM.ParentUUID = sigWind[i].UUID;
                            sigVM.ParentIndex = sigWind[i].Index;
                            sigVM.SignalBrush = RWCFG.GetSignalBrush(sigVM);
                            (sigWind[i]).Children.Add(sigVM);
                        }

                        break;

                    // Card 4: four YPbPr inputs, Index 13 to 16.
                    case 3:
                        for (int ii = 0; ii < 4; ii++)
                        {
                            sigVM = new YPbPrSignalViewModel(mediator);
                            sigVM.Index = subindex++;
                            sigVM.Level = 2;
                            sigVM.Name = sigVM.Index.ToString() + "-" + sigVM.Type;
                            sigVM.TreeIndex = (ii + 1).ToString();
                            sigVM.ParentUUID = sigWind[i].UUID;
                            sigVM.ParentIndex = sigWind[i].Index;
                            sigVM.SignalBrush = RWCFG.GetSignalBrush(sigVM);
                            (sigWind[i]).Children.Add(sigVM);
                        }

                        break;

                    // Card 5: four IP inputs, Index 17 to 20, odd ones included.
                    case 4:
                        for (int ii = 0; ii < 4; ii++)
                        {
                            sigVM = new IPSignalViewModel(mediator);
                            sigVM.Index = subindex++;
                            sigVM.Level = 2;
                            sigVM.Name = sigVM.Index.ToString() + "-" + sigVM.Type;
                            sigVM.TreeIndex = (ii + 1).ToString();
                            sigVM.ParentUUID = sigWind[i].UUID;
                            sigVM.ParentIndex = sigWind[i].Index;
                            sigVM.SignalBrush = RWCFG.GetSignalBrush(sigVM);
                            (sigWind[i]).Children.Add(sigVM);
                        }

                        break;

                    // Card 6: two 4K inputs, Index 21 and 22.
                    case 5:
                        for (int ii = 0; ii < 2; ii++)
                        {
                            sigVM = new K4SignalViewModel(mediator);
                            sigVM.Index = subindex++;
                            sigVM.Level = 2;
                            sigVM.Name = sigVM.Index.ToString() + "-" + sigVM.Type;
                            sigVM.TreeIndex = (ii + 1).ToString();
                            sigVM.ParentUUID = sigWind[i].UUID;
                            sigVM.ParentIndex = sigWind[i].Index;
                            sigVM.SignalBrush = RWCFG.GetSignalBrush(sigVM);
                            (sigWind[i]).Children.Add(sigVM);
                        }

                        break;

                    default:
                        break;
                }
            }
        }
    }
}
