/*
 * Holds one background picture for binding: its identity, file path, pixel size and selection
 * state, with each setter raising a Caliburn.Micro change notification. FromModel and ToModel map
 * it to and from the BGPic storage model. NewPath is written by ToModel, but FromModel leaves it
 * unset.
 */
using System;
using System.IO;
using DMS.Models;
using Caliburn.Micro;

namespace SpliceControlMgr.ViewModels
{
    public class BGPicViewModel : PropertyChangedBase
    {
        /// <summary>
        /// Every new instance gets a fresh GUID until FromModel or a caller overwrites it.
        /// </summary>
        private string uuid = Guid.NewGuid().ToString();
        /// <summary>
        /// 图片唯一标识
        /// </summary>
        public string UUID
        {
            get { return uuid; }
            set { uuid = value; NotifyOfPropertyChange(() => UUID); }
        }

        private string fullName;
        /// <summary>
        /// 图片名称
        /// </summary>
        public string FullName
        {
            get { return fullName; }
            set { fullName = value; NotifyOfPropertyChange(() => FullName); }
        }
        public string Name
        {
            // Derived from fullName on each read, so C:\pics\logo.bmp gives logo. No change
            // notification is raised for Name when FullName changes.
            get { return Path.GetFileNameWithoutExtension(fullName); }        
        }
        
        private string resolution;
        /// <summary>
        /// 图片分辨率
        /// </summary>
        public string Resolution
        {
            get { return resolution; }
            set { resolution = value; NotifyOfPropertyChange(() => Resolution); }
        }

       private int hSize;

        public int HSize
        {
            get { return hSize; }
            set { hSize = value;
            // Resolution is rebuilt from both sizes: HSize 1920 with VSize 1080 gives 1920x1080.
            // While only one size is set, the other shows as 0.
            Resolution = HSize.ToString() + "x" + VSize.ToString();
            NotifyOfPropertyChange(() => HSize); }
        }

        private int vSize;

        public int VSize
        {
            get { return vSize; }
            set
            {
                vSize = value;
                Resolution = HSize.ToString() + "x" + VSize.ToString();
                NotifyOfPropertyChange(() => VSize);
            }
        }

        
        private string newPath;
        /// <summary>
        /// 图片加载绝对路径
        /// </summary>
        public string NewPath
        {
            get { return newPath; }
            set { newPath = value; NotifyOfPropertyChange(() => NewPath); }
        }

        private bool isSelected;
        /// <summary>
        /// 图片是否被选中
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; NotifyOfPropertyChange(() => IsSelected); }
        }

        /// <summary>
        /// 从数据库模型转换
        /// </summary>
        public static BGPicViewModel FromModel(BGPic model)
        {
            // The initializer sets HSize before VSize, so Resolution ends up as the full
            // width-by-height text.
            return new BGPicViewModel
            {
                UUID = model.uuid,
                FullName = model.name,
                HSize = model.hSize,
                VSize = model.vSize
            };
        }

        /// <summary>
        /// 转换数据库模型
        /// </summary>
        /// <returns></returns>
        public BGPic ToModel()
        {
            // Builds a new BGPic each call; Resolution and IsSelected are not stored.
            return new BGPic
            {
                uuid = UUID,
                name = FullName,
                hSize = HSize,
                vSize = VSize,
                NewPath = NewPath
            };
        }
        
    }
}
