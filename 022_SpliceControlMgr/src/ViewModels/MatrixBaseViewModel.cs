/*
 * Represents one matrix type, identified by UUID, type and display name, together with its list of
 * vendors and the chosen vendor. Vendors come either from LoadVenderVMList, which reads them for
 * the current Type through SpliceControlIO, or from the copy constructor, which duplicates another
 * instance's vendors. ToModel turns the view model back into a Matrix, recording the selected
 * vendor's UUID and every vendor's model. Each property setter raises a change notification.
 */
using DMS.Models;
using PELRIMEX.IO;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace SpliceControlMgr.ViewModels
{
    public class MatrixBaseViewModel : DMS.Module.Colleague
    {
        public MatrixBaseViewModel(string _uuid, string _type, string _name)
        {
            UUID = _uuid;
            Type = _type;
            Name = _name;


        }

        /// <summary>
        /// Copies another instance: the copy starts unselected and gets a new MatrixVenderViewModel
        /// for every vendor of the source, while SelectVenderUUID is left unset on the copy.
        /// </summary>
        public MatrixBaseViewModel(MatrixBaseViewModel mbvm)
        {
            UUID = mbvm.UUID;
            IsEnabled = mbvm.IsEnabled;
            IsSelected = false;
            Type = mbvm.Type;
            Name = mbvm.Name;
            IsExistVender = mbvm.IsExistVender;

            foreach (MatrixVenderViewModel mb in mbvm.VenderVMList)
            {
                // VenderVMList already holds an empty collection from its field initializer, so
                // Add works here without creating one.
                VenderVMList.Add(new MatrixVenderViewModel(mb));
            }
            // If the source has no selected vendor, its saved SelectVenderUUID is matched against
            // the copied vendors. On a match, both the copy and the source point at that copied
            // vendor, and if several match, the last one wins. With no match, both stay null.
            if (mbvm.SelectedVender == null)
            {
                if (VenderVMList != null && VenderVMList.Count > 0)
                {
                    foreach (MatrixVenderViewModel mv in venderVMList)
                    {
                        if (mbvm.SelectVenderUUID == mv.UUID)
                        {
                            SelectedVender = mv;
                            mbvm.SelectedVender = mv;
                        }
                    }
                }
            }
            else
            {
                // In this branch the copy shares the source's vendor object rather than one of its
                // own copied vendors.
                SelectedVender = mbvm.SelectedVender;
            }

        }

        /// <summary>
        /// Replaces the vendor list with the vendors stored for Type. With at least one vendor, the
        /// first becomes selected; with none, IsExistVender and IsEnabled are both set false, while
        /// SelectedVender keeps whatever it held.
        /// </summary>
        public void LoadVenderVMList()
        {
            VenderVMList.Clear();
            foreach (MatrixVender mv in SpliceControlIO.LoadMatrixVenderFromType(Type))
            {
                VenderVMList.Add(MatrixVenderViewModel.FromModel(mv));
            }

            if (VenderVMList.Count > 0)
            {
                IsExistVender = true;
                SelectedVender = VenderVMList.First();
            }
            else
            {
                IsExistVender = false;
                IsEnabled = false;
            }
        }

        private bool isExistVender;
        /// <summary>
        /// 是否存在矩阵厂商
        /// </summary>
        public bool IsExistVender
        {
            get => isExistVender;
            set
            {
                isExistVender = value;
                NotifyOfPropertyChange(() => IsExistVender);
            }
        }


        private ObservableCollection<MatrixVenderViewModel> venderVMList = new ObservableCollection<MatrixVenderViewModel>();
        /// <summary>
        /// 矩阵厂商列表
        /// </summary>
        public ObservableCollection<MatrixVenderViewModel> VenderVMList
        {
            get => venderVMList;
            set
            {
                venderVMList = value;
                NotifyOfPropertyChange(() => VenderVMList);
            }
        }


        /// <summary>
        /// 选中的厂商
        /// </summary>
        private MatrixVenderViewModel selectedVender;
        public MatrixVenderViewModel SelectedVender
        {
            get => selectedVender;
            set
            {
                selectedVender = value;
                NotifyOfPropertyChange(() => SelectedVender);
            }
        }


        /// <summary>
        /// 设备下拉COM列表
        /// </summary>
        ObservableCollection<string> _COMList = new ObservableCollection<string>();
        /// <summary>
        /// Starts as an empty list. Setting a new collection notifies bindings, while adding items
        /// relies on ObservableCollection's own change events.
        /// </summary>
        public ObservableCollection<string> COMList
        {
            get => _COMList;
            set
            {
                _COMList = value;
                NotifyOfPropertyChange(() => COMList);
            }
        }


        private string uuid;
        /// <summary>
        /// 矩阵类型对应的UUID
        /// </summary>
        public string UUID
        {
            get => uuid;
            set
            {
                uuid = value;
                NotifyOfPropertyChange(() => UUID);
            }
        }

        private bool isEnabled;
        /// <summary>
        /// 是否被启用
        /// </summary>
        public bool IsEnabled
        {
            get => isEnabled;
            set
            {
                isEnabled = value;
                NotifyOfPropertyChange(() => IsEnabled);
            }
        }

        private bool isSelected;
        /// <summary>
        /// 是否被选中
        /// </summary>
        public bool IsSelected
        {
            get => isSelected;
            set
            {
                isSelected = value;
                NotifyOfPropertyChange(() => IsSelected);
            }
        }

        private string name;
        /// <summary>
        /// 矩阵类型名称
        /// </summary>
        public string Name
        {
            get => name;
            set
            {
                name = value;
                NotifyOfPropertyChange(() => Name);
            }
        }

        private string type;
        /// <summary>
        /// 矩阵类型
        /// </summary>
        public string Type
        {
            get => type;
            set
            {
                type = value;
                NotifyOfPropertyChange(() => Type);
            }
        }

        private string selectVenderUUID;
        /// <summary>
        /// 选中的厂商的UUID
        /// </summary>
        public string SelectVenderUUID
        {
            get => selectVenderUUID;
            set
            {
                selectVenderUUID = value;
                NotifyOfPropertyChange(() => SelectVenderUUID);
            }
        }
        /// <summary>
        /// Builds the persisted Matrix from UUID, Type, IsEnabled and the vendors; Name and
        /// IsSelected are not written. If no vendor is selected, selectVenderUUID keeps whatever
        /// value Matrix sets by default.
        /// </summary>
        public Matrix ToModel()
        {
            Matrix matrix = new Matrix();
            matrix.uuid = UUID;
            matrix.type = Type;
            matrix.isEnabled = IsEnabled;
            if (SelectedVender != null)
            {
                matrix.selectVenderUUID = SelectedVender.UUID;
            }
            foreach (MatrixVenderViewModel mv in VenderVMList)
            {
                matrix.venders.Add(mv.ToModel());
            }
            return matrix;
        }
    }
}
