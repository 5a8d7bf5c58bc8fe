/*
 * Turns clicks on the screen-control page into numbered messages sent through a mediator, and
 * takes serial settings back from it. The constructor registers with the mediator and builds the
 * wall/unit tree and the four UART choices using the base-class helpers. Loaded and Unloaded
 * register and unregister again, so the view model only hears messages while its view is shown.
 * Most handlers pick one ScreenControlEvents code from the button's content, its tag or a toggle
 * flag, and send it with true as the payload. The unit-selection handlers also change
 * ScreenInfo.IsChecked and send output indexes. The serial settings are static fields of
 * ScreenControlViewModelProperty, so every instance shares them.
 */
using DMS.Models;
using DMS.Module;
using DMS.Splice;
using PELRIMEX.MVVMUtils.Controls;
using SpliceControlMgr.Views.Setting;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using PELRIMEX.NLogger;
using DMS_Datas.Protocols;

namespace SpliceControlMgr.ViewModels
{
    public class ScreenControlViewModel : ScreenControlViewModelFunc
    {
        /// <summary>
        /// Starts true because the constructor registers. UserControl_Loaded uses it to register
        /// again only after an Unloaded, so repeated Loaded events do not register twice.
        /// </summary>
        private bool isRegistered = true;

        public ScreenControlViewModel(IMediator mpater, SplicePaneViewModel vm, ScreenControlView view)
        {
            Mode = ScreenControlEvents.ScreenControlMode;
            mediator = mpater;
            mpater.Registor(this);
            VM = vm;
            ScreenView = view;
            // VM must be assigned before these two calls, because InitWallScreen reads the pane's
            // wall lists and GetComList reads VM.IsConnection.
            InitWallScreen(this);
            GetComList(this);
        }

        public void UserControl_Loaded(object view)
        {
            if (!isRegistered)
            {
                mediator.Registor(this);
                isRegistered = true;
            }

            // The direct cast throws if the argument is some other type. A null argument passes
            // the cast and returns on the next line.
            ScreenControlView screenView = (ScreenControlView)view;
            if (screenView == null) return;

            bgrid = screenView.bgrid;
            // Chinese layouts keep bgrid where the XAML puts it. Other languages move it to column
            // 0, row 1 of its parent grid.
            if (!Language.IsLangCN)
            {
                Grid.SetColumn(bgrid, 0);
                Grid.SetRow(bgrid, 1);
            }
        }

        public void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // After this the page stops receiving mediator messages until Loaded registers it
            // again through isRegistered.
            mediator.UnRegistor(this);
            isRegistered = false;
        }

        public override void SendMessage(int model, object data)
        {
            // Every handler below goes out through this override.
            mediator.SendMessage(model, data);
        }

        public override void ReceiveMessage(int mode, object data)
        {
            // Only a ScreenCommInfo message whose data is a three-string array is handled:
            // protocol index, baud rate, COM name. For example, {"2","9600",""} gives
            // iProtocolType 2, iBaudRate 9600 and strCOM "COM1". UartList[2] is then checked,
            // given COM1 and 9600, and made SelectedUART.
            if (mode == 0) return;
            if (data == null) return;
            if (mode != ScreenControlEvents.ScreenCommInfo) return;

            // The cast throws if data is not a string array.
            string[] info = (string[])data;
            if (3 != info.Length) return;

            // If the protocol or baud field is empty, nothing changes. A non-numeric field makes
            // int.Parse throw.
            if (info[0] != string.Empty && info[1] != string.Empty)
            {
                ScreenControlViewModelProperty.iProtocolType = int.Parse(info[0]);
                ScreenControlViewModelProperty.iBaudRate = int.Parse(info[1]);
                ScreenControlViewModelProperty.strCOM = info[2];
                if ("" == info[2]) ScreenControlViewModelProperty.strCOM = "COM1";

                // The static fields are already written above, so they keep the new values even
                // when one of these checks returns before a UART entry is updated.
                if (UartList == null) return;
                if (0 >= UartList.Count) return;
                if (ScreenControlViewModelProperty.iProtocolType > UartList.Count) return;

                // Only indexes 0 to 3 are applied, matching the four entries GetComList builds.
                if (ScreenControlViewModelProperty.iProtocolType >= 0 && ScreenControlViewModelProperty.iProtocolType < 4)
                {
                    UART uart = UartList[ScreenControlViewModelProperty.iProtocolType];
                    uart.IsChecked = true;
                    uart.Com = ScreenControlViewModelProperty.strCOM;
                    uart.Baudrate = ScreenControlViewModelProperty.iBaudRate;
                    SelectedUART = uart;
                }
            }
        }

