/*
 * Edits the input attributes of one signal by exchanging messages through a mediator. The
 * constructor registers with the mediator and sends a read-channel command. The reply arrives in
 * ReceiveMessage, which copies the returned values into SelectedSignal, sends that signal on in a
 * one-item collection, and then fills the bindable fields. Modify parses the text fields, writes
 * them into SelectedSignal and sends a change command. Reset sends a reset command and then the
 * same read command again. Unloaded undoes the registration made in the constructor.
 */
using DMS.Data;
using DMS.Module;
using DMS.Splice;
using DMS_Datas;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using PELRIMEX.MVVMUtils;
using PELRIMEX.MVVMUtils.Controls;
using SpliceControlMgr.Views.LeftSetting;
using MsgBox = PELRIMEX.MVVMUtils.Controls.ExMessageBox;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    public class SignalInputAttributeViewModel : SignalInputAttributeViewModelProperty
    {
        public SignalInputAttributeViewModel(IMediator mpater, BaseSignalViewModel CurrentSignal)
        {
            Mode = 247137280;
            mediator = mpater;
            mpater.Registor(this);
            SelectedSignal = CurrentSignal;
            // Nothing comes back from this call. The values are applied only when a
            // ReadInputReturns payload reaches ReceiveMessage.
            ReadParamaters();
        }

        public void ReadParamaters()
        {
            CMDReadInputChannel cMD30 = new CMDReadInputChannel(SelectedSignal.Index);
            SendMessage(263913476, cMD30);
        }


        /// <summary>
        /// Pairs with the Registor call in the constructor so that this instance stops being a
        /// mediator colleague once the view unloads.
        /// </summary>
        public void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            mediator.UnRegistor(this);
        }

        public override void SendMessage(int model, object data)
        {
            mediator.SendMessage(model, data);
        }

        /// <summary>
        /// The payload is expected in the second element of an object array. Mode 0 and a missing
        /// payload are ignored.
        /// </summary>
        public override void ReceiveMessage(int mode, object data)
        {
            object[] messageData = (object[])data;
            if (mode == 0)
            {
                return;
            }
            if (data == null || messageData[1] == null)
            {
                return;
            }
            // This is the only mode acted on. The reply overwrites SelectedSignal, including its
            // Index, which becomes nValidID.
            if (mode == 247137281)
            {
                ReadInputReturns readInputReturns = (ReadInputReturns)messageData[1];
                SelectedSignal.Index = readInputReturns.nValidID;
                this.SelectedSignal.Video.Contrast = readInputReturns.nContrast;
                this.SelectedSignal.Video.Brightness = readInputReturns.nBright;
                this.SelectedSignal.Video.Freq = readInputReturns.nFreq;
                this.SelectedSignal.Video.Phase = readInputReturns.nPhase;
                this.SelectedSignal.Size.AlongX = readInputReturns.nDe_x0;
                this.SelectedSignal.Size.AlongY = readInputReturns.nDe_y0;
                this.SelectedSignal.Size.Width = readInputReturns.nDe_width;
                this.SelectedSignal.Size.Height = readInputReturns.nDe_height;


                // The updated signal is wrapped in a new single-item collection before it is
                // passed on through the mediator.
                ObservableCollection<BaseSignalViewModel> signalList = new ObservableCollection<BaseSignalViewModel>();
                signalList.Add(SelectedSignal);
                SendMessage(263913492, signalList);
                // The edit fields are refreshed only after SelectedSignal is updated. Freq, WBox
                // and HBox become text, so a width of 1920 shows as "1920".
                Contrast = SelectedSignal.Video.Contrast;
                Bright = SelectedSignal.Video.Brightness;
                Freq = SelectedSignal.Video.Freq.ToString();
                Phase = SelectedSignal.Video.Phase;
                XBox = SelectedSignal.Size.AlongX;
                YBox = SelectedSignal.Size.AlongY;
                WBox = SelectedSignal.Size.Width.ToString();
                HBox = SelectedSignal.Size.Height.ToString();
                
            }
        }
        /// <summary>
        /// The sender is cast to SignalInputAttributeView, so this handler must be raised with that
        /// view as sender. The window that hosts it is then closed.
        /// </summary>
        public void SignalPropertyCancel_Click(object sender, RoutedEventArgs e)
        {
            SignalInputAttributeView targetSignalPropertyView = (SignalInputAttributeView)sender;
            Window.GetWindow(targetSignalPropertyView).Close();
        }

        public void SignalPropertyModify_Click(object sender, RoutedEventArgs e)
        {
            int freq, width, height;
            // If any of the three text fields is not a whole number, for example "12a", the method
            // returns without writing, sending or showing anything.
            if (!int.TryParse(Freq, out freq) || !int.TryParse(WBox, out width) || !int.TryParse(HBox, out height))
            {
                return;
            }
            SelectedSignal.Video.Contrast = Contrast;
            SelectedSignal.Video.Brightness = Bright;
            // Freq, WBox and HBox are parsed before anything is copied into SelectedSignal.
            SelectedSignal.Video.Freq = freq;
            SelectedSignal.Video.Phase = Phase;
            SelectedSignal.Size.AlongX= XBox;
            SelectedSignal.Size.AlongY = YBox;
            SelectedSignal.Size.Width = width;
            SelectedSignal.Size.Height = height;
            
            // TryFindResource gives null when a key is missing, so the prompt text or caption may
            // be null.
            string signalTip = (string)Application.Current.TryFindResource("Lang_Splice_Signal_Tip");
            string information = (string)Application.Current.TryFindResource("Lang_Splice_Global_Information");
            CMDChangeInputParas cMD23 = new CMDChangeInputParas(SelectedSignal.Index,
                                                                SelectedSignal.Video.Contrast,
                                                                SelectedSignal.Video.Brightness,
                                                                SelectedSignal.Video.Freq,
                                                                SelectedSignal.Video.Phase,
                                                                SelectedSignal.Size.AlongX,
                                                                SelectedSignal.Size.AlongY,
                                                                SelectedSignal.Size.Width,
                                                                SelectedSignal.Size.Height);
            // The information box appears right after the command is sent, without waiting for any
            // reply.
            SendMessage(263913477, cMD23);
            MsgBox.Show(signalTip, Hwnd.TmpHandle, information, PromptBoxButton.OK, PromptBoxImage.Information);
        }

        public void SignalPropertyReset_Click(object sender, RoutedEventArgs e)
        {

            string signalRes = (string)Application.Current.TryFindResource("Lang_Splice_Signal_Res");
            string information = (string)Application.Current.TryFindResource("Lang_Splice_Global_Information");
            // The reset command carries only the signal index.
            CMDResetVGAInput cMD23 = new CMDResetVGAInput(SelectedSignal.Index);
            SendMessage(263913478, cMD23);
            MsgBox.Show(signalRes, Hwnd.TmpHandle, information, PromptBoxButton.OK, PromptBoxImage.Information);

            // Reading again after the reset brings the values returned for this channel back into
            // SelectedSignal and the edit fields through ReceiveMessage.
            CMDReadInputChannel cMD30 = new CMDReadInputChannel(SelectedSignal.Index);
            SendMessage(263913476, cMD30);
        }
    }
}
