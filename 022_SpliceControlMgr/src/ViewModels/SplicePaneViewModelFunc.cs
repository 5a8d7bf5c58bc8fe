/*
 * Handles the splice pane's behaviour. It reads resolution timing entries from an INI file and
 * feature switches from the XML config, builds one screen wall view model per screen attribute,
 * decides which wall is selected, and mirrors enabled walls into background walls and into the
 * per-screen resolution settings list. Mediator messages arrive with a mode value whose bits
 * choose the menu, signal tree, scene sync or scene setting handler. ReadConfigDate fills
 * ListResolutionInfo, and CopyToSpliceSettingVMList expands that list for each screen, so screens
 * copied before it is read get no resolution entries.
 */
using DMS.Interface;
using DMS.Models;
using DMS.Splice;
using PELRIMEX.Tools;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using SpliceControlMgr.SQL_ToModel;
using SpliceControlMgr.Views.Others;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace SpliceControlMgr.ViewModels
{
    //控件后台逻辑
    public partial class SplicePaneViewModelFunc : SplicePaneViewModelProperty
    {
        /// <summary>
        /// The five menu helper objects stay null until InitMenuBarFunc builds them all from the
        /// pane view model; HelpFunc is private, unlike the other four.
        /// </summary>
        public SplicePaneViewModel_MainFunc MainFunc;
        public SplicePaneViewModel_BGFunc BGFunc;
        public SplicePaneViewModel_CaptionFunc CaptionFunc;
        public SplicePaneViewModel_SettingFunc SettingFunc;
        SplicePaneViewModel_HelpFunc HelpFunc;

        public DispatcherTimer mDataTimer;
        public DispatcherTimer mDataTimerStop;
        /// <summary>
        /// Power check window, created on the first answer and reused for later ones.
        /// </summary>
        public CheckPowerView power;
        /// <summary>
        /// The controller's answer to the power check (main and backup supply); the check window
        /// shows it.
        /// </summary>
        protected void QueryCheckPower(object data)
        {
            // Data of any other type becomes null here and is ignored, as is every answer while
            // the CheckPower switch read by ReadConfigDate is off.
            QueryCheckPowerReturn res = data as QueryCheckPowerReturn;
            if (res == null || !IsCheckPower)
            {
                return;
            }
            // Only one window is kept; each new answer replaces its DataContext instead of opening
            // a second window.
            if (power == null)
            {
                power = new CheckPowerView();
            }
            power.DataContext = res;
            power.Show();
        }

        /// <summary>
        /// 设置拼接墙大小调整
        /// </summary>
        /// <param name="wall">The wall.</param>
        public void ResetScreenWallSize(object wall, bool sizechange)
        {
            // The sender is expected to be a Border whose DataContext is the pane view model; with
            // any other DataContext no wall is resized.
            var c = wall as Border;
            var VMs = c.DataContext as SplicePaneViewModel;

            if (VMs == null)
                return;

            // The wall loses 20 px across and 25 + 20 px down, for example a 1000 x 700 border
            // gives walls of 980 x 655.
            double w = c.ActualWidth - 20;//拼接墙宽度
            double h = c.ActualHeight - 25 - 20;//拼接墙高度

            // Every wall gets the same size, and the scale, edge and splice wall refresh calls run
            // only after Width and Height are set.
            foreach (var item in VMs.ScreenWallVMList)
            {
                item.Width = w;
                item.Height = h;

                item.SettingScreenWallScaleFator();
                item.ScreenWallEdgeChanged(sizechange);
                item.SpliceWallVM.ResetSpliceWall(item);
            }
        }

        /// <summary>
        /// Only IP window view models are touched: null or other window types are left alone, and a
        /// null OwnerVM leaves SPVM as it was.
        /// </summary>
        private void InitIPWindowsParameter(BaseWindowViewModel swvm)
        {
            if (swvm != null && ((swvm) is IPWindowViewModel))
            {
                IPWindowViewModel mnw = (IPWindowViewModel)swvm;
                if (OwnerVM != null)
                    mnw.SPVM = OwnerVM;
            }
        }

        #region 读取分辨率信息
        /// <summary>
        /// 读取时序信息
        /// </summary>
        public void GetListResolutionInfo()
        {
            // StartupPath has no trailing separator, so FILENAME is joined directly and must begin
            // with one.
            string IniFileStr = System.Windows.Forms.Application.StartupPath + ResultionSet.FILENAME;
            // Without the file the list stays as it is and no error is raised.
            if (File.Exists(IniFileStr))
            {
                IniFile MyIni = new IniFile(IniFileStr);
                // Each INI section is one resolution, read in file order. Entries are appended and
                // the list is not cleared here, so a second call adds the sections again.
                List<string> sections = MyIni.ReadSections();
                for (int i = 0; i < sections.Count; i++)
                {
                    ResolutionConfig res = new ResolutionConfig();
                    // int.Parse throws on an empty or non-numeric value, which stops the loop and
                    // leaves the sections already read in the list.
                    res.id = int.Parse(MyIni.IniReadValue(sections[i], ResultionSet.KEY_ID).Trim());
                    res.name = MyIni.IniReadValue(sections[i], ResultionSet.KEY_Name).Trim();

                    res.width = int.Parse(MyIni.IniReadValue(sections[i], ResultionSet.KEY_Width).Trim());
                    res.height = int.Parse(MyIni.IniReadValue(sections[i], ResultionSet.KEY_Height).Trim());
                    res.hFront = int.Parse(MyIni.IniReadValue(sections[i], ResultionSet.KEY_HFront).Trim());
                    res.vFront = int.Parse(MyIni.IniReadValue(sections[i], ResultionSet.KEY_VFront).Trim());
                    res.hsWidth = int.Parse(MyIni.IniReadValue(sections[i], ResultionSet.KEY_Hs_width).Trim());
                    res.vsWidth = int.Parse(MyIni.IniReadValue(sections[i], ResultionSet.KEY_Vs_width).Trim());
                    res.hTotal = int.Parse(MyIni.IniReadValue(sections[i], ResultionSet.KEY_HTotal).Trim());
                    res.vTotal = int.Parse(MyIni.IniReadValue(sections[i], ResultionSet.KEY_VTotal).Trim());
                    res.hsync_pol = int.Parse(MyIni.IniReadValue(sections[i], ResultionSet.KEY_Hsync_pol).Trim());
                    res.vsync_pol = int.Parse(MyIni.IniReadValue(sections[i], ResultionSet.KEY_Vsync_pol).Trim());
                    res.fps = int.Parse(MyIni.IniReadValue(sections[i], ResultionSet.KEY_Fps).Trim());
                    ListResolutionInfo.Add(res);
                }
            }
        }
        #endregion
        #region 添加或修改模板
        /// <summary>
        /// 设置分辨率 
        /// </summary>
        /// <param name="res"></param>
        public void SetListResolutionValue(ResolutionConfig res)
        {
            // Nothing is written when the file does not exist.
            string IniFileStr = System.Windows.Forms.Application.StartupPath + ResultionSet.FILENAME;
            if (File.Exists(IniFileStr))
            {
                // The four built-in sizes 1920x1080, 1366x768, 1280x720 and 1024x768 are never
                // written; any other width and height pair is saved.
                if (res.width == 1920 && res.height == 1080)
                { }
                else if (res.width == 1366 && res.height == 768)
                { }
                else if (res.width == 1280 && res.height == 720)
                { }
                else if (res.width == 1024 && res.height == 768)
                { }
                else
                {
                    // The section is named after res.name, so saving a second entry with the same
                    // name overwrites the first one's keys. The id and name are stored as keys
                    // too, so GetListResolutionInfo can read them back.
                    IniFile MyIni = new IniFile(IniFileStr);
                    MyIni.IniWriteValue(res.name, ResultionSet.KEY_ID, res.id.ToString());
                    MyIni.IniWriteValue(res.name, ResultionSet.KEY_Name, res.name.ToString());

                    MyIni.IniWriteValue(res.name, ResultionSet.KEY_Width, res.width.ToString());
                    MyIni.IniWriteValue(res.name, ResultionSet.KEY_Height, res.height.ToString());
                    MyIni.IniWriteValue(res.name, ResultionSet.KEY_HFront, res.hFront.ToString());
                    MyIni.IniWriteValue(res.name, ResultionSet.KEY_VFront, res.vFront.ToString());
                    MyIni.IniWriteValue(res.name, ResultionSet.KEY_Hs_width, res.hsWidth.ToString());
                    MyIni.IniWriteValue(res.name, ResultionSet.KEY_Vs_width, res.vsWidth.ToString());
                    MyIni.IniWriteValue(res.name, ResultionSet.KEY_HTotal, res.hTotal.ToString());
                    MyIni.IniWriteValue(res.name, ResultionSet.KEY_VTotal, res.vTotal.ToString());
                    MyIni.IniWriteValue(res.name, ResultionSet.KEY_Hsync_pol, res.hsync_pol.ToString());
                    MyIni.IniWriteValue(res.name, ResultionSet.KEY_Vsync_pol, res.vsync_pol.ToString());
                    MyIni.IniWriteValue(res.name, ResultionSet.KEY_Fps, res.fps.ToString());
                }
            }
        }
        #endregion
        /// <summary>
        /// 读取配置文件的值
        /// </summary>
        public void ReadConfigDate()
        {
            // Resolutions are loaded first, then every feature switch is read from the XML config.
            GetListResolutionInfo();
            IsSoftEnableView = MgrConfig.GetXmlData("IsSoftEnableView");
            IsOSDAdd = MgrConfig.GetXmlData("IsOSDAdd");
            IsSignalMode = MgrConfig.GetXmlData("IsSignalMode");
            IsSignalAngle = MgrConfig.GetXmlData("IsSignalAngle");
            IsOutputResolution = MgrConfig.GetXmlData("IsOutputResolution");
            IsEdgeShielded = MgrConfig.GetXmlData("IsEdgeShielded");
            IsMultiScreen = MgrConfig.GetXmlData("IsMultiScreen");
            IsOutputCardMode = MgrConfig.GetXmlData("IsOutputCardMode");
            IsScreenCom = MgrConfig.GetXmlData("IsScreenCom");
            IsWndOverspread = MgrConfig.GetXmlData("WndOverspread");
            IsLEDHeightLimit = MgrConfig.GetXmlData("IsLEDHeightLimit");
            IsWndIsTop = MgrConfig.GetXmlData("WndIsTop");
            IsHeartBeat = MgrConfig.GetXmlData("HeartBeat");
            IsCheckPower = MgrConfig.GetXmlData("CheckPower");
            OpenMenuToolTip = MgrConfig.GetXmlData("MenuTip");
            OpenContextualToolTip = MgrConfig.GetXmlData("ContextualTip");
            IsShowBG = MgrConfig.GetXmlData("IsShowBG");
            IsShowRoll = MgrConfig.GetXmlData("IsShowRoll");
            // This switch only picks the overlay mode: on gives mode 0 plus the area colour, off
            // gives mode 1.
            bool isbgrgb = MgrConfig.GetXmlData("IsBGRGB");
            EnableTest = MgrConfig.GetXmlData("EnableTest");
            ForcedEnableTxtPic = MgrConfig.GetXmlData("ForcedEnableTxtPic");
            IsFullLogicLineMode = MgrConfig.GetXmlData("IsFullLogicLineMode");
            IsAutoIPMode = MgrConfig.GetXmlData("IsAutoIPMode");
            if (isbgrgb)
            {
                OwnerVM.OverlayWndMdoe = 0;
                // A missing colour string keeps the ColorString the owner already has.
                string agree = MgrConfig.GetXmlStringData("AREAColorStr");
                if (agree != null)
                {
                    OwnerVM.ColorString = agree;
                }
            }
            else
            {
                OwnerVM.OverlayWndMdoe = 1;
            }
            // Walls that already exist get the new switch values here. Walls built later take
            // IsWndOverspread and IsFullLogicLineMode in ToNewScreenWallVMList.
            foreach (var v in ScreenWallVMList)  //修改时重启是否后盖前
            {
                v.IsWndOverspread = IsWndOverspread;                
                v.WndIsTop = IsWndIsTop;
                v.IsFullLogicLineMode = IsFullLogicLineMode;
            }
        }
        /// <summary>
        /// 初始化拼接墙列表
        /// </summary>
        public void InitScreenAttrs()
        {
            // Creates one attribute per UUID with a 1-based Index and a grid that grows with
            // position: the first wall is 3 x 3, and the third (i = 2) has Index 3 and a 5 x 5
            // grid.
            ScreenAttrVMList.Clear();
            for (int i = 0; i < SplicePaneUUIDs.Length; ++i)
            {
                ScreenAttr attr = new ScreenAttr()
                {
                    Name = "Splice_ScreenWall",
                    UUID = SplicePaneUUIDs[i],
                    Index = i + 1,
                    ScreenRow = 3 + i,
                    ScreenColumn = 3 + i,
                    IsEnabled = true,
                    IsHorizontalSplice = true
                };
                ScreenAttrVMList.Add(attr);
            }
        }
        /// <summary>
        /// 初始化窗口属性
        /// </summary>
        /// <param name="spliceAttrs">The splice attrs.</param>
        public void ToNewScreenWallVMList(ObservableCollection<ScreenAttr> spliceAttrs)
        {
            // Any exception in the build is swallowed by the empty catch, and the walls added
            // before it stay in the list.
            try
            {
                ScreenWallVMList.Clear();
                ScreenWallViewModel newScreenWallVM = null;
                int showindex = 0;
                foreach (ScreenAttr attr in spliceAttrs)
                {
                    newScreenWallVM = new ScreenWallViewModel();
                    newScreenWallVM.mediator = mediator;
                    newScreenWallVM.ParentVM = OwnerVM;
                    newScreenWallVM.Name = attr.Name;
                    newScreenWallVM.UUID = attr.UUID;
                    newScreenWallVM.Index = attr.Index;
                    newScreenWallVM.Title = attr.Name;
                    newScreenWallVM.SpliceAttr = attr;
                    newScreenWallVM.IsWndOverspread = IsWndOverspread;
                    // Index is 1-based, so IsEdg must hold an entry for every index up to the
                    // highest one.
                    newScreenWallVM.IsEdgeEnable = IsEdg[newScreenWallVM.Index - 1];
                    newScreenWallVM.MenuBarFlag.IsEdage = IsEdg[newScreenWallVM.Index - 1];
                    newScreenWallVM.IsEnabled = attr.IsEnabled;
                    newScreenWallVM.SpliceWallVM.InitSpliceWall(newScreenWallVM, newScreenWallVM.SpliceWallVM);
                    newScreenWallVM.SpliceWallVM.mediator = mediator;
                    newScreenWallVM.SpliceWallVM.Index = newScreenWallVM.Index;
                    // Each wall gets a fresh scene set. Saved scenes are copied in when Scen has
                    // an entry for the wall: index 2 takes Scen[1], and walls past Scen.Count
                    // start with no copied scenes.
                    newScreenWallVM.SpliceWallVM.Scenes = new SpliceScenesViewModel(mediator, OwnerVM);
                    if (Scen.Count > 0 && newScreenWallVM.SpliceWallVM.Index <= Scen.Count)
                    {
                        CopyToScene(newScreenWallVM.SpliceWallVM.Scenes, Scen[newScreenWallVM.SpliceWallVM.Index - 1], newScreenWallVM);
                    }
                    ScreenWallVMList.Add(newScreenWallVM);  
                }
                // The last selection SelectScreenNum (0-based) is kept only if the wall with Index
                // SelectScreenNum + 1 exists and is enabled; otherwise the first wall is selected.
                bool show = false;
                foreach (ScreenWallViewModel value in ScreenWallVMList)
                {
                    value.IsFullLogicLineMode = IsFullLogicLineMode;
                    if (value.Index == SelectScreenNum + 1 && value.IsEnabled==true)
                    {
                        show = true;
                        break;
                    }
                }
                if (show)
                {
                    // Indexing the list by SelectScreenNum assumes a wall's list position equals
                    // Index - 1.
                    ScreenWallVMList[SelectScreenNum].IsSelected = true;
                    SelectedScreenWallIndex = SelectScreenNum;
                    SelectedScreenWall = ScreenWallVMList[SelectScreenNum];
                    show = false;
                }
                else
                {
                    // With no walls this indexing throws, and the catch above ends the build.
                    ScreenWallVMList[0].IsSelected = true;
                    SelectedScreenWallIndex = 0;
                    SelectedScreenWall = ScreenWallVMList[0];
                }
                // For any user other than Admin, each wall's enabled state comes from WallIsEnable
                // and is pushed to the wall's attribute and to the matching settings entry. Admin
                // keeps the attributes' own flags. Both branches count the enabled walls.
                if (DMS.Interface.Params.UserName != "Admin")
                {
                    foreach (ScreenWallViewModel value in ScreenWallVMList)
                    {
                        value.IsEnabled = WallIsEnable[value.Index - 1];
                        value.SpliceAttr.IsEnabled = value.IsEnabled;
                        AllScreenAttrVMList[value.Index - 1].ScreenVM.IsEnabled = value.IsEnabled;
                        AllScreenAttrVMList[value.Index - 1].IsEnable = value.IsEnabled;
                        if (value.IsEnabled == true)
                        {
                            showindex++;
                        }
                    }
                }
                else
                {
                    foreach (ScreenWallViewModel value in ScreenWallVMList)
                    {
                        if (value.IsEnabled == true)
                        {
                            showindex++;
                        }
                    }
                }
                // With exactly one enabled wall, IsUser becomes 1 and that wall is selected even
                // if another was chosen above. With zero or several enabled walls, IsUser is 0.
                if (showindex == 1)
                {
                    OwnerVM.IsUser = 1;
                    foreach (ScreenWallViewModel value in ScreenWallVMList)
                    {
                        if (value.IsEnabled == true)
                        {
                            value.IsSelected = true;
                            SelectedScreenWallIndex = value.Index - 1;
                            SelectedScreenWall = value;
                        }
                    }
                }
                else
                {
                    OwnerVM.IsUser = 0;
                }
                // The pane state goes to the SQM module only after the wall selection is settled.
                mediator.TargetColleagueReceive((int)ColleagueModule_Index.Module_SQM, (int)HandlerType_SQM.SQM_WINDOW_PANEVM, SplicePane_.SplicePaneVMToModel(OwnerVM));              
                // Holds the Index of each entry in ScreenAttrVMList (not the spliceAttrs
                // argument), in order, with unused slots left at 0. More than 20 entries throw,
                // and the catch swallows the error.
                int[] screenPelrimex = new int[20];
                int numIP = 0;
                foreach (ScreenAttr attr in ScreenAttrVMList)
                {
                    screenPelrimex[numIP++] = attr.Index;
                }
                mediator.SendMessage((int)RuntimeHandlerType.SQM_SCREENWALL_IP_BACKGROUND, screenPelrimex);
            }
            catch { }
        }
        /// <summary>
        /// 讲拼接墙拷贝到背景墙
        /// </summary>
        internal void CopyToBGScreenWallVMList()
        {
            // With no screen walls the existing background walls are kept untouched.
            if (ScreenWallVMList.Count == 0) return;
            // The dropped background walls leave the mediator; CopyForm registers their copies.
            foreach (BGScreenWallViewModel bgVM in BGScreenWallVMList)
            {
                mediator.UnRegistor(bgVM.SpliceWallVM);
            }
            BGScreenWallVMList.Clear();
            // Only enabled walls get a background copy, so a background wall's list position can
            // differ from its Index.
            foreach (ScreenWallViewModel vm in ScreenWallVMList)
            {
                if (vm != null && vm.IsEnabled == true)
                {
                    BGScreenWallViewModel bgVM = new BGScreenWallViewModel();
                    bgVM.CopyForm(vm, vm.Index);
                    BGScreenWallVMList.Add(bgVM);
                }
            }
            // The first copy becomes selected; with none the previous selection stays.
            if(BGScreenWallVMList.Count >0)
            {
                SelectedBGScreenWall = BGScreenWallVMList[0];
            }
        }
        /// <summary>
        /// 默认选中拷贝到背景墙的拼接墙属性
        /// </summary>
        internal void DefaultSelectedBGScreenWall()
        {
            // The first enabled background wall becomes selected; if none is enabled, the
            // selection is unchanged.
            foreach (BGScreenWallViewModel vm in BGScreenWallVMList)
            {
                if (vm.IsEnabled == true)
                {
                    SelectedBGScreenWall = vm;
                    break;
                }
            }
        }

        /// <summary>
        /// 更新背景墙
        /// </summary>
        internal void UpdateBGScreenWallVMList()
        {
            foreach (ScreenWallViewModel vm in ScreenWallVMList)
            {
                // Each scale factor is assigned to itself, so whatever the property setter does
                // runs again with the current value.
                vm.SpliceWallVM.ScaleFactor = vm.SpliceWallVM.ScaleFactor;
            }
        }
        /// <summary>
        /// 初始化菜单项的功
        /// </summary>
        /// <param name="vm">The vm.</param>
        internal void InitMenuBarFunc(SplicePaneViewModel vm)
        {
            // Each helper receives the same pane view model, and calling this again replaces all
            // five.
            MainFunc = new SplicePaneViewModel_MainFunc(vm);
            BGFunc = new SplicePaneViewModel_BGFunc(vm);
            CaptionFunc = new SplicePaneViewModel_CaptionFunc(vm);
            SettingFunc = new SplicePaneViewModel_SettingFunc(vm);
            HelpFunc = new SplicePaneViewModel_HelpFunc(vm);
        }

        /// <summary>
        /// 拷贝到拼接屏设置
        /// </summary>
        /// <param name="screenAttrVMList">The screen attr VM list.</param>
        internal void CopyToSpliceSettingVMList(ObservableCollection<ScreenAttr> screenAttrVMList)
        {
            // The list is rebuilt from scratch on each call, and null attributes are skipped.
            AllScreenAttrVMList.Clear();
            foreach (ScreenAttr attr in screenAttrVMList)
            {
                if (attr != null)
                {
                    ScreenAttr screenAttr = new ScreenAttr();
                    // A vertically spliced screen is copied and then passed through
                    // InitChangeSpliceParameters. A horizontal one is copied as it is.
                    if (!attr.IsHorizontalSplice)  //竖向拼接
                    {
                        ScreenAttr screenAttrs = null;
                        screenAttrs = CopeScreenAtrr(attr);
                        screenAttr = InitChangeSpliceParameters(screenAttrs);
                    }
                    else
                    {
                        screenAttr = Tools.TransReflection<ScreenAttr, ScreenAttr>(attr);
                    }
                    ScreenResolution ScreenAttrVM = new ScreenResolution();
                    //区分横竖切换
                    ScreenAttrVM.ScreenVM = Tools.TransReflection<ScreenAttr, ScreenAttr>(screenAttr);
                    // One resolution entry is built for each configured resolution, with n as its
                    // index. The ResolutionIndex set inside the loop is overwritten afterwards by
                    // the screen's own ResAttr.Index.
                    for (int n = 0; n < ListResolutionInfo.Count; n++)
                    {
                        ScreenAttrVM.ResolutionIndex = n;
                        AttrResolution attrrev = new AttrResolution();                      
                        attrrev = ResConifgtoResScreen(n, attr.UUID, ListResolutionInfo[n]);                        
                        ScreenAttrVM.ScreenResolutionVMList.Add(attrrev);
                    }
                    ScreenAttrVM.ResolutionIndex = attr.ResAttr.Index;
                    AllScreenAttrVMList.Add(ScreenAttrVM);
                }
            }
        }
        /// <summary>
        /// 将配置的分辨率值给到类
        /// </summary>
        /// <param name="_index"></param>
        /// <param name="_wallID"></param>
        /// <param name="resConfig"></param>
        /// <returns></returns>
        public AttrResolution ResConifgtoResScreen(int _index,string _wallID, ResolutionConfig  resConfig)
        {
            // Fills a resolution entry from one config entry, keeps the wall UUID and list index
            // it belongs to, and gives it the shared mediator.
            AttrResolution Res = new AttrResolution();
            Res.Index = _index;
            Res.WallUUID = _wallID;
            // The display name is width by height, for example width 1920 and height 1080 give
            // "1920x1080".
            Res.Name = string.Format("{0}x{1}", resConfig.width, resConfig.height);
            // Each call makes a new id, shown as 32 hex digits without hyphens, so rebuilding the
            // settings list gives every resolution new UUIDs.
            Res.UUID = Guid.NewGuid().ToString("N");
            Res.Width = resConfig.width;
            Res.Height = resConfig.height;
            Res.HFront = resConfig.hFront;
            Res.VFront = resConfig.vFront;
            Res.Hs_width = resConfig.hsWidth;
            Res.Vs_width = resConfig.vsWidth;
            Res.HTotal = resConfig.hTotal;
            Res.VTotal = resConfig.vTotal;
            Res.Hsync_pol = resConfig.hsync_pol;
            Res.Vsync_pol = resConfig.vsync_pol;
            Res.Fps = resConfig.fps;
            Res.Mediator = mediator;
            return Res;
        }
        /// <summary>
        /// 当改变属性时重置大小
        /// </summary>
        internal void ResettingSpliceSize()
        {
            // Screen walls and background walls are both recalculated after an attribute change.
            foreach (var vm in ScreenWallVMList)
            {
                vm.SpliceAttrChanged();
            }
            foreach (var vm in BGScreenWallVMList)
            {
                vm.SpliceAttrChanged();
            }
        }
        /// <summary>
        /// 处理菜单栏逻辑
        /// </summary>
        /// <param name="mode">The mode.</param>
        /// <param name="data">The data.</param>
        protected void MenuBar_Handle(int mode, object data)
        {
            //response item selection
            if ((mode & 0xFFF) == 0)
            {
                MenuBar_ItemSelection(mode, data);
                return;
            }             
            // The low 12 bits are the item code and bits 12 to 15 the menu group. For example,
            // mode 0x2005 has item 0x005 and group 2, so it goes to the background menu. Mode
            // 0x3000 has item 0, so it goes to item selection above.
            switch ((mode & 0xF000) >> 12)
            {
                case 1: MenuBar_MainEvent(mode, data); break;
                case 2: MenuBar_BGEvent(mode, data); break;
                case 3: MenuBar_CaptionEvent(mode, data); break;
                case 4: MenuBar_SettingEvent(mode, data); break;
                case 5: MenuBar_HelpEvent(mode, data); break;
                default: break;
            }
        }        
        /// <summary>
        /// 处理信号树消息
        /// </summary>
        protected void SignalTree_Handle(int mode, object data)
        {
            // Only the low 12 bits are compared, so the module bits above them do not affect which
            // case runs.
            var module_mode = mode & 0xFFF;
            switch (module_mode)
            {
                case (int)RuntimeHandlerType_SIGNALTREE.SIGNALTREE_SELECTED:
                    // Data that is not a signal view model sets SelectedSignal to null.
                    var oldSignal = data as BaseSignalViewModel;
                    SelectedSignal = oldSignal;
                    break;
                case (int)RuntimeHandlerType_SIGNALTREE.SQM_GET_SIGNALUUID:
                    SignalTreenGet(data);
                    break;
                case (int)RuntimeHandlerType_SIGNALTREE.SIGNALTREE_SELECTED_OVERLAY:
                    OverlayUUIDSet_Handle(mode, data);
                    break;
                case (int)RuntimeHandlerType_SIGNALTREE.SIGNALTREE_SELECTED_OVERLAY_TCP:
                    OverlayUUIDSet_Handle_Connet(mode, data);
                    break;
                case (int)RuntimeHandlerType_SIGNALTREE.SIGNALTREE_SELECTED_IP:
                    IPUUIDSet_Handle(mode, data);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 处理场景同步
        /// </summary>
        /// <param name="mode">The mode.</param>
        /// <param name="data">The data.</param>
        protected void Scene_Handle(int mode, object data)
        {
            // Unlike the signal tree handler, the full mode value is compared here.
            switch (mode)
            {
                case (int)RuntimeHandlerType_SIGNALTREE.SQM_WINDOW_SCENE_SYCN:
                    SceneSyncSet(data);
                   
                    break;
                case (int)RuntimeHandlerType_SIGNALTREE.SQM_WINDOW_SCENE_SYCN_OVERLAY:
                    SceneSyncOverlaySet(data); //叠加源同步
                    break;
                case (int)HandlerType.HEART_BEAT:                         
                    // The heartbeat handler runs on a task, so this dispatch returns without
                    // waiting for it.
                    Task.Factory.StartNew(HeartHandle);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 场景设置
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="data"></param>
        protected void SceneSetting_Handle(int mode, object data)
        {
            switch (mode)
            {
                case (int)RuntimeHandlerType.SQM_WINDOW_SCENE_BUTTON_DBCLICK_LAST:
                    // The data must be a boxed int scene id; any other type makes the cast throw.
                    int sceneid1 = (int)data;
                    // Scene pelrimex are 1-based, so scene n is element n-1 of the list. The signal
                    // tree is told only when the scene exists, but the scene is loaded on the
                    // selected wall either way.
                    if (SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList[sceneid1 - 1].IsExist)
                    {
                        mediator.TargetColleagueReceive((int)ColleagueModule_Index.Module_SIGNALTREE, (int)RuntimeHandlerType_SIGNALTREE.SQM_WINDOW_SCENE_BUTTON_DBCLICK_LAST, sceneid1);
                    }
                    OwnerVM.SelectedScreenWall.SpliceWallVM.LoadScene(OwnerVM, (int)data);
                    break;
                case (int)RuntimeHandlerType.SQM_WINDOW_SCENE_BUTTON_SAVE_REQUEST:
                    // Save, edit, delete and delete-all all act on the scene set of the currently
                    // selected wall, with the scene id taken from data.
                    SelectedScreenWall.SpliceWallVM.Scenes.SaveScenes_Handel_index(OwnerVM, OwnerVM.SelectedScreenWall.SpliceWallVM.Scenes, (int)data);
                    break;
                case (int)RuntimeHandlerType.SQM_WINDOW_SCENE_EDIT:
                    SelectedScreenWall.SpliceWallVM.Scenes.Edit(OwnerVM, SelectedScreenWall.SpliceWallVM.Scenes, (int)data);
                    break;
                case (int)RuntimeHandlerType.SQM_WINDOW_SCENE_DELETE:
                    SelectedScreenWall.SpliceWallVM.Scenes.Delete(OwnerVM, SelectedScreenWall.SpliceWallVM.Scenes, (int)data);
                    break;
                case (int)RuntimeHandlerType.SQM_WINDOW_SCENE_DELETE_ALL:
                    SelectedScreenWall.SpliceWallVM.Scenes.DeleteAll(OwnerVM, SelectedScreenWall.SpliceWallVM.Scenes, (int)data);
                    break;
                default:
                    break;
            }
        }
    }
}
