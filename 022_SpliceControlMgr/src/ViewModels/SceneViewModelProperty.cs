/*
 * Holds the bindable state of one scene: its parent wall and index, status flags, image paths and
 * images, remark, tooltip and two window lists. Every setter stores its backing field and raises a
 * property-change notice so bound views refresh. The Index and IsHasScreenShot setters also update
 * or re-announce a related property. Static members hold placeholder image URIs and snapshot save
 * folders built from AppPath.AppDataPath.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Media;
using DMS.Models;
using DMS.Splice;
using SpliceControlMgr.ViewModels;

namespace SpliceControlMgr.ViewModels
{
    public class SceneViewModelProperty : BaseModuleViewModel
    {
        /// <summary>
        /// These are pack URIs that name images inside the referenced resource assembly. Both
        /// image-path properties below start as the not-saved image.
        /// </summary>
        public static string NotSavedImageSource = @"pack://application:,,,/SpliceControlMgrRC;component/Scene/notsaved.jpg";
        public static string OnlyReadImageSource = @"pack://application:,,,/SpliceControlMgrRC;component/Scene/onlyread.jpg";
        /// <summary>
        /// Static initializers run once, when the type is first used, so AppPath.AppDataPath must
        /// be set before then; a later change to it is not picked up. No separator is inserted, so
        /// a value of Data\ gives Data\SpliceSave. A null AppDataPath gives just SpliceSave,
        /// because concatenation treats null as empty.
        /// </summary>
        public static string SaveImagePath = AppPath.AppDataPath + @"SpliceSave";
        public static string SaveImagePath_Poll = AppPath.AppDataPath + @"SpliceSave_Poll";

        public SceneViewModelProperty()
        {

        }

        private SpliceScenesViewModel parentWall;
        /// <summary>
        /// 父窗口
        /// </summary>
        public SpliceScenesViewModel ParentWall
        {
            get
            {
                return parentWall;
            }
            set
            {
                parentWall = value;
                NotifyOfPropertyChange(() => ParentWall);
            }
        }

        private string parentSpliceWallUUID;
        /// <summary>
        /// 父窗口的UUID
        /// </summary>
        public string ParentSpliceWallUUID
        {
            get
            {
                return parentSpliceWallUUID;
            }
            set
            {
                parentSpliceWallUUID = value;
                NotifyOfPropertyChange(() => ParentSpliceWallUUID);
            }
        }

        private int parentSpliceWallIndex;
        /// <summary>
        /// 父窗口的Index
        /// </summary>
        public int ParentSpliceWallIndex
        {
            get
            {
                return parentSpliceWallIndex;
            }
            set
            {
                parentSpliceWallIndex = value;
                NotifyOfPropertyChange(() => ParentSpliceWallIndex);
            }
        }

        private int index;
        /// <summary>
        /// 场景索引
        /// </summary>
        public int Index
        {
            get
            {
                return index;
            }
            // Setting Index also sets IndexStr to its decimal text, so 7 becomes "7". The notice
            // goes out for IndexStr only; a binding on Index itself is never told of the change.
            set
            {
                index = value;
                IndexStr = value + "";
            }
        }

        private string indexStr;
        /// <summary>
        /// 场景索引字符串
        /// </summary>
        public string IndexStr
        {
            get
            {
                return indexStr;
            }
            set
            {
                indexStr = value;
                NotifyOfPropertyChange(() => IndexStr);
            }
        }

        private bool isHasScreenShot;
        /// <summary>
        /// 是否有快照——用于控制保存快照和删除操作
        /// </summary>
        public bool IsHasScreenShot
        {
            get
            {
                return isHasScreenShot;
            }
            set
            {
                isHasScreenShot = value;
                NotifyOfPropertyChange(() => IsHasScreenShot);
                // IsExist is re-announced without its value changing, so anything bound to it
                // re-reads it each time the snapshot flag is set.
                NotifyOfPropertyChange(() => IsExist);
            }
        }

        private bool isExist;
        /// <summary>
        /// 是否存在——用于控制场景模式 切换模式
        /// </summary>
        public bool IsExist
        {
            get
            {
                return isExist;
            }
            set
            {
                isExist = value;
                NotifyOfPropertyChange(() => IsExist);
            }
        }

        private bool isAsync;
        /// <summary>
        /// 是否同步
        /// </summary>
        public bool IsAsync
        {
            get
            {
                return isAsync;
            }
            set
            {
                isAsync = value;
                NotifyOfPropertyChange(() => IsAsync);
            }
        }

        private bool isSele;
        /// <summary>
        /// 是否仅读
        /// </summary>
        public bool IsSele
        {
            get
            {
                return isSele;
            }
            set
            {
                isSele = value;
                NotifyOfPropertyChange(() => IsSele);
            }
        }

        private bool rollIsSele;
        /// <summary>
        /// 轮巡是否勾选
        /// </summary>
        public bool RollIsSele
        {
            get
            {
                return rollIsSele;
            }
            set
            {
                rollIsSele = value;
                NotifyOfPropertyChange(() => RollIsSele);
            }
        }

        /// <summary>
        /// Starts at the not-saved placeholder, so a scene without a snapshot still has an image to
        /// show.
        /// </summary>
        private string imgSourceStr = NotSavedImageSource;
        /// <summary>
        /// 图片地址：绑定的源地址，为图片的存储地址
        /// </summary>
        public string ImgSourceStr
        {
            get
            {
                return imgSourceStr;
            }
            set
            {
                imgSourceStr = value;
                NotifyOfPropertyChange(() => ImgSourceStr);
            }
        }

        /// <summary>
        /// The polling image path has its own placeholder default and its own notice, independent
        /// of ImgSourceStr, so the two can differ.
        /// </summary>
        private string imgSourceStr_Poll = NotSavedImageSource;
        /// <summary>
        /// 轮训场景图片地址
        /// </summary>
        public string ImgSourceStr_Poll
        {
            get { return imgSourceStr_Poll; }
            set
            {
                imgSourceStr_Poll = value;
                NotifyOfPropertyChange(() => ImgSourceStr_Poll);
            }
        }

        /// <summary>
        /// SceneImage holds an already loaded ImageSource, separate from ImgSourceStr; setting one
        /// never updates the other.
        /// </summary>
        private ImageSource sceneImage;
        /// <summary>
        /// 图片资源
        /// </summary>
        public ImageSource SceneImage
        {
            get
            {
                return sceneImage;
            }
            set
            {
                sceneImage = value;
                NotifyOfPropertyChange(() => SceneImage);
            }
        }
        private ImageSource sceneImage_Poll;
        /// <summary>
        /// 轮训图片
        /// </summary>
        public ImageSource SceneImage_Poll
        {
            get
            {
                return sceneImage_Poll;
            }
            set
            {
                sceneImage_Poll = value;
                NotifyOfPropertyChange(() => SceneImage_Poll);
            }
        }

        private string remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return remark; }
            set
            {
                remark = value;
                NotifyOfPropertyChange(() => Remark);
            }
        }

        private string description;
        /// <summary>
        /// 描述
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
                NotifyOfPropertyChange(() => Description);
            }
        }

        private string imageSourceShow = "";
        /// <summary>
        /// 显示背景图片
        /// </summary>
        public string ImageSourceShow
        {
            get
            {
                return imageSourceShow;
            }
            set
            {
                imageSourceShow = value;
                NotifyOfPropertyChange(() => ImageSourceShow);
            }
        }

        private bool isSelected;
        /// <summary>
        /// 图片模式下选择
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                NotifyOfPropertyChange(() => IsSelected);
            }
        }

        private bool isNow;
        /// <summary>
        /// 当前场景
        /// </summary>
        public bool IsNow
        {
            get { return isNow; }
            set
            {
                isNow = value;
                NotifyOfPropertyChange(() => IsNow);
            }
        }


        private string toolTip;
        /// <summary>
        /// 鼠标浮动在图片上面的addorner显示的内容 例如否则窗口关系
        /// </summary>
        public string ToolTip
        {
            get
            {
                return toolTip;
            }
            set
            {
                toolTip = value;
                NotifyOfPropertyChange(() => ToolTip);
            }
        }

        private bool isUseToolTip;
        /// <summary>
        /// 场景是否可以使用toolTip
        /// </summary>
        public bool IsUseToolTip
        {
            get { return isUseToolTip; }
            set
            {
                isUseToolTip = value;
                NotifyOfPropertyChange(() => IsUseToolTip);
            }
        }

        /// <summary>
        /// Both window lists are created with the object, so callers can add to them at once.
        /// ObservableCollection reports such adds itself, while the setter's notice covers
        /// replacing the whole list. Both are virtual, so a derived type may override them.
        /// </summary>
        private ObservableCollection<WindowViewModelProperty> splicescenesWindowVMList = new ObservableCollection<WindowViewModelProperty>();
        /// <summary>
        /// 场景窗口列表
        /// </summary>
        public virtual ObservableCollection<WindowViewModelProperty> SplicescenesWindowVMList
        {
            get
            {
                return splicescenesWindowVMList;
            }
            set
            {
                splicescenesWindowVMList = value;
                NotifyOfPropertyChange(() => SplicescenesWindowVMList);
            }
        }

        private ObservableCollection<WindowViewModelProperty> splicescenesOverlayWindowVMList = new ObservableCollection<WindowViewModelProperty>();
        /// <summary>
        /// 场景叠加窗口列表
        /// </summary>
        public virtual ObservableCollection<WindowViewModelProperty> SplicescenesOverlayWindowVMList
        {
            get
            {
                return splicescenesOverlayWindowVMList;
            }
            set
            {
                splicescenesOverlayWindowVMList = value;
                NotifyOfPropertyChange(() => SplicescenesOverlayWindowVMList);
            }
        }

        //用于图片模式下，鼠标右键操作
        public System.Windows.Controls.ListBoxItem Item = new System.Windows.Controls.ListBoxItem();
    }
}
