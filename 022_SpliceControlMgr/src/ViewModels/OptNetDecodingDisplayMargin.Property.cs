/*
 * Holds the four display margins of a network-decoding channel (left, right, top, bottom) as
 * bindable integers. Each set raises a change notification. The setters accept any int, and the
 * starting values 1 to 4 stay until a reply or the user overwrites them.
 */
using DMS.Module;
using DMS.Data;
using DMS.Interface;
using System.Windows;
using SignalViewModel = DMS.Splice.BaseSignalViewModel;
using DMS.Splice;
using Caliburn.Micro;

namespace SpliceControlMgr.ViewModels
{
    public class OptNetDecodingDisplayMarginProperty : Colleague
    {
        #region 数据绑定
        private int marginLeft = 1;//左边界
        private int marginRight = 2;//右边界
        private int marginUp = 3;//上边界
        private int marginDown = 4;//下边界

        public int MarginLeft
        {
            get { return marginLeft; }
            set
            {
                marginLeft = value;
                NotifyOfPropertyChange(() => MarginLeft);
            }
        }
        public int MarginRight
        {
            get { return marginRight; }
            set
            {
                marginRight = value;
                NotifyOfPropertyChange(() => MarginRight);
            }
        }
        public int MarginUp
        {
            get { return marginUp; }
            set
            {
                marginUp = value;
                NotifyOfPropertyChange(() => MarginUp);
            }
        }
        public int MarginDown
        {
            get { return marginDown; }
            set
            {
                marginDown = value;
                NotifyOfPropertyChange(() => MarginDown);
            }
        }
        #endregion
    }
}
