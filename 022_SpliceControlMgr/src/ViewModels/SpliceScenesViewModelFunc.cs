/*
 * Keeps the fixed set of numbered scene slots for a splice wall and turns user actions and device
 * sync replies into changes on those slots. Saving a scene, through a dialog or straight into a
 * given slot, copies each window on the selected wall into new window view models with new UUIDs.
 * It then takes a thumbnail through PictureScreenShow and sends the scene out through the mediator
 * with MsgSaveScene. SceneSyc rebuilds a slot from a device sync reply, and SceneOverlaySyc then
 * places overlay windows inside the AREA cards that SceneSyc created, so the card pass has to run
 * first. The delete and clear methods reset slots to their unsaved state, and Scene_Set,
 * Scene_Picture_Set and Scene_Click_Set copy names and thumbnails in from other scene objects.
 * Slots use a one-based Index, so slot n sits at position n - 1 in both SpliceSceneVMList and
 * SceneVMList.
 */
#region Using Directives

#region Generic

using System;

using System.Linq;

using System.Threading;

using System.Windows;

using System.Windows.Media;

using System.Windows.Controls;

#endregion

#region Supernatant

using Caliburn.Micro;


using DMS_Datas.ReturnInfos;

using DMS.Splice;

using DMS.Module;

using DMS.Data;

using PELRIMEX.VisualUtils;

using PELRIMEX.MVVMUtils.Controls;

using SpliceControlMgr.Views.Setting;

using PELRIMEX.UIVisual;


using DMS.Models;

using PELRIMEX.Tools;

using System.Drawing;

using System.Drawing.Imaging;

using System.Drawing.Drawing2D;

using System.IO;

using DMS.Interface;

using System.Windows.Interop;

#endregion

#endregion

namespace SpliceControlMgr.ViewModels
{
    #region SpliceScenesViewModelFunc 场景管理功能类 
  
    /// <summary>
    /// Scene slot operations. SpliceSceneVMList, SceneVMList and mediator are used without
    /// qualification and are not declared here, so they come from the base class chain. The message
    /// ids these methods send are the private constants at the end of the class.
    /// </summary>
    public class SpliceScenesViewModelFunc : SpliceScenesViewModelProperty
    {
        #region SpliceScenesViewModelFunc 初始化方法 - void InitSpliceSceneVMList(SpliceScenesViewModel VM, SplicePaneViewModel Parent)
       
        /// <summary>
        /// 初始化方法
        /// </summary>
        /// <param name="VM">场景集合类</param>
        /// <param name="Parent">场景父级</param>
        public void InitSpliceSceneVMList(SpliceScenesViewModel VM, SplicePaneViewModel Parent)
        {
            // Creates ContextualNum slots, which is 32 by default. Slot kk gets Index kk + 1, and
            // every later lookup in this class relies on that, turning a one-based Index back into
            // position Index - 1.
            for (int kk = 0; kk < ContextualNum; kk++)
            {
                // Each slot starts unsaved, with the localized name text followed by its number,
                // so the third slot gets the text plus "3". If the resource key is missing,
                // TryFindResource gives null and the concatenation leaves only the number.
                var tmp = new SceneViewMode
                {
                    IsExist = false,
                    Index = kk + 1,
                    Name = System.Windows.Application.Current.TryFindResource("Lang_Splice_Menu_ComMode") + (kk + 1).ToString(),
                    ParentWall = VM,
                    UUID = Guid.NewGuid().ToString(),
                    mediator = mediator,
                    IsUseToolTip = Parent.OpenContextualToolTip
                };
                // SpliceSceneVMList is assigned by position, so it must already hold at least
                // ContextualNum positions. The same object goes into both collections, so a change
                // made through one is seen through the other until that position in
                // SpliceSceneVMList is replaced by a new object.
                SpliceSceneVMList[kk] = tmp;
                // SceneVMList is appended to, not assigned by position, so each call adds another
                // ContextualNum entries.
                SceneVMList.Add(tmp);
            }
        }

        #endregion

        #region void SaveScenes_Handel(object data,SpliceScenesViewModel splicescene)

