/*
 * Builds detached copies of background channel view models: BGChannelCopy creates a new channel
 * under the wall's grandparent view model, copies its mode entries and settings, and clones its
 * picture and each bit-list entry through SeverBGPicCoyp.
 */
using System;
using System.Linq;

namespace SpliceControlMgr.ViewModels
{
    public class CaptionWindowViewModelFunc:CaptionWindowViewModelProperty
    {
        /// <summary>
        /// 拷贝源
        /// </summary>
        public SeverBGPicViewModel SeverBGPicCoyp(SeverBGPicViewModel roll)
        {

           
            // Copies each listed property into a new object; a null roll throws
            // NullReferenceException.
            return new SeverBGPicViewModel() {BlockGroup = roll.BlockGroup,HSize = roll.HSize,Index=roll.Index,IsSelected=roll.IsSelected,
                MatrixChannel = roll.MatrixChannel,Name = roll.Name,Resolution = roll.Resolution,Type =roll.Type,UUID = roll.UUID, ValidHWidth = roll.ValidHWidth,VSize = roll.VSize };

        }
        /// <summary>
        /// 通道复制
        /// </summary>
        public BGChannelViewModel BGChannelCopy(BGChannelViewModel bgChannel)
        {
            BGChannelViewModel bgChannelVM = new BGChannelViewModel(SpliceBGWallVM.ParentVM.ParentVM, bgChannel.Index);
            bgChannelVM.Index = bgChannel.Index;
            // Clearing first leaves the copy holding only the source's modes, not whatever the
            // constructor may have added.
            bgChannelVM.ChannelModeDictionary.Clear();
            foreach (var channelMode in bgChannel.ChannelModeDictionary)
            {
                bgChannelVM.ChannelModeDictionary.Add(channelMode.Key, channelMode.Value);
            }

            bgChannelVM.ChannelSource = bgChannel.ChannelSource;
            bgChannelVM.IsEnabled = bgChannel.IsEnabled;
            bgChannelVM.isInit = bgChannel.isInit;
            bgChannelVM.ParentVM = bgChannel.ParentVM;
            // isInit ends up true whatever value was copied just above.
            bgChannelVM.isInit = true;
            // The copy gets its own picture object, so replacing its properties leaves the
            // source's picture untouched.
            bgChannelVM.PicVM=SeverBGPicCoyp(bgChannel.PicVM);
            bgChannelVM.SeverBitList.Clear();
            // Entries are cloned one by one in source order, so list positions match the source.
            foreach (var bitModel in bgChannel.SeverBitList)
            {
                SeverBGPicViewModel severBGPicViewModel = new SeverBGPicViewModel();
                severBGPicViewModel = SeverBGPicCoyp(bitModel);
                bgChannelVM.SeverBitList.Add(severBGPicViewModel);
            }
            return bgChannelVM;
        }
    }
}
