/*
 * Backs a dialog that assigns a program slot and a poll interval to a source channel. The slot is
 * ProgID, an index 0 to 3 into the labels "1" to "4". The interval is PollTimeID, an index into 5,
 * 10 … 50, which GetPollTime turns into the number. The constructor registers with the pane's
 * mediator and picks a starting slot from the signal, ReceiveMessage can pick the first free slot
 * again from a list of used ones, and UserControl_Unloaded unregisters. Save_Click and
 * Cancel_Click close the hosting window with a dialog result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows;
using System.Windows.Controls;
using DMS.Models;
using PELRIMEX.MVVMUtils;
using SpliceControlMgr.Views.LeftSetting;
using System.Drawing;

using System.Windows.Media;
using DMS_Datas.Protocols;
using DMS_Datas;
using System.Xml.XPath;
using System.Drawing.Design;

using Application = System.Windows.Forms.Application;
using Color = System.Drawing.Color;
using System.Windows.Threading;
using DMS.Module;
using DMS.Splice;
using System.Windows.Forms;

namespace SpliceControlMgr.ViewModels
{
    [ViewAttribute(typeof(OptProgrammeView), "Modules")]
    public class OptProgrammeViewModel : BaseModuleViewModel
    {
        #region 属性
        /// <summary>
        /// 选中的源通道
        /// </summary>
        int srcCH;
        public int SrcCH
        {
            get { return srcCH; }
            set { srcCH = value; NotifyOfPropertyChange(() => SrcCH); }
        }

        /// <summary>
        /// 节目ID选择
        /// </summary>
        static int progID;
        /// <summary>
        /// Static, like pollTimeID, so the last value chosen in any instance carries over to the
        /// next dialog unless the constructor or a message overwrites it.
        /// </summary>
        public int ProgID
        {
            get { return progID; }
            set { progID = value; NotifyOfPropertyChange(() => ProgID); }
        }

        string progName = (string)System.Windows.Application.Current.TryFindResource("Lang_Prog_Prog");
        /// <summary>
        /// 节目名称
        /// </summary>
        public string ProgName
        {
            get { return progName; }
            set { progName = value; NotifyOfPropertyChange(() => ProgName); }
        }

        public List<string> CbxProgID { get; set; }

        /// <summary>
        /// 轮询时间的选择
        /// </summary>
        public List<string> CbxPollTime { get; set; }

        /// <summary>
        /// 轮询时间的选择
        /// </summary>

        static int pollTimeID;
        public int PollTimeID
        {
            get { return pollTimeID; }
            set { pollTimeID = value; NotifyOfPropertyChange(() => PollTimeID); }
        }
        public bool isParentNode = false;


        /// <summary>
        /// 是否为父节点 父节点可以设置ID 其余均不可设置
        /// </summary>
        public bool IsParentNode
        {
            get { return isParentNode; }
            set { isParentNode = value; NotifyOfPropertyChange(() => IsParentNode); }
        }
        #endregion
        DMS.Splice.BaseSignalViewModel signal;
        public OptProgrammeViewModel(SplicePaneViewModel SPVM, DMS.Splice.BaseSignalViewModel _signal)
        {
            // Takes the pane's mediator and registers this instance with it so that ReceiveMessage
            // is called; UserControl_Unloaded ends the registration.
            this.mediator = SPVM.mediator;

            this.Mode = 264175616;

            this.mediator.Registor(this);

            this.signal = _signal;

            // Requires a non-null _signal, since its Index is read here before any null check.
            this.srcCH = _signal.Index;

            this.InitData();

            this.ProgName = (string)System.Windows.Application.Current.TryFindResource("Lang_Prog_Prog");

            if (_signal != null && _signal is IPSignalViewModel)
            {
                IPSignalViewModel nSignal = (IPSignalViewModel)_signal;
                // A signal with SubIndex 0 is a parent node; a sub-signal with SubIndex 1 to 4 has
                // combo index SubIndex - 1, for example SubIndex 3 gives index 2.
                if (nSignal.Index > 0 && nSignal.SubIndex == 0)
                {
                    this.IsParentNode = true;
                    // For a parent node, preselects the first slot number not yet in the signal's
                    // ProgIDList.
                    this.InitProgIdSignal();
                }
                else
                {
                    this.IsParentNode = false;
                    if (nSignal.SubIndex >= 1 && nSignal.SubIndex <= 4)
                        this.ProgID = nSignal.SubIndex - 1;
                }
            }
        }

        public override void ReceiveMessage(int mode, object data)
        {
            // Expects a List<int> of slot numbers 1 to 4 already in use; anything else is ignored.
            // With {1, 2} the first free number is 3, so ProgID becomes 2; if all four are taken,
            // ProgID keeps its previous value.
            if (mode == (int)SVMMessageMenu.SEND_PROGNODEPARENT_ID)
            {
                if (data == null ||
                    !(data is List<int>))
                    return;

                List<int> ProgIDList = data as List<int>;

                for (int i = 1; i <= 4; i++)
                {
                    if (!ExistProgid(i, ProgIDList))
                    {
                        this.ProgID = i - 1;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 判断一个ID是否存在
        /// </summary>
        /// <param name="SearchID"></param>
        /// <param name="lsData"></param>
        /// <returns></returns>
        private bool ExistProgid(int SearchID, List<int> lsData)
        {
            // A linear search that gives the same result as List.Contains; a null list throws.
            for (int i = 0; i < lsData.Count; i++)
            {
                if (SearchID == lsData[i])
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            //初始化ProgID
            CbxProgID = new List<string>();
            // The labels "1" to "4" sit at indexes 0 to 3, which is why slot number n is stored as
            // ProgID n - 1.
            for (int i = 1; i <= 4; i++)
            {
                CbxProgID.Add(i.ToString());
            }

            //初始化轮询时间
            CbxPollTime = new List<string>();
            // Ten entries: index 0 is "5" and index 9 is "50".
            for (int i = 1; i <= 10; i++)
            {
                CbxPollTime.Add((i * 5).ToString());
            }

        }

        /// <summary>
        /// 初始化ProgId信号线
        /// </summary>
        private void InitProgIdSignal()
        {
            if (signal != null &&
                (signal is IPSignalViewModel))
            {
                IPSignalViewModel nSignal = (IPSignalViewModel)signal;
                // Repeats the parent-node test from the constructor; a null ProgIDList makes
                // ProgIdIsExistence throw.
                if (nSignal.Index > 0 && nSignal.SubIndex == 0)
                {
                    List<int> progList = nSignal.ProgIDList;
                    for (int i = 1; i <= 4; i++)
                    {
                        if (!ProgIdIsExistence(i, progList))
                        {
                            this.ProgID = i - 1;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 判断添加的ProgId是否存在
        /// </summary>
        /// <param name="index"></param>
        /// <param name="progList"></param>
        /// <returns></returns>
        private bool ProgIdIsExistence(int index, List<int> progList)
        {
            for (int i = 0; i < progList.Count; i++)
            {
                if (index == progList[i])
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 得到轮询时间的值
        /// </summary>
        /// <returns></returns>
        public int GetPollTime()
        {
            // PollTimeID must stay within 0 to 9; for example, 3 reads "20" and returns 20, while
            // an out-of-range index throws ArgumentOutOfRangeException.
            return Convert.ToInt32(CbxPollTime[PollTimeID]);
        }

        #region 事件
        /// <summary>
        /// 得到当前窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        private Window GetWindow(object sender)
        {
            // sender must be the OptProgrammeView itself; for any other type the cast yields null
            // and Window.GetWindow throws.
            return Window.GetWindow(sender as OptProgrammeView);
        }

        public void Save_Click(object sender, RoutedEventArgs e)
        {
            // WPF accepts DialogResult only on a window opened with ShowDialog, which then returns
            // this value to its caller.
            GetWindow(sender).DialogResult = true;
            GetWindow(sender).Close();
        }

        public void Cancel_Click(object sender, RoutedEventArgs e)
        {
            //取消不进行处理
            GetWindow(sender).DialogResult = false;
            GetWindow(sender).Close();
        }

        public void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Ends the registration made in the constructor.
            mediator.UnRegistor(this);
        }
        #endregion
    }
}
