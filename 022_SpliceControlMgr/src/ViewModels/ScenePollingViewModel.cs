/*
 * Runs scene polling for the selected wall in two ways. For local polling the user picks and
 * orders scenes in TempPollContextualList, StartBtn_Click copies the checked ones into
 * PollContextualList and CanpollIndex, and StartTimer drives a DispatcherTimer that sends
 * MSG_MAIN_ROLL_OVER with the next scene index each interval. For device polling
 * StartDeviceLoop_Click packs the selection and interval into a CMDLoopProtocol for the mediator,
 * with read, stop and restore counterparts. The timer, PollNum, IsStar and IsStop live on the
 * shared SplicePaneViewModel, so other view models see the same polling state.
 */
using Caliburn.Micro;
using DMS.Data;
using DMS.Interface;
using DMS.Module;
using DMS.Splice;
using DMS_Datas.Protocols;
using PELRIMEX.MVVMUtils.Controls;
using PELRIMEX.NLogger;
using SpliceControlMgr.NET;
using SpliceControlMgr.Views.Others;
using SpliceControlMgr.Views.Setting;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Application = System.Windows.Application;
using DMS.Models;

namespace SpliceControlMgr.ViewModels
{
    public class ScenePollingViewModelProperty : SceneViewModelProperty
    {
        #region 属性
        /// <summary>
        /// 拼控创建的视图模型
        /// </summary>
        private SplicePaneViewModel vm;
        public SplicePaneViewModel VM
        {
            get { return vm; }
            set
            {
                vm = value;
                NotifyOfPropertyChange(() => VM);
            }
        }

        public OneToOne PollView = null;

        /// <summary>
        /// 临时选择的预案队列
        /// </summary>
        private ObservableCollection<SceneViewMode> tempPollContextualList = new ObservableCollection<SceneViewMode>();
        public ObservableCollection<SceneViewMode> TempPollContextualList
        {
            get { return tempPollContextualList; }
            set
            {
                tempPollContextualList = value;
                NotifyOfPropertyChange(() => TempPollContextualList);
            }
        }

        /// <summary>
        /// 轮询的预案队列
        /// </summary>
        private ObservableCollection<SceneViewMode> pollContextualList = new ObservableCollection<SceneViewMode>();
        public ObservableCollection<SceneViewMode> PollContextualList
        {
            get { return pollContextualList; }
            set
            {
                pollContextualList = value;
                NotifyOfPropertyChange(() => PollContextualList);
            }
        }

        private SplicePaneViewModel parent;
        public SplicePaneViewModel Parent
        {
            get { return parent; }
            set
            {
                parent = value;
                NotifyOfPropertyChange(() => Parent);
            }
        }

        /// <summary>
        /// 可以轮巡的预案标题id
        /// </summary>
        private ObservableCollection<SceneViewMode> canpollIndex = new ObservableCollection<SceneViewMode>();

        public ObservableCollection<SceneViewMode> CanpollIndex
        {
            get { return canpollIndex; }
            set
            {
                canpollIndex = value;
                NotifyOfPropertyChange(() => CanpollIndex);
            }
        }

        private int minTime;

        public int MinTime
        {
            get { return minTime; }
            set
            {
                minTime = value;
                NotifyOfPropertyChange(() => MinTime);
            }
        }

        /// <summary>
        /// The dialog's defaults are 0 minutes and 10 seconds, which gives 10 s, the shortest
        /// interval the start methods accept.
        /// </summary>
        private int secTime = 10;

        public int SecTime
        {
            get { return secTime; }
            set
            {
                secTime = value;
                NotifyOfPropertyChange(() => SecTime);
            }
        }
        #endregion
    }

    public class ScenePollingViewModel : ScenePollingViewModelProperty
    {
        /// <summary>
        /// Counts the scenes already sent in the current run; PollIndex modulo the CanpollIndex
        /// count picks the next scene.
        /// </summary>
        public int PollIndex = 0;
        public int Seconds = 5;

        public ScenePollingViewModel(SplicePaneViewModel vm)
        {
            VM = vm;
        }

        /// <summary>
        /// If polling was not stopped, scenes checked in the dialog get RollIsSele set on the
        /// wall's scene list, matched by Index through a 400-slot flag array. If it was stopped,
        /// IsStop is cleared so the next dialog session starts fresh.
        /// </summary>
        public void Unloaded()
        {
            //这里不需要停止轮巡
            if (!VM.IsStop)
            {
                var tempunselectArray = new int[400];
                foreach (var scene in TempPollContextualList)
                {
                    if (scene.IsSelected == true)
                    {
                        tempunselectArray[scene.Index] = 1;
                    }
                }
                foreach (var scene in VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList)
                    if (scene.IsExist)
                        if (tempunselectArray[scene.Index] == 1)
                            scene.RollIsSele = true;
            }
            else
                VM.IsStop = false;
        }

