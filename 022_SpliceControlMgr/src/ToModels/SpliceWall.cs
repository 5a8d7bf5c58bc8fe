/*
 * Translates user-interface requests about windows, walls, overlay areas, scenes, inputs, outputs
 * and system settings into command objects from the protocol namespace. Each public static method
 * takes one object and casts or unboxes it to the shape it expects. That shape is a window or wall
 * view model, an overlay view model, a fixed-length int or object array, a boxed scalar, or an
 * already-built command. The method returns a command, or null when the argument is missing or an
 * array has the wrong length. Window and wall indices from view models are lowered by one before
 * sending, and overlay percentages are rounded and then scaled onto a 1920 by 1080 grid. The two
 * switch-window methods also write a remapped Signal back onto the window view model before
 * building their command.
 */
using System;
using System.Linq;
using DMS.Splice;
using DMS_Datas.Protocols;
using SpliceControlMgr.ViewModels;

namespace SpliceControlMgr.ToModels
{
    /// <summary>
    /// The class has no fields and every member is static, so the methods can be called in any
    /// order. A caller picks the method for the command it wants and must pass exactly the argument
    /// shape that method casts to. A wrong shape throws InvalidCastException instead of returning
    /// null.
    /// </summary>
    class SpliceWall
    {
        //* * * * * * *** Window ****** * * ** * * * * */
        /// <summary>
        /// 开窗
        /// </summary>
        public static object ToOpenWindow(object data)
        {
            // The argument must be a BaseWindowViewModelProperty. Wall and window indices are
            // lowered by one, so wall Index 1 and window Index 3 are sent as 0 and 2. The
            // OriginalLeft, OriginalTop, OriginalWidth and OriginalHeight doubles are rounded with
            // Math.Round's default ties-to-even rule before the int cast, so 10.5 becomes 10 and
            // 11.5 becomes 12.
            BaseWindowViewModelProperty source = (BaseWindowViewModelProperty)data;
            // A level-3 signal is sent as its parent signal's Index plus its own AlongX, AlongY,
            // Width and Height. A signal at any other level is sent as its own Index with four
            // zeros in those slots.
            if (source.Signal.Level == 3)
            {
                return new CMDOpenWindow(source.ParentWall.Index - 1, source.Index - 1,
                    source.Signal.Parent.Index, source.Signal.Size.AlongX, source.Signal.Size.AlongY,
                    source.Signal.Size.Width, source.Signal.Size.Height, (int)Math.Round(source.WndSizeDataSend.OriginalLeft),
                    (int)Math.Round(source.WndSizeDataSend.OriginalTop), (int)Math.Round(source.WndSizeDataSend.OriginalWidth), (int)Math.Round(source.WndSizeDataSend.OriginalHeight));
            }
            else
            {
                return new CMDOpenWindow(source.ParentWall.Index - 1, source.Index - 1,
                    source.Signal.Index, 0, 0,                    0, 0, (int)Math.Round(source.WndSizeDataSend.OriginalLeft),
                    (int)Math.Round(source.WndSizeDataSend.OriginalTop), (int)Math.Round(source.WndSizeDataSend.OriginalWidth), (int)Math.Round(source.WndSizeDataSend.OriginalHeight));
            }

                       
        }

        /// <summary>
        /// 移动窗口
        /// </summary>
        public static object ToMoveWindow(object data)
        {
            BaseWindowViewModelProperty source = (BaseWindowViewModelProperty)data;

            // This method returns null instead of a command when the window or its Signal is
            // absent, so callers must accept null as the result.
            if(source == null)
            {
                return null;
            }

            if (source.Signal == null)
            {
                return null;
            }
            

            // This uses the same level-3 split, index lowering and geometry rounding as
            // ToOpenWindow. CMDMoveWindow takes its arguments in the same order as CMDOpenWindow,
            // so a change to the argument order in one method should be mirrored in the other.
            if (source.Signal.Level == 3)
            {
                return new CMDMoveWindow(source.ParentWall.Index - 1, source.Index - 1,
                    source.Signal.Parent.Index, source.Signal.Size.AlongX, source.Signal.Size.AlongY,
                    source.Signal.Size.Width, source.Signal.Size.Height, (int)Math.Round(source.WndSizeDataSend.OriginalLeft),
                    (int)Math.Round(source.WndSizeDataSend.OriginalTop), (int)Math.Round(source.WndSizeDataSend.OriginalWidth), (int)Math.Round(source.WndSizeDataSend.OriginalHeight));
            }
            else
            {
                return new CMDMoveWindow(source.ParentWall.Index - 1, source.Index - 1,
                    source.Signal.Index, 0, 0,
                    0, 0, (int)Math.Round(source.WndSizeDataSend.OriginalLeft),
                    (int)Math.Round(source.WndSizeDataSend.OriginalTop), (int)Math.Round(source.WndSizeDataSend.OriginalWidth), (int)Math.Round(source.WndSizeDataSend.OriginalHeight));
            }
        }

        /// <summary>
        /// 切换窗口
        /// </summary>
        public static object ToSwitchWindow(object data)
        {
            

            BaseWindowViewModelProperty source = (BaseWindowViewModelProperty)data;

            // The wall's SignalChange maps the current signal, and the result is stored back on
            // the window view model. Building this command therefore changes the window's Signal
            // property as a side effect.
            if (source.ParentWall != null)
            {
                // Casting through object compiles whatever type ParentWall is declared as. It
                // throws InvalidCastException at run time if the wall is not a
                // SpliceWallViewModel.
                SpliceWallViewModel wall = (SpliceWallViewModel)(object)source.ParentWall;
                source.Signal = wall.SignalChange(source.Signal);
            }