        /// <summary>
        /// 保存场景
        /// </summary>
        /// <param name="data"></param>
        /// <param name="splicescene"></param>
        public void SaveScenes_Handel(object data, SpliceScenesViewModel splicescene)
        {
            // Takes the first unsaved slot in position order. If every slot is saved, the method
            // returns before any dialog is shown.
            SceneViewMode scene = null;
            // data must be a SplicePaneViewModel, since the hard cast throws for any other type.
            SplicePaneViewModel Parent = (SplicePaneViewModel)data;
            foreach (var item in splicescene.SpliceSceneVMList)
            {
                if (!item.IsExist)
                {
                    scene = item;
                    break;
                }
            }
            if (scene == null)
            {
                return;
            }
            // Fills the scene dialog with the slot's current name, number and remark so the user
            // edits from the existing values.
            ContextualSet UC = new ContextualSet();
            UC.NameBox.Text = scene.Name;
            UC.Name = scene.Name;
            UC.IndexBox.Text = scene.Index.ToString();
            UC.RemarkBox.Text = scene.Remark;
            var items = InputDFunc.NewDialog(System.Windows.Application.Current.TryFindResource("Lang_Splice_Menu_ContextualVM") as string, null, UC);
            // Sets the owner of the WPF dialog to a native window handle so that, while modal, it
            // stays over that window.
            WindowInteropHelper helper = new WindowInteropHelper(items);
            helper.Owner = Hwnd.TmpHandle;
            #region
            // ShowDialog returns true only when the dialog is accepted. Cancelling or closing
            // leaves the slot exactly as it was.
            if (items.ShowDialog() == true)
            {
                scene.IsExist = true;
                scene.Name = UC.NameBox.Text;
                scene.Remark = UC.NameBox.Text;
                // An empty or null remark box stores ToolTip as null rather than as an empty
                // string.
                scene.ToolTip = (UC.RemarkBox.Text == "" || UC.RemarkBox.Text == null) ? null : UC.RemarkBox.Text;
                // Every save gets a new UUID, so saving into a slot again gives the scene a new
                // identity.
                scene.UUID = Guid.NewGuid().ToString();
                scene.ParentSpliceWallUUID = Parent.SelectedScreenWall.UUID;
                scene.ParentSpliceWallIndex = Parent.SelectedScreenWall.Index;
                // Both window lists are emptied before the refill so the scene holds only the
                // windows that are on the wall now.
                scene.SplicescenesWindowVMList.Clear();
                scene.SplicescenesOverlayWindowVMList.Clear();
                // Mirrors the saved state into the SceneVMList entry at position Index - 1, so
                // slot 5 updates position 4.
                SceneVMList[scene.Index - 1].IsExist = true;
                SceneVMList[scene.Index - 1].Index = scene.Index;
                SceneVMList[scene.Index - 1].IndexStr = scene.IndexStr;

                // The thumbnail is taken before the windows are copied. The scene is then passed
                // to the splice module with MsgScreenShot so it can use the new image.
                PictureScreenShow(scene, Parent);
                Parent.mediator.TargetColleagueReceive(MsgSpliceModule, MsgScreenShot, scene);



                // Copies each window on the selected wall according to its signal type. AREA
                // windows become an overlay card plus its overlay children, IP windows become
                // IPWindowViewModel, and all other types become NormalWindowViewModel.
                foreach (var item in Parent.SelectedScreenWall.SpliceWallVM.SpliceWindowVMList)
                {
                    if (item.WndModel.Signal.Type == "AREA")
                    {
                        // The card is rebuilt field by field with its own UUID instead of storing
                        // the live window, so the scene keeps the Index, Zindex and sizes the
                        // window had at save time.
                        OverlayCardWindowViewModel OverlayCard = new OverlayCardWindowViewModel();
                        OverlayCard.UUID = Guid.NewGuid().ToString();
                        OverlayCard.ParentWall = item.WndModel.ParentWall;
                        OverlayCard.Index = item.WndModel.Index;
                        OverlayCard.Zindex = item.WndModel.Zindex;
                        OverlayCard.mediator = item.WndModel.mediator;
                        // The data-send size also takes the displayed scale factor, so both size
                        // objects of the copy share one scale.
                        OverlayCard.WndSizeDisplayed.ScaleFactor = item.WndModel.WndSizeDisplayed.ScaleFactor;
                        OverlayCard.WndSizeDataSend.ScaleFactor = item.WndModel.WndSizeDisplayed.ScaleFactor;
                        OverlayCard.WndSizeDisplayed.Left = item.WndModel.WndSizeDisplayed.Left;
                        OverlayCard.WndSizeDisplayed.Top = item.WndModel.WndSizeDisplayed.Top;
                        OverlayCard.WndSizeDisplayed.Width = item.WndModel.WndSizeDisplayed.Width;
                        OverlayCard.WndSizeDisplayed.Height = item.WndModel.WndSizeDisplayed.Height;
                        OverlayCard.WndSizeDisplayed.OverlayHeight = item.WndModel.WndSizeDisplayed.OverlayHeight;
                        OverlayCard.WndSizeDataSend.Left = item.WndModel.WndSizeDataSend.Left;
                        OverlayCard.WndSizeDataSend.Top = item.WndModel.WndSizeDataSend.Top;
                        OverlayCard.WndSizeDataSend.Width = item.WndModel.WndSizeDataSend.Width;
                        OverlayCard.WndSizeDataSend.Height = item.WndModel.WndSizeDataSend.Height;
                        OverlayCard.IsAREAWnd = item.WndModel.IsAREAWnd;
                        OverlayCard.IsEnabled = item.WndModel.IsEnabled;
                        OverlayCard.Signal = item.WndModel.Signal;
                        OverlayCard.IsOverlay = item.WndModel.IsOverlay;
                        OverlayCard.LastSignal = item.WndModel.LastSignal;
                        OverlayCard.Signal.AreaBrush = item.WndModel.Signal.AreaBrush;

                        // Wraps the card with the scene number and the wall index so that the
                        // stored entry can be matched back to its scene and wall.
                        WindowViewModelProperty item1 = new WindowViewModelProperty();
                        item1.WndModel = OverlayCard;
                        item1.SceneIndex = scene.Index;
                        item1.Parentwallindex = Parent.SelectedScreenWall.SpliceWallVM.Index;
                        scene.SplicescenesWindowVMList.Add(item1);
                        // Overlay children go into the separate SplicescenesOverlayWindowVMList.
                        // Each child points at the new card through ParentWnd, not at the live
                        // card.
                        foreach (var overlaywnd in item.WndModel.WndOverlay.OverlayWnds)
                        {
                            var tmp = new OverlayWindowViewModel();
                            tmp.UUID = Guid.NewGuid().ToString();
                            tmp.ParentWall = overlaywnd.ParentWall;
                            tmp.ParentWnd = OverlayCard;
                            tmp.Index = overlaywnd.Index;
                            tmp.Zindex = overlaywnd.Zindex;
                            tmp.mediator = overlaywnd.mediator;
                            // Children take the card's displayed scale factor rather than their
                            // own.
                            tmp.WndSizeDisplayed.ScaleFactor = item.WndModel.WndSizeDisplayed.ScaleFactor;
                            tmp.WndSizeDataSend.ScaleFactor = item.WndModel.WndSizeDisplayed.ScaleFactor;
                            tmp.WndSizeDisplayed.Left = overlaywnd.WndSizeDisplayed.Left;
                            tmp.WndSizeDisplayed.Top = overlaywnd.WndSizeDisplayed.Top;
                            tmp.WndSizeDisplayed.Width = overlaywnd.WndSizeDisplayed.Width;
                            tmp.WndSizeDisplayed.Height = overlaywnd.WndSizeDisplayed.Height;
                            tmp.WndSizeDisplayed.OverlayHeight = overlaywnd.WndSizeDisplayed.OverlayHeight;
                            tmp.WndSizeDataSend.Left = overlaywnd.WndSizeDataSend.Left;
                            tmp.WndSizeDataSend.Top = overlaywnd.WndSizeDataSend.Top;
                            tmp.WndSizeDataSend.Width = overlaywnd.WndSizeDataSend.Width;
                            tmp.WndSizeDataSend.Height = overlaywnd.WndSizeDataSend.Height;
                            tmp.IsAREAWnd = overlaywnd.IsAREAWnd;
                            tmp.IsEnabled = overlaywnd.IsEnabled;
                            tmp.Signal = overlaywnd.Signal;

                            // ResetOverlayPer is not called on this path, so PerH, PerW, PerX and
                            // PerY are taken as they stand on the live child.
                            tmp.PerH = overlaywnd.PerH;
                            tmp.PerW = overlaywnd.PerW;
                            tmp.PerX = overlaywnd.PerX;
                            tmp.PerY = overlaywnd.PerY;

                            WindowViewModelProperty item2 = new WindowViewModelProperty();
                            item2.WndModel = tmp;
                            item2.SceneIndex = scene.Index;
                            item2.Parentwallindex = Parent.SelectedScreenWall.SpliceWallVM.Index;
                            scene.SplicescenesOverlayWindowVMList.Add(item2);
                        }
                    }
                    else if (item.WndModel.Signal.Type == "IP")
                    {
                        // IPWindowViewModel takes the pane in its constructor. The remaining
                        // fields are copied the same way as in the normal branch, without overlay
                        // children.
                        var tmp = new IPWindowViewModel(Parent);
                        tmp.UUID = Guid.NewGuid().ToString();
                        tmp.ParentWall = item.WndModel.ParentWall;
                        tmp.Index = item.WndModel.Index;
                        tmp.Zindex = item.WndModel.Zindex;
                        tmp.mediator = item.WndModel.mediator;
                        tmp.WndSizeDisplayed.ScaleFactor = item.WndModel.WndSizeDisplayed.ScaleFactor;
                        tmp.WndSizeDataSend.ScaleFactor = item.WndModel.WndSizeDisplayed.ScaleFactor;
                        tmp.WndSizeDisplayed.Left = item.WndModel.WndSizeDisplayed.Left;
                        tmp.WndSizeDisplayed.Top = item.WndModel.WndSizeDisplayed.Top;
                        tmp.WndSizeDisplayed.Width = item.WndModel.WndSizeDisplayed.Width;
                        tmp.WndSizeDisplayed.Height = item.WndModel.WndSizeDisplayed.Height;
                        tmp.WndSizeDisplayed.OverlayHeight = item.WndModel.WndSizeDisplayed.OverlayHeight;
                        tmp.WndSizeDataSend.Left = item.WndModel.WndSizeDataSend.Left;
                        tmp.WndSizeDataSend.Top = item.WndModel.WndSizeDataSend.Top;
                        tmp.WndSizeDataSend.Width = item.WndModel.WndSizeDataSend.Width;
                        tmp.WndSizeDataSend.Height = item.WndModel.WndSizeDataSend.Height;
                        tmp.IsAREAWnd = item.WndModel.IsAREAWnd;
                        tmp.IsEnabled = item.WndModel.IsEnabled;
                        tmp.Signal = item.WndModel.Signal;

                        WindowViewModelProperty item1 = new WindowViewModelProperty();
                        item1.WndModel = tmp;
                        item1.SceneIndex = scene.Index;
                        item1.Parentwallindex = Parent.SelectedScreenWall.SpliceWallVM.Index;
                        scene.SplicescenesWindowVMList.Add(item1);
                    }
                    else
                    {
                        // Default branch for every signal type other than AREA and IP.
                        var Wnds = new NormalWindowViewModel();
                        Wnds.UUID = Guid.NewGuid().ToString();
                        Wnds.ParentWall = item.WndModel.ParentWall;
                        Wnds.Index = item.WndModel.Index;
                        Wnds.Zindex = item.WndModel.Zindex;
                        Wnds.mediator = item.WndModel.mediator;
                        Wnds.WndSizeDisplayed.ScaleFactor = item.WndModel.WndSizeDisplayed.ScaleFactor;
                        Wnds.WndSizeDataSend.ScaleFactor = item.WndModel.WndSizeDisplayed.ScaleFactor;
                        Wnds.WndSizeDisplayed.Left = item.WndModel.WndSizeDisplayed.Left;
                        Wnds.WndSizeDisplayed.Top = item.WndModel.WndSizeDisplayed.Top;
                        Wnds.WndSizeDisplayed.Width = item.WndModel.WndSizeDisplayed.Width;
                        Wnds.WndSizeDisplayed.Height = item.WndModel.WndSizeDisplayed.Height;
                        Wnds.WndSizeDisplayed.OverlayHeight = item.WndModel.WndSizeDisplayed.OverlayHeight;
                        Wnds.WndSizeDataSend.Left = item.WndModel.WndSizeDataSend.Left;
                        Wnds.WndSizeDataSend.Top = item.WndModel.WndSizeDataSend.Top;
                        Wnds.WndSizeDataSend.Width = item.WndModel.WndSizeDataSend.Width;
                        Wnds.WndSizeDataSend.Height = item.WndModel.WndSizeDataSend.Height;
                        Wnds.IsAREAWnd = item.WndModel.IsAREAWnd;
                        Wnds.IsEnabled = item.WndModel.IsEnabled;
                        Wnds.Signal = item.WndModel.Signal;

                        WindowViewModelProperty item1 = new WindowViewModelProperty();
                        item1.WndModel = Wnds;
                        item1.SceneIndex = scene.Index;
                        item1.Parentwallindex = Parent.SelectedScreenWall.SpliceWallVM.Index;
                        scene.SplicescenesWindowVMList.Add(item1);
                    }
                }
                //保存场景到数据库
                mediator.SendMessage(MsgSaveScene, scene);
            }
            #endregion
        }

        #endregion

        #region void SaveScenes_Handel_index(object data,SpliceScenesViewModel splicescene,int index)

