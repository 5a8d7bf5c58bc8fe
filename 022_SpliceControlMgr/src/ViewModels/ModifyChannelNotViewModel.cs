/*
 * Edits the name of a signal channel or of a level-1 area, and switches a channel between internal
 * input and internal test. The constructor registers with the mediator, and InitData fills the
 * index, type and remark boxes. For an area, the stored name is type, dot, index, dash, remark and
 * a bracketed screen suffix, and the type is cut out of it. Confirm_Click rebuilds the name from
 * the boxes, stores the remark, sends the signal as a channel setting and requests a view refresh
 * before closing. The switch buttons send a command carrying the channel index and the chosen
 * input model.
 */
#region auto
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using UserControl = System.Windows.Controls.UserControl;
using PELRIMEX.MVVMUtils.Controls;
using SpliceControlMgr.Views.LeftSetting;
using DMS_Datas.Protocols;
using DMS.Module;
using DMS.Splice;
using PELRIMEX.VisualUtils;
using System.Collections.ObjectModel;
using SpliceControlMgr.ViewModels;

#endregion

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// ModifyChannelNotViewModel.xaml 的交互逻辑,修改信号通道
    /// </summary>
    public class ModifyChannelNotViewModel : ModifyChannelNotViewModelProperty
    {

        #region 构造

        /// <summary>
        /// UserControl_Unloaded undoes the registration. SelectedSignal and the view are set before
        /// InitData, which reads both.
        /// </summary>
        public ModifyChannelNotViewModel(ModifyChannelNotView ChannelNotView, BaseSignalViewModel CurrentSignal, IMediator mpater)
        {
            Mode = (int)Modes.ModifyChannelModel;  //模块数据接收用的消息传递的值
            this.mediator = mpater;
            mpater.Registor(this);

            SelectedSignal = CurrentSignal;
            ModifyChannelView = ChannelNotView;
            InitData();
        }

        #endregion

        #region 界面事件

        public void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            mediator.UnRegistor(this);
        }

        #endregion

        #region 发送数据

        public override void SendMessage(int model, object data)
        {
            mediator.SendMessage(model, data);
        }

        #endregion

        #region 接收

        /// <summary>
        /// Only the guards are present: mode None and a missing element 1 return, and no mode gets
        /// further handling.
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
        }

        #endregion

        public void InitData()
        {
            // Level 1 marks the signal as an area. isAREA is set only here, so it stays false for
            // other levels.
            if (SelectedSignal.Level == 1)
            {
                this.isAREA = true; //区域
                ModifyChannelView.IndexBox.Text = SelectedSignal.Index.ToString();
                // The type box shows the area name stripped of its screen suffix, remark and
                // index; see GetAreaTypeName.
                ModifyChannelView.TypeBox.Text = this.GetAreaTypeName(SelectedSignal.Name);
                ModifyChannelView.NameBox.Text = SelectedSignal.RemakName;
            }
            else
            {
                ModifyChannelView.IndexBox.Text = SelectedSignal.Index.ToString();
                ModifyChannelView.TypeBox.Text = SelectedSignal.Type;
                ModifyChannelView.NameBox.Text = SelectedSignal.RemakName;
            }
            if (SelectedSignal.IsEndInputModelk == true)
            {
                ModifyChannelView.NameModelPanel.Visibility = Visibility.Visible;
            }
            else
            {
                ModifyChannelView.NameModelPanel.Visibility = Visibility.Collapsed;
            }
        }

        public void Confirm_Click(object view, System.Windows.RoutedEventArgs e)
        {
            // Taken before Name is overwritten, so the old name's bracketed screen suffix is
            // carried into the new one.
            string screenName = this.GetAreaScreenName(SelectedSignal.Name);
            if (ModifyChannelView.NameBox.Text != "")
            {
                if (this.isAREA)
                {
                    // With type Area, index 2, remark Lobby and suffix [S1], the area becomes
                    // Area.2-Lobby[S1]. Its first child gets the same text as name and remark, so
                    // the area needs at least one child here.
                    SelectedSignal.Name = ModifyChannelView.TypeBox.Text + "." + ModifyChannelView.IndexBox.Text + "-" + ModifyChannelView.NameBox.Text + screenName;
                    SelectedSignal.Children[0].Name = SelectedSignal.Name;
                    SelectedSignal.Children[0].RemakName = SelectedSignal.Name;
                }
                else
                {
                    // Channels are named index, type and remark joined by dashes.
                    SelectedSignal.Name = SelectedSignal.Index + "-" + SelectedSignal.Type + "-" + ModifyChannelView.NameBox.Text;
                }
            }
            else
            {
                // With an empty remark the dash and remark are dropped, giving Area.2[S1] for an
                // area and index-type for a channel. The area's child is not renamed in this case.
                if (this.isAREA)
                {
                    SelectedSignal.Name = ModifyChannelView.TypeBox.Text + "." + ModifyChannelView.IndexBox.Text + screenName;
                }
                else
                {
                    SelectedSignal.Name = SelectedSignal.Index + "-" + SelectedSignal.Type;
                }
            }
            // The remark is stored as typed, even when empty, and InitData and GetAreaTypeName
            // read it on the next edit.
            SelectedSignal.RemakName = ModifyChannelView.NameBox.Text;
            ObservableCollection<BaseSignalViewModel> parentVMCollection = new ObservableCollection<BaseSignalViewModel>();
            parentVMCollection.Add(SelectedSignal);
            // The signal is wrapped in a collection, the same shape AddSignalModeViewModel sends
            // for this mode. The refresh message then carries the signal itself.
            SendMessage((int)Modes.ModifyChannelModelSetting, parentVMCollection);

            mediator.SendMessage((int)Modes.ModifyChannelNotViewRefresh, SelectedSignal);

            Window.GetWindow((ModifyChannelNotView)view).Close();
        }

        public void Confirm_Cancel_Click(object view, System.Windows.RoutedEventArgs e)
        {
            Window.GetWindow((ModifyChannelNotView)view).Close();
        }

        /// <summary>
        /// Both switch buttons send CMDSetSignalModel under InternalInputTextModel, with the
        /// channel index and an InputModel cast to a byte. This one selects INTERNALINPUT, and
        /// Switch_Text_Click selects INTERNALTEST.
        /// </summary>
        public void Switch_Input_Click(object view, System.Windows.RoutedEventArgs e)
        {
            CMDSetSignalModel SignalModel = new CMDSetSignalModel(SelectedSignal.Index, (byte)InputModel.INTERNALINPUT);
            SendMessage((int)Modes.InternalInputTextModel, SignalModel);
        }

        public void Switch_Text_Click(object view, System.Windows.RoutedEventArgs e)
        {
            CMDSetSignalModel SignalModel = new CMDSetSignalModel(SelectedSignal.Index, (byte)InputModel.INTERNALTEST);
            SendMessage((int)Modes.InternalInputTextModel, SignalModel);
        }

        /// <summary>
        /// 获取大屏的名称
        /// </summary>
        /// <param name="ParentVMName"></param>
        /// <returns></returns>
        private string GetAreaScreenName(string ParentVMName)
        {
            string screenstr = string.Empty;
            // Returns everything from the first [ onward, or empty when there is none. A [ at
            // position 0 is also ignored, because dot must be above 0.
            int dot = ParentVMName.IndexOf("[");//切割点
            if (dot > 0)
            {
                screenstr = ParentVMName.Substring(dot);
            }
            return screenstr;
        }

        /// <summary>
        /// 获取区域的类型部分(去掉序号、名称和大屏后缀)
        /// </summary>
        private string GetAreaTypeName(string areaName)
        {
            // Peels the name from the right. Area.2-Lobby[S1] with remark Lobby and Index 2 loses
            // [S1], then -Lobby, then .2, leaving Area; any piece that does not match the end
            // stays in place.
            string typeName = areaName.Substring(0, areaName.Length - this.GetAreaScreenName(areaName).Length);
            string remark = "-" + SelectedSignal.RemakName;
            if (!string.IsNullOrEmpty(SelectedSignal.RemakName) && typeName.EndsWith(remark))
                typeName = typeName.Substring(0, typeName.Length - remark.Length);
            string index = "." + SelectedSignal.Index.ToString();
            if (typeName.EndsWith(index))
                typeName = typeName.Substring(0, typeName.Length - index.Length);
            return typeName;
        }

        /// <summary>
        /// Same rule as the add-mode dialog: a cleared box gets Name back, and text over 20 GB2312
        /// bytes is cut to 10 characters before the limit message is shown.
        /// </summary>
        public void NameBox_LostFocus(object view, RoutedEventArgs e)
        {
            string strings = (string)Application.Current.TryFindResource("Lang_Splice_Signal_Limit");
            string strings2 = (string)Application.Current.TryFindResource("Lang_Splice_Global_Information");
            if (ModifyChannelView.NameBox.Text == "")
                ModifyChannelView.NameBox.Text = this.Name;
            if (Encoding.GetEncoding("GB2312").GetBytes(ModifyChannelView.NameBox.Text).Length > 20)
            {
                var plotTemp333 = ModifyChannelView.NameBox.Text.Substring(0, 10);
                ModifyChannelView.NameBox.Text = string.Empty;
                ModifyChannelView.NameBox.Text = plotTemp333;

                DMS.Data.Hwnd.SetWindowHwndSource(view);
                PELRIMEX.MVVMUtils.Controls.ExMessageBox.Show(strings, DMS.Data.Hwnd.TmpHandle, strings2,
                    PELRIMEX.MVVMUtils.Controls.PromptBoxButton.OK, PELRIMEX.MVVMUtils.Controls.PromptBoxImage.Information);
                return;
            }
        }
    }
}