            // A switch carries only the source selection and no window geometry. Level-3 signals
            // send the parent Index and the crop rectangle, and all other signals send their own
            // Index and zeros.
            if (source.Signal.Level == 3)
            {
               
                return new CMDSwitchWindow(source.ParentWall.Index - 1, source.Index - 1,
                    source.Signal.Parent.Index, source.Signal.Size.AlongX, source.Signal.Size.AlongY,
                    source.Signal.Size.Width, source.Signal.Size.Height);
            }
            else
            {
                return new CMDSwitchWindow(source.ParentWall.Index - 1, source.Index - 1,
                    source.Signal.Index, 0, 0,
                    0, 0);
            }
            
        }


        //UHD特殊情况
        public static object ToUhdSwitchWindow(object data)
        {
            // This applies the same SignalChange write-back as ToSwitchWindow before the port and
            // screen are computed.
            BaseWindowViewModelProperty source = (BaseWindowViewModelProperty)data;

            if (source.ParentWall != null)
            {
                SpliceWallViewModel wall = (SpliceWallViewModel)(object)source.ParentWall;
                source.Signal = wall.SignalChange(source.Signal);
            }

            // A signal Index of 0 or less produces no command, and the method returns null.
            // Otherwise port groups indices in fours and screen alternates between 1 and 2. Index
            // 1 gives port 1, screen 1, and Index 4 gives port 1, screen 2. Index 5 gives port 2,
            // screen 1, and Index 6 gives port 2, screen 2.
            if (source.Signal.Index > 0)
            {
                int port = (source.Signal.Index - 1) / 4+1;
                int screen = (source.Signal.Index -1)%2+1;

                return new CMDUhdSwitchWindow(port, screen);
            }


            return null;                
            
        }

        /// <summary>
        /// 改变窗口Z顺序
        /// </summary>
        public static object ToChangeWinZOrder(object data)
        {
            // The window's Zindex is sent unchanged, while the wall and window indices are lowered
            // by one.
            BaseWindowViewModelProperty source = (BaseWindowViewModelProperty)data;
            return new CMDChangeWinZOrder(source.ParentWall.Index - 1, source.Index - 1, source.Zindex);
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        public static object ToShutWindow(object data)
        {
            // Only the two lowered indices identify the window to close.
            BaseWindowViewModelProperty source = (BaseWindowViewModelProperty)data;
            return new CMDShutWindow(source.ParentWall.Index - 1, source.Index - 1);
        }

        /// <summary>
        /// 关闭全部窗口
        /// </summary>
        public static object ToResetWindow(object data)
        {
            // This takes a wall view model rather than a window, and sends only the wall Index
            // minus one.
            BaseWallViewModelProperty source = (BaseWallViewModelProperty)data;
            return new CMDResetWindow(source.Index - 1);
        }

        /// <summary>
        /// 开关墙
        /// </summary>
        public static object ToEnableWall(object data)
        {
            BaseWallViewModelProperty source = (BaseWallViewModelProperty)data;
            // Any value other than true maps to 0, so the device receives 1 only when the wall is
            // marked enabled.
            int nEnable = source.IsEnabled == true ? 1 : 0;
            return new CMDEnableWall(source.Index - 1, nEnable);
        }

        /// <summary>
        /// 预操作
        /// </summary>
        public static object ToSetPreOperation(object data)
        {
            BaseWallViewModelProperty source = (BaseWallViewModelProperty)data;
            // The IsPreOperation flag maps to 1 or 0 in the same way as the enable flag in
            // ToEnableWall.
            int nEnable = source.IsPreOperation == true ? 1 : 0;
            return new CMDSetPreOperation(source.Index - 1, nEnable);
        }

        /// <summary>
        /// 执行预操作
        /// </summary>
        public static object ToTakePreOperation(object data)
        {
            // This sends only the lowered wall index, as ToCancelPreOperation does.
            BaseWallViewModelProperty source = (BaseWallViewModelProperty)data;
            return new CMDTakePreOperation(source.Index - 1);
        }

        /// <summary>
        /// 撤销预操作
        /// </summary>
        public static object ToCancelPreOperation(object data)
        {
            BaseWallViewModelProperty source = (BaseWallViewModelProperty)data;
            return new CMDCancelPreOperation(source.Index - 1);
        }

        /// <summary>
        /// 边缘平移
        /// </summary>
        public static object ToEdgeShift(object data)
        {
            // The argument is expected to be object[] { bool enable, SplicePaneViewModel pane }. A
            // null argument returns null, but an element of the wrong type throws
            // InvalidCastException.
            if (data == null) return null;

            object[] values = (object[])data;
            bool enable = (bool)values[0];
            SplicePaneViewModel pane = (SplicePaneViewModel)values[1];

            int top = 0;
            int bottom = 0;
            int left = 0;
            int right = 0;

            // When enabled, the four side values come from the pane's SelectedScreenWall. When
            // disabled, the method sends 0 on every side instead of omitting the command.
            if (enable)
            {
                top = pane.SelectedScreenWall.SideTop;
                bottom = pane.SelectedScreenWall.SideBottom;
                left = pane.SelectedScreenWall.SideLeft;
                right = pane.SelectedScreenWall.SideRight;
            }
            else
            {
                top = 0;
                bottom = 0;
                left = 0;
                right = 0;
            }

            // The wall index also comes from SelectedScreenWall and is lowered by one, so
            // SelectedScreenWall must be non-null in both branches.
            return new CMDEdgeShift(pane.SelectedScreenWall.Index - 1, top, bottom, left, right);
        }

        /// <summary>
        /// 边缘状态
        /// </summary>
        public static object ToEdgeState(object data)
        {
            // This sends only the lowered wall index.
            BaseWallViewModelProperty source = (BaseWallViewModelProperty)data;
            return new CMDEdgeState(source.Index - 1);
        }


