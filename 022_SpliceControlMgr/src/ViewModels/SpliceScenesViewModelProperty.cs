/*
 * Defines a scene container and a per-scene object whose handlers turn UI input into scene
 * messages. The container holds a fixed 32-slot array, an observable list of SceneViewMode items
 * and a flag for list or image mode. Most handlers write an operation log entry tagged with
 * Params.UserName, read the scene number from the clicked element's Tag and send the matching
 * scene message through the mediator. The double-click handler sends only on a second click. Two
 * other handlers only open a context menu.
 */
using System;
using System.Collections.ObjectModel;
using DMS.Interface;
using DMS.Models;
using DMS.Module;
using DMS.Splice;
using SpliceControlMgr.SQL_ToModel;

namespace SpliceControlMgr.ViewModels
{
    public class SpliceScenesViewModelProperty : BaseModuleViewModel
    {
        /// <summary>
        /// Every instance gets the same fixed UUID, Name and Index 1, so all containers share one
        /// identity.
        /// </summary>
        public SpliceScenesViewModelProperty()
        {
            this.UUID = "C7ABF45F-9576-4064-A405-883446F4FA43";
            this.Name = "Splice_Scene";
            this.Index = 1;
        }

        /// <summary>
        /// The array has 32 slots, all null until filled. Writing an element raises no notice; only
        /// replacing the whole array does.
        /// </summary>
        SceneViewMode[] spliceSceneVMList = new SceneViewMode[32];
        /// <summary>
        /// 当前数据源对象
        /// </summary>
        public SceneViewMode[] SpliceSceneVMList
        {
            get
            {
                return spliceSceneVMList;
            }
            set
            {
                spliceSceneVMList = value;
                NotifyOfPropertyChange(() => SpliceSceneVMList);
            }
        }

        ObservableCollection<SceneViewMode> sceneVMList = new ObservableCollection<SceneViewMode>();
        /// <summary>
        /// 场景对象添加
        /// </summary>
        public ObservableCollection<SceneViewMode> SceneVMList
        {
            get
            {
                return sceneVMList;
            }
            set
            {
                sceneVMList = value;
                NotifyOfPropertyChange(() => SceneVMList);
            }
        }

        bool isListModel;
        //true列表，false图片模式
        public bool IsListModel
        {
            get
            {
                return isListModel;
            }
            set
            {
                isListModel = value;
                NotifyOfPropertyChange(() => IsListModel);
            }
        }
    }

    public class SceneViewMode : SceneViewModeFunc
    {
        public SceneViewMode()
        {
        }

        public SceneViewMode(int _index, string _name)
        {
            this.Index = _index;
            this.Name = _name;
        }


        //打开
        public void Open_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            PELRIMEX.NLogger.Logger.Instance.AddLog(System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_SceneOpen") as string, null, PELRIMEX.NLogger.LogType.INSERT, Params.UserName, "SpliceControl_Name");
            // Tag must hold an integer's text: "3" sends Scene_OpenScene with 3. A non-numeric Tag
            // throws FormatException, and a sender that is not a MenuItem, or has no Tag, throws
            // NullReferenceException.
            int i = int.Parse((sender as System.Windows.Controls.MenuItem).Tag.ToString());
            this.mediator.SendMessage((int)SpliceMessage.Scene_OpenScene, i);
        }
        //保存
        public void Save_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Save and edit register the sender's window handle before logging and sending; open
            // and delete do not.
            DMS.Data.Hwnd.SetWindowHwndSource(sender);
            PELRIMEX.NLogger.Logger.Instance.AddLog(System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_SceneSave") as string, null, PELRIMEX.NLogger.LogType.INSERT, Params.UserName, "SpliceControl_Name");
            int i = int.Parse((sender as System.Windows.Controls.MenuItem).Tag.ToString());
            this.mediator.SendMessage((int)SpliceMessage.Scene_SaveScene, i);
        } 
        //编辑
        public void Edit_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            DMS.Data.Hwnd.SetWindowHwndSource(sender);
            PELRIMEX.NLogger.Logger.Instance.AddLog(System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_SceneEdit") as string, null, PELRIMEX.NLogger.LogType.INSERT, Params.UserName, "SpliceControl_Name");
            int i = int.Parse((sender as System.Windows.Controls.MenuItem).Tag.ToString());
            this.mediator.SendMessage((int)SpliceMessage.Scene_EditScene, i);
        }

