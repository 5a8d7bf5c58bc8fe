/*
 * Holds the shared state for the local background picture view model: the bindable LocalPicList,
 * the parent pane view model, the mediator used to notify other colleagues, and the chunk
 * constants that the Func subclass uses to count upload groups.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using DMS.Models;
using DMS.Module;
using DMS.Splice;
using DMS_Datas;
using DMS_Datas.Protocols;

namespace SpliceControlMgr.ViewModels
{
    public class BGModulePicLoadViewModelProperty : Colleague
    {

        protected const int MaxFileNameLength = 10;

        /// <summary>
        /// The field is static, so every instance of this class and its subclasses shares one
        /// object.
        /// </summary>
        protected static Object myObj = new Object();

        /// <summary>
        /// The setter notifies this property, so a new list assigned
        /// here refreshes bindings to LocalPicList.
        /// </summary>
        public ObservableCollection<BGPicViewModel> LocalPicList
        {
            get { return localPicList; }
            set
            {
                localPicList = value;
                NotifyOfPropertyChange(() => LocalPicList);
            }
        }


        #region ParentVM
        private SplicePaneViewModel parentVM;
        public SplicePaneViewModel ParentVM
        {
            get { return parentVM; }
            set
            {
                parentVM = value;
                NotifyOfPropertyChange(() => ParentVM);
            }
        }
        #endregion  ParentVM

        /// <summary>
        /// The list starts non-null, so the Func methods can call Clear and Add before any list is
        /// assigned.
        /// </summary>
        private ObservableCollection<BGPicViewModel> localPicList = new ObservableCollection<BGPicViewModel>();

        #region LoadGif
        /// <summary>
        /// 0x600000 is 6,291,456 bytes, the divisor SelectedGroupCount uses for each selected
        /// picture.
        /// </summary>
        protected const Int32 blockGruopSize = 0x600000;

        /// <summary>
        /// 每张图片，最大份数
        /// </summary>
        protected const Int32 iMaxGroupCount = 18;

        protected IMediator MyMedia;

        #endregion
    }
}