        //OlayWindow
        /// <summary>
        /// 开区域窗口
        /// </summary>
        public static object ToOpenAREAWindow(object data)
        {
            // The argument must be an OverlayWindowViewModel, and its ParentWnd, ParentWnd.Signal
            // and own Signal must all be non-null.
            OverlayWindowViewModel source = (OverlayWindowViewModel)data;

            // The port is the parent window's signal Index as it stands, without lowering. Only
            // the overlay's own Index is lowered by one.
            int ls_nPortIndex = source.ParentWnd.Signal.Index;

            int? ls_nInputIndex = 0;
            // A signal of type "Mode_Quad" or "Mode_New" uses its parent's Index when it has a
            // parent, and otherwise its own Index. Every other type uses its own Index. The same
            // rule is repeated in the other area methods below.
            if (source.Signal.Type == "Mode_Quad" || source.Signal.Type == "Mode_New")
            {
                if (source.Signal.Parent != null)
                {
                    ls_nInputIndex = source.Signal.Parent.Index;
                }
                else
                {
                    ls_nInputIndex = source.Signal.Index;
                }
            }
            else
            {
                ls_nInputIndex = source.Signal.Index;
            }

            // Percentages are rounded twice, first to three decimals and then to one, so positions
            // snap to tenths. For example, PerW 0.4962 becomes 0.496 and then 0.5.
            double perX = (Math.Round(source.PerX, 3));
            double perY = (Math.Round(source.PerY, 3));
            double perW = (Math.Round(source.PerW, 3));
            double perH = (Math.Round(source.PerH, 3));

            perX = (Math.Round(perX, 1));
            perY = (Math.Round(perY, 1));
            perW = (Math.Round(perW, 1));
            perH = (Math.Round(perH, 1));

            // The tenths are multiplied by 1920 for x and width and by 1080 for y and height, then
            // truncated by the int cast. A width of 0.5 becomes 960 and a height of 0.5 becomes
            // 540.
            return new PublicAreaOpenWindow(ls_nPortIndex, source.Index - 1,
                (int)ls_nInputIndex, source.Signal.Size.AlongX, source.Signal.Size.AlongY,
                source.Signal.Size.Width, source.Signal.Size.Height, (int)((perX)*1920),
                (int)((perY) * 1080), (int)((perW) * 1920), (int)((perH) * 1080));
        }

        /// <summary>
        /// 开BG区域窗口
        /// </summary>
        public static object ToOpenAREAWindow_BG(object data)
        {
            // This is the same conversion as ToOpenAREAWindow, applied to the background overlay
            // view model, and it produces the same PublicAreaOpenWindow command type.
            OverlayWindowBGViewModel source = (OverlayWindowBGViewModel)data;

            int ls_nPortIndex = source.ParentWnd.Signal.Index;

            int? ls_nInputIndex = 0;
            if (source.Signal.Type == "Mode_Quad" || source.Signal.Type == "Mode_New")
            {
                if (source.Signal.Parent != null)
                {
                    ls_nInputIndex = source.Signal.Parent.Index;
                }
                else
                {
                    ls_nInputIndex = source.Signal.Index;
                }
            }
            else
            {
                ls_nInputIndex = source.Signal.Index;
            }

            double perX = (Math.Round(source.PerX, 3));
            double perY = (Math.Round(source.PerY, 3));
            double perW = (Math.Round(source.PerW, 3));
            double perH = (Math.Round(source.PerH, 3));

            perX = (Math.Round(perX, 1));
            perY = (Math.Round(perY, 1));
            perW = (Math.Round(perW, 1));
            perH = (Math.Round(perH, 1));

            return new PublicAreaOpenWindow(ls_nPortIndex, source.Index - 1,
                (int)ls_nInputIndex, source.Signal.Size.AlongX, source.Signal.Size.AlongY,
                source.Signal.Size.Width, source.Signal.Size.Height, (int)((perX) * 1920),
                (int)((perY) * 1080), (int)((perW) * 1920), (int)((perH) * 1080));
        }

        /// <summary>
        /// 关区域窗口
        /// </summary>
        public static object ToCloseAREAWindow(object data)
        {
            // The overlay is identified by the parent window's signal Index and the overlay Index
            // minus one.
            OverlayWindowViewModel source = (OverlayWindowViewModel)data;
            return new PublicAreaCloseWindow(source.ParentWnd.Signal.Index, source.Index - 1);
        }
        /// <summary>
        /// 关区域窗口BG
        /// </summary>
        public static object ToCloseAREAWindow_BG(object data)
        {
            // This closes the background overlay in the same way as ToCloseAREAWindow.
            OverlayWindowBGViewModel source = (OverlayWindowBGViewModel)data;
            return new PublicAreaCloseWindow(source.ParentWnd.Signal.Index, source.Index - 1);
        }


        /// <summary>
        /// 移动区域窗口
        /// </summary>
        public static object ToMoveAREAWindow(object data)
        {
            OverlayWindowViewModel source = (OverlayWindowViewModel)data;

            // The port falls back to 0 when there is no parent window or the parent has no Signal,
            // so a detached overlay still yields a command.
            int ls_nPortIndex = 0;
            if (source.ParentWnd != null&& source.ParentWnd.Signal!=null)
            {
                ls_nPortIndex = source.ParentWnd.Signal.Index;
            }        

            int? ls_nInputIndex = 0;
            if (source.Signal.Type == "Mode_Quad"
                || source.Signal.Type == "Mode_New")
            {
                if (source.Signal.Parent != null)
                {
                    ls_nInputIndex = source.Signal.Parent.Index;
                }
                else
                {
                    ls_nInputIndex = source.Signal.Index;
                }
            }
            else
            {
                ls_nInputIndex = source.Signal.Index;
            }

