/*
 * Dialog view model for choosing an area background of type color, signal or picture. The
 * constructor registers it with the mediator, and Unloaded removes it again. Load reads the
 * current color from the server, takes the signal tree and overlay mode from the parent, asks for
 * the picture list, and fills the radio buttons and signal list. The picture list comes back
 * through ReceiveMessage into PicListSet. btnSetting_Click applies the chosen mode and copies it
 * back to the wall pane.
 */
using System;
using System.Windows;
using System.Windows.Media;
using DMS.Module;
using PELRIMEX.MVVMUtils.Controls;
using DMS.Splice;
using DMS_Datas;
using DMS_Datas.Protocols;
using SpliceControlMgr.NET;
using SpliceControlMgr.ToModels;
using System.Windows.Controls;
using System.Windows.Input;
using SpliceControlMgr.SQL_ToModel;

namespace SpliceControlMgr.ViewModels
{
    public class BGSetViewModel : BGSetViewModelFunc
    {
        /// <summary>
        /// Registration lasts until Unloaded runs, so the view must call Unloaded to stop this
        /// instance from getting messages.
        /// </summary>
        public BGSetViewModel(IMediator mediator, int id)
        {
            this.mediator = mediator;
            this.Mode = (int)ModuleMsg.MENUVIEW_LOADDATATOSCREEN;
            wallid = id;

            mediator.Registor(this);
        }
        #region I/O
        public void Load(Object sender)
        {
            // When the server query returns null, R, G, B and BorderBG keep their previous values.
            var result = DataTypeConverter.ToQueryBackgdparaReturns(SendToServerService.SendCMD(((PublicAREABGRead)SpliceWall.ReadAREABG(wallid)).GetProtocolString(), true));

            if (result != null)
            {
                R = result.nR;
                G = result.nG;
                B = result.nB;

                // Casting int to byte keeps only the low 8 bits, so values are expected to be in
                // 0–255.
                byte _R = (byte)R;
                byte _G = (byte)G;
                byte _B = (byte)B;

                BorderBG = new SolidColorBrush(Color.FromRgb(_R, _G, _B));
            }

            // bgvw must be set here because InitOverlayMode below reads its radio buttons.
            bgvw = sender as SpliceControlMgr.Views.LeftSetting.BGSetView;
            
            // Parent must be assigned before Load, and Parent.Parent must be a
            // BaseSignalViewModel, or the cast throws.
            this.sgvm = (SignalTreeViewModel)((DMS.Splice.BaseSignalViewModel)Parent.Parent).SignalTreeVM;

            // The mode is copied from the wall pane before InitOverlayMode so the matching radio
            // button is checked.
            this.OverlayWndMdoe = ((BaseScreenWallPaneViewModel)sgvm.ParentVM).OverlayWndMdoe;

            // The reply is handled by ReceiveMessage, which passes it to PicListSet to fill
            // BackVMList.
            this.mediator.SendMessage((int)ModuleMsg.DMD_VIEW_LOADDATA, null);//发送消息，获取图片列表list

            this.InitOverlayMode();
            this.InitSignalList();
            this.InitBackList();
        }

        public void Unloaded()
        {
            this.Mediator.UnRegistor(this);
        }
        #endregion

        #region 消息传递
        /// <summary>
        /// Only the picture-list reply is handled; all other modes are ignored.
        /// </summary>
        public override void ReceiveMessage(int mode, object data)
        {
            if (mode == (int)ModuleMsg.DMD_VIEW_LOADDATA)
            {
                PicListSet(data);
            }
        }
        #endregion

        #region 绑定功能
        public void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // The button's TabIndex is used as the mode number, so it has to match cases 0, 1 and
            // 2 in btnSetting_Click. The unchecked event of the old button does not change the
            // mode.
            RadioButton _rbcolorMode = e.Source as RadioButton;
            int _value = _rbcolorMode.TabIndex;
            if (_rbcolorMode.IsChecked ?? false) 
            {
                OverlayWndMdoe = _value;
            }
        }

        public void GetPic_Click(object sender, RoutedEventArgs e) //获取到素材列表
        {
            this.mediator.SendMessage((int)ModuleMsg.DMD_VIEW_LOADDATA, null);
        }
        #endregion

        #region 控件方法
        public void btnSetting_Click()
        {
            // Each mode pushes a different background; any other value applies nothing, but the
            // mode is still written back to the wall pane.
            switch (OverlayWndMdoe)
            {
                case 0://Color
                    SetRGB();
                    break;
                case 1://wall
                    SetBKSignal();
                    break;
                case 2://pic
                    SetBKPIC();
                    break;
            }
            ((BaseScreenWallPaneViewModel)sgvm.ParentVM).OverlayWndMdoe = OverlayWndMdoe;
        }

        public void btnCancel_Click(object view)
        {
            // Closing with DialogResult false reports the dialog as cancelled to whoever called
            // ShowDialog.
            Window win = DMS.Data.Funcs.GetWindowByControl(view);
            win.DialogResult = false;
            win.Close();
        }

        public void BorderColor_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The current border brush is turned into text and parsed back into a Color; a
                // brush whose text is not a color makes the parse throw, and the catch below
                // handles it.
                Color color = (Color)ColorConverter.ConvertFromString(((Border)e.Source).Background.ToString());
                ColorInput input = new ColorInput();
                input.ExSelectedColor = color;
                Window win = (Window)InputDFunc.NewDialog("", input);
                // The dialog's native owner is set to the handle that SetWindowHwndSource stores
                // for the sender.
                DMS.Data.Hwnd.SetWindowHwndSource(sender);
                System.Windows.Interop.WindowInteropHelper handle = new System.Windows.Interop.WindowInteropHelper(win);
                handle.Owner = DMS.Data.Hwnd.TmpHandle;
                if (win.ShowDialog() ?? false)
                {
                    ((Border)e.Source).Background = input.ExSelectedBrush;

                    // Only R, G and B change here; the color reaches the areas when
                    // btnSetting_Click runs SetRGB.
                    Color col = ((SolidColorBrush)((Border)e.Source).Background).Color;
                    R = col.R;
                    G = col.G;
                    B = col.B;
                }
            }
            catch (Exception)
            {
                // Any failure while picking a color shows the localized message instead of
                // throwing.
                MessageBox.Show(((string)Application.Current.TryFindResource("Lang_Splice_Set_GetCe")));
            }
        }
        #endregion
    }
}
