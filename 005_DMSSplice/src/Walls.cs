/*
 * Builds window view models by kind. NewWindow maps a protocol type string to a WindowType.
 * NewWindowByType looks that type's name up in the static WndTypeList and creates an instance by
 * reflection. SwitchWindow creates a window of another kind the same way and copies the old
 * window's identity, layout and state into it through CopyToNewWindow. Both factory paths return
 * null when no class is registered for the requested WindowType.
 */
using System;
using System.Collections;
using System.Windows;
using DMS.Module;

namespace DMS.Splice
{
    /// <summary>
    /// 窗口创建集合类，根据协议 创建窗口对象
    /// </summary>
    public class Walls
    {
        /// <summary>
        /// Keys are WindowType names as produced by ToString and values are System.Type objects.
        /// Nothing here fills the table, so it must be populated before any window is created.
        /// </summary>
        public static Hashtable WndTypeList = new Hashtable();

        /// <summary>
        /// 根据协议中的窗口类型，新建窗口对象
        /// </summary>
        /// <param name="WType"></param>
        /// <returns></returns>
        public static BaseWindowViewModel NewWindow(string WType)
        {
            // WType must not be null, because it is lower-cased before matching. This makes "HDMI"
            // and "hdmi" give the same window.
            BaseWindowViewModel wnd = null;
            //按类型判断，返回正常窗口或者特效窗口
            switch (WType.ToLowerInvariant())
            {
                // 正常4个的处理；
                case "vga":
                    wnd = NewWindowByType(WindowType.Normal);
                    break;
                case "ypbpr":
                    wnd = NewWindowByType(WindowType.Normal);
                    break;
                case "hdmi":
                    wnd = NewWindowByType(WindowType.Normal);
                    break;
                case "dvi":
                    wnd = NewWindowByType(WindowType.Normal);
                    break;
                case "cvbs_q":
                    wnd = NewWindowByType(WindowType.Normal);
                    break;
                case "sdi":
                    wnd = NewWindowByType(WindowType.Normal);
                    break;
                case "mode_new":
                    wnd = NewWindowByType(WindowType.Normal);
                    break;
                case "mode":
                    wnd = NewWindowByType(WindowType.Normal);
                    break;
                case "mode_quad":
                    wnd = NewWindowByType(WindowType.Normal);
                    break;
                case "area":
                    // "area" and "card" give overlay-card windows, while "ip" and "ip_mode" give
                    // IP windows.
                    wnd = NewWindowByType(WindowType.OverlayCard);
                    break;
                case "4k":
                    wnd = NewWindowByType(WindowType.Normal);
                    break;
                case "card":
                    wnd = NewWindowByType(WindowType.OverlayCard);
                    break;
                case "ip":
                    wnd = NewWindowByType(WindowType.IP);
                    break;
                case "android":
                    wnd = NewWindowByType(WindowType.Normal);
                    break;
                case "echo":  // vmix的窗口类型，虚拟显示
                    wnd = NewWindowByType(WindowType.ECHO);
                    break;
                case "ip_mode":
                    wnd = NewWindowByType(WindowType.IP);
                    break;
                // Any unlisted type, including an empty string, falls back to a normal window.
                default:
                    wnd = NewWindowByType(WindowType.Normal);
                    break;
            }

            return wnd;
        }
        /// <summary>
        /// 转换窗口类型
        /// </summary>
        /// <param name="wndType"></param>
        /// <param name="oldWnd"></param>
        /// <returns></returns>
        public static BaseWindowViewModel SwitchWindow(WindowType wndType, BaseWindowViewModel oldWnd)
        {
            BaseWindowViewModel wnd = null;
            // For example, WindowType.IP looks up the key "IP".
            String type = wndType.ToString();

            Object objType = WndTypeList[type];
            if (objType != null)
            {
                // 创建对象！！！
                wnd = (BaseWindowViewModel)Activator.CreateInstance((Type)objType);
                // This copy runs only when a class is registered. If none is, null is returned and
                // oldWnd is not read.
                CopyToNewWindow(oldWnd, ref wnd);
            }

            return wnd;
        }


        /// <summary>
        /// 窗口切换时，记录之前信号状态
        /// </summary>
        /// <param name="oldwnd"></param>
        /// <param name="newwnd"></param>
        private static void CopyToNewWindow(BaseWindowViewModel oldwnd, ref BaseWindowViewModel newwnd)
        {
            // oldWnd and its ParentWall must be non-null. The mediator and parent are shared with
            // the new window, not cloned.
            newwnd.UUID = oldwnd.UUID;
            newwnd.ParentWall = oldwnd.ParentWall;
            newwnd.Mode = oldwnd.Mode;
            newwnd.mediator = oldwnd.mediator;

            newwnd.Index = oldwnd.Index;
            newwnd.Zindex = oldwnd.Zindex;
            newwnd.IsEnabled = oldwnd.IsEnabled;
            newwnd.IsSelected = oldwnd.IsSelected;
            newwnd.IsVisible = oldwnd.IsVisible;
            newwnd.IsWndLock = oldwnd.IsWndLock;

            newwnd.SpanHNum = oldwnd.SpanHNum;
            newwnd.SpanVNum = oldwnd.SpanVNum;

            // ScaleFactor comes from the parent wall's scaleFactor rather than the old window's
            // own value.
            newwnd.ScaleFactor = oldwnd.ParentWall.scaleFactor;
            newwnd.WndSizeDataSend = oldwnd.WndSizeDataSend;
            newwnd.WndSizeDisplayed = oldwnd.WndSizeDisplayed;
        }

        /// <summary>
        /// 根据窗口类型，返回对应的子窗口对象
        /// </summary>
        /// <param name="wndType"></param>
        /// <returns></returns>
        private static BaseWindowViewModel NewWindowByType(WindowType wndType)
        {
            BaseWindowViewModel wnd = null;
            String type = wndType.ToString();

            // The registered type needs a public parameterless constructor for
            // Activator.CreateInstance. It must also derive from BaseWindowViewModel, or the cast
            // fails.
            Object objType = WndTypeList[type];
            if (objType != null)
            {
                // 创建对象！！！
                wnd = (BaseWindowViewModel)Activator.CreateInstance((Type)objType);
            }
            return wnd;
        }
    }

}