        /// <summary>
        /// 上移
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void Up_Click(object view, RoutedEventArgs e)
        {
            // Iterates a snapshot because the loop removes and reinserts items in the live list.
            var selList = new ObservableCollection<SceneViewMode>(TempPollContextualList);
            foreach (var scen in selList)
            {
                if (scen.IsSelected == true)
                {
                    var idx = TempPollContextualList.IndexOf(scen);
                    // An item moves only when the one above is unchecked, so adjacent checked
                    // items move as a block. Example: [A, B*, C*] becomes [B, A, C*] and then [B,
                    // C, A].
                    if (idx > 0 && TempPollContextualList[idx - 1].IsSelected == false)
                    {
                        TempPollContextualList.Remove(scen);
                        TempPollContextualList.Insert(idx - 1, scen);
                    }
                }
            }
        }

        /// <summary>
        /// 下移
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void Down_Click(object view, RoutedEventArgs e)
        {
            var selList = new ObservableCollection<SceneViewMode>(TempPollContextualList);
            // Walks from the end so that, in a run of checked items, the lowest one moves first
            // and frees the slot for the one above it.
            for (var i = selList.Count() - 1; i >= 0; i--)
            {
                if (selList[i].IsSelected == true)
                {
                    var idx = TempPollContextualList.IndexOf(selList[i]);
                    // selList is a copy of the same length, so this bound keeps the last item in
                    // place; an item also stays put when the one below is checked.
                    if (idx < (selList.Count() - 1) && TempPollContextualList[idx + 1].IsSelected != true)
                    {
                        TempPollContextualList.Remove(selList[i]);
                        TempPollContextualList.Insert(idx + 1, selList[i]);
                    }
                }
            }
        }

        /// <summary>
        /// 恢复
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void Restore_Click(object view, RoutedEventArgs e)
        {
            // Builds the list again from the existing scenes of the wall as new entries, so any
            // earlier checks and custom order are dropped.
            TempPollContextualList.Clear();
            foreach (var scene in Parent.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList)
            {
                if (scene.IsExist == true)
                {
                    var model = new SceneViewMode();
                    model.Index = scene.Index;
                    model.Name = scene.Name;
                    model.Remark = scene.Remark;
                    TempPollContextualList.Add(model);
                }
            }
        }

