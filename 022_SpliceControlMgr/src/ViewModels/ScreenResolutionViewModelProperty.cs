/*
 * Holds the two references every resolution handler works with, the screen being edited and the
 * settings view model, plus fixed lower and upper limits for the size and timing fields.
 */
using DMS.Data;
using DMS.Models;
using DMS.Module;
using DMS.Splice;
using PELRIMEX.MVVMUtils.Controls;
using PELRIMEX.NLogger;
using System.Windows;
using System.Windows.Controls;

namespace SpliceControlMgr.ViewModels
{
    public class ScreenResolutionViewModelProperty : Colleague
    {
        /// <summary>
        /// Limits come in MIN and MAX pairs: width 128 to 1920, height 128 to 1200, and narrower
        /// bands for the horizontal and vertical timing values.
        /// </summary>
        public const int WIDTH_MIN = 128;
        public const int WIDTH_MAX = 1920;
        public const int HEIGHT_MIN = 128;
        public const int HEIGHT_MAX = 1200;

        public const int HFRONT_MIN = 30;
        public const int HFRONT_MAX = 50;
        public const int VFRONT_MIN = 3;
        public const int VFRONT_MAX = 6;

        public const int HS_WIDTH_MIN = 60;
        public const int HS_WIDTH_MAX = 100;
        public const int VS_WIDTH_MIN = 6;
        public const int VS_WIDTH_MAX = 12;

        private ScreenResolution _SelectedScreenVM;
        private SpliceSettingViewModel _SettingVM;


        /// <summary>
        /// These accessors raise no change notification, so a bound view is not told when either
        /// reference is replaced.
        /// </summary>
        public ScreenResolution SelectedScreenVM
        {
            set { this._SelectedScreenVM = value; }
            get { return this._SelectedScreenVM; }
        }
        public SpliceSettingViewModel SettingVM
        {
            set { this._SettingVM = value; }
            get { return this._SettingVM; }
        }
    }
}