            double perX = (Math.Round(source.PerX, 3));
            double perY = (Math.Round(source.PerY, 3));
            double perW = (Math.Round(source.PerW, 3));
            double perH = (Math.Round(source.PerH, 3));

            // Moves round to two decimals instead of one, so positions follow hundredths. PerX
            // 0.2512 becomes 0.251, then 0.25, then 480 on the 1920-wide axis. The same PerY gives
            // 270 on the 1080-high axis.
            perX = (Math.Round(perX, 2));
            perY = (Math.Round(perY, 2));
            perW = (Math.Round(perW, 2));
            perH = (Math.Round(perH, 2));

            return new PublicAreaMoveWindow(ls_nPortIndex, source.Index - 1,
            (int)ls_nInputIndex, source.Signal.Size.AlongX, source.Signal.Size.AlongY,
            source.Signal.Size.Width, source.Signal.Size.Height, (int)((perX) * 1920),
            (int)((perY) * 1080), (int)((perW) * 1920), (int)((perH) * 1080));
        }

        /// <summary>
        /// 改变区域窗口Z顺序
        /// </summary>
        public static object ToZindexChangeAREAWindow(object data)
        {
            // The overlay's Zindex is sent unchanged, together with the parent port and the
            // lowered overlay index.
            OverlayWindowViewModel source = (OverlayWindowViewModel)data;

            int ls_nInputIndex = source.Signal.Index;

            return new PublicAreaChangeWinZ(source.ParentWnd.Signal.Index, source.Index - 1, source.Zindex);
        }

        /// <summary>
        /// 切换区域窗口
        /// </summary>
        public static object ToSwitchAREAWindow(object data)
        {
            // The command carries the port, the lowered overlay index, the chosen input and the
            // signal's crop rectangle, but no position or size.
            OverlayWindowViewModel source = (OverlayWindowViewModel)data;

            int ls_nPortIndex = source.ParentWnd.Signal.Index;

            int? ls_nInputIndex = 0;
            if (source.Signal.Type == "Mode_Quad" || source.Signal.Type == "Mode_New")
            {
                if (source.Signal.Parent != null)
                {
                    ls_nInputIndex = source.Signal.Parent.Index;
                }
                else
                {
                    ls_nInputIndex = source.Signal.Index;
                }
            }
            else
            {
                ls_nInputIndex = source.Signal.Index;
            }

            return new PublicAreaSwitchWindow(ls_nPortIndex, source.Index - 1,
            (int)ls_nInputIndex, source.Signal.Size.AlongX, source.Signal.Size.AlongY,            
            source.Signal.Size.Width, source.Signal.Size.Height);
        }


        /// <summary>
        /// 切换区域窗口BG
        /// </summary>
        public static object ToSwitchAREAWindow_BG(object data)
        {
            // This performs the ToSwitchAREAWindow conversion for the background overlay view
            // model.
            OverlayWindowBGViewModel source = (OverlayWindowBGViewModel)data;

            int ls_nPortIndex = source.ParentWnd.Signal.Index;

            int? ls_nInputIndex = 0;
            if (source.Signal.Type == "Mode_Quad" || source.Signal.Type == "Mode_New")
            {
                if (source.Signal.Parent != null)
                {
                    ls_nInputIndex = source.Signal.Parent.Index;
                }
                else
                {
                    ls_nInputIndex = source.Signal.Index;
                }
            }
            else
            {
                ls_nInputIndex = source.Signal.Index;
            }

            return new PublicAreaSwitchWindow(ls_nPortIndex, source.Index - 1,
            (int)ls_nInputIndex, source.Signal.Size.AlongX, source.Signal.Size.AlongY,
            source.Signal.Size.Width, source.Signal.Size.Height);
        }


        /// <summary>
        /// The argument is expected to be object[] { int wall, int page }. Both values are sent
        /// without lowering. Each element must be a boxed int, or unboxing throws
        /// InvalidCastException.
        /// </summary>
        public static object ClearAllOverlay(object data)
        {
            object[] values = (object[])data;
            int ls_ScreenWallNum = (int)values[0];
            int ls_PageNum = (int)values[1];
            return new CMDResetOverlayWindow(ls_ScreenWallNum, ls_PageNum);
        }

        /// <summary>
        /// The argument must be a boxed int port number, which is sent as it is.
        /// </summary>
        public static object ReadAREABG(object data)
        {
            int ls_nPort = (int)data;
            return new PublicAREABGRead(ls_nPort);
        }

        /// <summary>
        /// The argument is expected to be object[] { int port, byte, byte, byte }. The last three
        /// elements must be boxed as byte, because unboxing a boxed int straight to byte throws
        /// InvalidCastException.
        /// </summary>
        public static object SetAREABG(object data)
        {
            object[] values = (object[])data;
            int ls_nPort = (int)values[0];
            byte ls_nTransparency = (byte)values[1];
            byte ls_nOnOff = (byte)values[2];
            byte ls_nCheck = (byte)values[3];
            return new PublicAREABGSet(ls_nPort, ls_nTransparency, ls_nOnOff, ls_nCheck);
        }

        /// <summary>
        /// 区域打开普通窗口
        /// </summary>
        public static object NorArea(object data)
        {
            // The argument is expected to be object[] { int area, area window view model, normal
            // window view model, int top, int left }.
            object[] values = (object[])data;

            int ls_Area = (int)values[0];
            BaseWindowViewModel soureAREA = (BaseWindowViewModel)values[1];
            BaseWindowViewModel sourceNor = (BaseWindowViewModel)values[2];
            int ltop = (int)values[3];
            int lleft = (int)values[4];

            // The normal window's input follows the Mode_Quad/Mode_New parent rule described in
            // ToOpenAREAWindow.
            int? ls_nAreaInput = 0;

