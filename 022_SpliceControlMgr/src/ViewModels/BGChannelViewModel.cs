/*
 * Models one background output channel of a splice pane: which kind of source it shows (picture,
 * roll, static or none) and which item of that kind. Changing ChannelSource points SeverBitList at
 * the parent pane's matching list, drops a PicVM of the wrong kind and sends reset commands.
 * Setting PicVM then sends the actual switch. Every command is a three-int array
 * {Convert.ToInt32(ChannelSource), source item index, Index} passed to
 * ParentVM.BGFunc.SendBitChange, and captions or BGMap pictures are cleared through the parent as
 * well. The instance field isInit and the static IsNotSendBitChannelChange decide whether PicVM
 * may send, and ParentVM.LastPic keeps a copy of the item being replaced.
 */
using DMS.Module;
using DMS.Splice;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using App = System.Windows.Application;

namespace SpliceControlMgr.ViewModels
{
    public class BGChannelViewModel : Colleague
    {
        /// <summary>
        /// Static, so setting it mutes the PicVM setter's commands for every channel at once, not
        /// just one; PicVM still updates and notifies while it is set.
        /// </summary>
        public static bool IsNotSendBitChannelChange = false;

        /// <summary>
        /// Uses mode 0, so all four source kinds are offered; this constructor leaves mediator
        /// unset.
        /// </summary>
        public BGChannelViewModel(SplicePaneViewModel vm, int i)
        {
            this.index = i;
            this.ParentVM = vm;
            this.ChannelModeDictionarySelect(0);
        }

        /// <summary>
        /// Builds the source-kind list for iModeID before storing the mediator; iModeID values
        /// outside 0 to 3 leave the list empty.
        /// </summary>
        public BGChannelViewModel(SplicePaneViewModel vm, int i, int iModeID, IMediator pediator)
        {
            this.index = i;
            this.ParentVM = vm;
            ChannelModeDictionarySelect(iModeID);
            this.mediator = pediator;
        }

        SplicePaneViewModel parentVM;

        public SplicePaneViewModel ParentVM
        {
            get { return parentVM; } 
            set { parentVM = value; NotifyOfPropertyChange(() => ParentVM); }
        }


        int index;

        public int Index
        {
            get { return index; }
            set { index = value; NotifyOfPropertyChange(() => Index); }
        }

        /// <summary>
        /// 当前图片源
        /// </summary>
        SeverBGPicViewModel picVM;
        public SeverBGPicViewModel PicVM
        {
            get { return picVM; }
            // Before the item is replaced, a copy of the old one goes to ParentVM.LastPic (null if
            // there was none), so ParentVM must be set before any assignment.
            set
            {
                //上一次源
                if (picVM != null)
                    ParentVM.LastPic = SeverBGPicCoyp(picVM);
                else
                    ParentVM.LastPic = null;

                picVM = value;

                NotifyOfPropertyChange(() => PicVM);

                // Commands go out only when the pane is connected, the new item is non-null,
                // ChannelSource has changed at least once since construction (which clears isInit)
                // and the static mute is off; assigning null never sends.
                if (ParentVM.IsConnection && ParentVM.LastPic != value
                    && value != null
                    && !isInit
                    && !IsNotSendBitChannelChange
                    )
                {
                    // In BGMap mode only picture items with a non-empty Name are sent; if
                    // ChangePictureFilePath rejects the item, the pane resyncs its server pictures
                    // instead of sending a switch.
                    if (ParentVM.IsBgmap)
                    {
                        if (value != null && value.Name != string.Empty
                            && value.Type == ChannelSourceEnum.Pic
                            )
                        {
                            if (ParentVM.BGFunc.ChangePictureFilePath(picVM))
                            {
                                int[] switchInfo = new int[] { 
                                    Convert.ToInt32(ChannelSource),  //通道渠道ch类型
                                    value.Index,                     //通道渠道ch序号
                                    this.Index                       //显示通道序号
                                };

                                ParentVM.BGFunc.SendBitChange(switchInfo);
                            }
                            else
                            {
                                ParentVM.SyncSeverPic();
                            }
                        }
                    }
                    else
                    {
                        // Outside BGMap mode, moving to a roll or static item with a different
                        // Index than the previous one first resets the channel to item 0 and
                        // clears its caption; the switch below is sent in every case that reaches
                        // this branch.
                        if (ParentVM.LastPic != null && value != null && value.Name != string.Empty && value.Index != ParentVM.LastPic.Index)
                        {
                            if (value.Type == ChannelSourceEnum.Roll || value.Type == ChannelSourceEnum.Static)
                            {
                                int[] clearInfo = new int[] { 
                                    Convert.ToInt32(ChannelSource), //通道渠道ch类型
                                    0,                              //通道渠道ch序号
                                    this.Index                      //显示通道序号
                                };

                                ParentVM.BGFunc.SendBitChange(clearInfo);

                                ParentVM.CaptionFunc.ClearBGSelectChannelCaption(Index);
                            }
                        }

                        // Example: a channel with Index 2 choosing roll item 5 sends {roll kind
                        // value, 5, 2}, and then SettingOneChannelStyle is called with the new
                        // item.
                        int[] switchInfo = new int[] { 
                                        Convert.ToInt32(ChannelSource),  //通道渠道ch类型
                                        value.Index,                     //通道渠道ch序号
                                        this.Index                       //显示通道序号
                                    };

                        ParentVM.BGFunc.SendBitChange(switchInfo);

                        ParentVM.BGFunc.SettingOneChannelStyle(PicVM);
                    }
                }
            }
        }