        /// <summary>
        /// 按场景保存 
        /// </summary>
        /// <param name="data"></param>
        /// <param name="splicescene"></param>
        /// <param name="index"></param>
        public void SaveScenes_Handel_index(object data, SpliceScenesViewModel splicescene, int index)
        {
            // The hard cast throws if data is not a SplicePaneViewModel.
            SplicePaneViewModel Parent = (SplicePaneViewModel)data;
            SceneViewMode scene = null;

            // Finds the slot whose Index equals index. scene is used right after the loop, so
            // index must match an existing slot.
            foreach (var item in splicescene.SpliceSceneVMList)
            {
                if (item.Index == index)
                {
                    scene = item;
                    break;
                }
            }

            // No dialog is shown on this path. The slot is overwritten in place with a default
            // name, no remark and a new UUID.
            scene.SplicescenesOverlayWindowVMList.Clear();
            scene.SplicescenesWindowVMList.Clear();
            scene.UUID = Guid.NewGuid().ToString();
            scene.Remark = null;
            scene.Index = index;
            // The name is the resource text plus the slot number, so slot 7 gets the text followed
            // by "7".
            scene.Name = System.Windows.Application.Current.TryFindResource("Lang_Splice_Menu_ContextualVM") + scene.Index.ToString();
            scene.IsExist = true;
            // Keeps the SceneVMList entry at position Index - 1 in step with the slot.
            SceneVMList[scene.Index - 1].IsExist = true;
            SceneVMList[scene.Index - 1].Index = scene.Index;
            SceneVMList[scene.Index - 1].IndexStr = scene.IndexStr;

            // MsgResetScene carries the pair {wall index, scene index}. It is sent before the new
            // copy is built and before MsgSaveScene, so the reset reaches the mediator first.
            var index_data = new object[2] { Parent.SelectedScreenWall.SpliceWallVM.Index, scene.Index };
            mediator.SendMessage(MsgResetScene, index_data);
            // Takes the thumbnail from the wall as it is now and hands the scene to the splice
            // module, the same as the dialog path.
            PictureScreenShow(scene, Parent);
            Parent.mediator.TargetColleagueReceive(MsgSpliceModule, MsgScreenShot, scene);
       


            // Binds the slot to the selected wall. The lists are cleared a second time here, after
            // the mediator calls above.
            scene.ParentSpliceWallUUID = Parent.SelectedScreenWall.UUID;
            scene.ParentSpliceWallIndex = Parent.SelectedScreenWall.Index;
            scene.SplicescenesWindowVMList.Clear();
            scene.SplicescenesOverlayWindowVMList.Clear();

            // Same copy by signal type as in SaveScenes_Handel.
            foreach (var item in Parent.SelectedScreenWall.SpliceWallVM.SpliceWindowVMList)
            {
                if (item.WndModel.Signal.Type == "AREA")
                {
                    OverlayCardWindowViewModel OverlayCard = new OverlayCardWindowViewModel();
                    OverlayCard.UUID = Guid.NewGuid().ToString();
                    OverlayCard.ParentWall = item.WndModel.ParentWall;
                    OverlayCard.Index = item.WndModel.Index;
                    OverlayCard.Zindex = item.WndModel.Zindex;
                    OverlayCard.mediator = item.WndModel.mediator;
                    OverlayCard.WndSizeDisplayed.ScaleFactor = item.WndModel.WndSizeDisplayed.ScaleFactor;
                    OverlayCard.WndSizeDataSend.ScaleFactor = item.WndModel.WndSizeDisplayed.ScaleFactor;
                    OverlayCard.WndSizeDisplayed.Left = item.WndModel.WndSizeDisplayed.Left;
                    OverlayCard.WndSizeDisplayed.Top = item.WndModel.WndSizeDisplayed.Top;
                    OverlayCard.WndSizeDisplayed.Width = item.WndModel.WndSizeDisplayed.Width;
                    OverlayCard.WndSizeDisplayed.Height = item.WndModel.WndSizeDisplayed.Height;
                    OverlayCard.WndSizeDisplayed.OverlayHeight = item.WndModel.WndSizeDisplayed.OverlayHeight;
                    OverlayCard.WndSizeDataSend.Left = item.WndModel.WndSizeDataSend.Left;
                    OverlayCard.WndSizeDataSend.Top = item.WndModel.WndSizeDataSend.Top;
                    OverlayCard.WndSizeDataSend.Width = item.WndModel.WndSizeDataSend.Width;
                    OverlayCard.WndSizeDataSend.Height = item.WndModel.WndSizeDataSend.Height;
                    OverlayCard.IsAREAWnd = item.WndModel.IsAREAWnd;
                    OverlayCard.IsEnabled = item.WndModel.IsEnabled;
                    OverlayCard.Signal = item.WndModel.Signal;
                    OverlayCard.IsOverlay = item.WndModel.IsOverlay;
                    OverlayCard.LastSignal = item.WndModel.LastSignal;
                    OverlayCard.Signal.AreaBrush = item.WndModel.Signal.AreaBrush;

                    WindowViewModelProperty item1 = new WindowViewModelProperty();
                    item1.WndModel = OverlayCard;
                    item1.SceneIndex = scene.Index;
                    item1.Parentwallindex = Parent.SelectedScreenWall.SpliceWallVM.Index;
                    scene.SplicescenesWindowVMList.Add(item1);
                    // Overlay children are copied into the overlay list with the new card as their
                    // parent.
                    foreach (var overlaywnd in item.WndModel.WndOverlay.OverlayWnds)
                    {
                        var tmp = new OverlayWindowViewModel();
                        tmp.UUID = Guid.NewGuid().ToString();
                        tmp.ParentWall = overlaywnd.ParentWall;
                        tmp.ParentWnd = OverlayCard;
                        tmp.Index = overlaywnd.Index;
                        tmp.Zindex = overlaywnd.Zindex;
                        tmp.mediator = overlaywnd.mediator;
                        tmp.WndSizeDisplayed.ScaleFactor = item.WndModel.WndSizeDisplayed.ScaleFactor;
                        tmp.WndSizeDataSend.ScaleFactor = item.WndModel.WndSizeDisplayed.ScaleFactor;
                        tmp.WndSizeDisplayed.Left = overlaywnd.WndSizeDisplayed.Left;
                        tmp.WndSizeDisplayed.Top = overlaywnd.WndSizeDisplayed.Top;
                        tmp.WndSizeDisplayed.Width = overlaywnd.WndSizeDisplayed.Width;
                        tmp.WndSizeDisplayed.Height = overlaywnd.WndSizeDisplayed.Height;
                        tmp.WndSizeDisplayed.OverlayHeight = overlaywnd.WndSizeDisplayed.OverlayHeight;
                        tmp.WndSizeDataSend.Left = overlaywnd.WndSizeDataSend.Left;
                        tmp.WndSizeDataSend.Top = overlaywnd.WndSizeDataSend.Top;
                        tmp.WndSizeDataSend.Width = overlaywnd.WndSizeDataSend.Width;
                        tmp.WndSizeDataSend.Height = overlaywnd.WndSizeDataSend.Height;
                        tmp.IsAREAWnd = overlaywnd.IsAREAWnd;
                        tmp.IsEnabled = overlaywnd.IsEnabled;
                        tmp.Signal = overlaywnd.Signal;
                        tmp.PerH = overlaywnd.PerH;
                        tmp.PerW = overlaywnd.PerW;
                        tmp.PerX = overlaywnd.PerX;
                        tmp.PerY = overlaywnd.PerY;


                        WindowViewModelProperty item2 = new WindowViewModelProperty();
                        item2.WndModel = tmp;
                        item2.SceneIndex = scene.Index;
                        item2.Parentwallindex = Parent.SelectedScreenWall.SpliceWallVM.Index;
                        scene.SplicescenesOverlayWindowVMList.Add(item2);
                    }
                }
                else if (item.WndModel.Signal.Type == "IP")
                {
                    // IP windows get the pane in the constructor and carry no overlay children.
                    var tmp = new IPWindowViewModel(Parent);
                    tmp.UUID = Guid.NewGuid().ToString();
                    tmp.ParentWall = item.WndModel.ParentWall;
                    tmp.Index = item.WndModel.Index;
                    tmp.Zindex = item.WndModel.Zindex;
                    tmp.mediator = item.WndModel.mediator;
                    tmp.WndSizeDisplayed.ScaleFactor = item.WndModel.WndSizeDisplayed.ScaleFactor;
                    tmp.WndSizeDataSend.ScaleFactor = item.WndModel.WndSizeDisplayed.ScaleFactor;
                    tmp.WndSizeDisplayed.Left = item.WndModel.WndSizeDisplayed.Left;
                    tmp.WndSizeDisplayed.Top = item.WndModel.WndSizeDisplayed.Top;
                    tmp.WndSizeDisplayed.Width = item.WndModel.WndSizeDisplayed.Width;
                    tmp.WndSizeDisplayed.Height = item.WndModel.WndSizeDisplayed.Height;
                    tmp.WndSizeDisplayed.OverlayHeight = item.WndModel.WndSizeDisplayed.OverlayHeight;
                    tmp.WndSizeDataSend.Left = item.WndModel.WndSizeDataSend.Left;
                    tmp.WndSizeDataSend.Top = item.WndModel.WndSizeDataSend.Top;
                    tmp.WndSizeDataSend.Width = item.WndModel.WndSizeDataSend.Width;
                    tmp.WndSizeDataSend.Height = item.WndModel.WndSizeDataSend.Height;
                    tmp.IsAREAWnd = item.WndModel.IsAREAWnd;
                    tmp.IsEnabled = item.WndModel.IsEnabled;
                    tmp.Signal = item.WndModel.Signal;

                    WindowViewModelProperty item1 = new WindowViewModelProperty();
                    item1.WndModel = tmp;
                    item1.SceneIndex = scene.Index;
                    item1.Parentwallindex = Parent.SelectedScreenWall.SpliceWallVM.Index;
                    scene.SplicescenesWindowVMList.Add(item1);
                }
                else
                {
                    // Every type other than AREA and IP becomes a NormalWindowViewModel.
                    var Wnds = new NormalWindowViewModel();
                    Wnds.UUID = Guid.NewGuid().ToString();
                    Wnds.ParentWall = item.WndModel.ParentWall;
                    Wnds.Index = item.WndModel.Index;
                    Wnds.Zindex = item.WndModel.Zindex;
                    Wnds.mediator = item.WndModel.mediator;
                    Wnds.WndSizeDisplayed.ScaleFactor = item.WndModel.WndSizeDisplayed.ScaleFactor;
                    Wnds.WndSizeDataSend.ScaleFactor = item.WndModel.WndSizeDisplayed.ScaleFactor;
                    Wnds.WndSizeDisplayed.Left = item.WndModel.WndSizeDisplayed.Left;
                    Wnds.WndSizeDisplayed.Top = item.WndModel.WndSizeDisplayed.Top;
                    Wnds.WndSizeDisplayed.Width = item.WndModel.WndSizeDisplayed.Width;
                    Wnds.WndSizeDisplayed.Height = item.WndModel.WndSizeDisplayed.Height;
                    Wnds.WndSizeDisplayed.OverlayHeight = item.WndModel.WndSizeDisplayed.OverlayHeight;
                    Wnds.WndSizeDataSend.Left = item.WndModel.WndSizeDataSend.Left;
                    Wnds.WndSizeDataSend.Top = item.WndModel.WndSizeDataSend.Top;
                    Wnds.WndSizeDataSend.Width = item.WndModel.WndSizeDataSend.Width;
                    Wnds.WndSizeDataSend.Height = item.WndModel.WndSizeDataSend.Height;
                    Wnds.IsAREAWnd = item.WndModel.IsAREAWnd;
                    Wnds.IsEnabled = item.WndModel.IsEnabled;
                    Wnds.Signal = item.WndModel.Signal;

                    WindowViewModelProperty item1 = new WindowViewModelProperty();
                    item1.WndModel = Wnds;
                    item1.SceneIndex = scene.Index;
                    item1.Parentwallindex = Parent.SelectedScreenWall.SpliceWallVM.Index;
                    scene.SplicescenesWindowVMList.Add(item1);
                }
            }
            // Ends with the same MsgSaveScene message as the dialog path.
            mediator.SendMessage(MsgSaveScene, scene);
        }
        #endregion