            if (sourceNor.Signal.Type == "Mode_Quad" || sourceNor.Signal.Type == "Mode_New")
            {
                if (sourceNor.Signal.Parent != null)
                {
                    ls_nAreaInput = sourceNor.Signal.Parent.Index;
                }
                else
                {
                    ls_nAreaInput = sourceNor.Signal.Index;
                }
            }
            else
            {
                ls_nAreaInput = sourceNor.Signal.Index;
            }

            // The area window's input uses the same parent rule, so each of the two windows can
            // resolve to a different input.
            int? ls_nInput = 0;
            if (soureAREA.Signal.Type == "Mode_Quad"
                || soureAREA.Signal.Type == "Mode_New")
            {
                if (soureAREA.Signal.Parent != null)
                {
                    ls_nInput = soureAREA.Signal.Parent.Index;
                }
                else
                {
                    ls_nInput = soureAREA.Signal.Index;
                }
            }
            else
            {
                ls_nInput = soureAREA.Signal.Index;
            }

            // Both window indices, the top value and the left value are each lowered by one, so
            // top 1 and left 1 are sent as 0 and 0. Crop values from both signals are cast to int
            // before sending.
            return new AreaOpen(ls_Area, soureAREA.Index - 1, (int)ls_nInput, (int)(soureAREA.Signal.Size.AlongX), (int)(soureAREA.Signal.Size.AlongY),
                (int)(soureAREA.Signal.Size.Width), (int)(soureAREA.Signal.Size.Height), sourceNor.Index - 1, (int)ls_nAreaInput,
                (int)(sourceNor.Signal.Size.AlongX), (int)(sourceNor.Signal.Size.AlongY),
                (int)(sourceNor.Signal.Size.Width), (int)(sourceNor.Signal.Size.Height), (int)(ltop - 1), (int)(lleft - 1));
        }

        /// <summary>
        /// 区域打开普通窗口
        /// </summary>
        public static object NorAreaNew(object data)
        {
            // Only elements 0 to 2 are read here: the area number and the two window view models.
            // The command carries the area window's lowered index and both input selections with
            // their crop rectangles, but no index for the normal window.
            object[] values = (object[])data;

            int ls_Area = (int)values[0];
            BaseWindowViewModel soureAREA = (BaseWindowViewModel)values[1];
            BaseWindowViewModel sourceNor = (BaseWindowViewModel)values[2];
            int topleft = (int)values[3];

            int? ls_nAreaInput = 0;

            if (sourceNor.Signal.Type == "Mode_Quad" || sourceNor.Signal.Type == "Mode_New")
            {
                if (sourceNor.Signal.Parent != null)
                {
                    ls_nAreaInput = sourceNor.Signal.Parent.Index;
                }
                else
                {
                    ls_nAreaInput = sourceNor.Signal.Index;
                }
            }
            else
            {
                ls_nAreaInput = sourceNor.Signal.Index;
            }

            int? ls_nInput = 0;
            if (soureAREA.Signal.Type == "Mode_Quad"
                || soureAREA.Signal.Type == "Mode_New")
            {
                if (soureAREA.Signal.Parent != null)
                {
                    ls_nInput = soureAREA.Signal.Parent.Index;
                }
                else
                {
                    ls_nInput = soureAREA.Signal.Index;
                }
            }
            else
            {
                ls_nInput = soureAREA.Signal.Index;
            }

            return new AreaOpenNew(ls_Area, soureAREA.Index - 1, (int)ls_nInput, (int)(soureAREA.Signal.Size.AlongX), (int)(soureAREA.Signal.Size.AlongY),
              (int)(soureAREA.Signal.Size.Width), (int)(soureAREA.Signal.Size.Height), (int)ls_nAreaInput,
              (int)(sourceNor.Signal.Size.AlongX), (int)(sourceNor.Signal.Size.AlongY),
              (int)(sourceNor.Signal.Size.Width), (int)(sourceNor.Signal.Size.Height));
        }


        /// <summary>
        /// 关闭区域内的窗口
        /// </summary>
        public static object CloseArea(object data)
        {
            // The argument is expected to be object[] { int area, window view model, int topLeft
            // }.
            object[] values = (object[])data;

            int ls_nArea = (int)values[0];
            BaseWindowViewModel soureNor = (BaseWindowViewModel)values[1];

            var parent = soureNor.ParentWnd;

            // The layer comes from the window's ParentWnd Index. With no parent the layer stays 0,
            // and after the lowering below it is sent as 0 - 1 = -1.
            int? ls_nNorWndLayer = 0;
            if(parent!=null)
            {
                ls_nNorWndLayer = soureNor.ParentWnd.Index;
            }           

            int ls_nTopLeft = (int)values[2];

            int? ls_nInput = 0;

            if (soureNor.Signal.Type == "Mode_Quad" 
                || soureNor.Signal.Type == "Mode_New")
            {
                if (soureNor.Signal.Parent != null)
                {
                    ls_nInput = soureNor.Signal.Parent.Index;
                }
                else
                {
                    ls_nInput = soureNor.Signal.Index;
                }
            }
            else
            {
                ls_nInput = soureNor.Signal.Index;
            }

            // topLeft is lowered by one, so a value of 1 is sent as 0. The area number is passed
            // through unchanged.
            return new AreaClose(ls_nArea, (int)ls_nNorWndLayer - 1, (int)ls_nInput,
                (int)(soureNor.Signal.Size.AlongX), (int)(soureNor.Signal.Size.AlongY),
                (int)(soureNor.Signal.Size.Width), (int)(soureNor.Signal.Size.Height), ls_nTopLeft - 1);
        }