        /// <summary>
        /// Maps a localized label, looked up from application resources, to the source kind it
        /// stands for.
        /// </summary>
        Dictionary<string, ChannelSourceEnum> channelModeDictionary = new Dictionary<string, ChannelSourceEnum>();

        /// <summary>
        /// Rebuilds the label-to-kind map for a mode: 0 offers Pic, Roll, Static and Null; 1 Pic
        /// and Null; 2 Roll, Static and Null; 3 Static and Null; any other ID leaves it empty. It
        /// fills the existing dictionary in place, so no ChannelModeDictionary change notification
        /// is raised. A missing resource gives a null key, which Dictionary.Add rejects with an
        /// exception.
        /// </summary>
        public void ChannelModeDictionarySelect(int iModeID)
        {
            if (channelModeDictionary.Count > 0)
            {
                channelModeDictionary.Clear();
            }

            //大屏卡墙
            if (iModeID == 0)
            {
                channelModeDictionary.Add((string)App.Current.TryFindResource("Lang_Splice_BG_Channel_Mode_Pic"), ChannelSourceEnum.Pic);
                channelModeDictionary.Add((string)App.Current.TryFindResource("Lang_Splice_BG_Channel_Mode_Roll"), ChannelSourceEnum.Roll);
                channelModeDictionary.Add((string)App.Current.TryFindResource("Lang_Splice_BG_Channel_Mode_Static"), ChannelSourceEnum.Static);
                channelModeDictionary.Add((string)App.Current.TryFindResource("Lang_Splice_BG_Channel_Mode_Null"), ChannelSourceEnum.Null); 
            }
            //BGMap
            else if (iModeID == 1)
            {
                channelModeDictionary.Add((string)App.Current.TryFindResource("Lang_Splice_BG_Channel_Mode_Pic"), ChannelSourceEnum.Pic);
                channelModeDictionary.Add((string)App.Current.TryFindResource("Lang_Splice_BG_Channel_Mode_Null"), ChannelSourceEnum.Null);
            }

            //背景播放
            else if (iModeID == 2)
            {
                channelModeDictionary.Add((string)App.Current.TryFindResource("Lang_Splice_BG_Channel_Mode_Roll"), ChannelSourceEnum.Roll);
                channelModeDictionary.Add((string)App.Current.TryFindResource("Lang_Splice_BG_Channel_Mode_Static"), ChannelSourceEnum.Static);
                channelModeDictionary.Add((string)App.Current.TryFindResource("Lang_Splice_BG_Channel_Mode_Null"), ChannelSourceEnum.Null);
            }
            //装饰背景带黑
            else if (iModeID == 3)
            {
                channelModeDictionary.Add((string)App.Current.TryFindResource("Lang_Splice_BG_Channel_Mode_Static"), ChannelSourceEnum.Static);
                channelModeDictionary.Add((string)App.Current.TryFindResource("Lang_Splice_BG_Channel_Mode_Null"), ChannelSourceEnum.Null);
            }
        }
        /// <summary>
        /// 通道渠道列表
        /// </summary>
        public Dictionary<string, ChannelSourceEnum> ChannelModeDictionary
        {
            get { return channelModeDictionary; }
            set { channelModeDictionary = value;  
                 NotifyOfPropertyChange(() => ChannelModeDictionary);}
        }


        /// <summary>
        /// True from construction until the first real change of ChannelSource; while it is true,
        /// PicVM assignments update the item without sending anything.
        /// </summary>
        public bool isInit = true;

        //通道渠道
        ChannelSourceEnum tempchannelSource ;

        /// <summary>
        /// Holds the source kind that was active before the latest ChannelSource change.
        /// </summary>
        public ChannelSourceEnum TempchannelSource
        {
            get { return tempchannelSource; }
            set { tempchannelSource = value; NotifyOfPropertyChange(() => TempchannelSource); }
        }

        ChannelSourceEnum channelSource;