        #region 编辑 void Edit(object data,SpliceScenesViewModel splicescene,int index)

        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="data"></param>
        /// <param name="splicescene"></param>
        /// <param name="index"></param>
        public void Edit(object data, SpliceScenesViewModel splicescene, int index)
        {
            // The hard cast throws for a data object of any other type.
            SplicePaneViewModel Parent = (SplicePaneViewModel)data;
            SceneViewMode scene = null;
            // Finds the slot by Index. If none matches, the method returns before any dialog is
            // shown.
            foreach (var item in splicescene.SpliceSceneVMList)
            {
                if (item.Index == index)
                {
                    scene = item;
                    break;
                }
            }
            if (scene == null)
            {
                return;
            }
            ContextualSet UC = new ContextualSet();
            UC.NameBox.Text = scene.Name;
            UC.Name = scene.Name;
            UC.IndexBox.Text = scene.Index.ToString();
            // In this dialog the remark box shows ToolTip, while SaveScenes_Handel fills it from
            // Remark.
            UC.RemarkBox.Text = scene.ToolTip;
            var items = InputDFunc.NewDialog(System.Windows.Application.Current.TryFindResource("Lang_Splice_Menu_ContextualVM") as string, null, UC);
            WindowInteropHelper helper = new WindowInteropHelper(items);
            helper.Owner = Hwnd.TmpHandle;
            #region
            // A cancelled dialog changes nothing and sends nothing.
            if (items.ShowDialog() == true)
            {
                // Name and Remark both take the name box. The remark box text goes to ToolTip as
                // it is, so an empty box stores an empty string here.
                scene.Name = UC.NameBox.Text;
                scene.Remark = UC.NameBox.Text;
                scene.ToolTip = UC.RemarkBox.Text;

                // Only a saved slot is converted through SQL_ToModel.Scene_.ToModel and sent to
                // the common module. The layout message below is sent whether or not the slot is
                // saved.
                if (scene.IsExist)
                {
                    mediator.TargetColleagueReceive(MsgCommonModule, MsgSaveScene, SQL_ToModel.Scene_.ToModel(scene));
                }
                mediator.TargetColleagueReceive(MsgSpliceModule, MsgSpliceLayout, scene);
            }
            #endregion
        }

        #endregion

        #region 删除场景 public void Delete(object data, SpliceScenesViewModel splicescene, int index)
        /// <summary>
        /// 删除场景
        /// </summary>
        /// <param name="data">父级</param>
        /// <param name="splicescene">场景类</param>
        /// <param name="index">场景索引</param>
        public void Delete(object data, SpliceScenesViewModel splicescene, int index)
        {
            // A null data makes the call do nothing.
            if (data != null)
            {
                SplicePaneViewModel Parent = (SplicePaneViewModel)data;

                // Replaces the object at position index - 1 with a new unsaved slot carrying the
                // default name, instead of resetting the old object. For index 3 that is position
                // 2. index must run from 1 to the slot count, or the indexer throws.
                splicescene.SpliceSceneVMList[index - 1] = new SceneViewMode
                {
                    Remark = null,
                    ToolTip = null,
                    Index = index,
                    Name = System.Windows.Application.Current.TryFindResource("Lang_Splice_Menu_ContextualVM") + index.ToString(),
                    IsExist = false
                };
                // The SceneVMList entry is reset in place and deselected, and its Index and
                // IndexStr are taken from the new slot.
                SceneVMList[index - 1].IsExist = false;
                SceneVMList[index - 1].IsSele = false;
                SceneVMList[index - 1].Index = splicescene.SpliceSceneVMList[index - 1].Index;
                SceneVMList[index - 1].IndexStr = splicescene.SpliceSceneVMList[index - 1].IndexStr;
                // MsgDeleteScene carries {wall index, scene index}, the same pair layout as
                // MsgResetScene.
                var tmp = new object[2] { Parent.SelectedScreenWall.SpliceWallVM.Index, index };
                mediator.SendMessage(MsgDeleteScene, tmp);
            }
        }

        #endregion

        #region 删除全部场景 public void DeleteAll(object data,SpliceScenesViewModel splicescene,int inde)
        /// <summary>
        /// 删除所有场景
        /// </summary>
        /// <param name="data">父级</param>
        /// <param name="splicescene">场景类</param>
        /// <param name="inde">场景数量</param>
        public void DeleteAll(object data, SpliceScenesViewModel splicescene, int inde)
        {
            // A null data makes the call do nothing.
            if (data != null)
            {
                SplicePaneViewModel Parent = (SplicePaneViewModel)data;

                // Walks every slot position, replacing each slot and sending one MsgDeleteScene
                // per slot, so 32 slots give 32 messages.
                for (int index = 0; index < splicescene.SpliceSceneVMList.Count(); index++)
                {
                    splicescene.SpliceSceneVMList[index] = new SceneViewMode
                    {
                        Remark = null,
                        ToolTip = null,
                        Index = index + 1,
                        Name = System.Windows.Application.Current.TryFindResource("Lang_Splice_Menu_ContextualVM") + (index + 1).ToString(),
                        IsExist = false
                    };
                    // The SceneVMList entry is updated in place from the new slot.
                    SceneVMList[index].IsExist = false;
                    SceneVMList[index].Index = splicescene.SpliceSceneVMList[index].Index;
                    SceneVMList[index].IndexStr = splicescene.SpliceSceneVMList[index].IndexStr;
                    // Sends the one-based number of the new slot together with the wall index.
                    var tmp = new object[2] { Parent.SelectedScreenWall.SpliceWallVM.Index, splicescene.SpliceSceneVMList[index].Index };
                    mediator.SendMessage(MsgDeleteScene, tmp);
                }
            }
        }
        #endregion

