/*
 * Runs the splice pane's menu commands for the SplicePaneViewModel passed to its constructor. The
 * commands create, close and clear windows on the selected screen wall, change window layering and
 * geometry, lock the walls, zoom, open the scene save, poll and sync dialogs, handle pre-status,
 * and switch the edge, echo, preview and screen-input modes. Many handlers first write a localized
 * user-action log entry. They then act on VM.SelectedScreenWall.SpliceWallVM and pass changes to
 * other modules through VM.mediator with numeric message codes. The dialog handlers build a view
 * and view model, bind them with Caliburn.Micro's ViewModelBinder, wrap the view in an InputDialog
 * and set its Win32 owner to Hwnd.TmpHandle before showing it modally.
 */
using Caliburn.Micro;
using DMS.Data;
using DMS.Interface;
using DMS.Models;
using DMS.Module;
using DMS.Splice;
using DMS_Datas.Protocols;
using PELRIMEX.MVVMUtils.Controls;
using PELRIMEX.NLogger;
using SpliceControlMgr.Views.Controls;
using SpliceControlMgr.Views.Setting;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
namespace SpliceControlMgr.ViewModels
{
	public class SplicePaneViewModel_MainFunc
	{
		/// <summary>
		/// The pane view model is set once in the constructor and never reassigned. Every handler
		/// reads and writes its shared state through it.
		/// </summary>
		private SplicePaneViewModel VM;

		public SplicePaneViewModel_MainFunc(SplicePaneViewModel vm)
		{
			VM = vm;
		}

		/// <summary>
		/// The command argument is ignored. The parameterless overload does the checks on whether a
		/// window may be created.
		/// </summary>
		public void NewOneWindow(object data)
		{
			NewOneWindow();
		}

		public void CloseOneWindow(object data)
		{
			Logger.Instance.AddLog((string)Application.Current.TryFindResource("Lang_Splice_Set_MenuClose"), null, LogType.User, Params.UserName, VM.ParentVM.Parent.Name);
			// The window is removed from the wall list before the mediator is told, so listeners
			// get the model of a window that is no longer on the wall. An empty list returns right
			// after logging.
			WindowViewModelProperty selectedWindowVm = VM.SelectedScreenWall.SpliceWallVM.SelectedWindowVM;
			if (selectedWindowVm == null || VM.SelectedScreenWall.SpliceWallVM.SpliceWindowVMList.Count <= 0)
			{
				return;
			}
			VM.SelectedScreenWall.SpliceWallVM.SpliceWindowVMList.Remove(selectedWindowVm);
			VM.mediator.SendMessage(260046850, selectedWindowVm.WndModel);
			// Selection moves to the first remaining window whose model is not already marked
			// selected. If the loop finds none, SelectedWindowVM is left unchanged.
			foreach (WindowViewModelProperty spliceWindowVM in VM.SelectedScreenWall.SpliceWallVM.SpliceWindowVMList)
			{
				if (!spliceWindowVM.WndModel.IsSelected)
				{
					spliceWindowVM.WndModel.IsSelected = true;
					VM.SelectedScreenWall.SpliceWallVM.SelectedWindowVM = spliceWindowVM;
					break;
				}
			}
		}

