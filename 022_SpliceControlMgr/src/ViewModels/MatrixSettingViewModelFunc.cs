/*
 * Builds, copies and saves the matrix settings model. InitMatrix creates six fixed matrix kinds
 * and matches persisted Matrix records to them by UUID; LoadSettingMatrix copies them into
 * SettingMatrixVMList for editing; SaveSettingMatrix copies edits back by UUID and writes every
 * kind. Vendor profiles are loaded separately into AllMatrixVenderVMList. InitComs gives each
 * working copy the serial-port names found on this machine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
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
using System.Windows.Automation.Peers;
using DMS.SerialPortHelper;

namespace SpliceControlMgr.ViewModels
{
    public class MatrixSettingViewModelFunc : MatrixSettingViewModelProperty
    {
        public void InitMatrix() 
        {          
            // Appends without clearing; the constructor calls this once on an empty list, so the
            // six kinds appear once.
            AllMatrixVMList.Add(new MatrixVGAViewModel());
            AllMatrixVMList.Add(new MatrixVIDEOViewModel());
            AllMatrixVMList.Add(new MatrixHDMIViewModel());
            AllMatrixVMList.Add(new MatrixDVIViewModel());
            AllMatrixVMList.Add(new MatrixSDIViewModel());
            AllMatrixVMList.Add(new MatrixMIXViewModel());

            List<Matrix> allMatrix = SpliceControlIO.LoadAllMatrix();
            // With nothing saved, the six kinds keep their defaults.
            if (allMatrix == null) return;
            foreach (Matrix m in allMatrix)
            {
                foreach (MatrixBaseViewModel vm in AllMatrixVMList)
                {
                    // Saved records whose UUID matches no kind are skipped.
                    if (m.uuid == vm.UUID)
                    {
                        vm.IsEnabled = m.isEnabled;
                        foreach (MatrixVender v in m.venders)
                        {
                            vm.VenderVMList.Add(MatrixVenderViewModel.FromModel(v));
                        }
                        // A kind with no vendors is forced off even if saved as enabled: e.g. HDMI
                        // saved enabled with zero vendors ends with IsExistVender and IsEnabled
                        // both false.
                        if (vm.VenderVMList.Count() > 0)
                        {
                            vm.IsExistVender = true;
                        }
                        else
                        {
                            vm.IsExistVender = false;
                            vm.IsEnabled = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Yields the type names in AllMatrixVMList order, used to fill the vendor dialog's type
        /// box.
        /// </summary>
        public List<string> GetMatrixTypeList()
        {
            List<string> matrixtypeList = new List<string>();
            foreach (MatrixBaseViewModel bm in AllMatrixVMList)
            {
                matrixtypeList.Add(bm.Type);
            }
            return matrixtypeList;
        }

        public void LoadAllMatrixVender()
        {
            // Clearing first means a null or empty result leaves the list empty.
            AllMatrixVenderVMList.Clear();
            List<MatrixVender> allMatrixVender = SpliceControlIO.LoadAllMatrixVender();
            if (allMatrixVender != null)
            {
                if (allMatrixVender.Count > 0)
                {
                    foreach (MatrixVender matrix in allMatrixVender)
                    {
                        AllMatrixVenderVMList.Add(MatrixVenderViewModel.FromModel(matrix));
                    }
                }
            }
        }

        public void LoadSettingMatrixVender()
        {
            foreach (MatrixBaseViewModel bm in SettingMatrixVMList)
            {
                // Each working matrix refreshes its own vendor list.
                bm.LoadVenderVMList();
            }
        }
        public void LoadSettingMatrix()
        {
            SettingMatrixVMList.Clear();
            foreach (MatrixBaseViewModel bm in AllMatrixVMList)
            {
                // Each kind is copied, so dialog edits stay out of AllMatrixVMList until saved.
                MatrixBaseViewModel temp = new MatrixBaseViewModel(bm);
                SettingMatrixVMList.Add(temp);
            }
            // First needs at least one entry, which the six kinds added by InitMatrix supply.
            SelectMatrix = SettingMatrixVMList.First();
        }
        public void SaveSettingMatrix()
        {
            foreach (MatrixBaseViewModel bm in SettingMatrixVMList)
            {
                foreach (MatrixBaseViewModel bm1 in AllMatrixVMList)
                {
                    // Working and persisted kinds are paired by UUID, stopping at the first match.
                    if(bm1.UUID == bm.UUID)
                    {
                        bm1.IsEnabled = bm.IsEnabled;
                        bm1.VenderVMList = bm.VenderVMList;
                        break;
                    }
                }
            }
            List<Matrix> allMatrixList = new List<Matrix>();
            foreach(MatrixBaseViewModel bmv in AllMatrixVMList)
            {
                allMatrixList.Add(bmv.ToModel());
            }
            // Every kind is written, not only the changed ones.
            SpliceControlIO.SaveMatrix(allMatrixList);
        }
        //获取Com口数据并按顺序添加到COMList
        public void InitComs()
        {
            List<string> comList = new List<string>();
            comList = GetAllSerialPorts();

            // The list is empty only when no port names could be read; then COMList is left as it
            // was.
            if(comList.Count==0)
                return;
            foreach(MatrixBaseViewModel bm in SettingMatrixVMList)
            {
                // Each working matrix gets its own collection of the same names.
                bm.COMList = new ObservableCollection<string>(comList);
            }
        }

        //获取本机串口名
        public static List<string> GetAllSerialPorts()
        {
            List<string> arrayPortName = new List<string>();
            // A null result gives an empty list; an empty array gives the single entry "COM1".
            string[] array = SerialPortUtil.GetPortNames();
            if (array != null)
            {
                arrayPortName.AddRange(array);
                if (array.Length == 0)
                    arrayPortName.Add("COM1");
            }
            return arrayPortName;
        }
        
    }
}