        #region 场景加载 public void SceneSyc(SyncscReturns _SyncscReturns, SplicePaneViewModel VM)
        /// <summary>
        /// 场景加载1
        /// </summary>
        /// <param name="_SyncscReturns"></param>
        /// <param name="VM"></param>
        public void SceneSyc(SyncscReturns _SyncscReturns, SplicePaneViewModel VM)
        {
            // Finds the slot whose Index equals the device scene id. An id that matches no slot
            // leaves everything unchanged.
            SceneViewMode splicescene = null;
            foreach (var item in VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList)
            {
                if (item.Index == _SyncscReturns.nSceneId)
                {
                    splicescene = item;
                    break;
                }
            }
            if (splicescene == null)
            {
                return;
            }
            // The slot is rebuilt from scratch: it is marked saved, given a new UUID, bound to the
            // selected wall, and its window lists are emptied.
            splicescene.IsExist = true;
            splicescene.UUID = Guid.NewGuid().ToString();
            splicescene.ParentSpliceWallUUID = VM.SelectedScreenWall.UUID;
            splicescene.ParentSpliceWallIndex = VM.SelectedScreenWall.Index;
            splicescene.SplicescenesWindowVMList.Clear();
            splicescene.SplicescenesOverlayWindowVMList.Clear();
            // MsgResetScene with {wall index, scene index} is sent before any window is added.
            var tmp1 = new object[2];
            tmp1[0] = VM.SelectedScreenWall.SpliceWallVM.Index;
            tmp1[1] = splicescene.Index;
            mediator.SendMessage(MsgResetScene, tmp1);

            // Mirrors the saved state into SceneVMList at position Index - 1.
            SceneVMList[splicescene.Index - 1].IsExist = true;
            SceneVMList[splicescene.Index - 1].Index = splicescene.Index;
            SceneVMList[splicescene.Index - 1].IndexStr = splicescene.IndexStr;


            // Holds one flag per signal Index so that MsgCaseLayoutPreview is sent only once for
            // each AREA signal during this sync. Signal.Index must be below 400, or the array
            // access throws.
            int[] count = new int[400];
            foreach (var item in _SyncscReturns.lstSyncscReturn)
            {
                

                DMS.Splice.BaseSignalViewModel signal = new DMS.Splice.BaseSignalViewModel();

                // MatchingSignal maps the device entry to a signal view model, and its Type
                // decides which window class is built.
                signal = VM.MatchingSignal(item);

                // AREA signals become overlay cards. Their inner windows are added later by
                // SceneOverlaySyc, which looks these cards up by signal UUID.
                if (signal.Type == "AREA")
                {
                    OverlayCardWindowViewModel OverlayCardNew = new OverlayCardWindowViewModel();
                    OverlayCardNew.Signal = signal;
                    OverlayCardNew.UUID = Guid.NewGuid().ToString();
                    OverlayCardNew.mediator = VM.SelectedScreenWall.mediator;
                    OverlayCardNew.WndSizeDisplayed.ScaleFactor = VM.SelectedScreenWall.SpliceWallVM.ScaleFactor;
                    OverlayCardNew.WndSizeDataSend.ScaleFactor = VM.SelectedScreenWall.SpliceWallVM.ScaleFactor;
                    // Device window pelrimex and levels are zero-based, while the view models are
                    // one-based.
                    OverlayCardNew.Index = (item.nWindowId + 1);
                    OverlayCardNew.Zindex = (item.nLevelNum + 1);
                    OverlayCardNew.ParentWall = VM.SelectedScreenWall.SpliceWallVM;
                    // The raw device position and size are stored as the Original values.
                    OverlayCardNew.WndSizeDataSend.OriginalLeft = item.nWin_X;
                    OverlayCardNew.WndSizeDataSend.OriginalTop = item.nWin_Y;
                    OverlayCardNew.WndSizeDataSend.OriginalWidth = item.nWin_Width;
                    OverlayCardNew.WndSizeDataSend.OriginalHeight = item.nWin_Height;
                    //****获取原始大小以便更改之后显示无异常
                    OverlayCardNew.GetOriginalSize(OverlayCardNew, OverlayCardNew.ParentWall.ParentVM);
                    // The card is marked as overlaid here, while SceneOverlaySyc also sets
                    // IsOverlay on the card it finds.
                    OverlayCardNew.IsOverlay = true;
                    // In OverlayWndMdoe 0 with at least one signal group, LastSignal becomes the
                    // first enabled child of the first group. If no child is enabled, LastSignal
                    // keeps whatever the constructor gave it.
                    if (VM.SignalVMList.Count > 0 && VM.OverlayWndMdoe == 0)
                    {
                        foreach (var item1 in VM.SignalVMList[0].Children)
                        {
                            if (item1.IsEnabled)
                            {
                                OverlayCardNew.LastSignal = item1;
                                break;
                            }
                        }
                    }


                    // Only the card itself goes into the window list here, and the overlay list
                    // stays empty until SceneOverlaySyc runs.
                    WindowViewModelProperty tmp = new WindowViewModelProperty();
                    tmp.WndModel = OverlayCardNew;
                    tmp.SceneIndex = splicescene.Index;
                    tmp.Parentwallindex = VM.SelectedScreenWall.SpliceWallVM.Index;
                    splicescene.SplicescenesWindowVMList.Add(tmp);


                    // The first AREA card for a given signal Index sends a preview request {signal
                    // index, scene index, scene index} to the case search module. Later cards with
                    // the same signal Index do not send it.
                    if (count[OverlayCardNew.Signal.Index] == 0)
                    {
                        count[OverlayCardNew.Signal.Index] = 1;
                        var preview_data = new object[3];
                        preview_data[0] = OverlayCardNew.Signal.Index;
                        preview_data[1] = splicescene.Index;
                        preview_data[2] = splicescene.Index;
                        mediator.TargetColleagueReceive(MsgCaseSearchModule, MsgCaseLayoutPreview, preview_data);
                    }

                }
                else
                {

                    // Non-AREA entries become IP or normal windows, with the same Index and Zindex
                    // offsets and the same Original sizes as the cards.
                    BaseWindowViewModel Wind = null;
                    if (signal.Type == "IP")
                    {
                        Wind = new IPWindowViewModel(VM);
                    }
                    else
                    {
                        Wind = new NormalWindowViewModel();
                    }
                    Wind.Signal = signal;
                    Wind.UUID = Guid.NewGuid().ToString();
                    Wind.mediator = VM.SelectedScreenWall.mediator;
                    Wind.WndSizeDisplayed.ScaleFactor = VM.SelectedScreenWall.SpliceWallVM.ScaleFactor;
                    Wind.WndSizeDataSend.ScaleFactor = VM.SelectedScreenWall.SpliceWallVM.ScaleFactor;
                    Wind.Index = (item.nWindowId + 1);
                    Wind.Zindex = (item.nLevelNum + 1);
                    Wind.ParentWall = VM.SelectedScreenWall.SpliceWallVM;
                    Wind.WndSizeDataSend.OriginalLeft = item.nWin_X;
                    Wind.WndSizeDataSend.OriginalTop = item.nWin_Y;
                    Wind.WndSizeDataSend.OriginalWidth = item.nWin_Width;
                    Wind.WndSizeDataSend.OriginalHeight = item.nWin_Height;
                    //****获取原始大小以便更改之后显示无异常
                    Wind.GetOriginalSize(Wind, Wind.ParentWall.ParentVM);


                    // IsNewMode is true only for level-2 signals whose type is neither CVBS_Q nor
                    // AREA and that have fewer than 4 children. A level-2 signal with 3 children
                    // gives true, and one with 4 gives false.
                    if (Wind.Signal.Level == 2 && Wind.Signal.Type != "CVBS_Q" && Wind.Signal.Type != "AREA")
                    {
                        if (Wind.Signal.Children.Count < 4)
                        {
                            Wind.IsNewMode = true;
                        }
                        else
                        {
                            Wind.IsNewMode = false;
                        }
                    }
                    else
                    {
                        Wind.IsNewMode = false;
                    }

                    // Each window is tied to the scene number and the wall index before it is
                    // added.
                    WindowViewModelProperty tmp = new WindowViewModelProperty();


                    tmp.WndModel = Wind;
                    tmp.SceneIndex = splicescene.Index;
                    tmp.Parentwallindex = VM.SelectedScreenWall.SpliceWallVM.Index;
                    splicescene.SplicescenesWindowVMList.Add(tmp);
                }
            }
        }
        #endregion