		public void ClearWallWindow(object data)
		{
			Logger.Instance.AddLog((string)Application.Current.TryFindResource("Lang_Splice_Set_MenuClearWall"), null, LogType.User, Params.UserName, VM.ParentVM.Parent.Name);
			// The batch flag is raised before the list is cleared, so other pane code that checks
			// IsNewBatchWnds sees the wall as rebuilt in bulk.
			VM.IsNewBatchWnds = true;
			VM.SelectedScreenWall.SpliceWallVM.SpliceWindowVMList.Clear();
		    // The wall is converted to its model after the list is cleared, so the snapshot sent
		    // describes an empty wall. The reset command for the same wall index follows it.
		    VM.mediator.TargetColleagueReceive(253755392, 262148355, SQL_ToModel.SplicePane_.SpliceWallVMToModel(VM.SelectedScreenWall.SpliceWallVM));
            CMDResetWindow cMDResetWindow = new CMDResetWindow(VM.SelectedScreenWall.SpliceWallVM.Index);
			VM.mediator.TargetColleagueReceive(252706816, 260046851, cMDResetWindow);
			// Clearing the wall frees every overlay slot, so new windows can claim any of them.
			foreach (OverlayUse useList in VM.UseList)
			{
				useList.Occupied = false;
			}
			if (VM.SelectedScreenWall.SpliceWallVM != null && VM.SelectedScreenWall.SpliceWallVM.SelectedWindowVM != null)
			{
				VM.SelectedScreenWall.SpliceWallVM.SelectedWindowVM = null;
			}
			// The echo list is cleared only when an echo card is in use and the soft view is
			// enabled. The same check guards this call in the batch-layout handlers.
			if (VM.IsUsedEchoCard && VM.IsSoftEnableView)
			{
				VM.Clear_SG_ECHO_LIST();
			}
			// This runs on a background task, so the handler returns at once. The forced
			// collection happens about two seconds later, after the cleared windows have been
			// released.
			Task.Factory.StartNew(delegate
			{
				Thread.Sleep(2000);
				GC.Collect();
			});
		}

		public void LockWall(object data)
		{
			Logger.Instance.AddLog((string)Application.Current.TryFindResource("Lang_Splice_Set_LockWall"), null, LogType.User, Params.UserName, VM.ParentVM.Parent.Name);
			// The flag is flipped here and then applied by LockWndWall. Two clicks therefore lock
			// and then unlock.
			VM.SelectedScreenWall.MenuBarFlag.IsLock = !VM.SelectedScreenWall.MenuBarFlag.IsLock;
			LockWndWall(VM.SelectedScreenWall.MenuBarFlag.IsLock);
		}

		/// <summary>
		/// The lock state is applied as the opposite of IsEnabled. For example, isLock true gives
		/// SpliceWallVM.IsEnabled false, which also stops NewOneWindow from creating windows. Only
		/// the selected wall is changed when the pane is not connected; other walls and
		/// WindowsLockEnable are updated only while connected.
		/// </summary>
		public void LockWndWall(bool isLock)
		{
			VM.SelectedScreenWall.SpliceWallVM.IsEnabled = !isLock;
			VM.SelectedScreenWall.MenuBarFlag.IsLock = isLock;
			if (!VM.ParentVM.SpliePaneVM.IsConnection)
			{
				return;
			}
			foreach (ScreenWallViewModel screenWallVM in VM.ScreenWallVMList)
			{
				screenWallVM.SpliceWallVM.IsEnabled = !isLock;
				screenWallVM.MenuBarFlag.IsLock = isLock;
			}
			VM.ParentVM.SpliePaneVM.WindowsLockEnable = isLock;
		}

		public void WindowTop(object data)
		{
			Logger.Instance.AddLog((string)Application.Current.TryFindResource("Lang_Splice_Set_MenuTop"), null, LogType.User, Params.UserName, VM.ParentVM.Parent.Name);
			// The layering handlers follow the same pattern: log, then forward the selected window
			// model to its parent wall's z-order method. With no selection, only the log entry is
			// written.
			WindowViewModelProperty selectedWindowVM = VM.SelectedScreenWall.SpliceWallVM.SelectedWindowVM;
			if (selectedWindowVM != null)
			{
				selectedWindowVM.WndModel.ParentWall.TopZIndex(selectedWindowVM.WndModel);
			}
		}

		public void WindowBottom(object data)
		{
			Logger.Instance.AddLog((string)Application.Current.TryFindResource("Lang_Splice_Set_MenuBottom"), null, LogType.User, Params.UserName, VM.ParentVM.Parent.Name);
			WindowViewModelProperty selectedWindowVM = VM.SelectedScreenWall.SpliceWallVM.SelectedWindowVM;
			if (selectedWindowVM != null)
			{
				selectedWindowVM.WndModel.ParentWall.BottomZIndex(selectedWindowVM.WndModel);
			}
		}

