using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using DMS.Models;
using DMS.Module;
using DMS_Datas.Protocols;
using PELRIMEX.MVVMUtils.Controls;
using SpliceControlMgr.Views.BaseMap;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The pane's background, caption and channel helpers that its background and caption code
    /// calls: the channel list, the controller's picture store, the caption list and the caption
    /// style.
    /// </summary>
    public partial class SplicePaneViewModelFunc : SplicePaneViewModelProperty
    {
        /// <summary>
        /// 背景通道数: the channel list's rows 1 to 4
        /// </summary>
        private const int BGChannelCount = 4;

        /// <summary>
        /// 控制器写入块组数: the controller keeps its pictures in 18 block groups
        /// </summary>
        private const int WriteGroupCount = 18;

        #region 背景通道

        /// <summary>
        /// 初始化背景通道: channels 1 to 4 offering the sources of the mode (BGChannelViewModel's
        /// ChannelModeDictionarySelect: 1 pictures, 2 captions).
        /// </summary>
        public void InitBGChannel(SplicePaneViewModel vm, int iModeID)
        {
            ObservableCollection<BGChannelViewModel> channels = new ObservableCollection<BGChannelViewModel>();
            for (int i = 1; i <= BGChannelCount; i++)
            {
                channels.Add(new BGChannelViewModel(vm, i, iModeID, vm.mediator));
            }
            vm.BGChannelVMList = channels;
        }

        /// <summary>
        /// The channel of that Index, or null.
        /// </summary>
        public BGChannelViewModel GetChannelById(int id)
        {
            return BGChannelVMList.FirstOrDefault(channel => channel.Index == id);
        }

        /// <summary>
        /// The first channel showing the picture or caption of that name, or null.
        /// </summary>
        public BGChannelViewModel GetChannelByName(string name)
        {
            return BGChannelVMList.FirstOrDefault(channel => channel.PicVM != null && channel.PicVM.Name == name);
        }

        /// <summary>
        /// 通道编辑: the channel list (BGChannelListView) on this pane, in a dialog.
        /// </summary>
        public void EditChannelOperation()
        {
            BGChannelListView view = new BGChannelListView();
            ViewModelBinder.Bind(this, view, null);
            InputDialog dialog = InputDFunc.NewDialog("", view);
            dialog.IsShowBtns = false;
            dialog.ShowDialog();
        }

        #endregion

        #region 控制器图片存储

        /// <summary>
        /// Block groups the controller's pictures and captions take.
        /// </summary>
        public int GetAllGroupBlockNum()
        {
            return SeverAllPicList.Sum(pic => pic.BlockGroup.Count);
        }

        /// <summary>
        /// The lowest picture number no picture or caption on the controller has; 0 when all are
        /// taken.
        /// </summary>
        public int GetBitNum_AllPic()
        {
            for (int num = 1; num <= WriteGroupCount; num++)
            {
                if (!SeverAllPicList.Any(pic => pic.Index == num))
                {
                    return num;
                }
            }
            return 0;
        }

        /// <summary>
        /// The block groups no picture or caption on the controller takes, in order.
        /// </summary>
        public List<int> GetListGroupNum_AllPic()
        {
            List<int> groups = new List<int>();
            for (int group = 1; group <= WriteGroupCount; group++)
            {
                if (!SeverAllPicList.Any(pic => pic.BlockGroup.Contains(group)))
                {
                    groups.Add(group);
                }
            }
            return groups;
        }

        /// <summary>
        /// 删除控制器上选中的字幕: as DeleteSeverPic does for the pictures.
        /// </summary>
        public void DeleteSeverRoll()
        {
            string title = (string)Application.Current.TryFindResource("Lang_Splice_Signal_VDM_WarmPrompt");
            PromptBoxResult res = ExMessageBox.Show((string)Application.Current.TryFindResource("Lang_Splice_Tip2"), title, PromptBoxButton.OKCancel, PromptBoxImage.Warning);
            if (res == PromptBoxResult.OK)
            {
                foreach (SeverBGPicViewModel roll in RollOrStaticPicList)
                {
                    if (roll.IsSelected)
                    {
                        if (IsConnection)
                        {
                            CMDBitDel bitDel = new CMDBitDel(roll.Index, roll.HSize, roll.VSize, roll.BlockGroup.Count, roll.BlockGroup);
                            mediator.TargetColleagueReceive((int)MainModes.Communication, (int)BGWallModes.BGDeleteSeverPic, bitDel);
                        }
                        RollOrStaticPicList.Remove(roll);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 清除所有屏上背景图片: the background windows of every wall and of the background walls.
        /// </summary>
        public void ClearAllScreenBGWindow()
        {
            foreach (ScreenWallViewModel wall in ScreenWallVMList)
            {
                wall.SpliceWallVM.SpliceBGWindowVMList.Clear();
            }
            foreach (BGScreenWallViewModel wall in BGScreenWallVMList)
            {
                wall.SpliceWallVM.BaseMapVMList.Clear();
            }
        }

        #endregion

        #region 字幕

        /// <summary>
        /// The caption of that title in CaptionList, or null.
        /// </summary>
        public RollText GetCaptionData(string title)
        {
            return CaptionList.FirstOrDefault(roll => roll.MyTitle == title);
        }

        /// <summary>
        /// Puts the caption into CaptionList in place of the one of its title. With mode 2 only the
        /// list is updated; otherwise the caption is also handed on to be kept
        /// (SPLICE_PANE_GET_CAPTION_DATA), as the callers passing 2 do themselves.
        /// </summary>
        public void UpdateCaptionListData(RollText rollText, int mode = 1)
        {
            int index = CaptionList.FindIndex(roll => roll.MyTitle == rollText.MyTitle);
            if (index >= 0)
            {
                CaptionList[index] = rollText;
            }
            else
            {
                CaptionList.Add(rollText);
            }
            if (mode != 2)
            {
                mediator.TargetColleagueReceive((int)EM_MediatorColleague.CAPTION_CONTROLLER, (int)SP_MSG_KEY.SPLICE_PANE_GET_CAPTION_DATA, rollText);
            }
        }

        /// <summary>
        /// Packs a colour into 0xAARRGGBB, the form RgbToColor reads back.
        /// </summary>
        public static int ToArgb(System.Windows.Media.Color color)
        {
            return (color.A << 24) | (color.R << 16) | (color.G << 8) | color.B;
        }

        /// <summary>
        /// 发送字幕风格: the caption's mode, speed, direction and colours to its channel on the
        /// controller (rollset).
        /// </summary>
        public void SendRollingStyle(CaptionWindowViewModel caption)
        {
            if (IsConnection)
            {
                System.Windows.Media.Color fore = caption.RollShowVM.ForeBrush.Color;
                System.Windows.Media.Color back = caption.RollShowVM.BackBrush.Color;
                CMDSetRollingMarquee cmd = new CMDSetRollingMarquee(caption.BGChannelID,
                                                                    caption.RollShowVM.RollMode,
                                                                    0,
                                                                    0,
                                                                    0,
                                                                    0,
                                                                    caption.RollShowVM.RollSpeed,
                                                                    caption.RollShowVM.RollDirection,
                                                                    fore.R,
                                                                    fore.G,
                                                                    fore.B,
                                                                    back.R,
                                                                    back.G,
                                                                    back.B);
                mediator.TargetColleagueReceive((int)MainModes.Communication, (int)BGWallModes.RollStyleSet, cmd);
            }
        }

        /// <summary>
        /// 同一通道的其他屏: the caption windows of the same channel on the other background walls,
        /// and their windows on the walls, take the caption's colours and picture.
        /// </summary>
        public void ChangeScreensSameCahnnelWinds(CaptionWindowViewModel caption, int channelId)
        {
            foreach (BGScreenWallViewModel wall in BGScreenWallVMList)
            {
                foreach (DMS.Splice.BaseWindowViewModel item in wall.SpliceWallVM.BaseMapVMList)
                {
                    CaptionWindowViewModel other = item as CaptionWindowViewModel;
                    if (other == null || other == caption || other.BGChannelID != channelId)
                    {
                        continue;
                    }
                    other.RollShowVM.ForeBrush = caption.RollShowVM.ForeBrush;
                    other.RollShowVM.BackBrush = caption.RollShowVM.BackBrush;
                    other.RollStrVM.RollImageSource = caption.RollStrVM.RollImageSource;
                    foreach (var window in ScreenWallVMList[wall.Index - 1].SpliceWallVM.SpliceCapWindowVMList)
                    {
                        if (window.WndModel.UUID == other.UUID)
                        {
                            window.WndModel.RollMainShowVM.ForeBrush = other.RollShowVM.ForeBrush;
                            window.WndModel.RollMainShowVM.BackBrush = other.RollShowVM.BackBrush;
                            window.WndModel.RollMainStrVM.RollImageSource = other.RollStrVM.RollImageSource;
                        }
                    }
                }
            }
        }

        #endregion

        #region 拼接数据

        /// <summary>
        /// 上次选择的屏: the wall SaveDateToInif kept in the remark file.
        /// </summary>
        protected void ReadLastScreenNum()
        {
            string path = System.Windows.Forms.Application.StartupPath + DevRemark.FILENAME;
            int num;
            if (System.IO.File.Exists(path) && int.TryParse(new IniFile(path).IniReadValue(DevRemark.SETTINGS, "SelectScreenNum"), out num))
            {
                SelectScreenNum = num;
            }
        }

        /// <summary>
        /// 初始化屏幕控制映射: an empty map for the screen map manager to fill.
        /// </summary>
        protected void InitalScreenControlMapList()
        {
            ScreenControlMapList = new List<ScreenControlMap>();
        }

        #endregion
    }
}
