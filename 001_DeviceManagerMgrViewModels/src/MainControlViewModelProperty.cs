/*
 * Holds the bindable state of the device management control: the device and signal view-model
 * collections, the selected signal and index, links to a parent and an owner view model, device
 * counters and a stream parameter map. Every public setter stores the value and raises a change
 * notification, which tells bindings about a replaced instance, while edits inside an
 * ObservableCollection raise their own collection events instead. All collections and the map
 * start empty rather than null.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows;

using Caliburn.Micro;
using DMS.Interface;
using DMS.Models;
using DMS.Data;

namespace DeviceManagerMgr.ViewModels
{
    public class MainControlViewModelProperty : PropertyChangedBase
    {
        public ObservableCollection<DeviceViewModel> DeviceVMList
        {
            get { return deviceVMList; }
            set
            {
                deviceVMList = value;
                NotifyOfPropertyChange(() => DeviceVMList);
            }
        }
        public ObservableCollection<SignalItemBaseViewModel> LookVMList
        {
            get { return lookVMList; }
            set
            {
                lookVMList = value;
                NotifyOfPropertyChange(() => LookVMList);
            }
        }
        public int LookVM_SelectedIndex
        {
            get { return lookVM_SelectedIndex; }
            set
            {
                lookVM_SelectedIndex = value;
                NotifyOfPropertyChange(() => LookVM_SelectedIndex);
            }
        }
        public ObservableCollection<SignalItemBaseViewModel> SignalVMList
        {
            get { return signalVMList; }
            set
            {
                signalVMList = value;
                NotifyOfPropertyChange(() => SignalVMList);
            }
        }
        public ObservableCollection<SignalItemBaseViewModel> TempVMList
        {
            get { return tempVMList; }
            set
            {
                tempVMList = value;
                NotifyOfPropertyChange(() => TempVMList);
            }
        }
        public SignalItemBaseViewModel SelectedSignal { get { return selectedSignal; } set { selectedSignal = value; NotifyOfPropertyChange(() => SelectedSignal); } }
        /// <summary>
        /// Null until assigned; the setter notifies bindings of the new reference.
        /// </summary>
        public MainViewModelProperty ParentVM { get { return parentVM; } set { parentVM = value; NotifyOfPropertyChange(() => ParentVM); } }
        /// <summary>
        /// These two are plain internal fields with no change notification; only code in this
        /// assembly can read or write them, and views are never told of changes.
        /// </summary>
        internal System.Windows.Point _lastMouseDown;
        internal bool _leftMousePressed = false;
        /// <summary>
        /// Null until assigned.
        /// </summary>
        public MainControlViewModel Owner { get { return owner; } set { owner = value; NotifyOfPropertyChange(() => Owner); } }
        //设备状态
        public int AllDevice { get { return allDevice; } set { allDevice = value; NotifyOfPropertyChange(() => AllDevice); } }//设备总数
        public int UnLineDevice { get { return unLineDevice; } set { unLineDevice = value; NotifyOfPropertyChange(() => UnLineDevice); } }//设备在线数
        public int LineDevice { get { return lineDevice; } set { lineDevice = value; NotifyOfPropertyChange(() => LineDevice); } }//设备离线数

        /// <summary>
        /// Replacing the dictionary notifies bindings, but adding or removing entries does not,
        /// since Dictionary raises no change events.
        /// </summary>
        public Dictionary<string, StreamParameter> StreamList { get { return streamList; } set { streamList = value; NotifyOfPropertyChange(() => StreamList); } }

        private ObservableCollection<DeviceViewModel> deviceVMList = new ObservableCollection<DeviceViewModel>();
        private ObservableCollection<SignalItemBaseViewModel> lookVMList = new ObservableCollection<SignalItemBaseViewModel>();
        private ObservableCollection<SignalItemBaseViewModel> signalVMList = new ObservableCollection<SignalItemBaseViewModel>();
        private ObservableCollection<SignalItemBaseViewModel> tempVMList = new ObservableCollection<SignalItemBaseViewModel>();
        /// <summary>
        /// Starts at 0 and is changed only through LookVM_SelectedIndex.
        /// </summary>
        private int lookVM_SelectedIndex;
        private SignalItemBaseViewModel selectedSignal;
        private MainViewModelProperty parentVM;
        private MainControlViewModel owner;

        private Dictionary<string, StreamParameter> streamList = new Dictionary<string, StreamParameter>();
        private int allDevice;
        private int unLineDevice;
        private int lineDevice;

    }

}
