/*
 * Turns a device's list of stored background images into picture view models, then binds them to
 * background channels. NandInfoCallback rebuilds the shared picture lists on
 * SplicePaneViewModelFunc from the reply, sorting each entry by its type. It then calls
 * BGChannelSetting to attach pictures to channels and set which channels are enabled. Last,
 * SelectedDefaultBGChannel picks a starting channel. All state lives on the wrapped view model, so
 * these steps must run in that order: binding reads the freshly filled lists, and the default
 * selection reads the PicVM values that binding has just set.
 */
using DMS.Data;
using DMS_Datas.ReturnInfos;
using System.Collections.Generic;
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    internal class PicFunc
	{
		/// <summary>
		/// The view model whose picture lists, channel list and selection this class rewrites; it
		/// is given once through the constructor.
		/// </summary>
		private SplicePaneViewModelFunc viewModel;

		public PicFunc(SplicePaneViewModelFunc viewModel)
		{
			this.viewModel = viewModel;
		}

		/// <summary>
		/// Entry point for a device reply. A null or empty reply returns at once, so the lists and
		/// channels keep what they held before.
		/// </summary>
		internal void NandInfoCallback(List<NandInfoReturns> res)
        {
            if (res != null && res.Count != 0)
            {
                // All five lists are emptied before any entry is added, so a second reply replaces
                // the first instead of adding to it.
                viewModel.SeverAllPicList.Clear();
                viewModel.SeverPicList.Clear();
                viewModel.RollPicList.Clear();
                viewModel.StaticPicList.Clear();
                viewModel.RollOrStaticPicList.Clear();
                foreach (var temp in res)
                {
                    // Type 1 becomes a picture, 2 a rolling image and 3 a static image; any other
                    // value is skipped and appears in no list.
                    switch (temp.nBitType)
                    {
                        case 1:
                            StoreMode_Picture(temp);
                            break;
                        case 2:
                            StoreMode_Roll(temp);
                            break;
                        case 3:
                            StoreMode_Static(temp);
                            break;
                        default:
                            break;
                    }
                }
                // The flag is true only while channels are rebound and the default channel is
                // chosen, and it is reset right after.
                BGChannelViewModel.IsNotSendBitChannelChange = true;
                BGChannelSetting();
                SelectedDefaultBGChannel();
                BGChannelViewModel.IsNotSendBitChannelChange = false;
            }
        }

        /// <summary>
        /// Chooses the first matching channel in list order. A null or empty channel list, or no
        /// match, leaves SelectedBGChannel as it was.
        /// </summary>
        private void SelectedDefaultBGChannel()
        {
            if (viewModel.BGChannelVMList != null && viewModel.BGChannelVMList.Count > 0)
            {
                // This branch reads IsBgmap from OwnerVM, while BGChannelSetting reads it from the
                // view model itself.
                if (viewModel.OwnerVM.IsBgmap)
                {
                    foreach (BGChannelViewModel temp in viewModel.BGChannelVMList)
                    {
                        if (temp.PicVM != null && temp.PicVM.Type == ChannelSourceEnum.Pic)
                        {
                            viewModel.SelectedBGChannel = temp;
                            return;
                        }
                    }
                }
                else
                {
                    // Roll and Static are tested on the same channel in one pass, so the first
                    // channel holding either one wins; Roll is not looked for before Static.
                    foreach (BGChannelViewModel temp in viewModel.BGChannelVMList)
                    {
                        if (temp.PicVM != null && temp.PicVM.Type == ChannelSourceEnum.Roll)
                        {
                            viewModel.SelectedBGChannel = temp;
                            return;
                        }
                        else if (temp.PicVM != null && temp.PicVM.Type == ChannelSourceEnum.Static)
                        {
                            viewModel.SelectedBGChannel = temp;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a picture model from one entry. Height maps to VSize and width to HSize. The
        /// model is added to SeverPicList and to SeverAllPicList.
        /// </summary>
        private void StoreMode_Picture(NandInfoReturns temp)
        {
            var temppic = new SeverBGPicViewModel();
            temppic.Index = temp.nBitNum;
            temppic.Type = ChannelSourceEnum.Pic;
            temppic.Name = temp.strBitName;
            temppic.VSize = temp.nHeight;
            temppic.HSize = temp.nWidth;
            temppic.MatrixChannel = temp.nMatrixChannel;
            temppic.ValidHWidth = temp.nValidHWidth;
            // Block group numbers are copied one at a time into the new model's own BlockGroup
            // collection.
            foreach (int i in temp.lstBlockGroupNum)
            {
                temppic.BlockGroup.Add(i);
            }
            viewModel.SeverPicList.Add(temppic);
            viewModel.SeverAllPicList.Add(temppic);
        }

        /// <summary>
        /// Same mapping as StoreMode_Picture, but the model is typed Roll and goes into
        /// RollPicList, RollOrStaticPicList and SeverAllPicList.
        /// </summary>
        private void StoreMode_Roll(NandInfoReturns temp)
        {
            var temppic = new SeverBGPicViewModel();
            temppic.Index = temp.nBitNum;
            temppic.Type = ChannelSourceEnum.Roll;
            temppic.Name = temp.strBitName;
            temppic.VSize = temp.nHeight;
            temppic.HSize = temp.nWidth;
            temppic.MatrixChannel = temp.nMatrixChannel;
            temppic.ValidHWidth = temp.nValidHWidth;
            foreach (int i in temp.lstBlockGroupNum)
            {
                temppic.BlockGroup.Add(i);
            }
            viewModel.RollPicList.Add(temppic);
            viewModel.RollOrStaticPicList.Add(temppic);
            viewModel.SeverAllPicList.Add(temppic);
        }

        /// <summary>
        /// Same mapping again, typed Static and added to StaticPicList, RollOrStaticPicList and
        /// SeverAllPicList.
        /// </summary>
        private void StoreMode_Static(NandInfoReturns temp)
        {
            var temppic = new SeverBGPicViewModel();
            temppic.Index = temp.nBitNum;
            temppic.Type = ChannelSourceEnum.Static;
            temppic.Name = temp.strBitName;
            temppic.VSize = temp.nHeight;
            temppic.HSize = temp.nWidth;
            temppic.MatrixChannel = temp.nMatrixChannel;
            temppic.ValidHWidth = temp.nValidHWidth;
            foreach (int i in temp.lstBlockGroupNum)
            {
                temppic.BlockGroup.Add(i);
            }
            viewModel.StaticPicList.Add(temppic);
            viewModel.RollOrStaticPicList.Add(temppic);
            viewModel.SeverAllPicList.Add(temppic);
        }

        /// <summary>
        /// Binds each background channel to at most one stored image. SeverPicList is searched
        /// first, then RollPicList, then StaticPicList, and the first match stops the search for
        /// that channel.
        /// </summary>
        private void BGChannelSetting()
        {
            // A picture store uses mode 1 when IsBgmap is true; otherwise mode 2, the rolling
            // mode, is used.
            int storeMode = 1;//图片模式还是滚动模式 1：图片模式，2：滚动模式
            if (viewModel.IsBgmap)
            {
                storeMode = 1;
            }
            else
            {
                storeMode = 2;
            }
            foreach (var bgChannel in viewModel.BGChannelVMList)
            {

                bool flag = false;
                foreach (var pic in viewModel.SeverPicList)
                {
                    // A channel matches when its Index equals the image's matrix channel minus
                    // BGChannelOff. For example, with an offset of k, an image on matrix channel
                    // k+3 binds to the channel whose Index is 3.
                    if (bgChannel.Index == pic.MatrixChannel - SplicePaneViewModelProperty.BGChannelOff)
                    {
                        // A matched channel is marked as no longer initial and gets the image and
                        // its source type.
                        bgChannel.isInit = false;
                        if (storeMode == 1)
                        {
                            bgChannel.IsEnabled = true;
                        }
                        else
                        {
                            // When the image's type does not suit the current mode, the channel is
                            // disabled. The image's mode is added to ChannelModeDictionary under
                            // its localized resource text, and the ContainsKey check keeps a
                            // repeat run from adding it twice.
                            if (!bgChannel.ChannelModeDictionary.ContainsKey((string)Application.Current.TryFindResource("Lang_Splice_BG_Channel_Mode_Pic")))
                            {
                                bgChannel.ChannelModeDictionary.Add((string)Application.Current.TryFindResource("Lang_Splice_BG_Channel_Mode_Pic"), ChannelSourceEnum.Pic);
                            }
                            bgChannel.IsEnabled = false;
                        }
                        bgChannel.PicVM = pic;
                        bgChannel.ChannelSource = ChannelSourceEnum.Pic;
                        flag = true;
                        break;
                    }
                }
                // Rolling images are searched only when no picture matched this channel.
                if(!flag)
                {
                    foreach (var pic in viewModel.RollPicList)
                    {
                        if (bgChannel.Index == pic.MatrixChannel - SplicePaneViewModelProperty.BGChannelOff)
                        {
                            bgChannel.isInit = false;
                            // Rolling images stay enabled in mode 2 and are disabled in mode 1.
                            if (storeMode == 2)
                            {
                                bgChannel.IsEnabled = true;
                            }
                            else
                            {
                                if (!bgChannel.ChannelModeDictionary.ContainsKey((string)Application.Current.TryFindResource("Lang_Splice_BG_Channel_Mode_Roll")))
                                {
                                    bgChannel.ChannelModeDictionary.Add((string)Application.Current.TryFindResource("Lang_Splice_BG_Channel_Mode_Roll"), ChannelSourceEnum.Roll);
                                }
                                bgChannel.IsEnabled = false;
                            }
                            bgChannel.PicVM = pic;
                            bgChannel.ChannelSource = ChannelSourceEnum.Roll;

                            flag = true;
                            break;
                        }
                    }
                    // Static images are searched only when neither a picture nor a rolling image
                    // matched.
                    if (!flag)
                    {
                        foreach (var pic in viewModel.StaticPicList)
                        {
                            if (bgChannel.Index == pic.MatrixChannel - SplicePaneViewModelProperty.BGChannelOff)
                            {
                                bgChannel.isInit = false;
                                // Static images follow the same rule as rolling ones: enabled in
                                // mode 2, disabled in mode 1.
                                if (storeMode == 2)
                                {
                                    bgChannel.IsEnabled = true;
                                }
                                else
                                {
                                    if (!bgChannel.ChannelModeDictionary.ContainsKey((string)Application.Current.TryFindResource("Lang_Splice_BG_Channel_Mode_Static")))
                                    {
                                        bgChannel.ChannelModeDictionary.Add((string)Application.Current.TryFindResource("Lang_Splice_BG_Channel_Mode_Static"), ChannelSourceEnum.Static);
                                    }
                                    bgChannel.IsEnabled = false;
                                }
                                bgChannel.PicVM = pic;
                                bgChannel.ChannelSource = ChannelSourceEnum.Static;
                                flag = true;
                                break;
                            }
                        }
                        // This runs only after the picture and rolling searches found nothing. A
                        // channel left with a Null source stays enabled. A channel with no match
                        // that still holds an older non-Null source is not changed here.
                        if (bgChannel.ChannelSource == ChannelSourceEnum.Null)
                        {
                            bgChannel.IsEnabled = true;
                        }
                    }
                }
            }
        }        
    }
}