		public void WindowUp(object data)
		{
			Logger.Instance.AddLog((string)Application.Current.TryFindResource("Lang_Splice_Set_MenuUp"), null, LogType.User, Params.UserName, VM.ParentVM.Parent.Name);
			WindowViewModelProperty selectedWindowVM = VM.SelectedScreenWall.SpliceWallVM.SelectedWindowVM;
			if (selectedWindowVM != null)
			{
				selectedWindowVM.WndModel.ParentWall.UpZIndex(selectedWindowVM.WndModel);
			}
		}

		public void WindowDown(object data)
		{
			Logger.Instance.AddLog((string)Application.Current.TryFindResource("Lang_Splice_Set_MenuDown"), null, LogType.User, Params.UserName, VM.ParentVM.Parent.Name);
			WindowViewModelProperty selectedWindowVM = VM.SelectedScreenWall.SpliceWallVM.SelectedWindowVM;
			if (selectedWindowVM != null)
			{
				selectedWindowVM.WndModel.ParentWall.DownZIndex(selectedWindowVM.WndModel);
			}
		}

		public void WindowProperty(object data)
		{
			Logger.Instance.AddLog((string)Application.Current.TryFindResource("Lang_Splice_Set_MenuPor"), null, LogType.User, Params.UserName, VM.ParentVM.Parent.Name);
			WindowViewModelProperty selectedWindowVM = VM.SelectedScreenWall.SpliceWallVM.SelectedWindowVM;
			// Nothing is shown for a missing selection or a disabled window model. The log entry
			// is still written.
			if (selectedWindowVM == null || !selectedWindowVM.WndModel.IsEnabled)
			{
				return;
			}
			string header = (string)Application.Current.TryFindResource("Lang_Splice_Menu_Attribute");
			WindowPropertyView windowPropertyView = new WindowPropertyView();
			WindowPropertyViewModel dataContext = new WindowPropertyViewModel(selectedWindowVM.WndModel.ParentWall);
			ViewModelBinder.Bind(dataContext, windowPropertyView, null);
			// The dialog is prefilled from the WndSizeDataSend original values, not the displayed
			// ones, along with the window index and signal text.
			windowPropertyView.XBox.Text = Convert.ToString(selectedWindowVM.WndModel.WndSizeDataSend.OriginalLeft);
			windowPropertyView.YBox.Text = Convert.ToString(selectedWindowVM.WndModel.WndSizeDataSend.OriginalTop);
			windowPropertyView.WBox.Text = Convert.ToString(selectedWindowVM.WndModel.WndSizeDataSend.OriginalWidth);
			windowPropertyView.HBox.Text = Convert.ToString(selectedWindowVM.WndModel.WndSizeDataSend.OriginalHeight);
			windowPropertyView.WindowIndex.Text = Convert.ToString(selectedWindowVM.WndModel.Index);
			windowPropertyView.WindowSinglIndex.Text = Convert.ToString(selectedWindowVM.WndModel.SignalText);
			Window window = InputDFunc.NewDialog(header, null, windowPropertyView);
			WindowInteropHelper windowInteropHelper = new WindowInteropHelper(window);
			windowInteropHelper.Owner = Hwnd.TmpHandle;
			// An accepted dialog applies the edits. Any other result leaves the window untouched.
			if (window.ShowDialog().Value)
			{
				// A blank box falls back to the current value, so only the fields the user typed
				// change. For example, with X left blank, an OriginalLeft of 100 is written back
				// as "100" and stays 100 while a new width is applied.
				if (windowPropertyView.XBox.Text == "" || windowPropertyView.XBox.Text == string.Empty)
				{
					windowPropertyView.XBox.Text = selectedWindowVM.WndModel.WndSizeDataSend.OriginalLeft.ToString();
				}
				if (windowPropertyView.YBox.Text == "" || windowPropertyView.YBox.Text == string.Empty)
				{
					windowPropertyView.YBox.Text = selectedWindowVM.WndModel.WndSizeDataSend.OriginalTop.ToString();
				}
				if (windowPropertyView.WBox.Text == "" || windowPropertyView.WBox.Text == string.Empty)
				{
					windowPropertyView.WBox.Text = selectedWindowVM.WndModel.WndSizeDataSend.OriginalWidth.ToString();
				}
				if (windowPropertyView.HBox.Text == "" || windowPropertyView.HBox.Text == string.Empty)
				{
					windowPropertyView.HBox.Text = selectedWindowVM.WndModel.WndSizeDataSend.OriginalHeight.ToString();
				}
				if (!windowPropertyView.HasNumericSize())
				{
					return;
				}
				selectedWindowVM.WndModel.WndSizeDataSend.OriginalLeft = Convert.ToDouble(windowPropertyView.XBox.Text);
				selectedWindowVM.WndModel.WndSizeDataSend.OriginalTop = Convert.ToDouble(windowPropertyView.YBox.Text);
				selectedWindowVM.WndModel.WndSizeDataSend.OriginalWidth = Convert.ToDouble(windowPropertyView.WBox.Text);
				selectedWindowVM.WndModel.WndSizeDataSend.OriginalHeight = Convert.ToDouble(windowPropertyView.HBox.Text);
				// The displayed size gets the same values as the sent size, so the two stay equal
				// after an edit.
				selectedWindowVM.WndModel.WndSizeDisplayed.OriginalLeft = Convert.ToDouble(windowPropertyView.XBox.Text);
				selectedWindowVM.WndModel.WndSizeDisplayed.OriginalTop = Convert.ToDouble(windowPropertyView.YBox.Text);
				selectedWindowVM.WndModel.WndSizeDisplayed.OriginalWidth = Convert.ToDouble(windowPropertyView.WBox.Text);
				selectedWindowVM.WndModel.WndSizeDisplayed.OriginalHeight = Convert.ToDouble(windowPropertyView.HBox.Text);
				// Edge offsets and the original size are recomputed from the new values before the
				// command is sent. The device therefore receives the adjusted geometry.
				selectedWindowVM.WndModel.CaluEdgeOffset(true, (BaseScreenWallViewModelFunc)selectedWindowVM.WndModel.ParentWall.ParentVM);
				selectedWindowVM.WndModel.GetOriginalSize(selectedWindowVM.WndModel, selectedWindowVM.WndModel.ParentWall.ParentVM);
				selectedWindowVM.WndModel.SendMediationCmd(260046853);
			}
		}

