/*
 * Holds the bindable collections and selections for the matrix settings dialog. The collections
 * are created at declaration, so they are never null unless a setter assigns null, and every
 * setter raises a change notification. AllMatrixVMList holds the persisted kinds,
 * SettingMatrixVMList the working copies the dialog edits, and AllMatrixVenderVMList the vendor
 * profiles with SelectMatrixVenderVM as the chosen one.
 */
using System.Runtime;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using PELRIMEX.MVVMUtils.Controls;
using PELRIMEX.VisualUtils;
using PELRIMEX.MVVMUtils;
using DMS;
using DMS.Splice;
using DMS.Models;
using DMS.Communicate;
using DMS.Interface;
using DMS.Module;
using Caliburn.Micro;
using DMS_Datas.Protocols;
using System.Collections.ObjectModel;
using DMS_Datas;
using PELRIMEX.IO;
using System.IO.Ports;

namespace SpliceControlMgr.ViewModels
{
    public class MatrixSettingViewModelProperty : Colleague
    {      
        /// <summary>
        /// The six matrix kinds as loaded and saved; edited only through SaveSettingMatrix.
        /// </summary>
        private ObservableCollection<MatrixBaseViewModel> allMatrixVMList = new ObservableCollection<MatrixBaseViewModel>();
        public ObservableCollection<MatrixBaseViewModel> AllMatrixVMList
        {
            get
            {
                return allMatrixVMList;
            }
            set
            {
                allMatrixVMList = value;
                NotifyOfPropertyChange(() => AllMatrixVMList);
            }
        }
        /// <summary>
        /// Vendor profiles shown in the advanced dialog; cleared and refilled by
        /// LoadAllMatrixVender.
        /// </summary>
        private ObservableCollection<MatrixVenderViewModel> allMatrixVenderVMList = new ObservableCollection<MatrixVenderViewModel>();
        public ObservableCollection<MatrixVenderViewModel> AllMatrixVenderVMList
        {
            get
            {
                return allMatrixVenderVMList;
            }
            set
            {
                allMatrixVenderVMList = value;
                NotifyOfPropertyChange(() => AllMatrixVenderVMList);
            }
        }
        private MatrixVenderViewModel selectMatrixVenderVM;
        /// <summary>
        /// Vendor the edit and delete handlers act on; both do nothing while it is null.
        /// </summary>
        public MatrixVenderViewModel SelectMatrixVenderVM
        {
            get
            {
                return selectMatrixVenderVM;
            }
            set
            {
                selectMatrixVenderVM = value;
                NotifyOfPropertyChange(() => SelectMatrixVenderVM);
            }
        }

        /// <summary>
        /// Editable copies of the matrix kinds; dialog changes stay here until Apply or OK.
        /// </summary>
        private ObservableCollection<MatrixBaseViewModel> settingMatrixVMList = new ObservableCollection<MatrixBaseViewModel>();
        public ObservableCollection<MatrixBaseViewModel> SettingMatrixVMList
        {
            get
            {
                return settingMatrixVMList;
            }
            set
            {
                settingMatrixVMList = value;
                NotifyOfPropertyChange(() => SettingMatrixVMList);
            }
        }

        private MatrixBaseViewModel selectMatrix;
        /// <summary>
        /// Working matrix shown as selected; LoadSettingMatrix sets it to the first copy.
        /// </summary>
        public MatrixBaseViewModel SelectMatrix
        {
            get
            {
                return selectMatrix;
            }
            set
            {
                selectMatrix = value;
                NotifyOfPropertyChange(() => SelectMatrix);
            }
        }

    }
}
