/*
 * Drives the dialog that adds a display mode under a level-2 signal channel, or edits an existing
 * level-3 mode. The constructor registers with the mediator and prefills the view. For a channel
 * it picks the lowest free mode index, capped at 4. For a mode it copies that mode's position and
 * size. Resolution replies arriving through ReceiveMessage overwrite the width and height boxes
 * and cap the view size. On confirm the box values are checked and written into a new mode view
 * model (and into the edited mode at level 3), then sent through the mediator before the window
 * closes. The idex field carries the chosen index from construction to confirm.
 */
#region auto
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using DMS.Module;
using DMS.Data;
using DMS.Splice;
using SpliceControlMgr.Views.LeftSetting;
using PELRIMEX.MVVMUtils.Controls;
using PELRIMEX.VisualUtils;
using DMS.SocketToController;
using DMS.DatabaseRW;






#endregion

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// AddSignalModeViewModel.xaml 的交互逻辑,新增设备模式
    /// </summary>
    public class AddSignalModeViewModel : AddSignalModeViewModelProperty
    {
        #region 构造

        /// <summary>
        /// Mode identifies this colleague to the mediator, and UserControl_Unloaded undoes the
        /// registration. The view and signal must be stored before AddSignalModeLimit, which reads
        /// both.
        /// </summary>
        public AddSignalModeViewModel(AddSignalModeView view, BaseSignalViewModel Signal, IMediator mpater)
        {
            Mode = (int)Modes.AddSignalModel;
            this.mediator = mpater;
            mpater.Registor(this);

            this.AddModeView = view;
            this.CurrentSignal = Signal;
            AddSignalModeLimit();
        }

        #endregion

        /// <summary>
        /// Fills the form from CurrentSignal according to its level; levels other than 2 or 3 leave
        /// every field untouched.
        /// </summary>
        private void AddSignalModeLimit()
        {
            if (CurrentSignal.Level == 2)
            {
                // count is one past the number of existing modes, so the scan below checks
                // positions 1 to count-1, and count is the fallback index.
                int count = CurrentSignal.Children.Count() + 1;
                idex = 0;
                List<BaseSignalViewModel> li = CurrentSignal.Children.ToList();
                // Children are ordered by the text of their Index; for single-digit indexes this
                // matches numeric order.
                li.Sort((p1, p2) => Comparer<string>.Default.Compare(p1.Index.ToString(), p2.Index.ToString()));
                // Finds the first position whose mode index differs from the position. With modes
                // 1, 2 and 4, count is 4 and the check at i = 3 meets index 4, so idex becomes 3.
                for (int i = 1; i < count; i++)
                {
                    if (li[i - 1].Index != i)
                    {
                        idex = i;
                        break;
                    }
                }
                // If no gap was found, idex is still 0, so the index after the last one is used:
                // modes 1, 2 and 3 give idex 4.
                idex = (idex == 0) ? count : idex;
                // With modes 1 to 4 already present idex is 5. The user is told of the limit, the
                // form is left unfilled, and AddModeConfirm_Click checks the same condition to
                // refuse the add.
                if (idex > 4)
                {
                    ExMessageBox.Show((string)Application.Current.TryFindResource("Lang_Splice_SignMode_Tip"), DMS.Data.Hwnd.TmpHandle, (string)Application.Current.TryFindResource("Lang_Splice_Global_Information"), PromptBoxButton.OK, PromptBoxImage.Information);
                    return;
                }
            }
            if (CurrentSignal.Level == 2)
            {
                Src_Num = CurrentSignal.Index.ToString();
                this.SignalType = CurrentSignal.Type;
                // Indexes below 10 get a leading zero, so index 3 yields 03-Mode. ModeName and
                // Name receive the same text, and Name is what the name box falls back to when
                // cleared.
                if (idex < 10)
                {
                    this.ModeName = "0" + idex.ToString() + "-Mode";
                }
                else
                {
                    this.ModeName = idex.ToString() + "-Mode";
                }
                if (idex < 10)
                {
                    this.Name = "0" + idex.ToString() + "-Mode";
                }
                else
                {
                    this.Name = idex.ToString() + "-Mode";
                }
                // A new mode starts at 960 by 540; the X and Y boxes are not set here.
                AddModeView.WBox.Text = "960";
                AddModeView.HBox.Text = "540";
            }
            else if (CurrentSignal.Level == 3)
            {
                // Level 3 is an existing mode, so the channel number and type come from its
                // parent. Name is built here without zero padding.
                Src_Num = CurrentSignal.Parent.Index.ToString();
                this.SignalType = CurrentSignal.Parent.Type;
                this.ModeName = CurrentSignal.Name;
                this.Name = CurrentSignal.Index.ToString() + "-Mode";
                AddModeView.XBox.Text = CurrentSignal.Size.AlongX.ToString();
                AddModeView.YBox.Text = CurrentSignal.Size.AlongY.ToString();
               
                AddModeView.WBox.Text = CurrentSignal.Size.Width.ToString();
                AddModeView.HBox.Text = CurrentSignal.Size.Height.ToString();
                
            }
        }

        public void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            mediator.UnRegistor(this);
        }

        #region 发送数据

        public override void SendMessage(int model, object data)
        {
            mediator.SendMessage(model, data);
        }

        #endregion

        #region 接收数据

        /// <summary>
        /// Messages arrive as an object array whose element 1 holds the payload; mode None or a
        /// missing payload is ignored.
        /// </summary>
        public override void ReceiveMessage(int mode, object data)
        {
            object[] OriginalData = (object[])data;

            if (mode == (int)Modes.None)//无任何意义
            {
                return;
            }
            else if (data == null || OriginalData[1] == null)
            {
                return;
            }
            else if (mode == (int)Modes.QuerySignalResolutionResponse)//读取信源分辨率回调
            {
                QuerySignalResolutionReturns reqsignalresolution = (QuerySignalResolutionReturns)OriginalData[1];
                // A reply is accepted only when both sides are non-zero and at most 3840 by 2160.
                // It then becomes both the box values and the view's maximum size.
                if ((reqsignalresolution.nHActive != 0 && reqsignalresolution.nVActive != 0) && (reqsignalresolution.nHActive <= 3840 && reqsignalresolution.nVActive <= 2160))
                {
                    this.SignalResolutionWidth = reqsignalresolution.nHActive;
                    this.SignalResolutionHeight = reqsignalresolution.nVActive;
                    this.AddModeView.MaxWidth = this.SignalResolutionWidth;
                    this.AddModeView.MaxHeight = this.SignalResolutionHeight;
                    this.AddModeView.WBox.Text = this.SignalResolutionWidth.ToString();
                    this.AddModeView.HBox.Text = this.SignalResolutionHeight.ToString();
                }
                else
                {
                    // Any other reply, such as 0 by 0 or 4096 by 2160, falls back to 1920 by 1080.
                    this.SignalResolutionWidth = 1920;
                    this.SignalResolutionHeight = 1080;
                    this.AddModeView.MaxWidth = 1920;
                    this.AddModeView.MaxHeight = 1080;
                    this.AddModeView.WBox.Text = this.SignalResolutionWidth.ToString();
                    this.AddModeView.HBox.Text = this.SignalResolutionHeight.ToString();
                }
            }
        }
        #endregion

        public void AddModeCancel_Click(object view, RoutedEventArgs e)
        {
            Window.GetWindow((AddSignalModeView)view).Close();
        }

        /// <summary>
        /// Builds a Mode_NewSignalViewModel from the form, pushes it out through the mediator, then
        /// closes the dialog.
        /// </summary>
        public void AddModeConfirm_Click(object view, RoutedEventArgs e)
        {
            // Same limit as in AddSignalModeLimit, so a fifth mode is never created on a channel.
            if (CurrentSignal.Level == 2 && idex > 4)
            {
                return;
            }
            Mode_NewSignalViewModel newViewModel = new Mode_NewSignalViewModel(mediator);
            // Empty boxes are filled in place, position with 0 and size with 10, so the parses
            // below always see text.
            if (AddModeView.XBox.Text == string.Empty)
            {
                AddModeView.XBox.Text = "0";
            }
            if (AddModeView.YBox.Text == string.Empty)
            {
                AddModeView.YBox.Text = "0";
            }
            if (AddModeView.WBox.Text == string.Empty)
            {
                AddModeView.WBox.Text = "10";
            }
            if (AddModeView.HBox.Text == string.Empty)
            {
                AddModeView.HBox.Text = "10";
            }
            // Size is floored at 10 as a pair: a width of 5 with a height of 500 becomes 10 by 10.
            if (int.Parse(AddModeView.WBox.Text) < 10 || int.Parse(AddModeView.HBox.Text) < 10)
            {
                AddModeView.WBox.Text = "10";
                AddModeView.HBox.Text = "10";
            }
            // Editing: the new view model takes the edited mode's index, UUID, parent and tree
            // index. The edited mode itself is updated in place with the form values and name.
            if (CurrentSignal.Level == 3)
            {
                Src_Num = CurrentSignal.Parent.Index.ToString();

                newViewModel.Index = CurrentSignal.Index;
                newViewModel.UUID = CurrentSignal.UUID;
                newViewModel.ParentUUID = CurrentSignal.Parent.UUID;
                newViewModel.Parent = CurrentSignal.Parent;
                newViewModel.TreeIndex = CurrentSignal.TreeIndex.ToString();
                newViewModel.ParentIndex = CurrentSignal.Parent.Index;
                CurrentSignal.Parent.IsWork = true;
                CurrentSignal.Size.AlongX = int.Parse(AddModeView.XBox.Text);
                CurrentSignal.Size.AlongY = int.Parse(AddModeView.YBox.Text);

                CurrentSignal.Size.Width = int.Parse(AddModeView.WBox.Text);
                CurrentSignal.Size.Height = int.Parse(AddModeView.HBox.Text);
                CurrentSignal.Name = this.ModeName;

            }
            else
            {
                // Adding: the new view model gets idex as both index and tree index, takes the
                // channel's brush, and is attached as a child of the channel.
                Src_Num = CurrentSignal.Index.ToString();

                newViewModel.Index = idex;
                newViewModel.ParentUUID = CurrentSignal.UUID;
                newViewModel.TreeIndex = idex.ToString();
                newViewModel.Parent = CurrentSignal;
                newViewModel.SignalBrush = CurrentSignal.SignalBrush;
                CurrentSignal.Children.Add(newViewModel);
                newViewModel.ParentIndex = CurrentSignal.Index;
                // The children are re-sorted by the text of their Index, and Children is replaced
                // by a new ObservableCollection instance after each add.
                List<BaseSignalViewModel> liSourceSignalGroupInfos = CurrentSignal.Children.ToList();
                liSourceSignalGroupInfos.Sort((p1, p2) =>
                    Comparer<string>.Default.Compare(p1.Index.ToString(), p2.Index.ToString()));
                CurrentSignal.Children =
                new ObservableCollection<BaseSignalViewModel>(liSourceSignalGroupInfos);

            }
            newViewModel.Name = this.ModeName;
            // At level 3, CurrentSignal is the mode itself, so its own index and type are used. A
            // channel with Index 3 adding 02-Mode gives 3, a dash, the channel type, a dash and
            // 02-Mode.
            newViewModel.RemakName = CurrentSignal.Index + "-" + CurrentSignal.Type + "-" + this.ModeName;
            newViewModel.Size.AlongX = int.Parse(AddModeView.XBox.Text);
            newViewModel.Size.AlongY = int.Parse(AddModeView.YBox.Text);

            newViewModel.Size.Width = int.Parse(AddModeView.WBox.Text);
            newViewModel.Size.Height = int.Parse(AddModeView.HBox.Text);
            newViewModel.IsWork = true; //开窗口
            CurrentSignal.IsWork = true;  //开通道
            // The channel setting always carries the channel: the parent when a mode was edited,
            // otherwise CurrentSignal. It is sent before the mode and before the tree refresh.
            ObservableCollection<BaseSignalViewModel> parentVMCollection = new ObservableCollection<BaseSignalViewModel>();
            parentVMCollection.Add(CurrentSignal.Level == 3 ? CurrentSignal.Parent : CurrentSignal);
            SendMessage((int)Modes.ModifyChannelModelSetting, parentVMCollection);  //下发设置
            SendMessage((int)Modes.OpenModeSetting, newViewModel);  //下发模式
            mediator.SendMessage((int)Modes.TreeViewRefresh, CurrentSignal);  //刷新左侧列表
            Window.GetWindow((AddSignalModeView)view).Close();
        }
        /// <summary>
        /// Runs when the name box loses focus. A cleared box gets Name back, and text over 20 bytes
        /// in GB2312 is cut to its first 10 characters before the limit message is shown.
        /// </summary>
        public void NameBox_LostFocus(object view, RoutedEventArgs e)
        {
            string strings = (string)Application.Current.TryFindResource("Lang_Splice_Signal_Limit");
            string strings2 = (string)Application.Current.TryFindResource("Lang_Splice_Global_Information");
            if (AddModeView.NameBox.Text == "")
                AddModeView.NameBox.Text = this.Name;
            // GB2312 takes two bytes for a Chinese character and one for an ASCII one, so 10
            // Chinese or 20 ASCII characters pass. Text over 20 bytes therefore has at least 11
            // characters, which keeps the 10-character cut in range.
            if (Encoding.GetEncoding("GB2312").GetBytes(AddModeView.NameBox.Text).Length > 20)
            {
                var plotTemp333 = AddModeView.NameBox.Text.Substring(0, 10);
                AddModeView.NameBox.Text = string.Empty;
                AddModeView.NameBox.Text = plotTemp333;

                // SetWindowHwndSource fills Hwnd.TmpHandle from the view, and the message box then
                // receives that handle.
                DMS.Data.Hwnd.SetWindowHwndSource(view);
                PELRIMEX.MVVMUtils.Controls.ExMessageBox.Show(strings, DMS.Data.Hwnd.TmpHandle, strings2,
                    PELRIMEX.MVVMUtils.Controls.PromptBoxButton.OK, PELRIMEX.MVVMUtils.Controls.PromptBoxImage.Information);
                return;
            }
        }
    }

}
