/*
 * Synchronizes scenes of the selected wall through the mediator and tracks each reply. Read sends
 * MSG_MAIN_SYNSCENE; the reply reaches ReceiveMessage, and ReadSeneIndexSet turns its id list into
 * CanSynContextualList. Syn_Click sends one MSG_MAIN_STARSYNSCENE per checked scene and lists each
 * as pending in SyncList. SyncSene then marks each reply as success or failure and counts them,
 * and once the count reaches SceneNum it hides the progress view after three seconds. The view
 * model registers with the mediator when built and must be unregistered through Unloaded.
 */
using Caliburn.Micro;
using DMS.Data;
using DMS.Interface;
using DMS.Module;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using PELRIMEX.MVVMUtils.Controls;
using PELRIMEX.NLogger;
using SpliceControlMgr.NET;
using SpliceControlMgr.Views.Others;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using Application = System.Windows.Application;

namespace SpliceControlMgr.ViewModels
{
    public class SceneSynViewModelProperty:Colleague
    {
        public SplicePaneViewModel parent;

        public SplicePaneViewModel Parent
        {
            get { return parent; }
            set
            {
                parent = value;
                NotifyOfPropertyChange(() => Parent);
            }
        }

        private bool isSyncVisibility;

        public bool IsSyncVisibility
        {
            get { return isSyncVisibility; }
            set
            {
                isSyncVisibility = value;
                NotifyOfPropertyChange(()=>IsSyncVisibility);
            }
        }

        #region 选中要合成的场景列表

        private ObservableCollection<SceneViewMode> canSynContextualList = new ObservableCollection<SceneViewMode>();

        /// <summary>
        /// 选中要合成的场景列表
        /// </summary>
        public ObservableCollection<SceneViewMode> CanSynContextualList
        {
            get { return canSynContextualList; }
            set
            {
                canSynContextualList = value;
                NotifyOfPropertyChange(() => CanSynContextualList);
            }
        }

        private ObservableCollection<Syncvm> syncList = new ObservableCollection<Syncvm>();

        /// <summary>
        /// 要合成的用来显示场景队列
        /// </summary>
        public ObservableCollection<Syncvm> SyncList
        {
            get { return syncList; }
            set
            {
                syncList = value;
                NotifyOfPropertyChange(() => SyncList);
            }
        }
        #endregion

        /// <summary>
        /// SceneNum holds the number of scenes requested by the last Syn_Click, and SycSceneNum the
        /// replies received since then; when they are equal the run is complete.
        /// </summary>
        public int SceneNum { get; set; }
        public int SycSceneNum { get; set; }
    }

    public class SceneSynViewModelFunc : SceneSynViewModelProperty
    {
        /// <summary>
        /// 向终端读并设置场景索引
        /// </summary>
        /// <param name="Index"></param>
        public void ReadSeneIndexSet(List<int> Index)
        {
            // A null list leaves both lists unchanged; otherwise the previous candidates and the
            // sync status list are both discarded.
            if (Index != null)
            {
                CanSynContextualList.Clear();
                SyncList.Clear();
                foreach (var model in Index)
                {
                    var vm = new SceneViewMode();
                    // The display name is the localized prefix followed by the number, so id 3
                    // shows as the prefix plus "3".
                    vm.Name = Application.Current.TryFindResource("Lang_Splice_Menu_ContextualVM") as string + model.ToString();
                    vm.Index = model;
                    CanSynContextualList.Add(vm);
                }
            }
        }

        /// <summary>
        /// 统计终端返回的次数
        /// </summary>
        /// <param name="data"></param>
        public void SyncSene(object data)
        {
            SycSceneNum++;
            // The payload is the second element of an object array, cast to SyncscReturns.
            SyncscReturns stats = (SyncscReturns)((object[])data)[1];
            // A nonzero nSceneId marks entries whose Index equals SceneId as synced (1); otherwise
            // they are marked failed (-1). Entries not yet replied to keep 0.
            if (stats.nSceneId != 0)
            {
                foreach (var v in SyncList)
                {
                    if (v.Index == stats.SceneId)
                    {
                        v.IsSynced = 1;
                    }
                }
            }
            else
            {
                foreach (var v in SyncList)
                {
                    if (v.Index == stats.SceneId)
                    {
                        v.IsSynced = -1;
                    }
                }
            }

            // Counts replies and not successes, so with three scenes requested the third reply of
            // any kind starts the hide thread.
            if (SycSceneNum == SceneNum)
            {
               Thread thread = new Thread(new ThreadStart(IsSyncUnVisible));
                thread.SetApartmentState(ApartmentState.STA);
                thread.Priority = ThreadPriority.Highest;
                thread.IsBackground = true; // 设置了属性在界面关闭时就立即关闭.
                thread.Start();
            }
        }

        public void IsSyncUnVisible()
        {
            // The three-second wait runs on the separate background thread from SyncSene, so the
            // status list stays visible briefly after the last reply without blocking the caller.
            Thread.Sleep(3000);
            IsSyncVisibility = false;
        }
    }


    public class SceneSynViewModel : SceneSynViewModelFunc
    {

        public ObservableCollection<SceneViewMode> SynContextualList = new ObservableCollection<SceneViewMode>();

        public SceneSynViewModel(IMediator mpater, SplicePaneViewModel VM)
        {
            // Mode sets the message base this colleague registers under; Registor then routes
            // mediator messages to ReceiveMessage until Unloaded calls UnRegistor.
            Mode = (int)ConstantMsg.MSG_MAIN_BASE;
            this.mediator = mpater;
            mpater.Registor(this);
            Parent = VM;
        }

        public void Unloaded()
        {
            mediator.UnRegistor(this);
        }

