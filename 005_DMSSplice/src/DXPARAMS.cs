/*
 * Base for display objects: a UUID plus the WPF Image that renders them. Both raise Caliburn.Micro
 * change notifications when set.
 */
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;

namespace DMS.Splice
{
    public class DXPARAMS : PropertyChangedBase
    {
        /// <summary>
        /// 标识号和窗口标识号一直
        /// </summary>
        private string uuid;
        public string UUID
        {
            get { return uuid; }
            set { uuid = value; NotifyOfPropertyChange(() => UUID); }
        }

        /// <summary>
        /// 显示显示在控件上  之后需要移动到Image上，用其他方式，
        /// </summary>
        private Image img3D;
        /// <summary>
        /// PVWDISPLAY.PVW_Loaded fills this from the view's imgd3d element. It stays null until
        /// that runs.
        /// </summary>
        public Image Img3D
        {
            get { return img3D; }
            set { img3D = value; NotifyOfPropertyChange(() => Img3D); }
        }
    }
}