        #region “雾化”页面_数据转发事件响应
        /// <summary>
        /// 设置 - 透雾控制 - 滑动条 - 还原 (↺)
        /// </summary>
        public void reset_Click(object sender, RoutedEventArgs e)
        {
            // Setting the slider first makes the value sent the one shown: 75, truncated to int.
            // The reset sends FogMaxValueChanged, while the confirm button below sends FogSlope.
            ScreenView.slider.Value = 75;
            SendMessage(ScreenControlEvents.FogMaxValueChanged, (int)ScreenView.slider.Value);// 设置 - 把 - 透雾控制 - 滑动条
        }

        /// <summary>
        /// 设置 - 透雾控制 - 发送透雾值
        /// </summary>
        public void FogConfirm_Click(object sender, RoutedEventArgs e)
        {
            // 设置 - 透雾控制 - 滑动条
            SendMessage(ScreenControlEvents.FogSlope/* 发送透雾值 */, (int)ScreenView.slider.Value);
        }
        #endregion

        #region 按键点击事件响应
        public void KeyMenuButton_Click(object sender, RoutedEventArgs e) 
                    => SendMessage(ScreenControlEvents.KeyMenu,true);

        public void KeyScreenButton_Click(object sender, RoutedEventArgs e) 
                    => SendMessage(ScreenControlEvents.KeySource,true);

        /// <summary>
        /// IsOpen picks the code: true sends KeyOpen, false sends KeyClose. This handler does not
        /// change IsOpen.
        /// </summary>
        public void KeyCloseButton_Click(object sender, RoutedEventArgs e) =>SendMessage(IsOpen ? ScreenControlEvents.KeyOpen :ScreenControlEvents.KeyClose, true);

        public void KeyFactory_Click(object sender, RoutedEventArgs e) 
                    => SendMessage(ScreenControlEvents.KeyFactory,true);

        public void KeyDirectionButton_Click(object sender, RoutedEventArgs e)
        {
            // The button's text selects the direction: 上 up, 下 down, 左 left, 右 right. Any other
            // text sends nothing, and e.Source must be a Button.
            string str = ((Button)e.Source).Content.ToString();
            if (str == "上") SendMessage(ScreenControlEvents.KeyUp, true);
            else if (str == "下") SendMessage(ScreenControlEvents.KeyDown, true);
            else if (str == "左") SendMessage(ScreenControlEvents.KeyLeft, true);
            else if (str == "右") SendMessage(ScreenControlEvents.KeyRight, true);
            
        }

        public void KeySignalButton_Click(object sender, RoutedEventArgs e) 
                    => SendMessage(ScreenControlEvents.KeySignal,true);

        public void KeyExitButton_Click(object sender, RoutedEventArgs e) 
                    => SendMessage(ScreenControlEvents.KeyExit,true);

        public void KeyEnterButton_Click(object sender, RoutedEventArgs e) 
                    => SendMessage(ScreenControlEvents.KeyEnter,true);
        #endregion