        /// <summary>
        /// 区域拆分
        /// </summary>
        public static object Area_Devide(object data)
        {
            // The argument is expected to be object[] { int wall, area window view model, int
            // ls_nBizhi }. The wall number is sent unchanged and ls_nBizhi is sent last.
            object[] values = (object[])data;

            int ls_nWall = (int)values[0];
            BaseWindowViewModel soureArea = (BaseWindowViewModel)values[1];

            int ls_nBizhi = (int)values[2];

            // Width and height get the same three-then-one decimal rounding and 1920 by 1080
            // scaling as ToOpenAREAWindow, so PerW 0.4962 becomes 960. No position is sent.
            double perW = (Math.Round(soureArea.PerW, 3));
            double perH = (Math.Round(soureArea.PerH, 3));

            perW = (Math.Round(perW, 1));
            perH = (Math.Round(perH, 1));

            int? ls_nInput = 0;
            if (soureArea.Signal.Type == "Mode_Quad" || soureArea.Signal.Type == "Mode_New")
            {
                if (soureArea.Signal.Parent != null)
                {
                    ls_nInput = soureArea.Signal.Parent.Index;
                }
                else
                {
                    ls_nInput = soureArea.Signal.Index;
                }
            }
            else
            {
                ls_nInput = soureArea.Signal.Index;
            }

            return new AreaDevide(ls_nWall, soureArea.Index - 1, (int)ls_nInput,
            (int)(soureArea.Signal.Size.AlongX), (int)(soureArea.Signal.Size.AlongY),
             (int)(soureArea.Signal.Size.Width), (int)(soureArea.Signal.Size.Height),
            (int)((perW) * 1920), (int)((perH) * 1080), ls_nBizhi);
        }




