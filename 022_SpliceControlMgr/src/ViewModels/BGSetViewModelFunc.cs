/*
 * Applies the chosen background to the wall's areas and fills the dialog's lists. GetAREABG reads
 * the current color from the server. SetRGB, SetBKSignal and SetBKPIC each fetch the signal tree
 * from Parent.Parent again, write the overlay mode to the pane, push the new background through
 * the mediator, and end by sending the pane model as SPLICEVIEW_UPDATE_SP. The Init methods and
 * PicListSet fill the radio buttons, signal list and picture list that the dialog binds to.
 * AREAMsg carries an area's index and UUID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using DMS_Datas;
using DMS_Datas.Protocols;
using SpliceControlMgr.NET;
using DMS_Datas.ReturnInfos;
using SpliceControlMgr.ToModels;
using DMS.Module;
using DMS.Splice;
using SpliceControlMgr.SQL_ToModel;
using System.Windows.Controls;
using DMS.Data;

namespace SpliceControlMgr.ViewModels
{
    public class BGSetViewModelFunc : BGSetViewModelProperty
    {
        #region I/O

        /// <summary>
        /// Runs the same server query as Load; a null reply leaves the color unchanged.
        /// </summary>
        public void GetAREABG()
        {
            var mo_QueryBackgdparaReturns = DataTypeConverter.ToQueryBackgdparaReturns(SendToServerService.SendCMD(((PublicAREABGRead)SpliceWall.ReadAREABG(wallid)).GetProtocolString(), true));

            if ((mo_QueryBackgdparaReturns == null))
            {
                return;
            }

            R = mo_QueryBackgdparaReturns.nR;
            G = mo_QueryBackgdparaReturns.nG;
            B = mo_QueryBackgdparaReturns.nB;

            byte _R = (byte)R;
            byte _G = (byte)G;
            byte _B = (byte)B;

            BorderBG = new SolidColorBrush(Color.FromRgb(_R, _G, _B));
        }
        #endregion

        #region 控件方法

        /// <summary>
        /// 设置背景颜色
        /// </summary>
        protected void SetRGB()
        {
            sgvm = (SignalTreeViewModel)((DMS.Splice.BaseSignalViewModel)Parent.Parent).SignalTreeVM;
            sgvm.ParentVM.OverlayWndMdoe = this.OverlayWndMdoe;

            byte _R = (byte)R;
            byte _G = (byte)G;
            byte _B = (byte)B;

            int _id = 0;
            string _id_uuid = "";

            // Only the first child of Parent.Parent is read because of the break; if there are no
            // children, _id and _id_uuid keep their starting values.
            foreach (DMS.Splice.BaseSignalViewModel child in ((DMS.Splice.BaseSignalViewModel)Parent.Parent).Children)
            {
                _id = child.Index;
                _id_uuid = child.UUID;
                break;
            }

            Brush _clrAREAColor = new SolidColorBrush(Color.FromRgb(_R, _G, _B));

            this.BorderBG = _clrAREAColor;

            sgvm.ParentVM.ColorString = _clrAREAColor.ToString();

            // In each signal, only the first child of type AREA is recolored, and the signal
            // itself gets the same color and brush.
            foreach (DMS.Splice.BaseSignalViewModel VM in sgvm.SignalVMList)
            {
                foreach (DMS.Splice.BaseSignalViewModel child in VM.Children)
                {
                    if (child.Type == "AREA")
                    {
                        child.ColorString = _clrAREAColor.ToString();
                        VM.ColorString = _clrAREAColor.ToString();

                        child.AreaBrush = _clrAREAColor;
                        VM.AreaBrush = _clrAREAColor;

                        // The area's Index plus 100 is sent with the three color bytes.
                        mediator.SendMessage((int)ModuleMsg.UI_UPDATEAREABG, new object[] { child.Index + 100, _R, _G, _B });
                        mediator.TargetColleagueReceive((int)ColleagueMode.SPLICEPANEMENU, (int)ModuleMsg.SPLICEVIEW_UPDATESIGNAL, SignalTree.ToModel(VM));
                        mediator.TargetColleagueReceive((int)ColleagueMode.SPLICEPANEMENU, (int)ModuleMsg.SPLICEVIEW_UPDATESIGNAL, SignalTree.ToModel(child));
                        break;
                    }
                }
            }

            // The PANEVIEW colleague also gets the color, keyed by the first child read above.
            mediator.TargetColleagueReceive((int)ColleagueMode.PANEVIEW, (int)ModuleMsg.UI_UPDATEAREABG, new object[] { _id + 100, _R, _G, _B, _id_uuid });

            // The pane model, which now holds the mode and color string, is sent last so the pane
            // menu gets the final state.
            mediator.TargetColleagueReceive((int)ColleagueMode.SPLICEPANEMENU, (int)ModuleMsg.SPLICEVIEW_UPDATE_SP, SplicePane_.SplicePaneVMToModel_BG(sgvm.ParentVM));
        }

        /// <summary>
        /// 背景选择信号源
        /// </summary>
        protected void SetBKSignal()
        {
            // The mode and chosen signal are stored on the pane before the message is sent.
            sgvm = (SignalTreeViewModel)((DMS.Splice.BaseSignalViewModel)Parent.Parent).SignalTreeVM;
            sgvm.ParentVM.OverlayWndMdoe = this.OverlayWndMdoe;
            sgvm.ParentVM.BackSignalVM = this.BackSignalVM;

            List<AREAMsg> _lsAREA = new List<AREAMsg>();

            // Collects the first AREA child of each signal as an id/UUID pair, to be sent together
            // with BackSignalVM.
            foreach (DMS.Splice.BaseSignalViewModel data in sgvm.SignalVMList)
            {
                foreach (DMS.Splice.BaseSignalViewModel child in data.Children)
                {
                    if (child.Type == "AREA")
                    {
                        AREAMsg Area = new AREAMsg();
                        Area.UUID = child.UUID;
                        Area.Id = child.Index;
                        _lsAREA.Add(Area);
                        break;
                    }
                }
            }

            mediator.SendMessage((int)ModuleMsg.UI_UPDATEAREABG_SIGNAL, new object[] { _lsAREA, BackSignalVM });

            mediator.TargetColleagueReceive((int)ColleagueMode.SPLICEPANEMENU, (int)ModuleMsg.SPLICEVIEW_UPDATE_SP, SplicePane_.SplicePaneVMToModel_BG(sgvm.ParentVM));
        }

        protected void SetBKPIC()
        {
            // With no picture chosen, nothing is applied, not even the overlay mode.
            if (BackPicVM == null) { return; }
            sgvm = (SignalTreeViewModel)((DMS.Splice.BaseSignalViewModel)Parent.Parent).SignalTreeVM;
            sgvm.ParentVM.OverlayWndMdoe = this.OverlayWndMdoe;
            sgvm.ParentVM.BackPicPath = this.BackPicVM.PicPath;

            mediator.SendMessage((int)ModuleMsg.UI_UPDATEAREABG_PIC, BackPicVM);
            mediator.TargetColleagueReceive((int)ColleagueMode.SPLICEPANEMENU, (int)ModuleMsg.SPLICEVIEW_UPDATE_SP, SplicePane_.SplicePaneVMToModel_BG(sgvm.ParentVM));
        }
        #endregion

        #region Func

        /// <summary>
        /// Values outside 0–2 leave all radio buttons as they are.
        /// </summary>
        protected void InitOverlayMode()
        {
            switch (OverlayWndMdoe)
            {
                case 0:
                    bgvw.rb1.IsChecked = true;
                    break;

                case 1:
                    bgvw.rb2.IsChecked = true;
                    break;

                case 2:
                    bgvw.rb3.IsChecked = true;
                    break;
            }
        }

        protected void InitSignalList()
        {
            // The list is rebuilt on every call, so repeated loads do not add duplicates.
            SignalVMList.Clear();

            foreach (DMS.Splice.BaseSignalViewModel data in sgvm.SignalVMList)
            {
                if (data.Children != null)
                {
                    foreach (DMS.Splice.BaseSignalViewModel child in data.Children)
                    {
                        // Only level-2 children that are not areas can be chosen as a background
                        // signal.
                        if (child.Level == 2 && child.Type != "AREA")
                        {
                            SignalVMList.Add(child);
                        }
                    }
                }
            }

            // The first collected signal becomes the default choice; an empty list leaves
            // BackSignalVM unchanged.
            if (SignalVMList.Count > 0)
            {
                this.BackSignalVM = SignalVMList.First();
            }
        }

        protected void InitBackList()
        {
        }

        /// <summary>
        /// data must be a List&lt;NandInfoReturns&gt;, or the cast throws. The list is changed
        /// through the dispatcher so the bound collection is updated on the UI thread.
        /// </summary>
        protected void PicListSet(object data)
        {
            if (data == null) { return; }
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                BackVMList.Clear();

                foreach (NandInfoReturns item in (List<NandInfoReturns>)data)
                {
                    // Only picture entries that are strictly smaller than 3840 wide and 2160 high
                    // are listed, so 1920×1080 stays and 3840×2160 is dropped.
                    if (item.nBitType == (uint)BitType.E_BITTYPE_PIC && item.nWidth < 3840 && (item.nHeight) < 2160)
                    {
                        Pic _pic = new Pic();
                        // Display text in the form "name | 1920×1080".
                        _pic.Content = item.strBitName + " | " + item.nWidth + "×" + item.nHeight;
                        _pic.Name = item.strBitName;
                        _pic.Nume = item.nBitNum;

                        sgvm = (SignalTreeViewModel)((DMS.Splice.BaseSignalViewModel)Parent.Parent).SignalTreeVM;

                        // A temporary channel view model is built only so GetBGPicPath can work
                        // out the picture's path from its name and size.
                        BGChannelViewModel _bgChannel = new BGChannelViewModel(sgvm.ParentVM, 1);
                        _bgChannel.PicVM = new SeverBGPicViewModel();
                        _bgChannel.PicVM.Name = item.strBitName;
                        _bgChannel.PicVM.HSize = item.nWidth;
                        _bgChannel.PicVM.VSize = item.nHeight;
                        string _strPath = sgvm.ParentVM.BGFunc.GetBGPicPath(_bgChannel);

                        _pic.PicPath = _strPath;

                        BackVMList.Add(_pic);
                    }
                }

            }));
        }
        #endregion
    }

    /// <summary>
    /// One target area sent in the UI_UPDATEAREABG_SIGNAL message: its index and UUID.
    /// </summary>
    public class AREAMsg
    {
        public int Id { get; set; }
        public string UUID { get; set; }
    }
}
