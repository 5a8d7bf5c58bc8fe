/*
 * Converts splice-pane data between the view models and the DMS model objects, in both directions.
 * Going to models, SplicePaneVMToModel walks the pane's screen walls through ScreenWallVMToModel,
 * which builds a nested SpliceWall with SpliceWallVMToModel and resolution entries with
 * ResolutionVMToModel. Going back, SplicePaneToViewModel fills an existing pane view model: it
 * groups overlay windows by area UUID, builds each wall through ScreenWallToViewModel and
 * SpliceWallToViewModel, applies per-user wall enabling from WallSet and then picks the selected
 * wall. Every method is static, and the only state they share is the view models passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SpliceControlMgr.SQL_ToModel
{
    public class SplicePane_
    {
        /// <summary>
        /// Returns null for a null argument; any other object must be a SplicePaneViewModel or the
        /// cast throws InvalidCastException. The running count is passed as the position index, so
        /// the Nth screen wall takes its resolutions from the Nth entry of AllScreenAttrVMList, and
        /// the two lists must line up in order.
        /// </summary>
        public static DMS.Models.SplicePane SplicePaneVMToModel(object v)
        {
            if (v == null)
            {
                return null;
            }
            ViewModels.SplicePaneViewModel vm = (ViewModels.SplicePaneViewModel)v;
            DMS.Models.SplicePane model = new DMS.Models.SplicePane();
            model.name = vm.Name;
            model.type = vm.Type;
            model.uuid = vm.UUID;
            model.OverlayWndMdoe = vm.OverlayWndMdoe;
            model.ColorString = vm.ColorString;
            // Post-incremented in the call below, so the first wall gets index 0, the second 1,
            // and so on.
            int count = 0;
            foreach (ViewModels.ScreenWallViewModel obj in vm.ScreenWallVMList)
            {
                DMS.Models.ScreenWall mode = ScreenWallVMToModel(vm, obj, count++);
                // ScreenWallVMToModel already set parentUUID from screen.ParentVM; this line sets
                // it to this pane's UUID whatever ParentVM holds.
                mode.parentUUID = vm.UUID;
                model.screenWalls.Add(mode);
            }
            return model;
        }
        /// <summary>
        /// Copies only the five pane-level fields and adds no screen walls, so the result holds
        /// only the pane header.
        /// </summary>
        public static DMS.Models.SplicePane SplicePaneVMToModel_BG(object v)
        {
            if (v == null)
            {
                return null;
            }
            ViewModels.SplicePaneViewModel vm = (ViewModels.SplicePaneViewModel)v;
            DMS.Models.SplicePane model = new DMS.Models.SplicePane();
            model.name = vm.Name;
            model.type = vm.Type;
            model.uuid = vm.UUID;
            model.OverlayWndMdoe = vm.OverlayWndMdoe;
            model.ColorString = vm.ColorString;
            return model;
        }

        // 幕墙模型转换
        public static DMS.Models.ScreenWall ScreenWallVMToModel(ViewModels.SplicePaneViewModel vm, ViewModels.ScreenWallViewModel screen, int index)
        {
            // The vm argument is used only to look up resolutions by index. The screen's
            // SpliceAttr, its Side and Revise, ParentVM and SpliceWallVM must all be non-null, or
            // a NullReferenceException is thrown.
            DMS.Models.ScreenWall model = new DMS.Models.ScreenWall();
            model.uuid = screen.UUID;
            model.name = screen.Name;
            model.idex = screen.Index;
            model.isEnabled = screen.IsEnabled;
            model.screenWidth = screen.SpliceAttr.ScreenWidth;
            model.screenHeight = screen.SpliceAttr.ScreenHeight;
            model.screenUp = screen.SpliceAttr.Side.Top;
            model.screenRight = screen.SpliceAttr.Side.Right;
            model.screenLeft = screen.SpliceAttr.Side.Left;
            model.screenDown = screen.SpliceAttr.Side.Bottom;
            model.reviseLeft = screen.SpliceAttr.Revise.Left;
            model.reviseTop =   screen.SpliceAttr.Revise.Top;
            model.reviseRight = screen.SpliceAttr.Revise.Right;
            model.reviseBottom = screen.SpliceAttr.Revise.Bottom;
            model.parentUUID = screen.ParentVM.UUID;
            // The nested splice wall is linked to its owning screen wall through the screen's UUID
            // set on the next line.
            model.spliceWall = SpliceWallVMToModel(screen.SpliceWallVM, screen);
            model.spliceWall.parentUUID = screen.UUID;
            model.isEdgeShift = screen.SpliceWallVM.IsEdgeEnable;
            model.isHorizontalSplice = screen.SpliceAttr.IsHorizontalSplice;
            model.DpiHeight = screen.SpliceAttr.DpiHeight;
            model.DpiWidth = screen.SpliceAttr.DpiWidth;
            // For index 2 this reads the third entry's ScreenResolutionVMList and converts each
            // item in order. An index past the end of AllScreenAttrVMList throws
            // ArgumentOutOfRangeException.
            foreach (var item in vm.AllScreenAttrVMList[index].ScreenResolutionVMList)
            {
                model.resolution.Add(ResolutionVMToModel(item));
            }
            return model;
        }
        /// <summary>
        /// Builds the same fields as ScreenWallVMToModel, with two differences: the size comes from
        /// the view model's Width and Height rather than SpliceAttr, and the owning pane UUID is
        /// not written over. The (int) casts drop any fractional part toward zero.
        /// </summary>
        public static List<DMS.Models.ScreenWall> ScreenWallListVMToModel(object data)
        {
            ViewModels.SplicePaneViewModel svm = (ViewModels.SplicePaneViewModel)data;
            List<DMS.Models.ScreenWall> model = new List<DMS.Models.ScreenWall>();
            int count = 0;
            foreach (ViewModels.ScreenWallViewModel obj in svm.ScreenWallVMList)
            {
                DMS.Models.ScreenWall screenWall = new DMS.Models.ScreenWall();
                screenWall.uuid = obj.UUID;
                screenWall.name = obj.Name;
                screenWall.idex = obj.Index;
                screenWall.isEnabled = obj.IsEnabled;
                screenWall.screenWidth = (int)obj.Width;
                screenWall.screenHeight = (int)obj.Height;
                screenWall.screenUp = obj.SpliceAttr.Side.Top;
                screenWall.screenRight = obj.SpliceAttr.Side.Right;
                screenWall.screenLeft = obj.SpliceAttr.Side.Left;
                screenWall.screenDown = obj.SpliceAttr.Side.Bottom;
                screenWall.reviseLeft = obj.SpliceAttr.Revise.Left;
                screenWall.reviseTop = obj.SpliceAttr.Revise.Top;
                screenWall.reviseRight = obj.SpliceAttr.Revise.Right;
                screenWall.reviseBottom = obj.SpliceAttr.Revise.Bottom;
                screenWall.parentUUID = obj.ParentVM.UUID;
                screenWall.spliceWall = SpliceWallVMToModel(obj.SpliceWallVM, obj);
                screenWall.spliceWall.parentUUID = obj.UUID;
                screenWall.isEdgeShift = obj.SpliceWallVM.IsEdgeEnable;
                screenWall.isHorizontalSplice = obj.SpliceAttr.IsHorizontalSplice;
                screenWall.DpiHeight = obj.SpliceAttr.DpiHeight;
                screenWall.DpiWidth = obj.SpliceAttr.DpiWidth;
                foreach (var item in svm.AllScreenAttrVMList[count].ScreenResolutionVMList)
                {
                    screenWall.resolution.Add(ResolutionVMToModel(item));
                }
                // Advanced only after this wall's resolutions are read, so wall N pairs with
                // AllScreenAttrVMList[N], the same pairing SplicePaneVMToModel uses.
                count++;
                    model.Add(screenWall);
            }
            return model;
        }

        /// <summary>
        /// The argument must be an AttrResolution or the cast throws. The timing and sync fields
        /// are copied one to one, with no checks.
        /// </summary>
        public static DMS.Models.Resolution ResolutionVMToModel(object data)
        {
            DMS.Splice.AttrResolution vm = (DMS.Splice.AttrResolution)data;
            DMS.Models.Resolution model = new DMS.Models.Resolution();
            model.uuid = vm.UUID;
            model.wallID = vm.WallUUID;
            model.idex = vm.Index;
            model.width = vm.Width;
            model.height = vm.Height;
            model.fps = vm.Fps;
            model.hFront = vm.HFront;
            model.vFront = vm.VFront;
            model.hTotal = vm.HTotal;
            model.vTotal = vm.VTotal;
            model.hsWidth = vm.Hs_width;
            model.vsWidth = vm.Vs_width;
            model.hsync_pol = vm.Hsync_pol;
            model.vsync_pol = vm.Vsync_pol;
            return model;
        }
        // 融合墙模型转换
        public static DMS.Models.SpliceWall SpliceWallVMToModel(ViewModels.SpliceWallViewModel vm, ViewModels.ScreenWallViewModel screen)
        {
            // The UUID and windows come from the splice-wall view model; the grid layout,
            // resolution index and splice mode come from the owning screen's SpliceAttr, and the
            // id from the screen's Index.
            DMS.Models.SpliceWall model = new DMS.Models.SpliceWall();
            model.uuid = vm.UUID;
            model.logicalScreenColumn = screen.SpliceAttr.LogicColumn;
            model.logicalScreenRow = screen.SpliceAttr.LogicRow;
            model.screenColumn = screen.SpliceAttr.ScreenColumn;
            model.screenRow = screen.SpliceAttr.ScreenRow;
            model.id = screen.Index;
            model.resolutionIndex = screen.SpliceAttr.ResAttr.Index;
            model.spliceMode = screen.SpliceAttr.SpliceMode;
            model.listResScreen = screen.SpliceAttr.ListResScreen;
            model.allScreenHeight = screen.SpliceAttr.AllPhyHeight;
            model.allScreenWidth = screen.SpliceAttr.AllPhyWidth;
            // Each window view model is converted through SpliceWall_SQL.ViewModelToModel on its
            // WndModel, and the window models keep their list order.
            foreach (var item in vm.SpliceWindowVMList)
            {
                DMS.Models.BaseWindow windowModel = SpliceWall_SQL.ViewModelToModel(item.WndModel);
                model.spliceWindows.Add(windowModel);
            }
            return model;
        }
        /// <summary>
        /// This overload copies only the UUID and leaves the windows and layout fields at their
        /// constructed values.
        /// </summary>
        public static DMS.Models.SpliceWall SpliceWallVMToModel(object data)
        {
            ViewModels.SpliceWallViewModel svm = (ViewModels.SpliceWallViewModel)data;
            DMS.Models.SpliceWall model = new DMS.Models.SpliceWall();
            model.uuid = svm.UUID;
            return model;
        }

        /// <summary>
        /// Fills the passed viewModel in place and returns it; null data returns null and leaves
        /// viewModel untouched. Screen walls and screen attributes are appended, so entries already
        /// in those lists remain.
        /// </summary>
        public static ViewModels.SplicePaneViewModel SplicePaneToViewModel(object data, ViewModels.SplicePaneViewModel viewModel)
        {
            if (data == null)
            {
                return null;
            }
            DMS.Models.SplicePane model = (DMS.Models.SplicePane)data;
            viewModel.Name = model.name;
            viewModel.Type = model.type;
            viewModel.UUID = model.uuid;
            viewModel.OverlayWndMdoe = model.OverlayWndMdoe;
            viewModel.ColorString = model.ColorString;
            DMS.Splice.Overlay_Signal overlayModel;
            // Collects the distinct area UUIDs in first-seen order: areas A, B, A give [A, B].
            List<string> overlayNameString = new List<string>();
            int num = 0;
            for (int i = 0; i < model.overlayWindows.Count; i++)
            {
                if (!overlayNameString.Contains(model.overlayWindows[i].areaUUID))
                {
                    overlayNameString.Add(model.overlayWindows[i].areaUUID);
                }
            }
            // One Overlay_Signal is built per distinct area, holding that area's windows in their
            // original order.
            for (int j = 0; j < overlayNameString.Count; j++)
            {
                overlayModel = new DMS.Splice.Overlay_Signal();
                for (int k = 0; k < model.overlayWindows.Count; k++)
                {
                    if (model.overlayWindows[k].areaUUID == overlayNameString[j])
                    {
                        // With OverlayWndMdoe equal to 1, the window whose wndIndex is 1 goes
                        // through ModelToViewModel_BG and the rest through ModelToViewModel_. Any
                        // other mode converts every window with ModelToViewModel_.
                        if (viewModel.OverlayWndMdoe == 1)
                        {
                            if (model.overlayWindows[k].wndIndex == 1)
                            {
                                overlayModel.OverlayWnds.Add(
                               (DMS.Splice.BaseWindowViewModel)SpliceWall_SQL.ModelToViewModel_BG(model.overlayWindows[k], viewModel.mediator));
                            }
                            else
                            {
                                overlayModel.OverlayWnds.Add(
                               (DMS.Splice.BaseWindowViewModel)SpliceWall_SQL.ModelToViewModel_(model.overlayWindows[k], viewModel.mediator));
                            }
                        }
                        else
                        {
                            overlayModel.OverlayWnds.Add(
                               (DMS.Splice.BaseWindowViewModel)SpliceWall_SQL.ModelToViewModel_(model.overlayWindows[k], viewModel.mediator));
                        }
                    }
                }
                overlayModel.SignalUUID = overlayNameString[j];
                // A signal already in OverlaySignals with the same SignalUUID is removed and the
                // new one added at the end. If none matches, the new signal is dropped. The break
                // leaves the loop before the enumerator moves on over the changed collection.
                foreach (var item in viewModel.OverlaySignals)
                {
                    if (item.SignalUUID == overlayModel.SignalUUID)
                    {
                        viewModel.OverlaySignals.Remove(item);
                        viewModel.OverlaySignals.Add(overlayModel);
                        break;
                    }
                }
            }
            // num counts the enabled walls once the enable flags are final, and decides IsUser
            // below.
            num = 0;
            foreach (var item in model.screenWalls)
            {
                ViewModels.ScreenWallViewModel screenWallVM = ScreenWallToViewModel(item, viewModel);
                viewModel.ScreenWallVMList.Add(screenWallVM);
            }
            // For any user other than Admin, wall Index 1 to 4 reads WallIsEnable slots 0 to 3
            // (Index 3 reads slot 2), and SpliceAttr.IsEnabled is kept in step. Admin keeps the
            // isEnabled values stored in the model.
            if (DMS.Interface.Params.UserName != "Admin")
            {
                Dictionary<int, byte[]> kcodes = DMS.Limits.Localdb.GetUser_Plugin_Actions(DMS.Interface.Params.UserName, 160);
                viewModel.WallIsEnable = WallSet(kcodes);
                foreach (var item in viewModel.ScreenWallVMList)
                {
                    item.IsEnabled = viewModel.WallIsEnable[item.Index - 1];
                    item.SpliceAttr.IsEnabled = item.IsEnabled;
                    if (item.IsEnabled)
                    {
                        num++;
                    }
                }
            }
            else
            {
                foreach (var item in viewModel.ScreenWallVMList)
                {
                    if (item.IsEnabled)
                    {
                        num++;
                    }
                }
            }
            // Defaults the selection to the first wall. The loop below moves it to list position
            // SelectScreenNum, but only when the wall whose Index is SelectScreenNum + 1 is
            // enabled: SelectScreenNum 1 needs wall Index 2 enabled and selects
            // ScreenWallVMList[1].
            if (viewModel.ScreenWallVMList.Count > 0)
            {
                viewModel.SelectedScreenWall = viewModel.ScreenWallVMList[0];
            }
            if (viewModel.ScreenWallVMList.Count > 0)
            {
                foreach (var item in viewModel.ScreenWallVMList)
                {
                    if (viewModel.SelectScreenNum + 1 == item.Index && item.IsEnabled)
                    {
                        viewModel.SelectedScreenWall = viewModel.ScreenWallVMList[viewModel.SelectScreenNum];
                        break;
                    }
                }
            }
            // Exactly one enabled wall sets IsUser to 1, marks that wall selected and sets
            // SelectedScreenWallIndex to its Index minus 1. Zero or several enabled walls give
            // IsUser 0.
            if (num == 1)
            {
                viewModel.IsUser = 1;
                foreach (var item in viewModel.ScreenWallVMList)
                {
                    if (item.IsEnabled)
                    {
                        item.IsSelected = true;
                        viewModel.SelectedScreenWallIndex = item.Index - 1;
                        viewModel.SelectedScreenWall = item ;
                    }
                }
            }
            else
            {
                viewModel.IsUser = 0;
            }
            // Runs after the enable flags are set, so the SpliceAttr objects gathered here already
            // carry the final IsEnabled values when handed to CopyToSpliceSettingVMList.
            foreach (var item in viewModel.ScreenWallVMList)
            {
                viewModel.ScreenAttrVMList.Add(item.SpliceAttr);
            }
            viewModel.CopyToSpliceSettingVMList(viewModel.ScreenAttrVMList);
            return viewModel;
        }
        /// <summary>
        /// Creates a new wall view model and a new ScreenAttr from the model. The splice-wall
        /// layout fields and SpliceWallVM are filled only when model.spliceWall is non-null.
        /// </summary>
        public static ViewModels.ScreenWallViewModel ScreenWallToViewModel(DMS.Models.ScreenWall model, ViewModels.SplicePaneViewModel parentVM)
        {
            ViewModels.ScreenWallViewModel viewModel = new ViewModels.ScreenWallViewModel();
            viewModel.UUID = model.uuid;
            viewModel.Name = model.name;
            viewModel.Index = model.idex;
            viewModel.IsEnabled = model.isEnabled;
            viewModel.Width = model.screenWidth;
            viewModel.Height = model.screenHeight;
            viewModel.ParentVM = parentVM;
            viewModel.mediator = parentVM.mediator;
            viewModel.IsWndOverspread = parentVM.IsWndOverspread;
            viewModel.SpliceAttr = new DMS.Splice.ScreenAttr();
            viewModel.SpliceAttr.UUID = model.uuid;
            viewModel.SpliceAttr.Name = model.name;
            viewModel.SpliceAttr.Index = model.idex;
            viewModel.SpliceAttr.IsEnabled = model.isEnabled;
            viewModel.SpliceAttr.Side.Top = model.screenUp;
            viewModel.SpliceAttr.Side.Bottom = model.screenDown;
            viewModel.SpliceAttr.Side.Right = model.screenRight;
            viewModel.SpliceAttr.Side.Left = model.screenLeft;
            viewModel.SpliceAttr.Revise.Top = model.reviseTop;
            viewModel.SpliceAttr.Revise.Bottom = model.reviseBottom;
            viewModel.SpliceAttr.Revise.Right = model.reviseRight;
            viewModel.SpliceAttr.Revise.Left = model.reviseLeft;
            viewModel.SpliceAttr.ScreenWidth = model.screenWidth;
            viewModel.SpliceAttr.ScreenHeight = model.screenHeight;
            viewModel.SpliceAttr.IsHorizontalSplice = model.isHorizontalSplice;
            viewModel.SpliceAttr.DpiHeight = model.DpiHeight;
            viewModel.SpliceAttr.DpiWidth = model.DpiWidth;
            if (model.spliceWall != null)
            {
                viewModel.SpliceAttr.SpliceMode = model.spliceWall.spliceMode;
                viewModel.SpliceAttr.ListResScreen = model.spliceWall.listResScreen;
                viewModel.SpliceAttr.AllPhyHeight = model.spliceWall.allScreenHeight;
                viewModel.SpliceAttr.AllPhyWidth = model.spliceWall.allScreenWidth;
                viewModel.SpliceAttr.ScreenColumn = model.spliceWall.screenColumn;
                viewModel.SpliceAttr.ScreenRow = model.spliceWall.screenRow;
                viewModel.SpliceAttr.LogicColumn = model.spliceWall.logicalScreenColumn;
                viewModel.SpliceAttr.LogicRow = model.spliceWall.logicalScreenRow;
                viewModel.SpliceAttr.ResAttr.Index = model.spliceWall.resolutionIndex;
                // SpliceWallToViewModel also writes LogicColumn and LogicRow into this SpliceAttr,
                // with the same values set just above.
                viewModel.SpliceWallVM =  SpliceWallToViewModel(model.spliceWall, viewModel);
                viewModel.SpliceWallVM.AllScreenHeight = model.spliceWall.allScreenHeight;
                viewModel.SpliceWallVM.AllScreenWidth = model.spliceWall.allScreenWidth;
            }
            viewModel.IsEdgeEnable = model.isEdgeShift;
            viewModel.MenuBarFlag.IsEdage = model.isEdgeShift;
            // Index minus 1, clamped at 0: Index 3 uses IsEdg slot 2, while Index 1 and Index 0
            // both use slot 0.
            int num = viewModel.Index - 1 > 0 ? viewModel.Index - 1 : 0;
            viewModel.ParentVM.IsEdg[num] = viewModel.MenuBarFlag.IsEdage;
            // Runs after Index-independent fields are set, and is followed by the edge flag, index
            // and mediator being written onto SpliceWallVM.
            viewModel.SpliceWallVM.InitSpliceWall(viewModel, viewModel.SpliceWallVM);
            viewModel.SpliceWallVM.IsEdgeEnable = model.isEdgeShift;
            viewModel.SpliceWallVM.Index = viewModel.Index;
            viewModel.SpliceWallVM.mediator = viewModel.mediator;
            return viewModel;
        }

        /// <summary>
        /// A null model gives a placeholder view model with IsNull set and ParentVM linked.
        /// Otherwise it copies the logical grid size into the parent's SpliceAttr and makes two
        /// Read_Window passes: Star over spliceWindows, then Star1 over spliceContextuals.
        /// </summary>
        public static ViewModels.SpliceWallViewModel SpliceWallToViewModel(DMS.Models.SpliceWall mode, ViewModels.ScreenWallViewModel parentVM)
        {
            if(mode == null)
            {
                return new ViewModels.SpliceWallViewModel() {ParentVM = parentVM , IsNull = true };
            }
            parentVM.SpliceAttr.LogicColumn = mode.logicalScreenColumn;
            parentVM.SpliceAttr.LogicRow = mode.logicalScreenRow;
            ViewModels.SpliceWallViewModel viewModel = new ViewModels.SpliceWallViewModel();
            viewModel.UUID = mode.uuid;
            viewModel.ParentVM = parentVM;
            viewModel.mediator = parentVM.mediator;
            Read_Window read_Window = new Read_Window(mode.spliceWindows, viewModel);
            read_Window.Star();
            Read_Window read_Window_Contextual = new Read_Window(mode.spliceContextuals, parentVM, viewModel);
            read_Window_Contextual.Star1();
            return viewModel;
        }
        /// <summary>
        /// 视频墙参与编辑与否的设置
        /// </summary>
        public static bool[] WallSet(Dictionary<int, byte[]> kcodes)
        {
            // Four flags, all false by default. A null or empty dictionary, or entries with null
            // or empty byte arrays, leave them all false. A flag is set when any byte in any entry
            // equals its code, 60 to 63 for slots 0 to 3, so a value {61, 63} gives [false, true,
            // false, true].
            bool[] Bool = new bool[4];
            if (kcodes != null && kcodes.Count > 0)
            {
                foreach (var item in kcodes)
                {
                    if (item.Value == null || item.Value.Length == 0)
                    {
                        continue;
                    }
                    foreach (var item1 in item.Value)
                    {
                        if (item1 == 60)
                        {
                            Bool[0] = true;
                        }
                        if (item1 == 61)
                        {
                            Bool[1] = true;
                        }
                        if (item1 == 62)
                        {
                            Bool[2] = true;
                        }
                        if (item1 == 63)
                        {
                            Bool[3] = true;
                        }
                    }
                }
            }
            return Bool;
        }
    }
}