        #region "图像调节"  点击事件响应
        /// <summary>
        /// Tag names the setting and Content decides the direction. "+" sends the base code and any
        /// other content sends the matching Subtract code. For example, Tag "GO" with Content "-"
        /// sends GreenOffsetSubtract. A tag not listed below sends nothing, and a null Tag throws.
        /// </summary>
        public void ImageButton_Click(object sender, RoutedEventArgs e)
        {
            Button btn = (Button)e.Source;
            string content = btn.Content.ToString();
            string flag = btn.Tag.ToString();
            bool isPlus = (content == "+") ? true : false;

            if (flag == "RG")
            {
                if (isPlus)
                    SendMessage(ScreenControlEvents.RedGain,true);
                else
                    SendMessage(ScreenControlEvents.RedGainSubtract,true);
            }
            else if (flag == "RO")
            {
                if (isPlus)
                    SendMessage(ScreenControlEvents.RedOffset,true);
                else
                    SendMessage(ScreenControlEvents.RedOffsetSubtract,true);
            }
            else if (flag == "GG")
            {
                if (isPlus)
                    SendMessage(ScreenControlEvents.GreenGain,true);
                else
                    SendMessage(ScreenControlEvents.GreenGainSubtract,true);
            }
            else if (flag == "GO")
            {
                if (isPlus)
                    SendMessage(ScreenControlEvents.GreenOffset,true);
                else
                    SendMessage(ScreenControlEvents.GreenOffsetSubtract,true);
            }
            else if (flag == "BG")
            {
                if (isPlus)
                    SendMessage(ScreenControlEvents.BlueGain,true);
                else
                    SendMessage(ScreenControlEvents.BlueGainSubtract,true);
            }
            else if (flag == "BO")
            {
                if (isPlus)
                    SendMessage(ScreenControlEvents.BlueOffset,true);
                else
                    SendMessage(ScreenControlEvents.BlueOffsetSubtract,true);
            }
            else if (flag == "VGA")
            {
                if (isPlus)
                    SendMessage(ScreenControlEvents.VGAContrast,true);
                else
                    SendMessage(ScreenControlEvents.VGAContrastSubtract,true);
            }
            else if (flag == "HL")
            {
                if (isPlus)
                    SendMessage(ScreenControlEvents.VGAHLocat,true);
                else
                    SendMessage(ScreenControlEvents.VGAHLocatSubtract,true);
            }
            else if (flag == "HS")
            {
                if (isPlus)
                    SendMessage(ScreenControlEvents.VGAHSpectrum,true);
                else
                    SendMessage(ScreenControlEvents.VGAHSpectrumSubtract,true);
            }
            else if (flag == "VL")
            {
                if (isPlus)
                    SendMessage(ScreenControlEvents.VGAVLocat,true);
                else
                    SendMessage(ScreenControlEvents.VGAVLocatSubtract,true);
            }
            else if (flag == "VS")
            {
                if (isPlus)
                    SendMessage(ScreenControlEvents.VGAVSpectrum,true);
                else
                    SendMessage(ScreenControlEvents.VGAVSpectrumSubtract,true);
            }
            else if (flag == "LH")
            {
                if (isPlus)
                    SendMessage(ScreenControlEvents.LinesPerField,true);
                else
                    SendMessage(ScreenControlEvents.LinesPerFieldSubtract,true);
            }
            else if (flag == "CO")
            {
                if (isPlus)
                    SendMessage(ScreenControlEvents.CurbOutput,true);
                else
                    SendMessage(ScreenControlEvents.CurbOutputSubtract,true);
            }
        }

        /// <summary>
        /// 自动白平衡
        /// </summary>
        public void ImageWhiteBalanceButton_Click(object sender, RoutedEventArgs e) 
                    => SendMessage(ScreenControlEvents.AutoWhiteBalanced,true);

        /// <summary>
        /// Sends a single request with no parameters, like the white-balance button above.
        /// </summary>
        public void ImageLoactionButton_Click(object sender, RoutedEventArgs e) 
                    => SendMessage(ScreenControlEvents.AutoLocation,true);

        #endregion

        public void RadioButton_Click(object sender, RoutedEventArgs e)
        { 
        }