        #region 区域窗口场景加载 public void SceneOverlaySyc(QueryReturnAreaInfos res, SplicePaneViewModel VM)
        /// <summary>
        /// 区域窗口场景加载 
        /// </summary>
        /// <param name="res"></param>
        /// <param name="VM"></param>
        public void SceneOverlaySyc(QueryReturnAreaInfos res, SplicePaneViewModel VM)
        {
            // A null reply is ignored.
            if (res != null)
            {
                // Finds the slot named by BelongToSceneId. If none matches, the method returns
                // without changes.
                SceneViewMode splicescene = null;
                foreach (var item in VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList)
                {
                    if (item.Index == res.BelongToSceneId)
                    {
                        splicescene = item;
                        break;
                    }
                }

                if (splicescene == null)
                {
                    return;
                }
                splicescene.IsExist = true;
                // The device reports source pelrimex offset by 100, so 105 becomes 5. If the result is
                // negative the method returns, and the scene has already been marked IsExist
                // above.
                int RealSrcID = res.lsQueryReturnAreaInfo[0].SrcID - 100;
                // A negative real id stops here, before any overlay window is built.
                if (RealSrcID < 0)
                {
                    return;
                }
                // Maps each group's Index to its position in SignalVMList. Groups with Index 1, 2
                // and 3 at positions 0, 1 and 2 give SignalLocation[2] = 1. Group indexes must be
                // below 400.
                int[] SignalLocation = new int[400];
                int Signalindex = 0;
                foreach (var item in VM.SignalVMList)
                {
                    SignalLocation[item.Index] = Signalindex++;
                }

                // Maps the source id to a signal group, four pelrimex per group: pelrimex 1 to 4 give 1, pelrimex
                // 5 to 8 give 2. For example 5/4+1 is 2, while 8/4+1 is 3 and is decremented to 2
                // because 8%4 is 0. An id of 0 gives 0.
                int tmpcount = RealSrcID / 4 + 1;
                if ((RealSrcID % 4) == 0)
                {
                    tmpcount--;
                }

                string parentsid = "";
                int parentswnd = 1;
                // Looks up the child signal whose Index equals the real source id and takes its
                // UUID as the parent card signal. parentswnd is always 1 here.
                foreach (var item in VM.SignalVMList[SignalLocation[tmpcount]].Children)
                {
                    if (item.Index == RealSrcID)
                    {
                        parentsid = item.UUID;
                        parentswnd = 1;
                        break;
                    }
                }


                // Each area entry in the reply becomes one OverlayWindowViewModel attached to the
                // card found below.
                foreach (var item in res.lsQueryReturnAreaInfo)
                {
                    BaseSignalViewModel signal = new BaseSignalViewModel();
                    signal = VM.MatchingSignal(item);


                    OverlayWindowViewModel Wind = new OverlayWindowViewModel();
                    Wind.Signal = signal;
                    Wind.IsAREAWnd=true;
                    Wind.UUID = Guid.NewGuid().ToString();

                    // Starts as an empty card with a blank signal. It is filled only when a window
                    // carrying the parent signal is found, and otherwise the overlay keeps this
                    // blank card as its parent.
                    OverlayCardWindowViewModel OverlayCard = new OverlayCardWindowViewModel();
                    OverlayCard.Signal = new BaseSignalViewModel();
                    // Searches the windows of the scene being synced for the card that carries the
                    // parent signal.
                    foreach (var item1 in VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList)
                    {
                        // The outer loop visits every slot, but only the slot being synced passes
                        // the test. break leaves only the inner loop, and the outer loop goes on
                        // over the remaining slots.
                        foreach (var item2 in item1.SplicescenesWindowVMList)
                        {
                            if (item1 == splicescene && item2.WndModel.Signal.UUID == parentsid)
                            {
                                OverlayCard.Signal = item2.WndModel.Signal;
                                OverlayCard.UUID = item2.WndModel.UUID;
                                OverlayCard.WndSizeDisplayed.ScaleFactor = item2.WndModel.WndSizeDisplayed.ScaleFactor;
                                OverlayCard.WndSizeDataSend.ScaleFactor = item2.WndModel.WndSizeDisplayed.ScaleFactor;
                                OverlayCard.WndSizeDisplayed.OriginalLeft = item2.WndModel.WndSizeDisplayed.OriginalLeft;
                                OverlayCard.WndSizeDisplayed.OriginalTop = item2.WndModel.WndSizeDisplayed.OriginalTop;
                                OverlayCard.WndSizeDisplayed.OriginalWidth = item2.WndModel.WndSizeDisplayed.OriginalWidth;
                                OverlayCard.WndSizeDisplayed.OriginalHeight = item2.WndModel.WndSizeDisplayed.OriginalHeight;
                                // OverlayHeight is the card's displayed height minus 20, so a card
                                // 200 high gives 180.
                                OverlayCard.WndSizeDisplayed.OverlayHeight = item2.WndModel.WndSizeDisplayed.Height - 20;
                                OverlayCard.ParentWall = item2.WndModel.ParentWall;
                                // The live card found in the scene is marked as overlaid.
                                item2.WndModel.IsOverlay = true;
                                // In OverlayWndMdoe 1, the entry with nWinID 1 makes its own
                                // signal the card's LastSignal. In mode 0, the first enabled child
                                // of the first group is used, as in SceneSyc.
                                if (item.nWinID == 1 && VM.OverlayWndMdoe == 1)
                                {
                                    item2.WndModel.LastSignal = signal;
                                }
                                else if (VM.OverlayWndMdoe == 0 && VM.SignalVMList.Count > 0)
                                {
                                    foreach (var item3 in VM.SignalVMList[0].Children)
                                    {
                                        if (item3.IsEnabled)
                                        {
                                            item2.WndModel.LastSignal = item3;
                                            break;
                                        }
                                    }
                                }
                                break;
                            }

                        }
                    }
                    Wind.ParentWnd = OverlayCard;
                    Wind.ParentWall = OverlayCard.ParentWall;
                    Wind.mediator = VM.SelectedScreenWall.mediator;
                    Wind.WndSizeDisplayed.ScaleFactor = VM.SelectedScreenWall.SpliceWallVM.ScaleFactor;
                    // The overlay Index is taken straight from nWinID with no +1, unlike the card
                    // windows. The level still gets +1.
                    Wind.Index = item.nWinID;
                    Wind.Zindex = (item.nLevelNum + 1);

                    // Horizontal values are scaled by the card's original width divided by the
                    // wall resolution width, which turns device area coordinates into card
                    // coordinates.
                    Wind.WndSizeDataSend.OriginalLeft = (OverlayCard.WndSizeDisplayed.OriginalWidth / VM.SelectedScreenWall.SpliceAttr.ResAttr.Width) * item.nWin_X0;
                    // Vertical values are scaled by the card's original height over the resolution
                    // height, then divided by the parent's original height and multiplied by
                    // OverlayOriginalHeight, so they fit the overlay band. ParentWnd is
                    // OverlayCard here.
                    Wind.WndSizeDataSend.OriginalTop = (OverlayCard.WndSizeDisplayed.OriginalHeight / VM.SelectedScreenWall.SpliceAttr.ResAttr.Height) * item.nWin_Y0 / Wind.ParentWnd.WndSizeDisplayed.OriginalHeight * OverlayCard.WndSizeDisplayed.OverlayOriginalHeight;
                    Wind.WndSizeDataSend.OriginalWidth = (OverlayCard.WndSizeDisplayed.OriginalWidth / VM.SelectedScreenWall.SpliceAttr.ResAttr.Width) * item.nWin_width;
                    Wind.WndSizeDataSend.OriginalHeight = (OverlayCard.WndSizeDisplayed.OriginalHeight / VM.SelectedScreenWall.SpliceAttr.ResAttr.Height) * item.nWin_height / Wind.ParentWnd.WndSizeDisplayed.OriginalHeight * OverlayCard.WndSizeDisplayed.OverlayOriginalHeight;
                    //***计算百分比
                    Wind.GetOriginalSize(Wind, Wind.ParentWall.ParentVM);
                    // Runs after GetOriginalSize has worked on the sizes just computed.
                    Wind.ResetOverlayPer(Wind);
                    // Overlay windows go into SplicescenesOverlayWindowVMList, not into the card
                    // list.
                    WindowViewModelProperty tmp = new WindowViewModelProperty();
                    tmp.WndModel = Wind;
                    tmp.SceneIndex = splicescene.Index;
                    tmp.Parentwallindex = VM.SelectedScreenWall.SpliceWallVM.Index;
                    splicescene.SplicescenesOverlayWindowVMList.Add(tmp);
                }
            }

        }
        #endregion

        #region 场景类同步通知 public void SyncSene(object data)
        /// <summary>
        /// 场景类同步通知
        /// </summary>
        /// <param name="data"></param>
        public void SyncSene(object data)
        {
            // data must be an object array or null, and tmp[1] must be a SyncscReturns. tmp[0] is
            // only checked for null.
            var tmp = (object[])data;
            if (tmp != null)
            {
                if (tmp[0] != null && tmp[1] != null)
                {
                    SyncscReturns _SyncscReturns = (SyncscReturns)tmp[1];
                    // A scene id of 0 is skipped. For id n, the slot at position n - 1 is marked
                    // saved and IsAsync. Scene_Picture_Set and Scene_Click_Set clear IsAsync when
                    // they store an image.
                    if (_SyncscReturns.nSceneId != 0 && _SyncscReturns.lstSyncscReturn != null)
                    {
                        SpliceSceneVMList[_SyncscReturns.nSceneId - 1].IsAsync = true;
                        SpliceSceneVMList[_SyncscReturns.nSceneId - 1].IsExist = true;
                        // An empty Remark becomes null, and any other value is kept as it is.
                        SpliceSceneVMList[_SyncscReturns.nSceneId - 1].Remark = (SpliceSceneVMList[_SyncscReturns.nSceneId - 1].Remark == "" || SpliceSceneVMList[_SyncscReturns.nSceneId - 1].Remark == null) ? null : SpliceSceneVMList[_SyncscReturns.nSceneId - 1].Remark;
                    }
                }
            }
        }
        #endregion

        #region 清理 public void SyncSene_Clear()
        /// <summary>
        /// 清理
        /// </summary>
        public void SyncSene_Clear()
        {
            // Every slot becomes unsaved and shows the not-saved image, while names, remarks and
            // SceneImage are kept.
            foreach (var item in SpliceSceneVMList)
            {
                item.ImgSourceStr = SceneViewModelProperty.NotSavedImageSource;
                item.IsExist = false;
            }
        }
        #endregion
        