		public void WindowTrancpOP(object data)
		{
			// This toggles the test-visible flag on the selected wall. The batch-layout handlers
			// force it to true.
			VM.SelectedScreenWall.SpliceWallVM.IsTestvisible = !VM.SelectedScreenWall.SpliceWallVM.IsTestvisible;
		}

		public void NewContextual1By1(object data)
		{
			// The batch flag, the disabled heartbeat and the creating flag are set before the wall
			// is emptied, so they are already in place when the new layout is built.
			VM.IsNewBatchWnds = true;
			VM.IsHeartBeat = false;
			VM.ParentVM.SpliePaneVM.IsWndCreating = true;
			if (VM.IsUsedEchoCard && VM.IsSoftEnableView)
			{
				VM.Clear_SG_ECHO_LIST();
			}
			// Overlay windows and the overlay signal id are cleared on each window before the list
			// is emptied, so the old windows keep no overlay state.
			foreach (WindowViewModelProperty spliceWindowVM in VM.SelectedScreenWall.SpliceWallVM.SpliceWindowVMList)
			{
				if (spliceWindowVM.WndModel.WndOverlay.OverlayWnds.Count > 0)
				{
					spliceWindowVM.WndModel.WndOverlay.OverlayWnds.Clear();
					spliceWindowVM.WndModel.WndOverlay.SignalUUID = null;
				}
			}
			VM.SelectedScreenWall.SpliceWallVM.SpliceWindowVMList.Clear();
			VM.SelectedScreenWall.SpliceWallVM.IsTestvisible = true;
			// The menu bar is told that test visibility is on, matching the flag set just above.
			// The empty-wall snapshot is sent before the wall builds the new layout.
			VM.mediator.TargetColleagueReceive((int)MainModes.MenuBar, (int)MenuBarModes.TrancpOP, true);
			VM.mediator.TargetColleagueReceive(253755392, 262148355, SQL_ToModel.SplicePane_.SpliceWallVMToModel(VM.SelectedScreenWall.SpliceWallVM));
			VM.SelectedScreenWall.SpliceWallVM.NewContextual1By1();
		}