        /// <summary>
        /// Copies the checked UART into the shared settings and reports ProtocolTypeChanged, then
        /// checks for a port clash before connecting. ProtocolTypeChanged is sent even when the
        /// clash box below stops the click.
        /// </summary>
        public void comBtn_Click(object sender, RoutedEventArgs e)
        {
            // If no entry is checked, FindSelectedUart returns the previous SelectedUART
            // unchanged.
            UART selectUart = FindSelectedUart();
            GetSerialPortInfo(selectUart);

            // Modes 0 and 1 are refused whenever the selected port, trimmed, equals the pane's
            // Address. For example, Address "COM3" and Com "COM3 " match, so ScreenTip is shown
            // and nothing is sent.
            if (ScreenControlViewModelProperty.iProtocolType == 0 || ScreenControlViewModelProperty.iProtocolType == 1)
            {
                if (VM.Address.Trim() == selectUart.Com.Trim())
                {
                    ExMessageBox.Show(
                      (string)Application.Current.TryFindResource("Lang_Splice_Control_ScreenTip"),
                      DMS.Data.Hwnd.TmpHandle,
                      (string)Application.Current.TryFindResource("Lang_Splice_Global_Information"),
                      PromptBoxButton.OK,
                      PromptBoxImage.Information);
                    return;
                }
            }
            else if (ScreenControlViewModelProperty.iProtocolType == 2 || ScreenControlViewModelProperty.iProtocolType == 3)
            {
                // Modes 2 and 3 clash only while the pane is connected over a non-network link on
                // the same port.
                if (VM.IsConnection)
                {
                    if (VM.CommType != CommType.Network)
                    {
                        if (VM.Address.Trim() == selectUart.Com.Trim())
                        {
                            ExMessageBox.Show(
                                  (string)Application.Current.TryFindResource("Lang_Splice_Control_ScreenTip2"),
                                   DMS.Data.Hwnd.TmpHandle,
                                   (string)Application.Current.TryFindResource("Lang_Splice_Global_Information"),
                                   PromptBoxButton.OK,
                                   PromptBoxImage.Information);
                            return;
                        }
                    }
                }
            }

            // The same command object serves both connect and disconnect. The first argument is
            // fixed at 0.
            CMDScreenComm cmdScreenComm = new CMDScreenComm(
                 0, 
                 ScreenControlViewModelProperty.strCOM, 
                 ScreenControlViewModelProperty.iBaudRate, 
                ScreenControlViewModelProperty.iProtocolType);

            // This code only reads IsConnected, to choose the message. It does not set it after
            // sending.
            if (!ScreenControlViewModelProperty.IsConnected)
                SendMessage(ScreenControlEvents.ConnectScreen, cmdScreenComm);
            else
                SendMessage(ScreenControlEvents.DisConnectScreen, cmdScreenComm);
        }

        /// <summary>
        /// The protocol type comes from uart.Index, which is 0 to 3 for the entries built by
        /// GetComList. The mediator is told of the new type right away.
        /// </summary>
        public void GetSerialPortInfo(UART uart)
        {
            ScreenControlViewModelProperty.strCOM = uart.Com;
            ScreenControlViewModelProperty.iBaudRate = uart.Baudrate;
            ScreenControlViewModelProperty.iProtocolType = uart.Index;
            SendMessage(ScreenControlEvents.ProtocolTypeChanged, ScreenControlViewModelProperty.iProtocolType);
        }

        #region "窗口内部的 NumLogo、冻结图像 ... "  点击事件响应
        /// <summary>
        /// 切显示数
        /// </summary>
        public void SpliceShowNumButton_Click(object sender, RoutedEventArgs e) 
        {
            // The flag flips before sending, so true means PelriMex are now shown and the caption
            // offers to hide them.
            BUnitID = !BUnitID;
            if (BUnitID)
            {
                SendMessage(ScreenControlEvents.ShowUnitID, true);
                ScreenView.UnitID.Content = (string)Application.Current.TryFindResource("Lang_Splice_ScrControl_HideUintID");
                return;
            }

            if (!BUnitID)
            {
                SendMessage(ScreenControlEvents.HideUnitID, true);
                ScreenView.UnitID.Content = (string)Application.Current.TryFindResource("Lang_Splice_ScrControl_ShowNum");
                return;
            }
        }