        #region 修改场景名称 public void ModifyName_Set(int index, string Name,string Remark)

        /// <summary>
        /// 修改场景名称
        /// </summary>
        /// <param name="index"></param>
        /// <param name="Name"></param>
        /// <param name="Remark"></param>
        public void ModifyName_Set(int index, string Name, string Remark)
        {
            // Updates the first slot whose Index matches. A null Name or Remark leaves it
            // unchanged through the break, and when no slot matches nothing changes.
            foreach (var item in SpliceSceneVMList)
            {
                if (item.Index == index)
                {
                    if (Name == null || Remark == null) break;
                    // Name goes into both Remark and Name, and an empty string becomes null in
                    // both. Remark goes to ToolTip with the same empty-to-null rule.
                    item.Remark = Name.Length == 0 ? null : Name;
                    item.Name = item.Remark;
                    item.ToolTip = Remark.Length == 0 ? null : Remark;
                    return;
                }
            }
        }
        #endregion

        #region 设置场景(Cloning) public void Scene_Set(object data)
        /// <summary>
        /// 设置场景
        /// </summary>
        /// <param name="data"></param>
        public void Scene_Set(object data)
        {
            // A null data makes the call do nothing, and any other type fails the cast.
            if (data == null) return;
            SpliceScenesViewModel scene = (SpliceScenesViewModel)data;
            // Copies slot by slot from another scenes view model and stops at the first null
            // source slot. The source must not have more slots than this one, or the indexer
            // throws.
            for (int i = 0; i < scene.SpliceSceneVMList.Count(); i++)
            {
                if (scene.SpliceSceneVMList[i] == null) break;
                SpliceSceneVMList[i].Index = scene.SpliceSceneVMList[i].Index;
                SpliceSceneVMList[i].Name = scene.SpliceSceneVMList[i].Name;
                SpliceSceneVMList[i].Remark = scene.SpliceSceneVMList[i].Remark;
                SpliceSceneVMList[i].ToolTip = scene.SpliceSceneVMList[i].ToolTip;
                SpliceSceneVMList[i].IsExist = scene.SpliceSceneVMList[i].IsExist;
                // If the source has an image path, the image is copied. Without one, the slot
                // keeps its own image and is flagged IsAsync.
                if (scene.SpliceSceneVMList[i].ImgSourceStr != null)
                {
                    SpliceSceneVMList[i].ImgSourceStr = scene.SpliceSceneVMList[i].ImgSourceStr;
                    SpliceSceneVMList[i].SceneImage = scene.SpliceSceneVMList[i].SceneImage;
                }
                else
                {
                    SpliceSceneVMList[i].IsAsync = true;
                }
            }
        }
        #endregion

        #region 设置缩略图 public void Scene_Picture_Set(object data)

        /// <summary>
        /// 设置缩略图
        /// </summary>
        /// <param name="data"></param>
        public void Scene_Picture_Set(object data)
        {
            if (data != null)
            {
                // data must be a SceneViewMode whose Index runs from 1 to the slot count. Its
                // thumbnail, name and remark are copied into that slot, which is marked saved and
                // no longer IsAsync.
                SceneViewMode scence = (SceneViewMode)data;
                SpliceSceneVMList[scence.Index - 1].IsAsync = false;
                SpliceSceneVMList[scence.Index - 1].ImgSourceStr = scence.ImgSourceStr;
                SpliceSceneVMList[scence.Index - 1].SceneImage = scence.SceneImage;
                SpliceSceneVMList[scence.Index - 1].Index = scence.Index;
                SpliceSceneVMList[scence.Index - 1].Name = scence.Name;
                SpliceSceneVMList[scence.Index - 1].Remark = scence.Remark;
                SpliceSceneVMList[scence.Index - 1].IsExist = true;

            }
        }
        #endregion


        #region 设置场景缩略图 public void Scene_Click_Set(object data)

