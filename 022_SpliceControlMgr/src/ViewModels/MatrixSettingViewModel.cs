/*
 * Runs the matrix settings dialog: which matrix kinds are enabled and which vendor profiles each
 * kind uses, plus adding, editing and deleting entries in the shared vendor list. The constructor
 * loads the persisted kinds, copies them into a working list for editing and then fills the
 * serial-port choices on those copies. Apply and OK write the working copies back and save them;
 * the Cancel handler has no body. Vendor add, edit and delete are saved through SpliceControlIO at
 * once and then the vendor list is reloaded.
 */
using System;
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
using PELRIMEX.IO;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using DMS.Data;
using DMS.DatabaseRW;
using DMS.SerialPortHelper;
using System.IO.Ports;
namespace SpliceControlMgr.ViewModels
{
    public class MatrixSettingViewModel : MatrixSettingViewModelFunc
    {
        public MatrixSettingViewModel(SplicePaneViewModel VM, IMediator mpater)
        {
            Mode = 245641472;
            mediator = mpater;
            mpater.Registor(this);
            // Order matters: LoadSettingMatrix copies what InitMatrix loaded, and InitComs fills
            // COM choices on those copies.
            InitMatrix();  
            LoadSettingMatrix();   
            InitComs();
        }

        public void UserControl_Unloaded(Object view, RoutedEvent e)
        {
            mediator.UnRegistor(this);
        }

        //为了让单例保存用户对当前窗口的修改，点击ok回路或apply回路才能保存
        public void Advanced_Click(Object view, System.Windows.RoutedEventArgs e)
        {
            //为了让每次打开时都不被单例影响 打开时都赋予新对象
            LoadAllMatrixVender();

            string strTitle = (string)Application.Current.TryFindResource("Lang_Splice_BG_Channel_Mode_Pic");
            // The advanced view is bound to this same view model, so it works on
            // AllMatrixVenderVMList and SelectMatrixVenderVM directly.
            SpliceControlMgr.Views.Setting.MatrixSettingAdvancedView settingView = new Views.Setting.MatrixSettingAdvancedView();
            ViewModelBinder.Bind(this, settingView, null);
            Window dialogWindow = (Window)InputDFunc.NewDialog((string)Application.Current.TryFindResource("Lang_Splice_Set_MS"), null, settingView as System.Windows.Controls.ContentControl);
            // Making Hwnd.TmpHandle the owner ties the dialog to that native window.
            var wih = new System.Windows.Interop.WindowInteropHelper(dialogWindow);
            wih.Owner = Hwnd.TmpHandle;
            // Only a true dialog result makes each working matrix reload its vendor list to pick
            // up the changes.
            if (dialogWindow.ShowDialog()==true)
            {
                //保存当前窗口矩阵供应商情况
                LoadSettingMatrixVender();                
            }
        }
        public void Apply_Click(Object view, System.Windows.RoutedEventArgs e)
        {
            // Saves without closing the window.
            SaveSettingMatrix();
        }
        public void OK_Click(Object view, System.Windows.RoutedEventArgs e)
        {
            //保存
            SaveSettingMatrix();
            // The view must be the matrix settings view; its hosting window is closed after
            // saving.
            Window myWindow = Window.GetWindow((SpliceControlMgr.Views.Setting.MatrixSettingView)view);            
            myWindow.Close();
        }
        public void Cancle_Click(Object view, System.Windows.RoutedEventArgs e)
        {
        }
        
        public void MatrixSettingEidt_Click(Object view, System.Windows.RoutedEventArgs e)
        {
            if(SelectMatrixVenderVM != null)
            {
                SpliceControlMgr.Views.Setting.MatrixSettingPropertyView settingView = new Views.Setting.MatrixSettingPropertyView();
                // The type choices are the Type values of the matrix kinds, in InitMatrix order.
                settingView.TypeComboBox.ItemsSource = GetMatrixTypeList();
                // The dialog edits a copy, so cancelling leaves the selected vendor unchanged.
                MatrixVenderViewModel VM = new MatrixVenderViewModel(SelectMatrixVenderVM);//为了让modal对话框的改动不影响到之前的
                ViewModelBinder.Bind(VM, settingView, null);
                var res = InputDFunc.NewDialog((string)Application.Current.TryFindResource("Lang_Splice_Set_Save"), null, settingView as System.Windows.Controls.ContentControl);

                // Only on confirmation are the six fields copied back, the vendor saved and the
                // list reloaded.
                if (((Window)res).ShowDialog() == true)
                {
                    SelectMatrixVenderVM.Name = VM.Name;
                    SelectMatrixVenderVM.Model = VM.Model;
                    SelectMatrixVenderVM.Code = VM.Code;
                    SelectMatrixVenderVM.Input = VM.Input;
                    SelectMatrixVenderVM.Output = VM.Output;
                    SelectMatrixVenderVM.IsHex = VM.IsHex;
                    SpliceControlIO.SaveMatrixVender(VM.ToModel());
                    LoadAllMatrixVender();
                }
            }
        }
        public void MatrixSettingAdd_Click(Object view, System.Windows.RoutedEventArgs e)
        {
            // Starts from an empty vendor that is saved only if the dialog is confirmed.
            MatrixVenderViewModel VM = new MatrixVenderViewModel();
            SpliceControlMgr.Views.Setting.MatrixSettingPropertyView settingView = new Views.Setting.MatrixSettingPropertyView();
            settingView.TypeComboBox.ItemsSource = GetMatrixTypeList();
            ViewModelBinder.Bind(VM, settingView, null);
            Window dialogWindow = (Window)InputDFunc.NewDialog((string)Application.Current.TryFindResource("Lang_Splice_Set_MixMS"), null, settingView as System.Windows.Controls.ContentControl);
            var wih = new System.Windows.Interop.WindowInteropHelper(dialogWindow);
            wih.Owner = Hwnd.TmpHandle;
            if (dialogWindow.ShowDialog() == true)
            {
                SpliceControlIO.SaveMatrixVender(VM.ToModel());
                LoadAllMatrixVender();
            }
        }
        public void MatrixSettingDelete_Click(Object view, System.Windows.RoutedEventArgs e)
        {
            if (SelectMatrixVenderVM != null)
            {
                // The selected vendor is deleted through its model, and the list is reloaded from
                // storage.
                SpliceControlIO.DeleteMatrixVender(SelectMatrixVenderVM.ToModel());
                LoadAllMatrixVender();
            }
        }
    }
}
