/*
 * Holds the resolution choices and the selected position for the resolution dialog. The selected
 * index lives in a static field, so every instance shares one value. A set on any instance changes
 * what all of them return, though only the instance that was set raises the notification.
 */
using System.Collections.Generic;
using DMS.Communicate;
using DMS.Data;
using DMS.Interface;
using System.Windows;
using DMS.Module;
using SignalViewModel = DMS.Splice.BaseSignalViewModel;
using DMS.Splice;
using Caliburn.Micro;

namespace SpliceControlMgr.ViewModels
{
    public class OptNetDecodingResolutionProperty : Colleague
    {
        #region 数据绑定
        private static int resolutionIndex = 0;

        public List<string> CbxResolution { get; set; }//分辨率个数

        public int ResolutionIndex
        {
            get { return resolutionIndex; }
            set
            {
                resolutionIndex = value;
                NotifyOfPropertyChange(() => ResolutionIndex);
            }
        }
        #endregion
    }
}