		public void NewContextual1By4(object data)
		{
			// This is the same preparation as the 1-by-1 layout. Only the final layout call on the
			// wall differs.
			VM.IsNewBatchWnds = true;
			VM.IsHeartBeat = false;
			VM.ParentVM.SpliePaneVM.IsWndCreating = true;
			if (VM.IsUsedEchoCard && VM.IsSoftEnableView)
			{
				VM.Clear_SG_ECHO_LIST();
			}
			foreach (WindowViewModelProperty spliceWindowVM in VM.SelectedScreenWall.SpliceWallVM.SpliceWindowVMList)
			{
				if (spliceWindowVM.WndModel.WndOverlay.OverlayWnds.Count > 0)
				{
					spliceWindowVM.WndModel.WndOverlay.OverlayWnds.Clear();
					spliceWindowVM.WndModel.WndOverlay.SignalUUID = null;
				}
			}
			VM.SelectedScreenWall.SpliceWallVM.SpliceWindowVMList.Clear();
			VM.SelectedScreenWall.SpliceWallVM.IsTestvisible = true;
			VM.mediator.TargetColleagueReceive((int)MainModes.MenuBar, (int)MenuBarModes.TrancpOP, true);
			VM.mediator.TargetColleagueReceive(253755392, 262148355, SQL_ToModel.SplicePane_.SpliceWallVMToModel(VM.SelectedScreenWall.SpliceWallVM));
			VM.SelectedScreenWall.SpliceWallVM.NewContextual1By4();
		}

		public void ContextualSave(object data)
		{
			Logger.Instance.AddLog((string)Application.Current.TryFindResource("Lang_Splice_Set_MenuSavaCon"), null, LogType.User, Params.UserName, VM.ParentVM.Parent.Name);
			// Saving is handed to the wall's scene collection, with the pane view model passed
			// along.
			VM.SelectedScreenWall.SpliceWallVM.Scenes.SaveScenes_Handel(VM, VM.SelectedScreenWall.SpliceWallVM.Scenes);
		}

		public void ContextualPoll(object data)
		{
			ScenePollingView scenePollingView = new ScenePollingView();
			ScenePollingViewModel scenePollingViewModel = new ScenePollingViewModel(VM);
			// The view's buttons are wired straight to the poll view model's handlers, so the
			// dialog needs no standard buttons.
			scenePollingView.Start = scenePollingViewModel.StartBtn_Click;
			scenePollingView.Stop = scenePollingViewModel.StopBtn_Click;
			scenePollingView.ReadLoop = scenePollingViewModel.ReadDeviceLoop_Click;
			scenePollingView.StartLoop = scenePollingViewModel.StartDeviceLoop_Click;
			scenePollingView.StopLoop = scenePollingViewModel.StopDeviceLoop_Click;
			scenePollingViewModel.Parent = VM;
			ViewModelBinder.Bind(scenePollingViewModel, scenePollingView, null);
			InputDialog inputDialog = InputDFunc.NewDialog((string)Application.Current.TryFindResource("Lang_Splice_Set_Poll"), null, scenePollingView);
			inputDialog.IsShowBtns = false;
			WindowInteropHelper windowInteropHelper = new WindowInteropHelper(inputDialog);
			windowInteropHelper.Owner = Hwnd.TmpHandle;
			// Only scenes marked IsExist are listed. Each is copied into a new SceneViewMode whose
			// selection comes from RollIsSele, so the poll list holds its own objects rather than
			// the wall's scenes.
			foreach (SceneViewMode spliceSceneVM in VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList)
			{
				if (spliceSceneVM.IsExist)
				{
					SceneViewMode sceneViewMode = new SceneViewMode();
					sceneViewMode.Index = spliceSceneVM.Index;
					sceneViewMode.Name = spliceSceneVM.Name;
					sceneViewMode.Remark = spliceSceneVM.Remark;
					sceneViewMode.ToolTip = spliceSceneVM.ToolTip;
					sceneViewMode.IsSelected = spliceSceneVM.RollIsSele;
					scenePollingViewModel.TempPollContextualList.Add(sceneViewMode);
				}
			}
			inputDialog.ShowDialog();
		}