        /// <summary>
        /// 冻结 / 解冻图像
        /// </summary>
        public void SpliceImageButton_Click(object sender, RoutedEventArgs e) 
        {
            // Same toggle pattern as unit PelriMex: after flipping, true means frozen and the caption
            // offers to unfreeze.
            BFreeze = !BFreeze;
            if (BFreeze)
            {
                SendMessage(ScreenControlEvents.FreezeImage, true);
                ScreenView.btnFreeze.Content = (string)Application.Current.TryFindResource("Lang_Splice_ScrControl_UnFreezeImage");
                return;
            }

            if (!BFreeze)
            {
                SendMessage(ScreenControlEvents.UnfreezeImage, true);
                ScreenView.btnFreeze.Content = (string)Application.Current.TryFindResource("Lang_Splice_ScrControl_SpliceImage");
                return;
            }
        }

        /// <summary>
        /// 工厂重置
        /// </summary>
        public void SpliceResetFactoryButton_Click(object sender, RoutedEventArgs e)
        {
            // Factory reset is the one action here behind a confirmation. Only a Yes answer sends
            // ResetFactory.
            string caption = (string)Application.Current.TryFindResource("Lang_Splice_Menu_Hint");
            string content = (string)Application.Current.TryFindResource("Lang_Splice_ScreenCtrl_Tip"); 
            PromptBoxResult isOk = ExMessageBox.Show(content, caption, PromptBoxButton.YesNo, PromptBoxImage.Question);
            if (PromptBoxResult.Yes == isOk) SendMessage(ScreenControlEvents.ResetFactory, true);
        }

        /// <summary>
        /// 重置机
        /// </summary>
        public void SpliceResetUnitButton_Click(object sender, RoutedEventArgs e) 
                    => SendMessage(ScreenControlEvents.ResetUnit, true);

        /// <summary>
        /// 无信号黑屏/无信号显示数/黑屏模式一
        /// </summary>
        public void SplcieCheck_Click(object sender, RoutedEventArgs e) 
        {
            // The tag must parse as an int. The values 1, 2 and 3 choose the option, and any other
            // value sends nothing. The cast of IsChecked throws if the box is ever in the
            // indeterminate (null) state.
            CheckBox checkBox = (CheckBox)e.Source;
            int iFlag = int.Parse(checkBox.Tag.ToString());
            bool isFlag = (bool)checkBox.IsChecked;

            // A checked box sends the option's base code and an unchecked box sends its Subtract
            // code.
            switch (iFlag)
            {
                case 1:
                    if (isFlag)
                        SendMessage(ScreenControlEvents.NoSignalBlack, true);
                    else
                        SendMessage(ScreenControlEvents.NoSignalBlackSubtract, true);
                    break;
                case 2:
                    if (isFlag)
                        SendMessage(ScreenControlEvents.NoSignalNum, true);
                    else
                        SendMessage(ScreenControlEvents.NoSignalNumSubtract, true);
                    break;
                case 3:
                    if (isFlag)
                        SendMessage(ScreenControlEvents.BlackScreenModeOne, true);
                    else
                        SendMessage(ScreenControlEvents.BlackScreenModeOneSubtract, true);
                    break;
            }
        }
        #endregion