        //* * * * * * *** Scene ****** * * ** * * * * */
        /// <summary>
        /// 创建场景
        /// </summary>
        public static object ToCreateScene(object data)
        {
            // The argument must be an int[] of exactly two elements, wall then scene, sent without
            // lowering. Any other length returns null, and an object[] throws
            // InvalidCastException.
            int[] values = (int[])data;
            if (values.Length == 2)
            {
                int wallIndex = values[0];
                int sceneIndex = values[1];

                return new CMDCreateScene(wallIndex, sceneIndex);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 保存场景
        /// </summary>
        public static object ToSaveScene(object data)
        {
            // This follows the same two-element int[] contract as ToCreateScene.
            int[] values = (int[])data;
            if (values.Length == 2)
            {
                int wallIndex = values[0];
                int sceneIndex = values[1];

                return new CMDSaveScene(wallIndex, sceneIndex);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 调用场景
        /// </summary>
        public static object ToCallScene(object data)
        {
            // This method takes an object[] of boxed ints instead of an int[]. The first two
            // elements are copied into a two-element array. Fewer than two elements throws
            // IndexOutOfRangeException, and extra elements are ignored.
            object[] values = (object[])data;
            int[] xyz = new int[2];
            xyz[0] = (int)values[0];
            xyz[1] = (int)values[1];

            if (xyz.Length == 2)
            {
                int wallIndex = xyz[0];
                int sceneIndex = xyz[1];
                return new CMDCallScene(wallIndex, sceneIndex);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 删除场景
        /// </summary>
        public static object ToDeleteScene(object data)
        {
            // This follows the same two-element int[] contract as ToCreateScene.
            int[] values = (int[])data;
            if (values.Length == 2)
            {
                int wallIndex = values[0];
                int sceneIndex = values[1];

                return new CMDDeleteScene(wallIndex, sceneIndex);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 读场景
        /// </summary>
        public static object ToReadScene(object data)
        {
            // The argument must be a boxed int, which is sent as it is.
            return new CMDReadScene((int)data);
        }

        /// <summary>
        /// 场景同步
        /// </summary>
        public static object ToSceneSync(object data)
        {
            // The argument is an object[] of two boxed ints, wall then scene. Any other length
            // returns null.
            object[] values = (object[])data;
            if (values.Length == 2)
            {
                int wallIndex = (int)values[0];
                int sceneIndex = (int)values[1];

                return new CMDSceneSync(wallIndex, sceneIndex);
            }
            else
            {
                return null;
            }
        }


        



        //* * * * * *** Input ****** * * ** * * * * */
        /// <summary>
        /// 读输入通道的具体信息
        /// </summary>
        public static object ToReadInputChannel(object data)
        {
            // The argument is a boxed int channel number, which is sent as it is without lowering.
            return new CMDReadInputChannel((int)data);
        }

        /// <summary>
        /// 设置输入通道的具体信息
        /// </summary>
        public static object ToChangeInputParas(object data)
        {
            // The method returns null when the signal, its Video or its Size is missing. The
            // signal Index is sent without lowering, unlike window and wall indices.
            BaseSignalViewModel source = (BaseSignalViewModel)data;

            if (source == null)
            {
                return null;
            }

            SignalVideo video = source.Video;

            if (video == null)
            {
                return null;
            }

            SignalSize size = source.Size;

            if (size == null)
            {
                return null;
            }

            return new CMDChangeInputParas(source.Index, video.Contrast, video.Brightness, video.Freq, video.Phase, size.AlongX, size.AlongY, size.Width, size.Height);
        }

        /// <summary>
        /// 重置输入通道的具体信息
        /// </summary>
        public static object ToResetVGAInput(object data)
        {
            // The argument must be a boxed int.
            return new CMDResetVGAInput((int)data);
        }

        /// <summary>
        /// 获取VGA信号分辨率
        /// </summary>
        public static object ToGetSignalResolution(object data)
        {
            // The argument must be a boxed int.
            return new CMDGetSignalResolution((int)data);
        }




        //* * * * * *** 上层地图 ****** * * ** * * * * */

        /// <summary>
        /// 创建窗口模型
        /// </summary>
        public static object ToCreateSignalModel(object data)
        {
            // The method returns null when the signal, its Video or its Size is missing. Parent
            // must be non-null, because its Index is read directly.
            BaseSignalViewModel source = (BaseSignalViewModel)data;

            if (source == null)
            {
                return null;
            }

            if (source.Video == null)
            {
                return null;
            }

            SignalSize size = source.Size;

            if (size == null)
            {
                return null;
            }

            return new CMDCreateSignalModel(source.Parent.Index, source.Index, size.AlongX, size.AlongY, size.Width, size.Height, source.Name);
        }

        /// <summary>
        /// 删除窗口模型
        /// </summary>
        public static object ToDeleteSignalModel(object data)
        {
            // This reads the ParentIndex property instead of going through Parent, so only the
            // source itself must be non-null.
            BaseSignalViewModel source = (BaseSignalViewModel)data;

            if (source == null)
            {
                return null;
            }

            return new CMDDeleteSignalModel(source.ParentIndex, source.Index);
        }

        /// <summary>
        /// 创建窗口同步
        /// </summary>
        public static object ToSyncSignalModel(object data)
        {
            // The argument is ignored, and the command has no parameters.
            return new CMDSyncSignalModel();
        }




        //* * * * * * * 输出控制 * * * * * * */
        /// <summary>
        /// 设置输出通道映射
        /// </summary>
        public static object ToOutputMap(object data)
        {
            // The argument must be an int[] of exactly three elements: signal index, port category
            // and port index. Any other length returns null.
            int[] values = (int[])data;
            if (values.Length == 3)
            {
                int signalIndex = values[0];
                int portCategory = values[1];
                int portIndex = values[2];

                return new CMDOutputMap(signalIndex, portCategory, portIndex);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 设置输出通道业务白平衡
        /// </summary>
        public static object ToOutputWhitebalance(object data)
        {
            // The argument must be an int[] of exactly four elements: the port, then the red,
            // green and blue gains. Any other length returns null.
            int[] values = (int[])data;
            if (values.Length == 4)
            {
                int portIndex = values[0];
                int rGain = values[1];
                int gGain = values[2];
                int bGain = values[3];

                return new CMDOutputWhitebalance(portIndex, rGain, gGain, bGain);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取输出业务白平衡
        /// </summary>
        public static object ToOutputWhitebalanceGet(object data)
        {
            // The argument must be a boxed int port number.
            return new CMDOutputWhitebalanceGet((int)data);
        }

        /// <summary>
        /// 设置输出通道默认背景参数
        /// </summary>
        public static object ToOutputBackgdset(object data)
        {
            // The argument must be an int[] of exactly four elements: the port, then R, G and B.
            // Any other length returns null.
            int[] values = (int[])data;
            if (values.Length == 4)
            {
                int portIndex = values[0];
                int R = values[1];
                int G = values[2];
                int B = values[3];

                return new CMDOutputBackgdset(portIndex, R, G, B);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        ///  获取输出默认背景参数
        /// </summary>
        public static object ToOutputBackgdparaGet(object data)
        {
            // The argument must be a boxed int port number.
            return new CMDOutputBackgdparaGet((int)data);
        }

        /// <summary>
        /// 查找输出通道
        /// </summary>
        public static object ToFindOut(object data)
        {
            // The argument must be an int[] of exactly two elements: screen wall index, then port
            // index. Any other length returns null.
            int[] values = (int[])data;
            if (values.Length == 2)
            {
                int nScreenWallIndex = values[0];
                int nPortIndex = values[1];

                return new CMDFindOut(nScreenWallIndex, nPortIndex);
            }
            else
            {
                return null;
            }
        }

        



        /// <summary>
        /// 输出支持分辨率
        /// </summary>
        public static object ToOutputTestSrc(object data)
        {
            // The argument must be an int[] of exactly six elements. The command is a
            // background-set command built from the port in element 0 and R, G and B in elements 3
            // to 5.
            int[] values = (int[])data;
            if (values.Length == 6)
            {
                int portIndex = values[0];
                int indexMode = values[1];
                int selIndex = values[2];
                int R = values[3];
                int G = values[4];
                int B = values[5];

                //CMD_OUTPUT_BACKGDSET
                return new CMDOutputBackgdset(portIndex, R, G, B);
            }
            else
            {
                return null;
            }
        }



        //* * * * * * * 系统状态 * * * * * * */
        /// <summary>
        /// 获取墙参数
        /// </summary>
        public static object ToQueryWallInfo(object data)
        {
            // The argument must be a boxed int wall number.
            return new CMDQueryWallInfo((int)data);
        }

        /// <summary>
        /// 获取系统输入源列表
        /// </summary>
        public static object ToQuerySrcInfo(object data)
        {
            // The argument is ignored.
            return new CMDQuerySrcInfo();
        }

        /// <summary>
        /// 获取当前开窗列表
        /// </summary>
        public static object ToQueryWindowInfo(object data)
        {
            // The argument must be a boxed int.
            return new CMDQueryWindowInfo((int)data);
        }

        /// <summary>
        /// 获取网络参数
        /// </summary>
        public static object ToQueryNetInfo(object data)
        {
            // The argument is ignored.
            return new CMDQueryNetInfo();
        }

        /// <summary>
        /// 获取系统时间
        /// </summary>
        public static object ToQueryTimeInfo(object data)
        {
            // The argument is ignored.
            return new CMDQueryTimeInfo();
        }

        /// <summary>
        /// 查询软硬件版本号
        /// </summary>
        public static object ToQueryVerInfo(object data)
        {
            int[] values = (int[])data;
            return null;
        }




        //* * * * *时间*  /
        /// <summary>
        /// 设置时间
        /// </summary>
        public static object ToTimeSet(object data)
        {
            int[] values = (int[])data;
            // The argument must be an int[] of exactly eight elements in the order time, data_mon,
            // data_day, data_year, time_hour, time_min, time_sec, week_day. Month comes before day
            // and year is fourth. Any other length returns null.
            if (values.Length == 8)
            {
                int time = values[0];
                int data_mon = values[1];
                int data_day = values[2];
                int data_year = values[3];
                int time_hour = values[4];
                int time_min = values[5];
                int time_sec = values[6];
                int week_day = values[7];

                return new CMDTimeSet(time, data_mon, data_day, data_year, time_hour, time_min, time_sec, week_day);
            }
            else
            {
                return null;
            }
        }





        //***** 电源 ***//
        public static object ToCheckPowerRead(object data)
        {
            // The caller builds this command itself, and the method only casts it back, throwing
            // InvalidCastException for any other object type. The font, picture, rolling and
            // public-area methods below follow the same pass-through pattern.
            return (CMDCheckPowerRead)data;
        }





        //***** 温度 ****//
        public static object ToReadTemper(object data)
        {
            // This is a pass-through cast, like ToCheckPowerRead.
            return (CMDReadTemper)data;
        }

        public static object ToTemperSet(object data)
        {
            // The argument must be a boxed int.
            return new CMDTemperSet((int)data);

        }

        //***** 蜂鸣器****//

        public static object ToBeepSet(object data)
        {
            // The argument must be a boxed bool. A boxed int throws InvalidCastException.
            return new CMDBeepSet((bool)data);
        }

        //***** 定时开机/关机 ***//

        public static object ToTimeOnOffSet(object data)
        {
            // The argument must be an int[] of exactly six elements in the order nHour, nMinute,
            // nOnOff, nValid, nPwrOnSig, nPwrOnMode. Any other length returns null.
            int[] values = (int[])data;
            if (values.Length == 6)
            {
                int nHour = values[0];
                int nMinute = values[1];
                int nOnOff = values[2];
                int nValid = values[3];
                int nPwrOnSig = values[4];
                int nPwrOnMode = values[5];

                return new CMDTimeOnOffSet(nHour, nMinute, nOnOff, nValid, nPwrOnSig, nPwrOnMode);
            }
            else
            {
                return null;
            }
        }

        public static object ToGetTimeOnOff(object data)
        {
            // The argument must be a boxed int.
            return new CMDGetTimeOnOff((int)data);
        }




        public static object ToStandByWake(object data)
        {
            // The argument must be a boxed int.
            return new CMDStandByWake((int)data);
        }

        public static object ToControlTypeSet(object data)
        {
            // The argument must be a boxed int.
            return new CMDControlTypeSet((int)data);
        }

        public static object ToControlTypeRead(object data)
        {
            // The argument is ignored, and a parameterless CMDTypeAsk is returned.
            return new CMDTypeAsk();
        }




        //字体 
        public static object ToFontSend(object data)
        {
            // Each font method is a pass-through cast of a command built by the caller.
            return (CMDFontSend)data;
        }

        public static object ToGetFontChar(object data)
        {
            return (CMDGetFontChar)data;
        }
        public static object ToGetFontAttrAck(object data)
        {
            return (CMDGetFontAttrAck)data;
        }
        public static object ToFontSet(object data)
        {
            return (CMDFontSet)data;
        }





        /// <summary>
        /// This builds the same command as ToStandByWake but returns it as CMDStandByWake rather
        /// than object.
        /// </summary>
        public static CMDStandByWake ToStand(object nWakeSleep)
        {
            return new CMDStandByWake((int)nWakeSleep);
        }

        /// <summary>
        /// This is a pass-through cast, like the font methods.
        /// </summary>
        public static object ToBitDel(object data)
        {
            return (CMDBitDel)data;
        }

        /// <summary>
        /// The picture and rolling methods from here on are pass-through casts, each of which
        /// throws InvalidCastException if given another command type.
        /// </summary>
        public static object ToPicSet(object data)
        {
            return (CMDPicSet)data;
        }
        public static object ToPicLock(object data)
        {
            return (CMDPicLock)data;
        }
        public static object ToPicMode(object data)
        {
            return (CMDPicMode)data;
        }

        public static object ToPicOpen(object data)
        {
            return (CMDPicOpen)data;
        }

        public static object ToPicShut(object data)
        {
            return (CMDPicShut)data;
        }


        public static object ToPicInf(object data)
        {
            return (CMDPicInf)data;
        }
        public static object ToRollenSet(object data)
        {
            return (CMDRollenSet)data;
        }
        public static object ToRollOpen(object data)
        {
            return (CMDRollOpen)data;
        }
        public static object ToSetRollingMarquee(object data)
        {
            return (CMDSetRollingMarquee)data;
        }
        public static object ToGetRollAttr(object data)
        {
            return (CMDGetRollAttr)data;
        }




        /// <summary>
        /// These pass-through casts cover the public-area command types that ToOpenAREAWindow,
        /// ToMoveAREAWindow, ToSwitchAREAWindow, ToZindexChangeAREAWindow and ToCloseAREAWindow
        /// construct from view models.
        /// </summary>
        public static object ToPublicAreaOpenWindow(object data)
        {
            return (PublicAreaOpenWindow)data;
        }
        public static object ToPublicAreaMoveWindow(object data)
        {
            return (PublicAreaMoveWindow)data;
        }
        public static object ToPublicAreaSwitchWindow(object data)
        {
            return (PublicAreaSwitchWindow)data;
        }
        public static object ToPublicAreaChangeWinZ(object data)
        {
            return (PublicAreaChangeWinZ)data;
        }
        public static object ToPublicAreaCloseWindow(object data)
        {
            return (PublicAreaCloseWindow)data;
        }
        


    }
}