        /// <summary>
        /// 设置场景缩略图
        /// </summary>
        /// <param name="data"></param>
        public void Scene_Click_Set(object data)
        {
            // data is {SceneViewMode, SplicePaneViewModel}, and a null in either position makes
            // the call do nothing.
            var tmp = (object[])data;
            if (tmp != null)
            {
                if (tmp[0] != null && tmp[1] != null)
                {
                    SceneViewMode scene = (SceneViewMode)tmp[0];
                    SplicePaneViewModel splicepane = (SplicePaneViewModel)tmp[1];
                    // The work runs on a new thread, so the caller returns at once. That thread
                    // waits 200 ms and then does the slot update on the UI thread through
                    // Dispatcher.Invoke.
                    Thread thread = new Thread(() =>
                    {
                        Thread.Sleep(200);
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            // A screenshot is taken only if the scene has no image yet.
                            if(scene.SceneImage == null)
                            {
                                PictureScreenShow(scene, splicepane);
                            }
                            // The slot at position Index - 1 takes the scene's thumbnail and name,
                            // is marked saved and is no longer IsAsync.
                            SpliceSceneVMList[scene.Index - 1].IsAsync = false;
                            SpliceSceneVMList[scene.Index - 1].ImgSourceStr = scene.ImgSourceStr;
                            SpliceSceneVMList[scene.Index - 1].SceneImage = scene.SceneImage;
                            SpliceSceneVMList[scene.Index - 1].Index = scene.Index;
                            SpliceSceneVMList[scene.Index - 1].Name = scene.Name;
                            SpliceSceneVMList[scene.Index - 1].Remark = scene.Name;
                            SpliceSceneVMList[scene.Index - 1].IsExist = true;
                        });
                        // After Invoke returns, still on the background thread, the wait timer
                        // Wait1 is stopped and released if one is set.
                        if (splicepane.SelectedScreenWall.SpliceWallVM.Wait1 != null)
                        {
                            splicepane.SelectedScreenWall.SpliceWallVM.Wait1.Timer_Stop();
                            splicepane.SelectedScreenWall.SpliceWallVM.Wait1 = null;
                        }
                        // When IsStar is set, the wall switches to polling and shows the scene's
                        // poll image.
                        if(splicepane.IsStar == true)
                        {
                            splicepane.SelectedScreenWall.SpliceWallVM.IsPoll = true;
                            splicepane.SelectedScreenWall.SpliceWallVM.Poll_Image = scene.SceneImage_Poll;
                        }
                    })
                    {
                        // IsBackground lets the process exit without waiting for this thread.
                        IsBackground = true
                    };
                    thread.Start();
                }
            }
        }
        #endregion

        #region 删一个场景缩略图 public void delete_scene(object data)

        /// <summary>
        /// 删一个场景缩略图
        /// </summary>
        /// <param name="data"></param>
        public void delete_scene(object data)
        {
            if (data != null)
            {
                // data must be a boxed int from 1 to the slot count, or the unboxing or the
                // indexer throws.
                int index = (int)data;
                // Resets the slot in place to unsaved, with the default name, no remark or
                // tooltip, and the not-saved image, unlike Delete, which replaces the object.
                SpliceSceneVMList[index - 1].IsExist = false;
                SpliceSceneVMList[index - 1].Index = index;
                SpliceSceneVMList[index - 1].Name = Application.Current.TryFindResource("Lang_Splice_Menu_ContextualVM") + index.ToString();
                SpliceSceneVMList[index - 1].Remark = null;
                SpliceSceneVMList[index - 1].ToolTip = null;
                SpliceSceneVMList[index - 1].IsAsync = false;
                SpliceSceneVMList[index - 1].ImgSourceStr = SceneViewModelProperty.NotSavedImageSource;
                SpliceSceneVMList[index - 1].SceneImage = null;
                // Only the deleted slot is deselected, and the other slots keep their selection.
                for (int j = 0; j < SpliceSceneVMList.Count(); j++)
                {
                    if(j == index-1)
                    {
                        SpliceSceneVMList[j].IsSele = false;
                    }
                }
            }
        }
        #endregion

        #region 删所有场景缩略图 public void deleteall_scene(object data)

        /// <summary>
        /// 删所有场景缩略图
        /// </summary>
        /// <param name="data"></param>
        public void deleteall_scene(object data)
        {
            // Resets every slot in place to unsaved, with the default name and the not-saved
            // image, and deselects it.
            foreach (var item in SpliceSceneVMList)
            {
                item.IsExist = false;
                item.Name = System.Windows.Application.Current.TryFindResource("Lang_Splice_Menu_ContextualVM") + item.Index.ToString();
                item.Remark = null;
                item.ToolTip = null;
                item.ImgSourceStr = SceneViewModelProperty.NotSavedImageSource;
                item.SceneImage = null;
                item.IsAsync = false;
                item.IsSele = false;
            }
        }
        #endregion


        #region 场景截图 public void PictureScreenShow(SceneViewMode scene, SplicePaneViewModel splicepane)
        /// <summary>
        /// 场景截图
        /// </summary>
        /// <param name="scene"></param>
        /// <param name="splicepane"></param>
        public void PictureScreenShow(SceneViewMode scene, SplicePaneViewModel splicepane)
        {
            // IsHasScreenShot is set only when saving succeeds and is left as it was otherwise.
            if (SaveScreenShot(scene, splicepane))
            {
                scene.IsHasScreenShot = true;
            }
            // The paths are set whether or not saving succeeded. They follow save folder, pane
            // UUID, wall UUID and then the slot number with .png, so slot 4 ends in 4.png, the
            // same files SaveScreenShot writes.
            scene.ImgSourceStr = System.IO.Path.Combine(SceneViewModelProperty.SaveImagePath, splicepane.UUID, splicepane.SelectedScreenWall.UUID, scene.Index.ToString() + ".png");
            scene.ImgSourceStr_Poll = System.IO.Path.Combine(SceneViewModelProperty.SaveImagePath_Poll, splicepane.UUID, splicepane.SelectedScreenWall.UUID, scene.Index.ToString() + ".png");

            if (scene.ImgSourceStr != null)
            {
                // The bitmaps are loaded through the Dispatcher, so they are created on the UI
                // thread. Invoke blocks until the load is done and runs directly if the caller is
                // already on the UI thread.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    scene.SceneImage = ImageUtils.BitmapFromFileWithCache(scene.ImgSourceStr);
                });
            }
            // The poll image is loaded the same way from its own folder.
            if (scene.ImgSourceStr_Poll != null)
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    scene.SceneImage_Poll = ImageUtils.BitmapFromFileWithCache(scene.ImgSourceStr_Poll);
                });
            }
            scene.ImageSourceShow = scene.ImgSourceStr;//不赋值会导致清理上次的场景缩略图  
        }
        #endregion

        #region 保存缩略图 public bool SaveScreenShot(SceneViewMode scene, SplicePaneViewModel splicepane) 
        /// <summary>
        /// 保存缩略图
        /// </summary>
        /// <param name="scene"></param>
        /// <param name="splicepane"></param>
        public bool SaveScreenShot(SceneViewMode scene, SplicePaneViewModel splicepane)
        {
            // Returns false with nothing written when the wall has no SpliceWallVM. Otherwise it
            // returns true once it reaches the end.
            if (splicepane.SelectedScreenWall.SpliceWallVM == null) return false;
            string pngpath1 = Path.Combine(SceneViewModelProperty.SaveImagePath, splicepane.UUID, splicepane.SelectedScreenWall.UUID);
            string pngpath1_poll = Path.Combine(SceneViewModelProperty.SaveImagePath_Poll, splicepane.UUID, splicepane.SelectedScreenWall.UUID);
            // Folders for each pane and wall are created on demand for both the normal image and
            // the poll image.
            if (!Directory.Exists(pngpath1))
            {
                Directory.CreateDirectory(pngpath1);
            }
            if (!Directory.Exists(pngpath1_poll))
            {
                Directory.CreateDirectory(pngpath1_poll);
            }
            string pngpath = Path.Combine(pngpath1, scene.Index.ToString() + ".png");
            string pngpath_poll = Path.Combine(pngpath1_poll, scene.Index.ToString() + ".png");

            //可以截到超出父容器的图片
            ImageSource image = ImageUtils.TakeShot(splicepane.SelectedScreenWall.SpliceWallVM.SpliceWallV);
            // One capture of the wall view is written to both paths, and then each copy is resized
            // on its own.
            ImageUtils.SaveImage(image, pngpath);
            ImageUtils.SaveImage(image, pngpath_poll);
            //压缩播放图片大小
            if (File.Exists(pngpath))
            {
                // The normal thumbnail is resized so that its longer side is 300 pixels.
                BitmapCompress(pngpath, 300);
            }
            //压缩轮询图片大小
            if (File.Exists(pngpath_poll))
            {
                // The poll image's longer side becomes the wall's AllScreenWidth times the wall
                // ScaleFactor, truncated, so 3840 times 0.25 gives 960.
                double width = splicepane.SelectedScreenWall.SpliceWallVM.AllScreenWidth * splicepane.SelectedScreenWall.ScaleFactor;
                BitmapCompress(pngpath_poll, (int)width);
            }
            return true;
        }
        #endregion
        #region 图片压缩方法 public void BitmapCompress(string fileName, int thumbMaxSize)
        /// <summary>
        /// 图片压缩方法
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="thumbMaxSize">压缩尺寸</param>
        public void BitmapCompress(string fileName, int thumbMaxSize)
        {
            // Any exception is caught and discarded, so the caller gets no sign of a failure.
            try
            {
                //拿到原图
                var sourceBitmap = (System.Drawing.Bitmap)System.Drawing.Image.FromFile(fileName);
                int oWidth = sourceBitmap.Width;
                int oHeight = sourceBitmap.Height;
                int width;  //缩略图宽
                int height; //缩略图高
                // The longer side becomes thumbMaxSize, and the other side keeps the aspect ratio,
                // truncated. 1920x1080 with 300 gives 300x168, since 1080/1920x300 is 168.75.
                // Square images take the else branch, and images smaller than thumbMaxSize are
                // scaled up.
                if (oWidth > oHeight)
                {
                    width = thumbMaxSize;
                    height = (int)((double)sourceBitmap.Height / (double)sourceBitmap.Width * width);
                }
                else
                {
                    height = thumbMaxSize;
                    width = (int)((double)sourceBitmap.Width / (double)sourceBitmap.Height * height);
                }

                //画布
                System.Drawing.Image newImg = new Bitmap(width, height);
                Graphics graphics = Graphics.FromImage(newImg);
                graphics.InterpolationMode = InterpolationMode.High;
                graphics.SmoothingMode = SmoothingMode.HighQuality; //画布的背景和前景描绘质量
                // The white background fills any pixels the drawn image does not cover, such as
                // transparent parts of the source.
                graphics.Clear(System.Drawing.Color.White);
                // Draws the whole source into the new size. The source bitmap is then disposed,
                // which releases the file lock that Image.FromFile holds, so that Save can
                // overwrite the same file.
                graphics.DrawImage(sourceBitmap, new System.Drawing.Rectangle(0, 0, newImg.Width, newImg.Height), new System.Drawing.Rectangle(0, 0, sourceBitmap.Width, sourceBitmap.Height), GraphicsUnit.Pixel);
                //释放原图
                if (sourceBitmap != null) sourceBitmap.Dispose();
                //保存为PNG
                newImg.Save(fileName, System.Drawing.Imaging.ImageFormat.Png); //JPG有问题
                if (newImg != null) newImg.Dispose();
                if (graphics != null) graphics.Dispose();
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }
        #endregion

        #region 设置快捷菜单text
        /// <summary>
        /// 设置快捷菜单text
        /// </summary>
        /// <param name="data"></param>
        public void OpenToolTipSet(object data)
        {
            // data must be a boxed bool. The flag is applied to the first ContextualNum slots.
            bool flag = (bool)data;
            for (int i = 0; i < ContextualNum; i++)
            {
                SpliceSceneVMList[i].IsUseToolTip = flag;
            }
        }
        #endregion

        #region 选中
        /// <summary>
        /// 选中
        /// </summary>
        /// <param name="data"></param>
        public void SeleteSet(object data)
        {
            // data is a one-based scene number. That slot ends up selected and every other slot
            // deselected, and a number outside the range deselects all slots.
            int index = (int)data - 1;
            for (int i = 0; i < SpliceSceneVMList.Count(); i++)
            {
                if (i == index)
                {
                    SpliceSceneVMList[i].IsSele = true;
                }
                else
                {
                    SpliceSceneVMList[i].IsSele = false;
                }
            }
        }

        #endregion 

        #region 字段

        /// <summary>
        /// 场景数量
        /// </summary>
        private int ContextualNum = 32;

        /// <summary>
        /// These message pelrimex have to match the pelrimex the receiving modules listen for.
        /// </summary>
        private const int MsgSpliceModule = 263847936;

        /// <summary>
        /// Sent with a SceneViewMode by both save paths, and used as the message id in Edit's save
        /// to the common module.
        /// </summary>
        private const int MsgSaveScene = 263847938;

        /// <summary>
        /// Sent with {wall index, scene index} once for each deleted slot.
        /// </summary>
        private const int MsgDeleteScene = 263847940;

        /// <summary>
        /// Sent to MsgCaseSearchModule with {signal index, scene index, scene index} during
        /// SceneSyc.
        /// </summary>
        private const int MsgCaseLayoutPreview = 263847943;

        /// <summary>
        /// Sent with {wall index, scene index} before a slot is filled again.
        /// </summary>
        private const int MsgResetScene = 263847945;

        /// <summary>
        /// Sent to MsgSpliceModule with the scene after its thumbnail is taken.
        /// </summary>
        private const int MsgScreenShot = 263847954;

        /// <summary>
        /// Target module for Edit's save of a scene that already exists.
        /// </summary>
        private const int MsgCommonModule = 253755392;

        /// <summary>
        /// Target module for the preview request in SceneSyc.
        /// </summary>
        private const int MsgCaseSearchModule = 252706816;

        /// <summary>
        /// Sent to MsgSpliceModule by Edit with the edited scene.
        /// </summary>
        private const int MsgSpliceLayout = 247070723;

        #endregion

    }
    #endregion
}
