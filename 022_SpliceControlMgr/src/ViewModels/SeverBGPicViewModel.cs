/*
 * Describes one picture or video source item returned by the server for background channels, with
 * properties that raise change notification on every set. HSize and VSize also rebuild Resolution
 * as "width x height" text whenever either one changes.
 */
using Caliburn.Micro;
using System;
using System.Collections.Generic;

namespace SpliceControlMgr.ViewModels
{
    public class SeverBGPicViewModel : PropertyChangedBase
    {
        #region 属性
        /// <summary>
        /// uui
        /// </summary>
        string uuid = Guid.NewGuid().ToString();

        /// <summary>
        /// Each new instance starts with its own random Guid string; BGChannelViewModel's copy
        /// overwrites it with the source's UUID.
        /// </summary>
        public string UUID
        {
            get { return uuid; }
            set { uuid = value; NotifyOfPropertyChange(() => UUID); }
        }

        /// <summary>
        /// 匹配类型
        /// </summary>
        ChannelSourceEnum type;
        /// <summary>
        /// Compared with BGChannelViewModel.ChannelSource: a channel drops its item when the two
        /// kinds differ.
        /// </summary>
        public ChannelSourceEnum Type
        {
            get { return type; }
            set { type = value; NotifyOfPropertyChange(() => Type); }
        }

        string name;

        public string Name
        {
            get { return name; }
            set { name = value; NotifyOfPropertyChange(() => Name); }
        }
        int index;

        /// <summary>
        /// Sent as the source item number in BGChannelViewModel's switch command, and compared with
        /// LastPic.Index to detect a change of item.
        /// </summary>
        public int Index
        {
            get { return index; }
            set { index = value; NotifyOfPropertyChange(() => Index); }
        }

        int matrixChannel;

        public int MatrixChannel
        {
            get { return matrixChannel; }
            set { matrixChannel = value; NotifyOfPropertyChange(() => MatrixChannel); }
        }

        List<int> blockGroup = new List<int>();

        /// <summary>
        /// Starts empty; edits made to the list in place raise no notification, only replacing the
        /// list does.
        /// </summary>
        public List<int> BlockGroup
        {
            get { return blockGroup; }
            set { blockGroup = value; NotifyOfPropertyChange(() => BlockGroup); }
        }

        /// <summary>
        /// 分辨率
        /// </summary>
        string resolution;

        public string Resolution
        {
            get { return resolution; }
            set { resolution = value; NotifyOfPropertyChange(() => Resolution); }
        }



        /// <summary>
        /// 宽度
        /// </summary>
        int hSize;

        public int HSize
        {
            get { return hSize; }
            // Resolution is rebuilt from both sizes on every set: setting HSize 1920 while VSize
            // is still 0 gives "1920x0", and a later VSize of 1080 gives "1920x1080". A Resolution
            // set directly is lost at the next size change.
            set { hSize = value; Resolution = HSize + "x" + VSize;
                NotifyOfPropertyChange(() => HSize);
            }
        }

        /// <summary>
        /// 高度
        /// </summary>
        int vSize;

        public int VSize
        {
            get { return vSize; }
            set { vSize = value; Resolution = HSize + "x" + VSize; NotifyOfPropertyChange(() => VSize); }
        }
        /// <summary>
        /// 是否选中
        /// </summary>
        bool isSelected;

        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; NotifyOfPropertyChange(() => IsSelected); }
        }

        /// <summary>
        /// 显示范围宽度是黑边的属性
        /// </summary>
        int validHWidth = 1920;

        public int ValidHWidth
        {
            get { return validHWidth; }
            set { validHWidth = value; NotifyOfPropertyChange(() => ValidHWidth); }
        }
        /// <summary>
        /// 电视墙切换时的方式，都是clone，0clone清黑，1clone底图
        /// </summary>
        bool serPicCutStyle = true;

        public bool SerPicCutStyle
        {
            get { return serPicCutStyle; }
            set { serPicCutStyle = value; NotifyOfPropertyChange(() => SerPicCutStyle); }
        }
        /// <summary>
        /// 排版方式
        /// </summary>
        int serPicParagStyle = 0;

        public int SerPicParagStyle
        {
            get { return serPicParagStyle; }
            set { serPicParagStyle = value; NotifyOfPropertyChange(() => SerPicParagStyle); }
        }

        #endregion






    }
}