        #region "选择所有、选择无" 的点击事件响应
        /// <summary>
        /// The button's DataContext is the wall. Every unit is checked and every OutIndex is
        /// collected, including -1 for units with no mapped output. For example, a 2×2 wall with
        /// outputs 5, 6, none and 8 sends [5, 6, -1, 8].
        /// </summary>
        public void UnitSelectAllButton_Click(object sender, RoutedEventArgs e)
        {
            WallScreen wallScreen = (WallScreen)((Button)e.Source).DataContext;
            System.Collections.Generic.List<int> outIndexList = new System.Collections.Generic.List<int>();

            foreach (ScreenInfo system in wallScreen.WallScreens)
            {
                if (!system.IsChecked)
                    system.IsChecked = true;

                outIndexList.Add(system.OutIndex);
            }
            SendMessage(ScreenControlEvents.CheckList, outIndexList);
        }

        /// <summary>
        /// This mirrors select-all for one wall: all units are unchecked and their full OutIndex
        /// list, -1 entries included, goes out as UnCheckList.
        /// </summary>
        public void UnitSelectNullButton_Click(object sender, RoutedEventArgs e)
        {
            WallScreen wallScreen = (WallScreen)((Button)e.Source).DataContext;
            System.Collections.Generic.List<int> outIndexList = new System.Collections.Generic.List<int>();

            foreach (ScreenInfo screenInfo in wallScreen.WallScreens)
            {
                if (screenInfo.IsChecked)
                    screenInfo.IsChecked = false;

                outIndexList.Add(screenInfo.OutIndex);
            }
            SendMessage(ScreenControlEvents.UnCheckList, outIndexList);
        }

        /// <summary>
        /// Reads the unit's IsChecked as bound to the clicked CheckBox. Only mapped units (OutIndex
        /// above 0) are reported, so clicking an unmapped unit sends nothing.
        /// </summary>
        public void UnitCheckBox_Click(object sender, RoutedEventArgs e)
        {
            ScreenInfo screenInfo = (ScreenInfo)((CheckBox)e.Source).DataContext;
            bool isChecked = screenInfo.IsChecked;

            if (screenInfo.OutIndex > 0)
            { 
                if (isChecked)
                    SendMessage(ScreenControlEvents.UnitSelected, screenInfo.OutIndex);
                else
                    SendMessage(ScreenControlEvents.UnitUnSelected, screenInfo.OutIndex);
            }
        }

        /// <summary>
        /// Stores the button's DataContext in SSCVM and checks every unit on every wall. Unlike the
        /// per-wall buttons, it sends only SelectAll with true, not a list of outputs.
        /// </summary>
        public void SelectAllButton_Click(object sender, RoutedEventArgs e)
        {
            SSCVM = (ScreenControlViewModel)((Button)e.Source).DataContext;

            foreach (WallScreen wall in SSCVM.Walls)
            {
                foreach (ScreenInfo screenInfo in wall.WallScreens)
                {
                    if (!screenInfo.IsChecked)
                        screenInfo.IsChecked = true;
                }
            }
            SendMessage(ScreenControlEvents.SelectAll, true);
        }

        /// <summary>
        /// Clears every unit on every wall through SSCVM and sends SelectNull with true, without
        /// listing outputs.
        /// </summary>
        public void SelectNullButton_Click(object sender, RoutedEventArgs e)
        {
            SSCVM = (ScreenControlViewModel)((Button)e.Source).DataContext;

            foreach (WallScreen wall in SSCVM.Walls)
            {
                foreach (ScreenInfo screenInfo in wall.WallScreens)
                {
                    if (screenInfo.IsChecked)
                        screenInfo.IsChecked = false;
                }
            }
            SendMessage(ScreenControlEvents.SelectNull, true);
        }
        #endregion

        #region "拼控开关"设置
        /// <summary>
        /// The two switch buttons each send a fixed code, on or off, and keep no state here.
        /// </summary>
        public void FogSwitch_Click(object sender, RoutedEventArgs e) 
                    => SendMessage(ScreenControlEvents.SwitchOn,true);

        public void LowSwitch_Click(object sender, RoutedEventArgs e) 
                    => SendMessage(ScreenControlEvents.SwitchOff,true);
        #endregion