        public override void ReceiveMessage(int mode, object data)
        {
            switch (mode)
            {
                case (int)ConstantMsg.MSG_MAIN_SYNSCENE:
                    // The scene id list is the second element of the object array, matching the
                    // layout SyncSene expects for its own message.
                    List<int> index = (List<int>)(((object[])data)[1]);
                    ReadSeneIndexSet(index);
                    break;
                case (int)ConstantMsg.MSG_MAIN_STARSYNSCENE:
                    SyncSene(data);
                    break;
            }
        }

        /// <summary>
        /// 读取场景数量
        /// </summary>
        public void Read()
        {
            //操作日志
            Logger.Instance.AddLog(Application.Current.TryFindResource("Lang_Splice_Set_MenuReadConID") as string, null, LogType.Info, Params.UserName, "SpliceControl_Name");
            // Sends SpliceWallVM.Index - 1, so wall Index 1 is requested as 0; Syn_Click uses the
            // same offset.
            this.mediator.SendMessage((int)ConstantMsg.MSG_MAIN_SYNSCENE, Parent.SelectedScreenWall.SpliceWallVM.Index - 1);
        }

        /// <summary>
        /// 合成按钮
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void Syn_Click(object view, RoutedEventArgs e)
        {
            //操作日志
            Logger.Instance.AddLog(Application.Current.TryFindResource("Lang_Splice_Set_MenuSynCon") as string, null, LogType.Info, Params.UserName, "SpliceControl_Name");
            // Both counters are reset before anything is sent, so replies from an earlier run
            // cannot complete this one.
            SceneNum = 0;
            SycSceneNum = 0;
            SyncList.Clear();
            this.mediator.TargetColleagueReceive((int)ConstantMsg.MSG_MAIN_DISENABlED, (int)ConstantMsg.MSG_MAIN_DISENABlED, true);
            // A new collection is assigned each time; since this is a plain field, no change
            // notification is raised.
            SynContextualList = new ObservableCollection<SceneViewMode>();
            foreach (var scene in CanSynContextualList)
            {
                if (scene.IsSelected == true)
                {
                    SynContextualList.Add(scene);
                }
            }
            
            if (SynContextualList.Count > 0)
            {
                SceneNum = SynContextualList.Count;
                IsSyncVisibility = true;
                // SyncList is filled on the application dispatcher thread, which is where
                // collections bound to the view are updated.
                Task.Factory.StartNew(() => {
                    Application.Current.Dispatcher.Invoke(() => {
                        IsSycVisible();
                    });
                });
                DispatcherHelper.DoEvents();
                // The wall's scene view model is replaced with a new one before the clear and sync
                // messages go out, so scenes arrive into an empty list.
                Parent.SelectedScreenWall.SpliceWallVM.Scenes = new ViewModels.SpliceScenesViewModel(this.mediator, Parent);
                this.mediator.TargetColleagueReceive((int)ConstantMsg.MSG_MAIN_CLEAR_SCENE, (int)ConstantMsg.MSG_MAIN_STARSYNSCENE, Parent.SelectedScreenWall.SpliceWallVM.Index);
                foreach (var scene in SynContextualList)
                {
                    this.mediator.SendMessage((int)ConstantMsg.MSG_MAIN_STARSYNSCENE, new object[] { (Parent.SelectedScreenWall.SpliceWallVM.Index - 1), scene.Index });
                    // Waits 80 ms between sends, blocking the calling thread for about 80 ms per
                    // scene.
                    System.Threading.Thread.Sleep(80);
                }
            }
            else
            {
                // With no checked scene a modal notice is shown, owned by the window handle in
                // Hwnd.TmpHandle; the lists and counters stay cleared.
                var alert = new PointDialogout()
                {
                    Width = 300,
                    Height = 200,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner,
                    Message = Application.Current.TryFindResource("Lang_Splice_Set_CheckM") as string
                };
                WindowInteropHelper wih = new WindowInteropHelper(alert);
                wih.Owner = Hwnd.TmpHandle;
                alert.ShowDialog();
            }
            return;
        }

        /// <summary>
        /// 合成场景状态的设置
        /// </summary>
        public void IsSycVisible()
        {
            if (SynContextualList.Count > 0)
            {
                foreach (var scene in SynContextualList)
                {
                    // Each scene starts with status 0 (pending) until SyncSene sets 1 or -1.
                    var vm = new Syncvm(scene.Index, 0);
                    SyncList.Add(vm);
                }
            }
        }

        /// <summary>
        /// 选择所有要合成的场景
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void SeleteAll(object view, RoutedEventArgs e)
        {
            foreach (var scene in CanSynContextualList)
            {
                scene.IsSelected = true;
            }
        }

        /// <summary>
        /// 取消选择所有要合成的场景
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void UnselectAll(object view, RoutedEventArgs e)
        {
            foreach (var scene in CanSynContextualList)
            {
                scene.IsSelected = false;
            }
        }

        public delegate void ParameterizedThreadStart(object obj);
    }

    /// <summary>
    /// Row of the sync progress list: Index is the scene id, and IsSynced is 0 while pending, 1 on
    /// success and -1 on failure, as set by IsSycVisible and SyncSene.
    /// </summary>
    public class Syncvm : PropertyChangedBase
    {
        private int index;
        private int isSynced;

        public int Index
        {
            get { return index; }
            set
            {
                index = value;
                NotifyOfPropertyChange(() => Index);
            }
        }

        public int IsSynced
        {
            get { return isSynced; }
            set
            {
                isSynced = value;
                NotifyOfPropertyChange(() => IsSynced);
            }
        }

        public Syncvm(int idex, int status)
        {
            // Assigns the fields directly, so building a row raises no property-change
            // notification.
            index = idex;
            isSynced = status;
        }
    }
}