        //删除
        public void Delete_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            PELRIMEX.NLogger.Logger.Instance.AddLog(System.Windows.Application.Current.TryFindResource("Lang_Splice_Scene_SceneDelete") as string, null, PELRIMEX.NLogger.LogType.INSERT, Params.UserName, "SpliceControl_Name");
            int i = int.Parse((sender as System.Windows.Controls.MenuItem).Tag.ToString());
            this.mediator.SendMessage((int)SpliceMessage.Scene_DeleteScene, i);
        }

        //删除所有
        public void DeleteAll_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            PELRIMEX.NLogger.Logger.Instance.AddLog(System.Windows.Application.Current.TryFindResource("Lang_Splice_Scene_SceneDeleteAll") as string, null, PELRIMEX.NLogger.LogType.INSERT, Params.UserName, "SpliceControl_Name");
            int i = int.Parse((sender as System.Windows.Controls.MenuItem).Tag.ToString());
            // Delete-all still sends the Tag's number as its data.
            this.mediator.SendMessage((int)SpliceMessage.Scene_DeleteAll, i);
        }
        /// <summary>
        /// 双击
        /// </summary>
        public void Item_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The log entry is written on every left press, single clicks included, while the
            // scene opens only when ClickCount is 2.
            PELRIMEX.NLogger.Logger.Instance.AddLog(System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_SceneOpen") as string, null, PELRIMEX.NLogger.LogType.INSERT, Params.UserName, "SpliceControl_Name");

            if (e.ClickCount == 2)
            {
                // Here the Tag comes from a Border, not a MenuItem.
                int i = int.Parse((sender as System.Windows.Controls.Border).Tag.ToString());
                this.mediator.SendMessage((int)SpliceMessage.Scene_OpenScene, i);
            }
        }


        public void Border_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Anchors Item's context menu to Item and opens it, so Item must already have a
            // ContextMenu.
            this.Item.ContextMenu.PlacementTarget = this.Item;
            this.Item.ContextMenu.IsOpen = true;
        }
        public void SceneMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Walks four parents up from the clicked Grid: a StackPanel, a Grid, a Border, then
            // the outer Grid that owns the context menu. Any other nesting leaves a null reference
            // and throws.
            System.Windows.Controls.StackPanel sp = (sender as System.Windows.Controls.Grid).Parent as System.Windows.Controls.StackPanel;
            System.Windows.Controls.Grid g = sp.Parent as System.Windows.Controls.Grid;
            System.Windows.Controls.Border bd = g.Parent as System.Windows.Controls.Border;
            System.Windows.Controls.Grid maingrid = bd.Parent as System.Windows.Controls.Grid;
            maingrid.ContextMenu.PlacementTarget = maingrid;
            maingrid.ContextMenu.IsOpen = true;
            // Marking the event handled stops it from bubbling further, so outer mouse handlers do
            // not also act on this press.
            e.Handled = true;
        }

        /// <summary>
        /// 单击中间按钮打开场景
        /// </summary>
        /// <param name="view"></param>
        /// <param name="e"></param>
        public void Select_Click(object view, System.Windows.RoutedEventArgs e)
        {
            PELRIMEX.NLogger.Logger.Instance.AddLog(System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_SceneOpen") as string, null, PELRIMEX.NLogger.LogType.INSERT, Params.UserName, "SpliceControl_Name");
            // Reads the Tag of a Button and, like Open, sends Scene_OpenScene on a single click,
            // with no double-click check.
            int i = int.Parse((view as System.Windows.Controls.Button).Tag.ToString());
            this.mediator.SendMessage((int)SpliceMessage.Scene_OpenScene, i);
        }

        /// <summary>
        /// 菜单 添加到轮巡列表
        /// </summary>
        public void Sync_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            PELRIMEX.NLogger.Logger.Instance.AddLog(System.Windows.Application.Current.TryFindResource("Lang_Splice_Set_SyncOpen") as string, null, PELRIMEX.NLogger.LogType.INSERT, Params.UserName, "SpliceControl_Name");
            int i = int.Parse((sender as System.Windows.Controls.MenuItem).Tag.ToString());
            // Adding to the polling list sends Scene_PollAddScene with the same Tag-based scene
            // number.
            this.mediator.SendMessage((int)SpliceMessage.Scene_PollAddScene, i);
        }
    }
}
