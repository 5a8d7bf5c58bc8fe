/*
 * Event handlers for the software settings view. They save the view switch to the configuration
 * and arrange controls according to which user actions exist. They also pick and apply a border
 * colour, pass the module list on, and toggle advanced settings. The factory reset deletes stored
 * files and restarts the application. Outgoing data goes through SendMessage with fixed numeric
 * modes, and unloading the control removes this view model from the mediator, pairing the
 * registration made in the constructor.
 */
using DMS.Data;
using DMS.Limits;
using DMS.Module;
using DMS.Splice;
using DMS_Datas;
using PELRIMEX.MVVMUtils.Controls;
using SpliceControlMgr;
using SpliceControlMgr.Views.Setting;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;

namespace SpliceControlMgr.ViewModels
{
    public partial class SoftSettingViewModel
    {
        public void IsEnableSoftViewSet(object sender, RoutedEventArgs e)
        {
            // The current IsSoftEnableView value is stored as its ToString text under a key of the
            // same name.
            MgrConfig.WriteXmlStringData("IsSoftEnableView", Pa.IsSoftEnableView.ToString());
        }

        public void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Pairs with the Registor call in the constructor.
            this.mediator.UnRegistor(this);
        }

        public void UserControl_loaded(object sender, RoutedEventArgs e)
        {
            // Layout is adjusted only when at least one user action exists; with none, the view
            // keeps its designed arrangement.
            if (Pa.ParentVM.Parent.UserActions.Count > 0)
            {
                SoftSettingView view = null;

                view = sender as SoftSettingView;
                // FindIndex returns -1 for a mode that no user action has. Each missing mode
                // removes or moves the control tied to it.
                int int1 = Pa.ParentVM.Parent.UserActions.FindIndex(ex => ex.Mode == 267386946);
                if (int1 < 0)
                {
                    Grid.SetRow(view.chkRoll, 0);
                    Grid.SetColumn(view.chkRoll, 1);
                }
                int int11 = Pa.ParentVM.Parent.UserActions.FindIndex(ex => ex.Mode == 267386932);
                if (int11 < 0)
                {
                    view.dgrid1.Children.Remove(view.CheckPower);
                }

                int int10 = Pa.ParentVM.Parent.UserActions.FindIndex(ex => ex.Mode == 267386912);
                if (int10 < 0)
                {
                    view.dgrid1.Children.Remove(view.GridHeader);
                    Grid.SetRow(view.CheckPower, 0);
                    Grid.SetColumn(view.CheckPower, 1);
                }
                if (view == null)
                {
                    return;
                }
                // The two indices are summed, with -1 standing for a missing mode. If the header
                // mode is missing and the power mode is at index 1, the sum is 0 and the level
                // grid moves to row 1, column 0. If both are missing, the sum is -2 and the second
                // branch moves it to row 0, column 1.
                int int4 = int10 + int11;
                if (int4 == 0)
                {
                    Grid.SetRow(view.Grid_Level, 1);
                    Grid.SetColumn(view.Grid_Level, 0);
                }
                else if (int4 != 2 && int10 < 0 && int11 < 0)
                {
                    Grid.SetRow(view.Grid_Level, 0);
                    Grid.SetColumn(view.Grid_Level, 1);
                }
            }
        }

        public void BorderColor_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The border's background text is parsed back into a Color to preset the dialog. A
                // background that is not a plain colour, or a source that is not a Border, throws,
                // and the catch shows the error text.
                Color _selected = (Color)ColorConverter.ConvertFromString((e.Source as Border).Background.ToString());
                ColorInput colorInput = new ColorInput();
                colorInput.ExSelectedColor = _selected;
                Window win = InputDFunc.NewDialog("", colorInput);
                Hwnd.SetWindowHwndSource(sender);
                // Setting Owner through WindowInteropHelper ties the dialog to the native handle
                // Hwnd.TmpHandle, so it stays above that window while it is modal.
                WindowInteropHelper wih = new WindowInteropHelper(win);
                wih.Owner = Hwnd.TmpHandle;
                // Only a dialog closed with true changes the colour; GetValueOrDefault treats a
                // null result as a cancel.
                if (win.ShowDialog().GetValueOrDefault())
                {
                    (e.Source as Border).Background = colorInput.ExSelectedBrush;
                    Color _BG = ((SolidColorBrush)((e.Source as Border).Background)).Color;
                    // Color.ToString gives #AARRGGBB text, which is the form Readconfig turns back
                    // into BorderBG with BrushConverter.
                    this.AREAColorStr = _BG.ToString();
                }
            }
            catch (Exception)
            {
                MessageBox.Show((string)Application.Current.TryFindResource("Lang_Splice_Set_GetCe"));
            }
        }

        public void AREAApply()
        {
            // The two values are packed by position in one object array, IsBGRGB first and the
            // colour text second.
            object[] para = new object[2];
            para[0] = this.IsBGRGB;
            para[1] = this.AREAColorStr;
            SendMessage(267386953, para);
        }


        #region 实现方法

        /// <summary>
        /// 进入
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void Enter_Click(object view, RoutedEventArgs e)
        {
            // Sends the copied module list under 245646081, the same mode the constructor assigns
            // to this view model.
            this.SendMessage(245646081, this.AllModuleVMList);

        }
        /// <summary>
        /// 高级设置开关
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void AdvSoftSet_Click(object view, RoutedEventArgs e)
        {
            this.IsAdvSoftSet = !this.IsAdvSoftSet;
        }
        /// <summary>
        /// 恢复出厂设置并重启程序
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void RestSoftSet_Click(object view, RoutedEventArgs e)
        {
            // Factory reset deletes the *.db files in the working directory and everything
            // directly inside the save folders, then restarts. Subfolders are not removed, and a
            // missing folder is skipped.
            DelFiles("\\", "*.db");
            DelFiles("\\Compress", "*");
            DelFiles("\\PictureRoll", "*");
            DelFiles("\\SpliceSave", "*");
            DelFiles("\\SpliceSave_Poll", "*");
            // The settings window is closed first, Restart then launches a new instance, and
            // Shutdown ends this one.
            SoftSettingView SoftView = view as SoftSettingView;
            Window win = Window.GetWindow(SoftView);
            win.Close();
            System.Windows.Forms.Application.Restart();
            System.Windows.Application.Current.Shutdown();

        }

        public void DelFiles(string path, string file)
        {
            // The relative path is appended to the working directory. With C:\App as the current
            // directory, "\Compress" gives C:\App\Compress and "\" gives the directory itself.
            DirectoryInfo dir = new DirectoryInfo(string.Format("{0}" + path, Environment.CurrentDirectory));
            if (!dir.Exists)
            {
                return;
            }
            // GetFiles matches only the directory's own files against the pattern. A locked or
            // read-only file makes Delete throw out of the click handler before the restart.
            FileInfo[] files = dir.GetFiles(file);
            if (files != null && files.Length > 0)
            {
                foreach (FileInfo f in files)
                {
                    f.Delete();
                }
            }
        }


        #endregion
    }
}
