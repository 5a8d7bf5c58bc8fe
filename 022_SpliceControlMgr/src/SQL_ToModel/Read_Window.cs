/*
 * Turns stored splice data into view models on dedicated background STA threads and hands the
 * results to the UI through the mediator. One constructor prepares the window thread, which
 * converts BaseWindow records in batches of up to 16 and sends each batch to the screen wall. The
 * other prepares the scene thread, which rebuilds Parent.Scenes, points each existing scene at its
 * saved images, and then signals that scenes are complete. Mediator calls and bitmap loading go
 * through Application.Current.Dispatcher.Invoke, so they run on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DMS.Data;
using DMS.Splice;
using DMS.Module;
using DMS.Models;
using SpliceControlMgr.ViewModels;
using System.Windows;
using System.Threading;
using PELRIMEX.VisualUtils;
using System.IO;

namespace SpliceControlMgr.SQL_ToModel
{
    public class Read_Window
    {
        public Thread New_WindowThread;
        public IMediator medi;
        public ScreenWallViewModel VM;
        public SpliceWallViewModel Parent = new SpliceWallViewModel();
        public List<BaseWindow> spliceWindow = new List<BaseWindow>();
        public SpliceContextual[] spliceContextual;
        public Thread SceneThread;
        /// <summary>
        /// Sets up only New_WindowThread; SceneThread and VM stay null, so an instance built here
        /// must be started with Star, not Star1.
        /// </summary>
        public Read_Window(List<BaseWindow> spliceWindows, SpliceWallViewModel VM)
        {
            New_WindowThread = new Thread(new ThreadStart(New_Window_Handle));
            New_WindowThread.SetApartmentState(ApartmentState.STA);
            New_WindowThread.Priority = ThreadPriority.Highest;
            // Background threads do not keep the process alive once the UI exits.
            New_WindowThread.IsBackground = true;
            this.spliceWindow = spliceWindows;
            this.Parent = VM;
        }
        /// <summary>
        /// Sets up only SceneThread, so an instance built here must be started with Star1.
        /// </summary>
        public Read_Window(SpliceContextual[] spliceContextuals, ScreenWallViewModel parentVM,SpliceWallViewModel vm)
        {
            SceneThread = new Thread(new ThreadStart(Scene_Handel));
            SceneThread.SetApartmentState(ApartmentState.STA);
            SceneThread.Priority = ThreadPriority.Highest;
            SceneThread.IsBackground = true;
            this.spliceContextual = spliceContextuals;
            this.VM = parentVM;
            this.Parent = vm;
        }
        public void Star()
        {
            this.New_WindowThread.Start();
        }
        public void Star1()
        {
            this.SceneThread.Start();
        }
        public void New_Window_Handle()
        {
            // Reused buffer for the current batch, not the whole result.
            List<WindowViewModelProperty> wndlist = new List<WindowViewModelProperty>();
            if (spliceWindow.Count > 0)
            {
                // One-based position, so i == spliceWindow.Count marks the last model.
                int i = 1;
                foreach (BaseWindow model in spliceWindow)
                {
                    BaseWindowViewModel vm = SpliceWall_SQL.ModelToViewModel(model, Parent.mediator, Parent);
                    WindowViewModelProperty wnd = new WindowViewModelProperty();
                    wnd.WndModel = vm;
                    wndlist.Add(wnd);

                    // Flushes every 16 windows and once at the end; with 40 windows, batches of
                    // 16, 16 and 8 go out at i = 16, 32 and 40. Each message also carries the
                    // total count.
                    if (wndlist.Count == 16 || i == spliceWindow.Count)
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            Parent.mediator.TargetColleagueReceive((int)ColleagueId.SCREENWALL,
                                               (int)ColleagueId.SCREENWALL_WINDOW,
                                               new object[] { wndlist, spliceWindow.Count }
                                               );
                        }));
                        // Invoke is synchronous, so the batch has been handled before it is
                        // emptied; without the clear, the count would pass 16 and the == 16 test
                        // would never fire again.
                        wndlist.Clear();
                    }
                    i++;
                }
            }
            else
            {
                // With no windows, an empty list is still sent, paired with the parent's Index
                // rather than a count.
                List<WindowViewModelProperty> wnds = new List<WindowViewModelProperty>();
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    Parent.mediator.TargetColleagueReceive((int)ColleagueId.SCREENWALL,
                                                                       (int)ColleagueId.SCREENWALL_WINDOW,
                                                                       new object[] { wnds, Parent.ParentVM.Index }
                                                                       );
                }));
            }
        }
        public void Scene_Handel()
        {
            Thread.Sleep(100);
            // Replaces any existing Scenes object. Slots whose source entry is null keep whatever
            // the new SpliceScenesViewModel put there.
            Parent.Scenes = new SpliceScenesViewModel(VM.mediator, Parent.ParentVM.ParentVM);
            for (int i = 0; i < spliceContextual.Count(); i++)
            {
                if (spliceContextual[i] != null)
                {
                    Parent.Scenes.SpliceSceneVMList[i] = Scene_.ToViewModel(spliceContextual[i], VM.mediator, Parent);
                    // Mirrors index and existence into SceneVMList at the same position, so both
                    // lists must be at least as long as spliceContextual.
                    Parent.Scenes.SceneVMList[i].Index = Parent.Scenes.SpliceSceneVMList[i].Index;
                    Parent.Scenes.SceneVMList[i].IndexStr = Parent.Scenes.SpliceSceneVMList[i].IndexStr;
                    Parent.Scenes.SceneVMList[i].IsExist = Parent.Scenes.SpliceSceneVMList[i].IsExist;
                    // Image path is SaveImagePath / wall-group UUID / wall UUID / Index.png; a
                    // scene with Index 3 maps to ".../3.png", and the poll image follows the same
                    // pattern under SaveImagePath_Poll.
                    var url = Path.Combine(SceneViewModelProperty.SaveImagePath, VM.ParentVM.UUID, VM.UUID, $"{Parent.Scenes.SpliceSceneVMList[i].Index}.png");
                    var url_Poll = Path.Combine(SceneViewModelProperty.SaveImagePath_Poll, VM.ParentVM.UUID, VM.UUID, $"{Parent.Scenes.SpliceSceneVMList[i].Index}.png");
                    if (Parent.Scenes.SpliceSceneVMList[i].IsExist == true)
                    {
                        Parent.Scenes.SpliceSceneVMList[i].ImgSourceStr = url;
                        Parent.Scenes.SpliceSceneVMList[i].ImgSourceStr_Poll = url_Poll;
                        // Bitmaps are created on the UI thread, and only for files that exist; a
                        // missing file leaves that image unset.
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            if (File.Exists(url))
                                Parent.Scenes.SpliceSceneVMList[i].SceneImage = ImageUtils.BitmapFromFileWithCache(url);
                            if (File.Exists(url_Poll))
                                Parent.Scenes.SpliceSceneVMList[i].SceneImage_Poll = ImageUtils.BitmapFromFileWithCache(url_Poll);

                        }));
                    }
                }
            }
            // Pushes the scenes of whichever wall is currently selected, which need not be the
            // wall just loaded.
            if (VM.ParentVM.SelectedScreenWall != null && VM.ParentVM.SelectedScreenWall.SpliceWallVM.Scenes != null)
            {
                VM.mediator.SendMessage((int)ColleagueId.SCREEN_SCENE, VM.ParentVM.SelectedScreenWall.SpliceWallVM.Scenes);
            }
            // Set before the surface notification so receivers see the scenes as complete.
            Parent.IsFull_Scene = true;
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                Parent.ParentVM.ParentVM.mediator.TargetColleagueReceive((int)ColleagueId.SCREENWALL,
                       (int)ColleagueId.SCREENWALL_SURFACE,
                       true);
            }));
        }
    }
}