        #region "透雾控制" 事件响应
        /// <summary>
        /// The demo and auto buttons each send a single fixed code with true.
        /// </summary>
        public void FogDemo_Click(object sender, RoutedEventArgs e) 
                    => SendMessage(ScreenControlEvents.SynchEffectFogDemo,true);

        public void FogAuto_Click(object sender, RoutedEventArgs e) 
                    => SendMessage(ScreenControlEvents.AutoUpgrade,true);
        #endregion
    }

    /// <summary>
    /// 显示屏控制消息号
    /// </summary>
    internal static class ScreenControlEvents
    {
        /// <summary>
        /// Message codes passed as the mode to SendMessage and matched in ReceiveMessage. Each name
        /// has its own value, so changing a value changes the code carried through the mediator for
        /// that action.
        /// </summary>
        public const int ScreenControlMode = 258998272;
        public const int KeyOpen = 258998273;
        public const int KeyClose = 258998274;
        public const int UnitSelected = 258998275;
        public const int UnitUnSelected = 258998276;
        public const int CheckList = 258998277;
        public const int UnCheckList = 258998278;
        public const int LinesPerField = 258998279;
        public const int LinesPerFieldSubtract = 258998280;
        public const int CurbOutput = 258998288;
        public const int CurbOutputSubtract = 258998293;
        public const int AutoLocation = 258998294;
        public const int AutoWhiteBalanced = 258998295;
        public const int KeySignal = 258998296;
        public const int KeyMenu = 258998297;
        public const int KeyUp = 258998304;
        public const int KeyDown = 258998305;
        public const int KeyLeft = 258998306;
        public const int KeyRight = 258998307;
        public const int KeyEnter = 258998308;
        public const int KeyExit = 258998309;
        public const int RedGain = 258998310;
        public const int RedGainSubtract = 258998311;
        public const int GreenGain = 258998312;
        public const int GreenGainSubtract = 258998313;
        public const int BlueGain = 258998320;
        public const int BlueGainSubtract = 258998321;
        public const int RedOffset = 258998322;
        public const int RedOffsetSubtract = 258998323;
        public const int GreenOffset = 258998324;
        public const int GreenOffsetSubtract = 258998325;
        public const int BlueOffset = 258998326;
        public const int BlueOffsetSubtract = 258998327;
        public const int VGAContrast = 258998328;
        public const int VGAContrastSubtract = 258998329;
        public const int VGAHLocat = 258998336;
        public const int VGAHLocatSubtract = 258998337;
        public const int VGAHSpectrum = 258998338;
        public const int VGAHSpectrumSubtract = 258998339;
        public const int VGAVLocat = 258998340;
        public const int VGAVLocatSubtract = 258998341;
        public const int VGAVSpectrum = 258998342;
        public const int VGAVSpectrumSubtract = 258998343;
        public const int ShowUnitID = 258998344;
        public const int HideUnitID = 258998345;
        public const int FreezeImage = 258998352;
        public const int UnfreezeImage = 258998353;
        public const int ResetFactory = 258998354;
        public const int ResetUnit = 258998355;
        public const int NoSignalBlack = 258998356;
        public const int NoSignalBlackSubtract = 258998357;
        public const int NoSignalNum = 258998358;
        public const int NoSignalNumSubtract = 258998359;
        public const int BlackScreenModeOne = 258998360;
        public const int BlackScreenModeOneSubtract = 258998361;
        public const int KeySource = 258998368;
        public const int ConnectScreen = 258998369;
        public const int DisConnectScreen = 258998370;
        public const int ProtocolTypeChanged = 258998371;
        public const int SwitchOn = 258998372;
        public const int SwitchOff = 258998373;
        public const int SynchEffectFogDemo = 258998375;
        public const int AutoUpgrade = 258998376;
        public const int FogSlope = 258998377;
        public const int FogMaxValueChanged = 258998384;
        public const int SelectAll = 258998385;
        public const int SelectNull = 258998386;
        public const int KeyFactory = 258998387;
        public const int ScreenCommInfo = 258998388;
    }
}
