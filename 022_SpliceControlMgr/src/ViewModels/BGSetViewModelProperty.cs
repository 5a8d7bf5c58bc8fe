/*
 * Bindable state for the area background dialog. Every property setter raises a change
 * notification, even when the value has not changed. Parent, wallid, sgvm and bgvw are plain
 * fields: the owner sets Parent and wallid, and Load sets sgvm and bgvw. Pic is one server picture
 * entry shown in the picture list.
 */
using System.Collections.ObjectModel;
using System.Windows.Media;
using DMS.Module;
using DMS.Splice;
using System.Windows;
using SpliceControlMgr.Views.LeftSetting;

namespace SpliceControlMgr.ViewModels
{
    public class BGSetViewModelProperty : Colleague
    {
        #region 绑定属性

        #region OverlayWndMdoe
        /// <summary>
        /// 0.RGB
        /// 1.SignalWin
        /// 2.PicWin
        /// </summary>
        private int overlayWndMdoe;
        /// <summary>
        /// btnSetting_Click and InitOverlayMode both switch on this value, and RadioButton_Checked
        /// sets it from a button's TabIndex.
        /// </summary>
        public int OverlayWndMdoe
        {
            get { return overlayWndMdoe; }
            set
            {
                overlayWndMdoe = value;
                NotifyOfPropertyChange(() => OverlayWndMdoe);
            }
        }
        #endregion

        #region ReferenceSignal
        private BaseSignalViewModel backSignalVM;
        /// <summary>
        /// The signal sent by SetBKSignal; InitSignalList sets it to the first signal it finds.
        /// </summary>
        public BaseSignalViewModel BackSignalVM
        {
            get { return backSignalVM; }
            set
            {
                backSignalVM = value;
                NotifyOfPropertyChange(() => BackSignalVM);
            }
        }
        #endregion

        #region ReferencePic
        private Pic backPicVM;
        /// <summary>
        /// While this is null, SetBKPIC does nothing.
        /// </summary>
        public Pic BackPicVM
        {
            get { return backPicVM; }
            set
            {
                backPicVM = value;
                NotifyOfPropertyChange(() => BackPicVM);
            }
        }
        #endregion

        #region BackPicUUID
        private string backPicUUID;
        public string BackPicUUID
        {
            get { return backPicUUID; }
            set
            {
                backPicUUID = value;
                NotifyOfPropertyChange(() => BackPicUUID);
            }
        }
        #endregion

        #region ObservableCollection
        /// <summary>
        /// 信号源列表
        /// </summary>
        private ObservableCollection<BaseSignalViewModel> signalVMList = new ObservableCollection<BaseSignalViewModel>();
        /// <summary>
        /// Assigning a new collection raises a notification; Clear and Add on the existing one
        /// notify through ObservableCollection.
        /// </summary>
        public ObservableCollection<BaseSignalViewModel> SignalVMList
        {
            get { return signalVMList; }
            set
            {
                signalVMList = value;
                NotifyOfPropertyChange(() => SignalVMList);
            }
        }
        /// <summary>
        /// 图片列表
        /// </summary>
        private ObservableCollection<Pic> backVMList = new ObservableCollection<Pic>();
        /// <summary>
        /// Filled by PicListSet on the UI thread.
        /// </summary>
        public ObservableCollection<Pic> BackVMList
        {
            get { return backVMList; }
            set
            {
                backVMList = value;
                NotifyOfPropertyChange(() => BackVMList);
            }
        }
        #endregion
        #region BorderBG
        /// <summary>
        /// Stays SlateGray until a server color or a picked color replaces it.
        /// </summary>
        private Brush borderBG = Brushes.SlateGray;
        public Brush BorderBG
        {
            get { return borderBG; }
            set
            {
                borderBG = value;
                NotifyOfPropertyChange(() => BorderBG);
            }
        }
        #endregion

        #region R

        private int r;

        /// <summary>
        /// Stored as int but cast to byte when used, so only 0–255 keeps its meaning.
        /// </summary>
        public int R
        {
            get { return r; }
            set
            {
                r = value;
                NotifyOfPropertyChange(() => R);
            }
        }
        #endregion

        #region G

        private int g;

        public int G
        {
            get { return g; }
            set
            {
                g = value;
                NotifyOfPropertyChange(() => G);
            }
        }
        #endregion

        #region B

        private int b;

        public int B
        {
            get { return b; }
            set
            {
                b = value;
                NotifyOfPropertyChange(() => B);
            }
        }
        #endregion
    
        /// <summary>
        /// Public field with no notification; it must be set before Load, SetRGB, SetBKSignal,
        /// SetBKPIC or PicListSet, because each of them reads Parent.Parent.
        /// </summary>
        public ARABGSet Parent;
        #endregion

        #region 数据
        /// <summary>
        /// wallid
        /// </summary>
        public int wallid;

        /// <summary>
        /// Set in Load and set again by the Set methods and PicListSet from Parent.Parent.
        /// </summary>
        protected SignalTreeViewModel sgvm;
        protected Views.LeftSetting.BGSetView bgvw;
        #endregion
    }

    /// <summary>
    /// Content is the display text, Nume holds the server's picture number, and PicPath comes from
    /// GetBGPicPath.
    /// </summary>
    public class Pic
    {
        public string Name { get; set; }
        public int Nume { get; set; }
        public string Content { get; set; }
        public string PicPath { get; set; }
    }
}