        /// <summary>
        /// 开始轮询
        /// </summary>
        /// <param name="v"></param>
        public bool StartBtn_Click(ScenePollingView v)
        {
            //操作日志
            Logger.Instance.AddLog(Application.Current.TryFindResource("Lang_Splice_Set_MenuStarPoll") as string, null, LogType.Info, Params.UserName, "SpliceControl_Name");
            // CanpollIndex must be filled before StartTimer, which indexes into it.
            CanpollIndex.Clear();
            foreach (var name in TempPollContextualList)
            {
                if (name.IsSelected == true)
                    CanpollIndex.Add(name);
            }
            var sec = 10;
            // Total interval in seconds from the minute and second fields; 1 min 5 s gives 65.
            // Anything under 10 s is rejected with a message and the dialog stays open.
            sec = (Convert.ToInt32(v.MinMun.Num) * 60) + Convert.ToInt32(v.SecMun.Num);
            if (sec >= 10)
            {
                PollContextualList.Clear();
                foreach (var scene in TempPollContextualList)
                {
                    if (scene.IsSelected == true)
                    {
                        PollContextualList.Add(scene);
                    }
                }

                // With no checked scene the dialog stays open with a hint and the method returns
                // false; true means polling started and the window was closed.
                if (PollContextualList.Count() > 0)
                {
                    VM.IsStar = true;
                    StartTimer(sec);
                    var win = Window.GetWindow(v);
                    win.Close();
                }
                else
                {
                    Hwnd.SetWindowHwndSource(v);
                    ExMessageBox.Show(Application.Current.TryFindResource("Lang_Splice_Menu_CheckPoll") as string, Hwnd.TmpHandle, Application.Current.TryFindResource("Lang_Splice_Menu_Hint") as string, PromptBoxButton.OK, PromptBoxImage.Information);
                    return false;
                }
            }
            else
            {
                Hwnd.SetWindowHwndSource(v);
                ExMessageBox.Show(Application.Current.TryFindResource("Lang_Splice_Menu_PollTime") as string, Hwnd.TmpHandle, Application.Current.TryFindResource("Lang_Splice_Menu_Hint") as string, PromptBoxButton.OK, PromptBoxImage.Information);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 停止轮询
        /// </summary>
        public void StopBtn_Click()
        {
            //操作日志
            Logger.Instance.AddLog(Application.Current.TryFindResource("Lang_Splice_Set_MenuEndPoll") as string, null, LogType.Info, Params.UserName, "SpliceControl_Name");
            // Does nothing when no timer exists. It also runs from PollTimer_Tick when the
            // connection drops.
            if (VM.PollTimer != null)
            {
                VM.PollTimer.Stop();
                VM.PollTimer = null;
                // Saved before PollNum is reset so that the closing MSG_MAIN_ROLL_OVER names the
                // last scene shown.
                int lastseneindex = VM.PollNum;
                VM.IsStop = true;
                VM.IsStar = false;
                VM.SelectedScreenWall.SpliceWallVM.Poll_Image = null;    //切换墙面图片
                VM.SelectedScreenWall.SpliceWallVM.IsPoll = false;
                VM.PollNum = 0;
                foreach (var scene in VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList)
                    if (scene.IsExist) scene.RollIsSele = false;
                VM.mediator.SendMessage((int)ConstantMsg.MSG_MAIN_ROLL_OVER, lastseneindex);
                // Also switches off device-side polling on every wall, indices 0 through
                // ScreenWallVMList.Count - 1, not just the selected one.
                for (var i = 0; i < VM.ScreenWallVMList.Count; ++i)
                {
                    var protocol = new CMDLoopProtocol();
                    protocol.nWall_ID = i;
                    VM.mediator.SendMessage((int)ConstantMsg.MSG_MAIN_DISABLE_ROLL, protocol);
                }
            }
        }

        public void SeleteAll(object view, RoutedEventArgs e)
        {
            foreach (var scen in TempPollContextualList)
            {
                scen.IsSelected = true;
            }
        }

        public void UnselectAll(object view, RoutedEventArgs e)
        {
            foreach (var scen in TempPollContextualList)
            {
                scen.IsSelected = false;
            }
        }

        /// <summary>
        /// 判断轮询的定时器是否启动了
        /// </summary>
        /// <returns></returns>
        public bool IsTimerRunning()
        {
            // True exactly while a DispatcherTimer is stored on the shared VM, whichever instance
            // created it.
            return VM.PollTimer == null ? false : true;
        }

        /// <summary>
        /// 停止时间
        /// </summary>
        public void StopTimer()
        {
            // Only stops and drops the timer; unlike StopBtn_Click it leaves IsStar, PollNum and
            // the wall's poll state as they are and sends no message.
            if (VM.PollTimer != null)
            {
                VM.PollTimer.Stop();
                VM.PollTimer = null;
            }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        /// <param name="sec"></param>
        public void StartTimer(int sec)
        {
            // A timer already running blocks a second start, so a start call has no effect until
            // StopBtn_Click or StopTimer clears PollTimer.
            if (VM.PollTimer == null)
            {
                Seconds = sec;
                PollIndex = 0;
                VM.PollTimer = new DispatcherTimer();
                if (PollContextualList != null && PollContextualList.Count() > 0)
                {
                    // The first scene is sent at once instead of waiting one interval. With three
                    // scenes, index 0 is sent here, and ticks then send 1, 2, 0, 1, and so on.
                    var destIndex = PollIndex % CanpollIndex.Count;
                    PollIndex++;
                    VM.PollNum = CanpollIndex[destIndex].Index;
                    VM.mediator.SendMessage((int)ConstantMsg.MSG_MAIN_ROLL_OVER, CanpollIndex[destIndex].Index);
                    // Seconds is in seconds, so 65 gives a 65000 ms interval.
                    VM.PollTimer.Interval = TimeSpan.FromMilliseconds(Seconds * 1000);
                    VM.PollTimer.Tick += PollTimer_Tick;
                    VM.PollTimer.Start();
                }
            }
        }

        private void PollTimer_Tick(object sender, EventArgs e)
        {
            // A lost connection ends polling through the full stop path, including its wall reset
            // and device disable messages, instead of sending another scene.
            if (!VM.IsConnection)
            {
                StopBtn_Click();
                return;
            }
            var destIndex = PollIndex % CanpollIndex.Count;
            PollIndex++;
            VM.PollNum = CanpollIndex[destIndex].Index;
            VM.mediator.SendMessage((int)ConstantMsg.MSG_MAIN_ROLL_OVER, CanpollIndex[destIndex].Index);
        }

        /// <summary>
        /// 读取终端存储的轮询数据
        /// </summary>
        public void ReadDeviceLoop_Click(ScenePollingView v)
        {
            // Asks the device for the loop plan it holds for the selected wall; a null reply
            // leaves the dialog unchanged.
            var Info = SendToServerService.SendReadLoopInfo(new CMDLoopProtocol() { nWall_ID = VM.SelectedScreenWallIndex });
            if (Info != null)
            {
                // A stored time above 10 s is split into the fields, so 125 becomes 2 min 5 s; a
                // time of exactly 10 or less leaves the fields as they are.
                if (Info.SPlan.time > 10)
                {
                    MinTime = Info.SPlan.time / 60;
                    SecTime = Info.SPlan.time % 60;
                    v.MinMun.Num = MinTime;
                    v.SecMun.Num = SecTime;
                }

                // Checks the entries whose Index is in the device plan. Entries that were already
                // checked stay checked, and plan indices with no entry are skipped.
                if (Info.SPlan.wallID == VM.SelectedScreenWallIndex && Info.SPlan.listPlan.Count > 0 && TempPollContextualList.Count > 0)
                {
                    for (int i = 0; i < Info.SPlan.listPlan.Count; ++i)
                    {
                        for (int j = 0; j < TempPollContextualList.Count; ++j)
                        {
                            if (Info.SPlan.listPlan[i] == TempPollContextualList[j].Index)
                            {
                                TempPollContextualList[j].IsSelected = true;
                                break;
                            }
                        }
                    }
                }
            }
        }

        public void StartDeviceLoop_Click(ScenePollingView v)
        {
            // IsEnableLoopStatus is set before any check below, so it stays true even when nothing
            // is sent.
            VM.IsEnableLoopStatus = true;
            CMDLoopProtocol ctl = new CMDLoopProtocol();
            ctl.Plan = new SplicePlan();
            ctl.nWall_ID = VM.SelectedScreenWallIndex;
            ctl.Plan.wallID = VM.SelectedScreenWallIndex;
            ctl.Plan.enable = 1;
            var sec = (Convert.ToInt32(v.MinMun.Num) * 60) + Convert.ToInt32(v.SecMun.Num);
            // The interval is raised to at least 10 s; 0 min 7 s is sent as 10.
            ctl.Plan.time = (sec >= 10 ? sec : 10);
            CanpollIndex.Clear();
            foreach (var name in TempPollContextualList)
            {
                if (name.IsSelected == true)
                    CanpollIndex.Add(name);
            }

            if (ctl.Plan.time >= 10)
            {
                PollContextualList.Clear();
                foreach (var scene in TempPollContextualList)
                {
                    if (scene.IsSelected == true)
                    {
                        PollContextualList.Add(scene);
                        ctl.Plan.listPlan.Add(scene.Index);
                    }
                }

                // The plan is sent only with two or more checked scenes; with fewer, nothing is
                // sent and the dialog stays open without a message.
                if (PollContextualList.Count() > 0 && ctl.Plan.listPlan.Count > 1)
                {
                    VM.mediator.SendMessage((int)ConstantMsg.MSG_MAIN_ENABLE_ROLL, ctl);
                    VM.IsStar = true;
                    var win = Window.GetWindow(v);
                    win.Close();
                }
            }
        }

        public void StopDeviceLoop_Click(ScenePollingView v)
        {
            // Sends a disable message for every wall index, not only the selected wall.
            for (var i = 0; i < VM.ScreenWallVMList.Count; ++i)
            {
                var protocol = new CMDLoopProtocol();
                protocol.nWall_ID = i;
                VM.mediator.SendMessage((int)ConstantMsg.MSG_MAIN_DISABLE_ROLL, protocol);
            }
        }

        public void RestoreDeviceLoop_Click(ScenePollingView v)
        {
            var ctl = new CMDLoopProtocol();
            ctl.nWall_ID = VM.SelectedScreenWallIndex;
            // Sends MSG_MAIN_RECOVER_LIST with only the selected wall's id filled in.
            VM.mediator.SendMessage((int)ConstantMsg.MSG_MAIN_RECOVER_LIST, ctl);
        }
    }
}