		public void ContextualSync(object data)
		{
			Logger.Instance.AddLog((string)Application.Current.TryFindResource("Lang_Splice_Set_MenuConsyn"), null, LogType.User, Params.UserName, VM.ParentVM.Parent.Name);
			SceneSyncView sceneSyncView = new SceneSyncView();
			SceneSynViewModel dataContext = new SceneSynViewModel(VM.mediator, VM);
			ViewModelBinder.Bind(dataContext, sceneSyncView, null);
			InputDialog inputDialog = InputDFunc.NewDialog((string)Application.Current.TryFindResource("Lang_Splice_Set_Syn"), null, sceneSyncView);
			inputDialog.IsShowBtns = false;
			WindowInteropHelper windowInteropHelper = new WindowInteropHelper(inputDialog);
			windowInteropHelper.Owner = Hwnd.TmpHandle;
			inputDialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
			// Read runs before the dialog is shown, so it opens with data already loaded.
			dataContext.Read();
			// The scene list is sent only when the dialog does not close with a true result.
			if (!inputDialog.ShowDialog().Value)
			{
				VM.mediator.SendMessage(263847944, VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList);
			}
		}

		public void ZoonIn(object data)
		{
			Logger.Instance.AddLog((string)Application.Current.TryFindResource("Lang_Splice_Set_MenuWallB"), null, LogType.User, Params.UserName, VM.ParentVM.Parent.Name);
			// Each zoom step changes the scale by 0.05, for example from 1.00 to 1.05. No bound is
			// applied here. Both the wall and its background are recalculated after every change.
			VM.SelectedScreenWall.ScaleFactor += 0.05;
			VM.SelectedScreenWall.SpliceWallVM.BaseWallScaleFactorChanged(VM.SelectedScreenWall);
			VM.SelectedScreenWall.SpliceWallVM.GroundScaleFactorChanged(VM.SelectedScreenWall);
		}

		public void ZoomOut(object data)
		{
			Logger.Instance.AddLog((string)Application.Current.TryFindResource("Lang_Splice_Set_MenuWallS"), null, LogType.User, Params.UserName, VM.ParentVM.Parent.Name);
			VM.SelectedScreenWall.ScaleFactor -= 0.05;
			VM.SelectedScreenWall.SpliceWallVM.BaseWallScaleFactorChanged(VM.SelectedScreenWall);
			VM.SelectedScreenWall.SpliceWallVM.GroundScaleFactorChanged(VM.SelectedScreenWall);
		}

		public void Restore(object data)
		{
			Logger.Instance.AddLog((string)Application.Current.TryFindResource("Lang_Splice_Set_MenuWallRe"), null, LogType.User, Params.UserName, VM.ParentVM.Parent.Name);
			// Restore goes back to the shared normal scale and then runs the same two
			// recalculations as the zoom steps.
			VM.SelectedScreenWall.ScaleFactor = BaseScreenWallViewModel.ScaleNormal;
			VM.SelectedScreenWall.SpliceWallVM.BaseWallScaleFactorChanged(VM.SelectedScreenWall);
			VM.SelectedScreenWall.SpliceWallVM.GroundScaleFactorChanged(VM.SelectedScreenWall);
		}

		public void WallDrag(object data)
		{
			// This toggles drag mode only when a wall and its splice view model exist. Otherwise
			// it does nothing.
			if (VM != null && VM.SelectedScreenWall != null && VM.SelectedScreenWall.SpliceWallVM != null)
			{
				VM.SelectedScreenWall.MenuBarFlag.IsDrag = !VM.SelectedScreenWall.MenuBarFlag.IsDrag;
			}
		}