        public ChannelSourceEnum ChannelSource
        {
            get { return channelSource; }
            set
            {
                // Only a real change does work; assigning the current kind again just raises the
                // notification at the end.
                if (channelSource != value)
                {
                    TempchannelSource = channelSource;
                    channelSource = value;
                    // An item of another kind is dropped; that PicVM assignment copies it into
                    // LastPic but sends nothing, because the new value is null.
                    if (PicVM != null && PicVM.Type != channelSource)
                    {
                        PicVM = null;
                        isInit = false;
                    }
                    else
                    {
                        isInit = false;
                    }

                    #region 选择图片
                    // SeverBitList then refers to the parent pane's own collection for the kind,
                    // not a copy, and becomes null for Null.
                    switch (channelSource)
                    {
                        case ChannelSourceEnum.Null:
                            SeverBitList = null;
                            break;
                        case ChannelSourceEnum.Pic:
                            SeverBitList = ParentVM.SeverPicList;
                            break;
                        case ChannelSourceEnum.Roll:
                            SeverBitList = ParentVM.RollPicList;
                            break;
                        case ChannelSourceEnum.Static:
                            SeverBitList = parentVM.StaticPicList;
                            break;
                    }
                    #endregion     

                    if (PicVM != null && PicVM.Type != channelSource)
                    {
                        int[] switchInfo = new int[] { 
                            Convert.ToInt32(ChannelSource), //通道渠道ch类型
                            0,                              //通道渠道ch序号
                            this.Index                      //显示通道序号
                        };
                        ParentVM.BGFunc.SendBitChange(switchInfo);
                    }
                    else if (!ParentVM.IsBgmap
                        && channelSource != ChannelSourceEnum.Null
                        && TempchannelSource != channelSource
                        && TempchannelSource != ChannelSourceEnum.Null)
                    {
                        // Reached outside BGMap mode when switching between two non-Null kinds.
                        // For example, Roll to Static on channel Index 3 sends {static kind value,
                        // 0, 3} and clears that channel's caption.
                        int[] switchInfo = new int[] { 
                            Convert.ToInt32(ChannelSource), //通道渠道ch类型
                            0,                              //通道渠道ch序号
                            this.Index                      //显示通道序号
                        };
                        ParentVM.BGFunc.SendBitChange(switchInfo);
                        ParentVM.CaptionFunc.ClearBGSelectChannelCaption(Index);
                    }

                    // Choosing Null sends {null kind value, 0, Index} and then clears whichever
                    // display the mode uses: the channel picture in BGMap mode, the caption
                    // otherwise.
                    if (channelSource == ChannelSourceEnum.Null)
                    {
                        int[] switchInfo = new int[] { 
                            Convert.ToInt32(ChannelSource), //通道渠道ch类型
                            0,                              //通道渠道ch序号
                            this.Index                      //显示通道序号
                        };
                        ParentVM.BGFunc.SendBitChange(switchInfo);

                        //窗口img切换成空白源
                        if (ParentVM.IsBgmap)
                        {
                            ParentVM.BGFunc.ClearBGSelectChannelPic(Index);
                        }
                        //输出通道切换空白源
                        else
                        {
                            ParentVM.CaptionFunc.ClearBGSelectChannelCaption(Index);
                        }
                    }
                }

                NotifyOfPropertyChange(() => ChannelSource);
            }
        }

        /// <summary>
        /// Starts as an empty collection but becomes the parent's list, or null, once ChannelSource
        /// changes.
        /// </summary>
        ObservableCollection<SeverBGPicViewModel> severBitList = new ObservableCollection<SeverBGPicViewModel>();

        public ObservableCollection<SeverBGPicViewModel> SeverBitList
        {
            get { return severBitList; }
            set { severBitList = value; NotifyOfPropertyChange(() => SeverBitList); }
        }

        bool isEnabled;

        public bool IsEnabled
        {
            get { return isEnabled; }
            set { isEnabled = value; NotifyOfPropertyChange(() => IsEnabled); }
        }

        /// <summary>
        /// 服务器返回的图片信息复制
        /// </summary>
        /// <param name="roll"></param>
        /// <returns></returns>
        public SeverBGPicViewModel SeverBGPicCoyp(SeverBGPicViewModel roll)
        {
            // Copies field by field into a new item; BlockGroup shares the same list instance, and
            // a null roll throws. Resolution does not keep the copied text: VSize is assigned
            // after it and its setter rebuilds it, so a source with HSize 1920 and VSize 1080
            // yields "1920x1080" whatever its stored Resolution was.
            SeverBGPicViewModel nRoll = new SeverBGPicViewModel()
            {
                BlockGroup = roll.BlockGroup,
                HSize = roll.HSize,
                Index = roll.Index,
                IsSelected = roll.IsSelected,
                MatrixChannel = roll.MatrixChannel,
                Name = roll.Name,
                Resolution = roll.Resolution,
                Type = roll.Type,
                UUID = roll.UUID,
                ValidHWidth = roll.ValidHWidth,
                VSize = roll.VSize,
                SerPicCutStyle = roll.SerPicCutStyle,
                SerPicParagStyle = roll.SerPicParagStyle
            };

            return nRoll;
        }
    }
}
