/*
 * Computes the drawn geometry of a spliced display wall: the wall size at the current ScaleFactor,
 * per-screen areas, border and subdivision lines, number labels and the list of screen rectangles.
 * Two layouts are handled: SpliceMode 0 is a uniform ScreenRow × ScreenColumn grid of DpiWidth ×
 * DpiHeight screens, optionally widened by side margins, and modes 252/253 take free rectangles
 * from ListResScreen inside an AllPhyWidth × AllPhyHeight area. InitSpliceWall fills the line
 * lists (BGLineVMList holds every line and shares its instances with BGSLineVMList for screen
 * edges and BGVLineVMList for subdivisions), the labels and SpliceScreenList. ResetSpliceWall
 * later moves those same lines to make room for side margins or puts them back, and the two
 * ScaleFactorChanged methods resize the wall and screen areas when the zoom changes, remembering
 * the last grid in private fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DMS.Module;
using DMS_Datas;
using Caliburn.Micro;
using DMS.Interface;
using System.Timers;

namespace DMS.Splice
{
    public class BaseWallViewModelFunc : BaseWallViewModelProperty
    {
        /// <summary>
        /// Grid shape and screen pixel size recorded when GroundScaleFactorChanged last rebuilt
        /// ScreenVMList; any difference from the current values forces another rebuild.
        /// </summary>
        private int oldrow;
        private int oldcell;
        private int oldpxw;
        private int oldpxh;
        /// <summary>
        /// Number of screen areas last built for a custom (252/253) layout, compared against
        /// ScreenVMList and ListResScreen to decide whether to rebuild.
        /// </summary>
        private int oldcount;
        private int oldAllWidth;
        private int oldAllHeight;

        /// <summary>
        /// Sets the wall's scaled Width/Height and its unscaled AllScreenWidth/AllScreenHeight from
        /// the splice attributes, then passes ScaleFactor on to every background line and number
        /// label. In a SpliceMode other than 0, 252 or 253 the sizes keep their old values, but the
        /// scale is still propagated.
        /// </summary>
        public void BaseWallScaleFactorChanged(BaseScreenWallViewModel swvm)
        {
            ScreenAttr attr = swvm.SpliceAttr;
            if (swvm.SpliceAttr.SpliceMode == 0)
            {
                // Without side margins the wall is screen size times count: 1920 × 3 columns at
                // ScaleFactor 0.1 gives Width 576 and AllScreenWidth 5760.
                if (!swvm.IsEdgeEnable)
                {
                    this.Width = (int)(attr.DpiWidth * attr.ScreenColumn * ScaleFactor);
                    this.Height = (int)(attr.DpiHeight * attr.ScreenRow * ScaleFactor);
                    AllScreenWidth = attr.DpiWidth * attr.ScreenColumn;
                    AllScreenHeight = attr.DpiHeight * attr.ScreenRow;
                }
                else
                {
                    // With side margins each screen grows by its left and right (top and bottom)
                    // margins before multiplying: (1920 + 10 + 10) × 3 = 5820 unscaled, 582 at
                    // 0.1.
                    this.Width = (int)((attr.DpiWidth + swvm.SideLeft + swvm.SideRight) * attr.ScreenColumn * ScaleFactor);
                    this.Height = (int)((attr.DpiHeight + swvm.SideTop + swvm.SideBottom) * attr.ScreenRow * ScaleFactor);
                    AllScreenWidth = (attr.DpiWidth + swvm.SideLeft + swvm.SideRight) * attr.ScreenColumn;
                    AllScreenHeight = (attr.DpiHeight + swvm.SideTop + swvm.SideBottom) * attr.ScreenRow;
                }
            }
            else if (swvm.SpliceAttr.SpliceMode == 252 || swvm.SpliceAttr.SpliceMode == 253)
            {
                // Custom layouts take their extent directly from the physical totals instead of
                // deriving it from a grid.
                this.Width = (attr.AllPhyWidth) * ScaleFactor;
                this.Height = (attr.AllPhyHeight) * ScaleFactor;
                AllScreenWidth = (attr.AllPhyWidth);
                AllScreenHeight = (attr.AllPhyHeight);
            }

            // Lines and labels keep their own ScaleFactor, so they have to be updated here or they
            // would stay drawn at the previous zoom.
            foreach (var item in BGLineVMList)
            {
                item.ScaleFactor = ScaleFactor;
            }

            foreach (var item in this.NumVMList)
            {
                item.ScaleFactor = ScaleFactor;
            }
        }

        /// <summary>
        /// Sends mode and a three-item argument array to the base colleague through the mediator,
        /// and does nothing when no mediator is set. A null window sends null arguments.
        /// </summary>
        public virtual void SendMediationCmd(int mode,WindowViewModelProperty wnd)
        {
            if (this.mediator != null)
            {           
                if (wnd != null)
                {
                    // By default the arguments are the window's size data plus the unscaled total
                    // width and height of the wall that owns it.
                    object[] args = new object[3] { wnd.WndModel.WndSizeDataSend, wnd.WndModel.ParentWall.AllScreenWidth, wnd.WndModel.ParentWall.AllScreenHeight };
                    // An overlay window is measured against its parent window rather than the
                    // wall, so the parent's OriginalWidth and OverlayHeight replace the wall
                    // totals.
                    if (wnd.WndModel.WndType == WindowType.Overlay)
                    {
                        args = new object[3] { wnd.WndModel.WndSizeDataSend, wnd.WndModel.ParentWnd.WndSizeDataSend.OriginalWidth, wnd.WndModel.ParentWnd.WndSizeDataSend.OverlayHeight };
                    }
                    
                    this.mediator.TargetColleagueReceive((int)MediationColleagueEnum.MediationColleagueBase, mode, args);
                }
                else
                {
                    this.mediator.TargetColleagueReceive((int)MediationColleagueEnum.MediationColleagueBase, mode, null);
                }
            }
        }

        /// <summary>
        /// Lays out ScreenVMList, the per-screen areas, for the current ScaleFactor. It first
        /// rebuilds the list when the grid or the custom screen set has changed, then rewrites each
        /// area's rectangle and border thickness in scaled coordinates.
        /// </summary>
        public void GroundScaleFactorChanged(BaseScreenWallViewModel swvm)
        {
            ScreenAttr attr = swvm.SpliceAttr;
            int row = swvm.SpliceAttr.ScreenRow;
            int cell = swvm.SpliceAttr.ScreenColumn;
            int px_w = swvm.SpliceAttr.DpiWidth;
            int px_h = swvm.SpliceAttr.DpiHeight;
            // On the first call the list is empty and the cached fields are zero, so the list is
            // always built; later calls rebuild only when row, column count or screen pixel size
            // change.
            if (ScreenVMList.Count == 0 || oldrow != row || oldcell != cell || oldpxh != px_h || oldpxw != px_w)
            {
                InitScreenAreaVMList(swvm,row, cell);
                oldcell = cell;
                oldrow = row;
                oldpxw = px_w;
                oldpxh = px_h;
            }
            // The custom-layout rebuild also refreshes the wall size from the physical totals,
            // because the set of custom screens may have grown or shrunk since the last build.
            if (ScreenVMList.Count != oldcount || attr.ListResScreen.Count != ScreenVMList.Count)
            {
                if (swvm.SpliceAttr.SpliceMode == 252 || swvm.SpliceAttr.SpliceMode == 253)
                {
                    InitScreenAreaVMList(swvm, row, cell);
                    AllScreenWidth = attr.AllPhyWidth; 
                    AllScreenHeight = attr.AllPhyHeight; 
                    this.Width = attr.AllPhyWidth * ScaleFactor;
                    this.Height = attr.AllPhyHeight * ScaleFactor;
                    oldAllHeight = attr.AllPhyHeight;
                    oldAllWidth = attr.AllPhyWidth;
                    oldcount = ScreenVMList.Count;
                }
            }

            int Left = swvm.SideLeft;
            int Top = swvm.SideTop;
            int Right = swvm.SideRight;
            int Bottom = swvm.SideBottom;
            // In grid mode each area is an equal share of the already scaled wall size, for
            // example Width 576 over 3 columns gives 192 per screen.
            double width = Width / cell*1.0;
            double height = Height / row*1.0;
            int index = 0;
            // In grid mode the area rectangles tile the wall in row-major order, and border
            // thickness is the scaled side margins or a hairline 0.1 when margins are off.
            if (swvm.SpliceAttr.SpliceMode == 0)
            {
                for (int i = 0; i < row; i++)
                {
                    for (int j = 0; j < cell; j++)
                    {
                        // Row-major position: in a 3-column grid, row 1 column 2 is index 1 × 3 +
                        // 2 = 5.
                        index = i * cell + j;
                        ScreenVMList[index].ScrnRect.Left = j * width;
                        ScreenVMList[index].ScrnRect.Top = i * height;
                        ScreenVMList[index].ScrnRect.Width = width;
                        ScreenVMList[index].ScrnRect.Height = height;
                        if (swvm.IsEdgeEnable)
                        {
                            ScreenVMList[index].ThickNess = new Thickness(Left * ScaleFactor, Top * ScaleFactor, Right * ScaleFactor, Bottom * ScaleFactor);
                        }
                        else
                        {
                            ScreenVMList[index].ThickNess = new Thickness(0.1, 0.1, 0.1, 0.1);
                        }
                    }
                }
            }
            else if (swvm.SpliceAttr.SpliceMode == 252|| swvm.SpliceAttr.SpliceMode == 253)
            {
                // Custom areas are the ListResScreen rectangles multiplied by ScaleFactor; the
                // loop indexes ScreenVMList by the same position, relying on the rebuild above
                // having produced one area per custom screen.
                for (int i = 0; i < swvm.SpliceAttr.ListResScreen.Count; i++)
                {
                    index = i;
                    ScreenVMList[index].ScrnRect.Left = attr.ListResScreen[index].left*ScaleFactor;
                    ScreenVMList[index].ScrnRect.Top = attr.ListResScreen[index].top * ScaleFactor;
                    ScreenVMList[index].ScrnRect.Width = attr.ListResScreen[index].width * ScaleFactor;
                    ScreenVMList[index].ScrnRect.Height = attr.ListResScreen[index].height * ScaleFactor;
                    ScreenVMList[index].ThickNess = new Thickness(0.1, 0.1, 0.1, 0.1);
                }
            }
        }

        /// <summary>
        /// Clears ScreenVMList and creates one ScreenArea per screen in unscaled coordinates with
        /// 1-based numbers. Grid mode walks rows and columns; custom mode copies each ListResScreen
        /// rectangle.
        /// </summary>
        private void InitScreenAreaVMList(BaseScreenWallViewModel swvm,int row, int cell)
        {
            ScreenAttr attr = swvm.SpliceAttr;
            ScreenVMList.Clear();
            int px_w = swvm.SpliceAttr.DpiWidth;
            int px_h = swvm.SpliceAttr.DpiHeight;
            int Left = swvm.SideLeft;
            int Top = swvm.SideTop;
            int Right = swvm.SideRight;
            int Bottom = swvm.SideBottom;
            int count = 0;
            if (swvm.SpliceAttr.SpliceMode == 0)
            {
                for (int i = 0; i < row; i++)
                {
                    for (int j = 0; j < cell; j++)
                    {
                        count = i * cell + j;
                        ScreenArea vm = new ScreenArea();
                        vm.Num = count + 1;
                        // Unscaled grid rectangle: column 2 with DpiWidth 1920 starts at x = 3840.
                        vm.ScrnRect = new ScreenRect { Left = j * px_w, Top = i * px_h, Width = px_w, Height = px_h };
                        if (swvm.IsEdgeEnable)
                        {
                            vm.ThickNess = new Thickness(Left * ScaleFactor, Top * ScaleFactor, Right * ScaleFactor, Bottom * ScaleFactor);
                        }
                        else
                        {
                            vm.ThickNess = new Thickness(0.1, 0.1, 0.1, 0.1);
                        }
                        this.ScreenVMList.Add(vm);
                    }
                }
            }
            else if (swvm.SpliceAttr.SpliceMode == 252 || swvm.SpliceAttr.SpliceMode == 253)
            {
                // Building a custom layout switches the wall to whole-wall logic lines, which
                // changes how DrawLogicScreenLine and ResetGroundLines place subdivision lines.
                swvm.IsFullLogicLineMode = true;
                for (int i = 0; i < swvm.SpliceAttr.ListResScreen.Count; i++)
                {
                    count = i;
                    ScreenArea vm = new ScreenArea();
                    vm.Num = count + 1;
                    vm.ScrnRect = new ScreenRect
                    {
                        Left = attr.ListResScreen[count].left,
                        Top = attr.ListResScreen[count].top,
                        Width = attr.ListResScreen[count].width,
                        Height = attr.ListResScreen[count].height,
                    };
                    vm.ThickNess = new Thickness(0.1, 0.1, 0.1, 0.1);
                    this.ScreenVMList.Add(vm);
                }
            }
            
        }

        /// <summary>
        /// Builds the wall's drawable content in a fixed order: lines first, then number labels,
        /// then SpliceScreenList. Drawing the lines first matters for custom layouts, because
        /// DrawPhysScreenLine fills in ScreenRow/ScreenColumn when they are zero. A null
        /// screen-wall model leaves everything untouched.
        /// </summary>
        public void InitSpliceWall(BaseScreenWallViewModel swvm, BaseWallViewModel wall)
        {
            if (swvm == null)
            {
                return;
            }
            DrawScreens(swvm, wall);
            DrawWallNum(swvm);
            SettingSpliceScreenList(swvm, wall);
        }

        /// <summary>
        /// Clears the three line lists and rebuilds them for the current mode. Screen-edge lines go
        /// into BGLineVMList and BGSLineVMList, and subdivision lines go into BGLineVMList and
        /// BGVLineVMList, with the same instances in both lists.
        /// </summary>
        private void DrawScreens(BaseScreenWallViewModel swvm, BaseWallViewModel wall)
        {

            BGLineVMList.Clear();
            BGSLineVMList.Clear();
            BGVLineVMList.Clear();

            // Custom layouts derive edges from the rectangles and always add the subdivision
            // lines; every other mode draws a regular grid.
            if (swvm.SpliceAttr.SpliceMode == 252 || swvm.SpliceAttr.SpliceMode == 253)
            {
                DrawPhysScreenLine(swvm, wall);
                DrawLogicScreenLine(swvm, wall, true);
            }
            else
            {
                DrawScreenRows(swvm, wall);
                DrawScreenColumns(swvm, wall);
                DrawLogicScreenRows(swvm, wall);
                DrawLogicScreenColumns(swvm, wall);
            }
            
        }

        /// <summary>
        /// Adds ScreenRow + 1 horizontal edge lines, including the top and bottom of the wall, in
        /// unscaled coordinates spanning the full grid width. For 2 rows of height 1080 they sit at
        /// y = 0, 1080 and 2160.
        /// </summary>
        private void DrawScreenRows(BaseScreenWallViewModel swvm, BaseWallViewModel wall)
        {
            for (int i = 0; i <= swvm.SpliceAttr.ScreenRow; i++)
            {
                LineViewModel line = new LineViewModel(wall);
                line.X1 = 0;
                line.Y1 = i * swvm.SpliceAttr.DpiHeight;
                line.X2 = swvm.SpliceAttr.DpiWidth * swvm.SpliceAttr.ScreenColumn;
                line.Y2 = i * swvm.SpliceAttr.DpiHeight;
                line.Index = i;
                line.IsSideLine = true;
                line.IsHorizon = true;
                line.LineLeft = line.OriginalY1;
                line.LineRight = line.OriginalY1;
                // The first line is marked Start, the last End and all others Com, so later code
                // can treat the outer edges differently from inner seams.
                line.Linetype = i == 0 ? LineType.Start : i == swvm.SpliceAttr.ScreenRow ? LineType.End : LineType.Com;
                this.BGLineVMList.Add(line);
                this.BGSLineVMList.Add(line);
            }
        }

        /// <summary>
        /// Adds ScreenColumn + 1 vertical edge lines at multiples of DpiWidth, spanning the full
        /// grid height and tagged Start/Com/End like the rows.
        /// </summary>
        private void DrawScreenColumns(BaseScreenWallViewModel swvm, BaseWallViewModel wall)
        {
            for (int i = 0; i <= swvm.SpliceAttr.ScreenColumn; i++)
            {
                LineViewModel line = new LineViewModel(wall);
                line.X1 = i * swvm.SpliceAttr.DpiWidth;
                line.Y1 = 0;
                line.X2 = i * swvm.SpliceAttr.DpiWidth;
                line.Y2 = swvm.SpliceAttr.DpiHeight * swvm.SpliceAttr.ScreenRow;
                line.IsSideLine = true;
                line.IsHorizon = false;
                line.Index = i;
                line.Left = line.OriginalX1;
                line.Right = line.OriginalX1;
                line.Linetype = i == 0 ? LineType.Start : i == swvm.SpliceAttr.ScreenColumn ? LineType.End : LineType.Com;
                this.BGLineVMList.Add(line);
                this.BGSLineVMList.Add(line);
            }
        }

        /// <summary>
        /// Adds LogicRow − 1 horizontal subdivision lines inside each screen row. PIndex records
        /// the screen row and Index the subdivision, which AmendGroundLines and ResetGroundLines
        /// use to reposition them.
        /// </summary>
        private void DrawLogicScreenRows(BaseScreenWallViewModel swvm, BaseWallViewModel wall)
        {
            for (int i = 0; i < swvm.SpliceAttr.ScreenRow; i++)
            {
                for (int j = 1; j < swvm.SpliceAttr.LogicRow; j++)
                {
                    LineViewModel line = new LineViewModel(wall);
                    line.X1 = 0;
                    // Subdivision y is the fraction of a screen height plus the screen row's
                    // offset: DpiHeight 1080, LogicRow 3, row 1, j 1 gives 1080 / 3 + 1080 = 1440.
                    line.Y1 = j * swvm.SpliceAttr.DpiHeight / swvm.SpliceAttr.LogicRow + i * swvm.SpliceAttr.DpiHeight;
                    line.X2 = swvm.SpliceAttr.DpiWidth * swvm.SpliceAttr.ScreenColumn;
                    line.Y2 = j * swvm.SpliceAttr.DpiHeight / swvm.SpliceAttr.LogicRow + i * swvm.SpliceAttr.DpiHeight;
                    line.IsSideLine = false;
                    line.IsHorizon = true;
                    line.Index = j;
                    line.PIndex = i;
                    line.Left = line.OriginalY1;
                    line.Right = line.OriginalY1;
                    this.BGLineVMList.Add(line);
                    this.BGVLineVMList.Add(line);
                }
            }
        }

        /// <summary>
        /// Derives border lines from the custom rectangles. A new vertical line is emitted only
        /// for a left value not seen before, and a horizontal line only for a top value not seen
        /// before, so each distinct edge gives one line. The first screen always emits both lines.
        /// </summary>
        private void DrawPhysScreenLine(BaseScreenWallViewModel swvm, BaseWallViewModel wall)
        {
            // Besides the lines, this counts distinct lefts and tops as the column and row counts
            // of the custom layout.
            ScreenAttr attr = swvm.SpliceAttr;
            if (swvm != null && wall != null && attr != null)
            {
                
                int lastLeftX = -1;
                int lastTopY = -1;
                // The seen lists make each edge value produce one line, however many screens share
                // it.
                List<int> seenLeftX = new List<int>();
                List<int> seenTopY = new List<int>();
                int newColumn = 0;
                int newRow = 0;
                for (int i = 0; i < attr.ListResScreen.Count; i++)
                {
                    if(i<attr.ListResScreen.Count )
                    {
                        if (!seenLeftX.Contains(attr.ListResScreen[i].left))
                        {
                            lastLeftX = attr.ListResScreen[i].left;
                            seenLeftX.Add(lastLeftX);
                            newColumn++;
                            LineViewModel line = new LineViewModel(wall);
                            line.X1 = attr.ListResScreen[i].left;
                            line.Y1 = 0;
                            line.X2 = line.X1;
                            line.Y2 = attr.AllPhyHeight;
                            line.IsSideLine = true;
                            line.IsHorizon = false;
                            // Index stores the ListResScreen position, not a column number;
                            // AmendGroundLines looks the rectangle up again through it.
                            line.Index = i;
                            line.Left = line.OriginalX1;
                            line.Right = line.OriginalX1;
                            line.Linetype = i == 0 ? LineType.Start : i == attr.ListResScreen.Count ? LineType.End : LineType.Com;
                            this.BGLineVMList.Add(line);
                            this.BGSLineVMList.Add(line);
                        }
                    }
                    if (i < attr.ListResScreen.Count)
                    {
                        if (!seenTopY.Contains(attr.ListResScreen[i].top))
                        {

                            lastTopY = attr.ListResScreen[i].top;
                            seenTopY.Add(lastTopY);
                            newRow++;
                            LineViewModel line = new LineViewModel(wall);
                            line.X1 = 0;
                            line.Y1 = attr.ListResScreen[i].top;
                            line.X2 = attr.AllPhyWidth;
                            line.Y2 = line.Y1;
                            line.Index = i;
                            line.IsSideLine = true;
                            line.IsHorizon = true;
                            line.LineLeft = line.OriginalY1;
                            line.LineRight = line.OriginalY1;
                            line.Linetype = i == 0 ? LineType.Start : i == attr.ListResScreen.Count ? LineType.End : LineType.Com;
                            this.BGLineVMList.Add(line);
                            this.BGSLineVMList.Add(line);
                        }
                    }
                }
                // For a 2 × 2 set with lefts 0, 1920, 0, 1920 and tops 0, 0, 1080, 1080, two
                // vertical and two horizontal lines are made and the counts become 2 and 2. They
                // are written only where the attributes still hold zero.
                if (attr.ScreenColumn == 0)
                {
                    attr.ScreenColumn = newColumn;
                }
                if (attr.ScreenRow == 0)
                {
                    attr.ScreenRow = newRow;
                }
            }
        }

        /// <summary>
        /// Adds subdivision lines for a custom layout. In full mode the whole physical area is
        /// divided into LogicRow × LogicColumn parts, and otherwise each custom screen is divided
        /// separately. With isAdd false the lines are built but not stored.
        /// </summary>
        private void DrawLogicScreenLine(BaseScreenWallViewModel swvm, BaseWallViewModel wall,bool isAdd)
        {
            ScreenAttr attr = swvm.SpliceAttr;
            if (swvm != null && wall != null && attr != null)
            {
                // Full mode lines get PIndex 0 because they belong to the whole wall rather than
                // to one screen.
                if (swvm.IsFullLogicLineMode)
                {
                    for (int j = 1; j < swvm.SpliceAttr.LogicRow; j++)
                    {
                        LineViewModel line = new LineViewModel(wall);
                        line.X1 = 0;
                        // For AllPhyHeight 2160 and LogicRow 4 the horizontal lines fall at 540,
                        // 1080 and 1620.
                        line.Y1 = attr.AllPhyHeight / swvm.SpliceAttr.LogicRow * j;
                        line.X2 = attr.AllPhyWidth;
                        line.Y2 = line.Y1;
                        line.IsSideLine = false;
                        line.IsHorizon = true;
                        line.Index = j;
                        line.PIndex = 0;
                        line.Left = line.OriginalY1;
                        line.Right = line.OriginalY1;
                        if (isAdd)
                        {
                            this.BGLineVMList.Add(line);
                            this.BGVLineVMList.Add(line);
                        }
                    }

                    for (int j = 1; j < swvm.SpliceAttr.LogicColumn; j++)
                    {
                        LineViewModel line = new LineViewModel(wall);
                        line.X1 = attr.AllPhyWidth / swvm.SpliceAttr.LogicColumn * j;
                        line.Y1 = 0;
                        line.X2 = line.X1;
                        line.Y2 = attr.AllPhyHeight;
                        line.IsSideLine = false;
                        line.IsHorizon = false;
                        line.Index = j;
                        line.PIndex = 0;
                        line.Left = line.OriginalX1;
                        line.Right = line.OriginalX1;
                        if (isAdd)
                        {
                            this.BGLineVMList.Add(line);
                            this.BGVLineVMList.Add(line);
                        }
                    }
                }
                else
                {
                    // Per-screen mode: PIndex is the ListResScreen position, so ResetGroundLines
                    // can later recompute each line from that screen's rectangle.
                    for (int j = 0; j < attr.ListResScreen.Count; j++)
                    {
                        for (int k = 1; k < swvm.SpliceAttr.LogicRow; k++)
                        {
                            LineViewModel line = new LineViewModel(wall);
                            line.X1 = 0;
                            // A screen at top 1080 with height 1080 and LogicRow 2 gets one line
                            // at 1 × 1080 / 2 + 1080 = 1620, drawn across the full wall width.
                            line.Y1 = k * attr.ListResScreen[j].height / swvm.SpliceAttr.LogicRow + attr.ListResScreen[j].top;
                            line.X2 = attr.AllPhyWidth;
                            line.Y2 = line.Y1;
                            line.IsSideLine = false;
                            line.IsHorizon = true;
                            line.Index = k;
                            line.PIndex = j;
                            line.Left = line.OriginalY1;
                            line.Right = line.OriginalY1;
                            if (isAdd)
                            {
                                this.BGLineVMList.Add(line);
                                this.BGVLineVMList.Add(line);
                            }
                        }
                        for (int k = 1; k < swvm.SpliceAttr.LogicColumn; k++)
                        {
                            LineViewModel line = new LineViewModel(wall);
                            line.X1 = k * attr.ListResScreen[j].width / swvm.SpliceAttr.LogicColumn + attr.ListResScreen[j].left;
                            line.Y1 = 0;
                            line.X2 = line.X1;
                            line.Y2 = attr.AllPhyHeight;
                            line.IsSideLine = false;
                            line.IsHorizon = false;
                            line.Index = k;
                            line.PIndex = j;
                            line.Left = line.OriginalX1;
                            line.Right = line.OriginalX1;
                            if (isAdd)
                            {
                                this.BGLineVMList.Add(line);
                                this.BGVLineVMList.Add(line);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds LogicColumn − 1 vertical subdivision lines inside each screen column; PIndex is the
        /// screen column and Index the subdivision.
        /// </summary>
        private void DrawLogicScreenColumns(BaseScreenWallViewModel swvm, BaseWallViewModel wall)
        {
            for (int i = 0; i < swvm.SpliceAttr.ScreenColumn; i++)
            {
                for (int j = 1; j < swvm.SpliceAttr.LogicColumn; j++)
                {
                    LineViewModel line = new LineViewModel(wall);
                    // DpiWidth 1920, LogicColumn 2, column 1, j 1 gives 1920 / 2 + 1920 = 2880.
                    line.X1 = j * swvm.SpliceAttr.DpiWidth / swvm.SpliceAttr.LogicColumn + i * swvm.SpliceAttr.DpiWidth;
                    line.Y1 = 0;
                    line.X2 = j * swvm.SpliceAttr.DpiWidth / swvm.SpliceAttr.LogicColumn + i * swvm.SpliceAttr.DpiWidth;
                    line.Y2 = swvm.SpliceAttr.DpiHeight * swvm.SpliceAttr.ScreenRow;
                    line.IsSideLine = false;
                    line.IsHorizon = false;
                    line.Index = j;
                    line.PIndex = i;
                    line.Left = line.OriginalX1;
                    line.Right = line.OriginalX1;
                    this.BGLineVMList.Add(line);
                    this.BGVLineVMList.Add(line);
                }
            }
        }

        /// <summary>
        /// Repositions the existing lines after the side-margin setting changes: margins on moves
        /// lines into the margins, margins off returns them to the plain grid.
        /// </summary>
        public void ResetSpliceWall(BaseScreenWallViewModel swvm)
        {
            if (swvm.IsEdgeEnable)
            {
                AmendGroundLines(swvm);
            }
            else
            {
                ResetGroundLines(swvm);
            }
        }

        /// <summary>
        /// Moves every line to fit the margins. Edge lines become bands that cover the margins
        /// between screens, and subdivision lines shift by the margins of the screens before them.
        /// Each moved line's values are copied into the matching entry of BGLineVMList, found by
        /// side/logic kind, direction, Index and PIndex.
        /// </summary>
        private void AmendGroundLines(BaseScreenWallViewModel swvm)
        {
            ScreenAttr attr = swvm.SpliceAttr;
            double LSide = swvm.SideLeft;
            double RSide = swvm.SideRight;
            double TSide = swvm.SideTop;
            double BSide = swvm.SideBottom;
            // LRSide and TRSide are the widths of an inner seam, which holds one screen's right
            // margin and the next one's left margin, or bottom and top.
            double LRSide = LSide + RSide;
            double TRSide = TSide + BSide;
            // Grid totals with margins: (1080 + 10 + 10) × 2 rows = 2200 high.
            double newHeight = (swvm.SpliceAttr.DpiHeight + TSide + BSide) * swvm.SpliceAttr.ScreenRow;
            double newWidth = (swvm.SpliceAttr.DpiWidth + RSide + LSide) * swvm.SpliceAttr.ScreenColumn;
            // Custom layouts add the margins to the existing totals, one set per row and per
            // column counted in DrawPhysScreenLine.
            if (attr.SpliceMode == 252 || attr.SpliceMode == 253)
            {
                newHeight = (AllScreenHeight + ( TSide + BSide) * swvm.SpliceAttr.ScreenRow);
                newWidth = (AllScreenWidth + (RSide + LSide) * swvm.SpliceAttr.ScreenColumn);
            }
            // The snapshot copy keeps the positions of BGLineVMList entries fixed while the
            // lookups below search it.
            List<LineViewModel> lines = new List<LineViewModel>();
            lines.AddRange(this.BGLineVMList.ToArray());
            foreach (LineViewModel line in this.BGSLineVMList)
            {
                if (!line.IsHorizon)
                {
                    line.OriginalY2 = newHeight;
                    line.OriginalWidth = LRSide;
                    // The left outer edge covers just the left margin, from 0 to LSide.
                    if (line.OriginalX1 == 0)
                    {
                        line.OriginalWidth = LSide;
                        line.Left = 0;
                        line.Right = LSide;
                        line.X1 = line.Width / 2;
                        line.X2 = line.X1;
                    }
                    else if (line.OriginalX1 == AllScreenWidth)
                    {
                        line.OriginalWidth = RSide;
                        // The right outer edge covers the last right margin: newWidth 5820 with
                        // RSide 10 gives Left 5810 and a centre line at 5815.
                        line.Left = newWidth - RSide;
                        line.Right = 0;
                        line.OriginalX1 = line.OriginalX2 = line.Left + RSide / 2;
                    }
                    else
                    {
                        if (swvm.SpliceAttr.SpliceMode == 0)
                        {
                            // Inner seam Index i starts after i screens and i − 1 full seams:
                            // LSide 10, RSide 10, DpiWidth 1920, Index 2 gives 10 + 3840 + 20 =
                            // 3870, so the band spans 3870 to 3890, the right margin of screen 1
                            // plus the left margin of screen 2.
                            line.Left = LSide + line.Index * swvm.SpliceAttr.DpiWidth + (line.Index - 1) * (LSide + RSide);
                        }
                        else if (swvm.SpliceAttr.SpliceMode == 252 || swvm.SpliceAttr.SpliceMode == 253)
                        {
                            // In custom mode Index is the ListResScreen position where the line
                            // was created, and that entry's left takes the place of
                            // Index*DpiWidth. The number of distinct lefts before it gives the column.
                            line.Left = LSide + attr.ListResScreen[line.Index].left + (attr.ListResScreen.Where(s => s.left < attr.ListResScreen[line.Index].left).Select(s => s.left).Distinct().Count() - 1) * (LSide + RSide);
                        }
                        line.Right = line.Left + LRSide;
                        line.OriginalX1 = line.OriginalX2 = line.Left + LRSide / 2;
                    }
                }
                else
                {
                    line.OriginalX2 = newWidth;
                    line.OriginalWidth = TRSide;
                    if (line.OriginalY1 == 0)
                    {
                        line.OriginalWidth = TSide;
                        line.Left = 0;
                        line.Right = TSide;
                        line.Y1 = line.Width / 2;
                        line.Y2 = line.Y1;
                    }
                    else if (line.OriginalY1 == AllScreenHeight  )
                    {
                        line.OriginalWidth = BSide;
                        line.Left = newHeight - BSide;
                        line.Right = 0;
                        line.OriginalY1 = line.OriginalY2 = line.Left + BSide / 2;
                    }
                    else
                    {
                        if (swvm.SpliceAttr.SpliceMode == 0)
                        {
                            line.Left = TSide + line.Index * swvm.SpliceAttr.DpiHeight + (line.Index - 1) * (TSide + BSide);
                        }
                        else if (swvm.SpliceAttr.SpliceMode == 252 || swvm.SpliceAttr.SpliceMode == 253)
                        {
                            // Same rule for tops: the entry's top replaces Index × DpiHeight, and
                            // the number of distinct smaller tops, minus one, counts the seams
                            // above.
                            line.Left = TSide + attr.ListResScreen[line.Index ].top + (attr.ListResScreen.Where(s => s.top < attr.ListResScreen[line.Index].top).Select(s => s.top).Distinct().Count() - 1) * (TSide + BSide);
                        }
                        line.Right = line.Left + TRSide;
                        line.OriginalY1 = line.OriginalY2 = line.Left + TRSide / 2;
                    }
                }
                // The lookup key matches the fields set when the lines were drawn, so the entry in
                // the full list receives the same position and extent.
                var obj = lines.FindIndex(sl => sl.IsSideLine == line.IsSideLine && sl.IsHorizon == line.IsHorizon && sl.Index == line.Index && sl.PIndex == line.PIndex);
                this.BGLineVMList[obj].OriginalX1 = line.OriginalX1;
                this.BGLineVMList[obj].OriginalX2 = line.OriginalX2;
                this.BGLineVMList[obj].OriginalY1 = line.OriginalY1;
                this.BGLineVMList[obj].OriginalY2 = line.OriginalY2;
                this.BGLineVMList[obj].Left = line.Left;
                this.BGLineVMList[obj].Right = line.Right;
                this.BGLineVMList[obj].Width = line.Width;
            }
             

            // Grid mode subdivision spacing in unscaled pixels, used below with PIndex as the
            // screen column or row.
            double logicRowHeight = swvm.SpliceAttr.DpiHeight / swvm.SpliceAttr.LogicRow;
            double logicColumnWidth = swvm.SpliceAttr.DpiWidth / swvm.SpliceAttr.LogicColumn;
            double Adjust = 0;
            foreach (LineViewModel line in this.BGVLineVMList)
            {
                line.OriginalWidth = 1;
                if (!line.IsHorizon)
                {
                    if (line.PIndex == 0)
                    {
                        Adjust = LSide;
                    }
                    else
                    {
                        // Offset to the image area of screen PIndex: LSide 10, RSide 10, DpiWidth
                        // 1920, PIndex 1 gives 10 + 1940 = 1950; adding Index × 960 puts the line
                        // at 2910.
                        Adjust = LSide + line.PIndex * (swvm.SpliceAttr.DpiWidth + LSide + RSide);
                    }
                    line.OriginalY2 = newHeight;
                    line.OriginalY1 = 0;
                    // Subdivision lines stay 1 wide and are stretched to the new total height or
                    // width.
                    line.OriginalX1 = line.OriginalX2 = Adjust + line.Index * logicColumnWidth;
                    line.Left = line.Right = line.OriginalX1;                    
                }
                else
                {
                    if (line.PIndex == 0)
                    {
                        Adjust = TSide;
                    }
                    else
                    {
                        Adjust = TSide + line.PIndex * (swvm.SpliceAttr.DpiHeight + TSide + BSide);
                    }
                    line.OriginalX1 = 0;
                    line.OriginalX2 = newWidth;
                    line.OriginalY1 = line.OriginalY2 = Adjust + line.Index * logicRowHeight;
                    line.Left = line.Right = line.OriginalY1;
                }
                var obj = lines.FindIndex(sl => sl.IsSideLine == line.IsSideLine && sl.IsHorizon == line.IsHorizon && sl.Index == line.Index && sl.PIndex == line.PIndex);
                this.BGLineVMList[obj].OriginalX1 = line.OriginalX1;
                this.BGLineVMList[obj].OriginalX2 = line.OriginalX2;
                this.BGLineVMList[obj].OriginalY1 = line.OriginalY1;
                this.BGLineVMList[obj].OriginalY2 = line.OriginalY2;
                this.BGLineVMList[obj].Left = line.Left;
                this.BGLineVMList[obj].Right = line.Right;
                this.BGLineVMList[obj].Width = line.Width;
            }
        }

        /// <summary>
        /// Returns lines to the margin-free layout, in scaled coordinates with width 1. In grid
        /// mode edge and subdivision lines are recomputed from Index and PIndex; in custom modes
        /// only subdivision lines are recomputed, and edge lines just get their width reset.
        /// </summary>
        private void ResetGroundLines(BaseScreenWallViewModel swvm)
        {
            ScreenAttr attr = swvm.SpliceAttr;
            // Edge line Index is the screen row or column boundary number, so its position is
            // Index × screen size × ScaleFactor.
            foreach (LineViewModel line in this.BGSLineVMList)
            {
                line.Width = 1;
                if (swvm.SpliceAttr.SpliceMode == 0)
                {
                    if (!line.IsHorizon)
                    {
                        line.X1 = line.Index * swvm.SpliceAttr.DpiWidth*ScaleFactor ;
                        line.Y1 = 0;
                        line.X2 = line.X1;
                        line.Y2 = swvm.SpliceAttr.DpiHeight * swvm.SpliceAttr.ScreenRow*ScaleFactor ;
                        line.Left = line.Right = line.OriginalX1;
                    }
                    else
                    {
                        line.X1 = 0;
                        line.Y1 = line.Index * swvm.SpliceAttr.DpiHeight*ScaleFactor ;
                        line.X2 = swvm.SpliceAttr.DpiWidth * swvm.SpliceAttr.ScreenColumn*ScaleFactor ;
                        line.Y2 = line.Y1;
                        line.Left = line.Right = line.OriginalY1;
                    }
                }
            }
            // Grid subdivision x is Index × DpiWidth / LogicColumn plus the PIndex screen offset,
            // then scaled: Index 1, LogicColumn 2, PIndex 2 gives 960 + 3840 = 4800 before
            // scaling.
            foreach (LineViewModel line in this.BGVLineVMList)
            {
                line.Width = 1;
                if (swvm.SpliceAttr.SpliceMode == 0)
                {
                    if (!line.IsHorizon)
                    {
                        line.X1 = (line.Index * swvm.SpliceAttr.DpiWidth / swvm.SpliceAttr.LogicColumn + line.PIndex * swvm.SpliceAttr.DpiWidth)*ScaleFactor ;
                        line.Y1 = 0;
                        line.X2 = line.X1;
                        line.Y2 = swvm.SpliceAttr.DpiHeight * swvm.SpliceAttr.ScreenRow*ScaleFactor ;
                        line.Left = line.Right = line.OriginalX1;
                    }
                    else
                    {
                        line.X1 = 0;
                        line.Y1 = (line.Index * swvm.SpliceAttr.DpiHeight / swvm.SpliceAttr.LogicRow + line.PIndex * swvm.SpliceAttr.DpiHeight)*ScaleFactor ;
                        line.X2 = swvm.SpliceAttr.DpiWidth * swvm.SpliceAttr.ScreenColumn*ScaleFactor ;
                        line.Y2 = line.Y1;
                        line.Left = line.Right = line.OriginalY1;
                    }
                }
                else if (swvm.SpliceAttr.SpliceMode == 252 || swvm.SpliceAttr.SpliceMode == 253)
                {
                    // Custom subdivision lines are recomputed with the same formulas
                    // DrawLogicScreenLine used, then scaled and stretched to the current scaled
                    // Width or Height.
                    if (line.IsHorizon)
                    {
                        line.X1 = 0;
                        // Full mode divides the whole physical height; otherwise PIndex selects
                        // the custom screen whose height is divided.
                        if (swvm.IsFullLogicLineMode)
                        {
                            line.Y1 = line.Index * attr.AllPhyHeight / swvm.SpliceAttr.LogicRow ;
                        }
                        else
                        {
                            line.Y1 = line.Index * attr.ListResScreen[line.PIndex].height / swvm.SpliceAttr.LogicRow + attr.ListResScreen[line.PIndex].top;
                        }
                        line.Y1 = line.Y1 * ScaleFactor;
                        line.X2 = this.Width;
                        line.Y2 = line.Y1;
                        line.Left = line.Right = line.OriginalY1;
                    }
                    else
                    {
                        if (swvm.IsFullLogicLineMode)
                        {
                            line.X1 = line.Index * attr.AllPhyWidth / swvm.SpliceAttr.LogicColumn;
                        }
                        else
                        {
                            line.X1 = line.Index * attr.ListResScreen[line.PIndex].width / swvm.SpliceAttr.LogicColumn + attr.ListResScreen[line.PIndex].left ;
                        }
                        line.X1 = line.X1 * ScaleFactor;
                        line.Y1 = 0;
                        line.X2 = line.X1;
                        line.Y2 = this.Height;
                        line.Left = line.Right = line.OriginalX1;
                    } 
                }
            }
        }

        /// <summary>
        /// Rebuilds the number labels, one per screen, numbered from 1 in row-major order or in
        /// ListResScreen order, in unscaled coordinates placed 5 pixels below each screen's
        /// top-left corner.
        /// </summary>
        private void DrawWallNum(BaseScreenWallViewModel swvm)
        {
            ScreenAttr attr = swvm.SpliceAttr;
            this.NumVMList.Clear();
            if (swvm.SpliceAttr.SpliceMode == 252 || swvm.SpliceAttr.SpliceMode == 253)
            {
                for (int j = 0; j < swvm.SpliceAttr.ListResScreen.Count; j++)
                {
                    NumViewModel vm = new NumViewModel();
                    vm.Index = j + 1;
                    vm.Top = attr.ListResScreen[j].top + 5;
                    vm.Left = attr.ListResScreen[j].left;
                    this.NumVMList.Add(vm);
                }
            }
            else
            {
                for (int i = 0; i < swvm.SpliceAttr.ScreenRow; i++)
                {
                    for (int j = 0; j < swvm.SpliceAttr.ScreenColumn; j++)
                    {
                        NumViewModel vm = new NumViewModel();
                        // In 3 columns of 1920 × 1080, row 1 column 2 is label 1 × 3 + 2 + 1 = 6
                        // at left 3840 and top 1085.
                        vm.Index = i * swvm.SpliceAttr.ScreenColumn + j + 1;
                        vm.Top = i * swvm.SpliceAttr.DpiHeight + 5;
                        vm.Left = j * swvm.SpliceAttr.DpiWidth;
                        this.NumVMList.Add(vm);
                    }
                }
            }
        }

        /// <summary>
        /// Scans every splice window and returns the last one whose model UUID matches, or null if
        /// none does.
        /// </summary>
        public WindowViewModelProperty FindWindowVM(string uuid)
        {
            WindowViewModelProperty wvm = null;
            foreach (WindowViewModelProperty item in this.SpliceWindowVMList)
            {
                if (item.WndModel.UUID == uuid )
                {
                    wvm = item;
                }
            }
            return wvm;
        }

        /// <summary>
        /// Refills the wall's SpliceScreenList with one unscaled rectangle per screen, reading the
        /// attributes from the wall's parent view model. Custom layouts copy the ListResScreen
        /// rectangles and stop; grid mode walks rows and columns in row-major order.
        /// </summary>
        private void SettingSpliceScreenList(BaseScreenWallViewModel swvm, BaseWallViewModel wall)
        {
            ScreenAttr attr = wall.ParentVM.SpliceAttr;
            int row = attr.ScreenRow;
            int cell = attr.ScreenColumn;
            wall.SpliceScreenList.Clear();
            Rect rect = new Rect();

            if (swvm.SpliceAttr.SpliceMode == 252 || swvm.SpliceAttr.SpliceMode == 253)
            {
                for (int i = 0; i < attr.ListResScreen.Count; i++)
                {
                    rect = new Rect(attr.ListResScreen[i].left, attr.ListResScreen[i].top, attr.ListResScreen[i].width, attr.ListResScreen[i].height);
                    wall.SpliceScreenList.Add(rect);
                }
                return;
            }

            for (int i = 0; i < row; i++)
            {
                for (int j = 0; j < cell; j++)
                {
                    if (wall.IsEdgeEnable)
                    {
                        if (swvm.SpliceAttr.SpliceMode == 0)
                        {
                            // With margins each screen's image starts after its own left and top
                            // margin plus all earlier screens and their margins: DpiWidth 1920,
                            // Side 10/10, column 2 gives 2 × 1940 + 10 = 3890.
                            rect = new Rect(j * (attr.DpiWidth + attr.Side.Left + attr.Side.Right) + attr.Side.Left, i * (attr.DpiHeight + attr.Side.Top + attr.Side.Bottom) + attr.Side.Top, attr.DpiWidth, attr.DpiHeight);
                        }
                    }
                    else
                    {
                        if(swvm.SpliceAttr.SpliceMode == 0)
                        {
                            // Without margins the rectangles tile the grid directly at multiples
                            // of the screen size.
                            rect = new Rect(j * attr.DpiWidth, i * attr.DpiHeight, attr.DpiWidth, attr.DpiHeight);
                        }
                    }
                    
                    wall.SpliceScreenList.Add(rect);
                }
            }
        }

       
    }
}