		public void AdvancedStrartPreStatus(object data)
		{
			if (VM != null && VM.SelectedScreenWall != null && VM.SelectedScreenWall.SpliceWallVM != null)
			{
				// The command argument is passed on to EnterPreStatus. After that, the menu flag
				// is toggled rather than set, so it tracks each click.
				VM.SelectedScreenWall.SpliceWallVM.EnterPreStatus(data);
				VM.SelectedScreenWall.MenuBarFlag.IsPreStatus = !VM.SelectedScreenWall.MenuBarFlag.IsPreStatus;
			}
		}

		public void AdvancedCancelPreStatus(object data)
		{
			if (VM != null && VM.SelectedScreenWall != null && VM.SelectedScreenWall.SpliceWallVM != null)
			{
				VM.SelectedScreenWall.SpliceWallVM.CancelPreStatus();
			}
		}

		public void AdvancedTakePreStatus(object data)
		{
			if (VM != null && VM.SelectedScreenWall != null && VM.SelectedScreenWall.SpliceWallVM != null)
			{
				VM.SelectedScreenWall.SpliceWallVM.TakePreStatus();
			}
		}

		/// <summary>
		/// This uses the mediator and view model passed in for the two messages, and the held VM
		/// for the state changes. data must be a boxed bool; null does nothing, not even logging.
		/// </summary>
		public void EdageChanged(object data, IMediator mpater, SplicePaneViewModel vm)
		{
			if (data != null)
			{
				Logger.Instance.AddLog((string)Application.Current.TryFindResource("Lang_Splice_Set_MenuEda"), null, LogType.User, Params.UserName, VM.ParentVM.Parent.Name);
				bool isEdageFlag = (bool)data;
				VM.SelectedScreenWall.IsEdgeEnable = isEdageFlag;
				// The menu flag is toggled on each call, while IsEdgeEnable takes the value from
				// data.
				VM.SelectedScreenWall.MenuBarFlag.IsEdage = !VM.SelectedScreenWall.MenuBarFlag.IsEdage;
				// IsEdg is indexed from zero, while the wall index starts at one. Wall 1, for
				// example, writes IsEdg[0].
				VM.IsEdg[VM.SelectedScreenWall.Index - 1] = VM.SelectedScreenWall.IsEdgeEnable;
				mpater.SendMessage(267386884, vm);
				mpater.SendMessage(267386900, new object[2]
				{
					VM.SelectedScreenWall.IsEdgeEnable,
					VM
				});
			}
		}

		public void AdvancedSyncWindows(object data)
		{
			Logger.Instance.AddLog((string)Application.Current.TryFindResource("Lang_Splice_Set_MenuSynwnd"), null, LogType.User, Params.UserName, VM.ParentVM.Parent.Name);
			// The overlay counter is reset and the batch flag raised before the sync request for
			// the selected wall index is sent.
			VM.Overlay_Com = 0;
			VM.IsNewBatchWnds = true;
			VM.mediator.SendMessage(260046881, VM.SelectedScreenWallIndex);
		}

		public void OpenWndSetting(object data)
		{
		}

		public void WndLevelSetting(object data)
		{
		}

		public void OpenWndCtrl(object data)
		{
			// IsControlModule follows the boxed bool argument. A null argument changes nothing and
			// writes no log entry.
			if (data != null)
			{
				Logger.Instance.AddLog((string)Application.Current.TryFindResource("Lang_Splice_Set_MenuOpenM"), null, LogType.User, Params.UserName, VM.ParentVM.Parent.Name);
				if (!(bool)data)
				{
					VM.IsControlModule = false;
				}
				else
				{
					VM.IsControlModule = true;
				}
			}
		}

		public void ScreenSwitchON(object data)
		{
			// The screen-switch handlers ignore their argument and write no log entry. Each sends
			// its own mediator code with a true payload.
			VM.mediator.SendMessage(258998273, true);
		}

		public void ScreenSwitchOFF(object data)
		{
			VM.mediator.SendMessage(258998274, true);
		}

		public void ScreenSwitchHDMI1(object data)
		{
			VM.mediator.SendMessage(258998406, true);
		}

		public void ScreenSwitchHDMI2(object data)
		{
			VM.mediator.SendMessage(258998407, true);
		}

		public void ScreenSwitchDP(object data)
		{
			VM.mediator.SendMessage(258998408, true);
		}

		public void ScreenSwitchHDMI(object data)
		{
			VM.mediator.SendMessage(258998390, true);
		}

		public void ScreenSwitchDVI(object data)
		{
			VM.mediator.SendMessage(258998391, true);
		}

		public void ScreenSwitchVGA(object data)
		{
			VM.mediator.SendMessage(258998392, true);
		}

		public void ScreenSwitchSettings(object data)
		{
			try
			{
				ScreenProtocolSetView screenProtocolSetView = new ScreenProtocolSetView();
				ScreenProtocolSetViewModel dataContext = new ScreenProtocolSetViewModel(VM.mediator);
				ViewModelBinder.Bind(dataContext, screenProtocolSetView, null);
				// The dialog title is a fixed string here, not a localized resource. Any exception
				// while building or showing the dialog is caught and ignored.
				InputDialog dlg = InputDFunc.NewDialog("Screen Protocol Settings", null, screenProtocolSetView);
				dlg.IsShowBtns = false;
				WindowInteropHelper windowInteropHelper = new WindowInteropHelper(dlg);
				windowInteropHelper.Owner = Hwnd.TmpHandle;
				dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
				dlg.ShowDialog();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Unlike the menu handlers, this takes no argument. It only opens the temperature dialog
		/// bound to the mediator.
		/// </summary>
		public void ControlTemperatureSet()
		{
			ControlTemperatureSet controlTemperatureSet = new ControlTemperatureSet();
			TemperatureSetViewModel dataContext = new TemperatureSetViewModel(VM.mediator);
			ViewModelBinder.Bind(dataContext, controlTemperatureSet, null);
			InputDialog inputDialog = InputDFunc.NewDialog((string)Application.Current.TryFindResource("Lang_Splice_Advanced_Temperature"), null, controlTemperatureSet);
			inputDialog.IsShowBtns = false;
			WindowInteropHelper windowInteropHelper = new WindowInteropHelper(inputDialog);
			windowInteropHelper.Owner = Hwnd.TmpHandle;
			inputDialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
			inputDialog.ShowDialog();
		}

		public void NewOneWindow()
		{
			// A window is created only when the wall is enabled (not locked), a signal is
			// selected, and that signal's Type is not "Card".
			if (VM.SelectedScreenWall.SpliceWallVM.IsEnabled && VM.SelectedSignal != null && !(VM.SelectedSignal.Type == "Card"))
			{
				VM.SelectedScreenWall.SpliceWallVM.NewOneWindow(VM.SelectedSignal);
			}
		}

		public void ECHOSetting(object data)
		{
			// The echo switch acts only when the soft view is enabled and the echo card has been
			// read. data must be a boxed bool.
			if (VM.IsSoftEnableView && VM.IsReaded_ECHO_Card)
			{
				bool flag = (bool)data;
				VM.IsStarted_ECHO = flag;
				VM.IsOpened_ECHO = flag;
				VM.IsPausePvw = false;
				// Turning echo on connects all echo cards, then gathers the wall's echo windows,
				// then applies channel switching for the current preview mode, in that order.
				// Turning it off stops echo and clears it.
				if (flag)
				{
					VM.Connected_All_EchoCards();
					VM.Get_Wall_Echo_Wnds();
					VM.Setting_ECHO_Channels_Switch(VM.PvwMode);
				}
				else
				{
					VM.Stop_ECHO_And_Clear();
				}
				// The creating flag is cleared after either branch.
				VM.IsWndCreating = false;
			}
		}

		public void PVWSetting(object data)
		{
			// This uses the same gate as ECHOSetting. Cards are connected only when preview is
			// turned on, but Changed_PVW_Status runs in both directions to apply the new state.
			if (VM.IsSoftEnableView && VM.IsReaded_ECHO_Card)
			{
				bool flag = (bool)data;
				VM.IsExpand_PVW = flag;
				VM.IsOpenedPVW = flag;
				VM.IsPausePvw = false;
				if (flag)
				{
					VM.Connected_All_EchoCards();
				}
				VM.Changed_PVW_Status();
			}
		}
	}

}
