using SQLite;

namespace DMS.Models
{
    /// <summary>
    /// 窗口
    /// </summary>
    public class BaseWindow
    {
        /// <summary>
        /// 唯一ID
        /// </summary>
        [PrimaryKey]
        public string uuid { get; set; }

        /// <summary>
        /// 所属大屏ID
        /// </summary>
        public string parentUUID { get; set; }

        /// <summary>
        /// 选中的通道
        /// </summary>
        public string signalUUID { get; set; }

        /// <summary>
        /// 是否马赛克  叠加窗用
        /// </summary>
        public bool isoverlayopen { get; set; }

        /// <summary>
        /// 是否马赛克  叠加窗用
        /// </summary>
        public bool ishave { get; set; }

        /// <summary>
        /// 原先绑定通道  换通道时用
        /// </summary>
        public string lastsignalUUID { get; set; }

        public int wndIndex { get; set; }

        public int zIndex { get; set; }

        public double left { get; set; }

        public double top { get; set; }

        public double width { get; set; }

        public double height { get; set; }

        public double Overlayheight { get; set; }

        public double wndDataLeft { get; set; }

        public double wndDataTop { get; set; }

        public double wndDataWidth { get; set; }

        /// <summary>
        /// The column name follows the property name as spelled here. Renaming the property changes
        /// the column, and existing rows no longer map to it.
        /// </summary>
        public double wndDataHeigth { get; set; }

        public bool isAREAWnd { get; set; }

        /// <summary>
        /// 场景
        /// </summary>
        public int SceneIndex { get; set; }

        /// <summary>
        /// 所属大屏
        /// </summary>
        public int parentwallIndex { get; set; }

        /// <summary>
        /// 所属大屏
        /// </summary>
        public string parenWndtuuid { get; set; }
    }

    /// <summary>
    /// 背景图像窗口
    /// </summary>
    public class BGWindow : BaseWindow
    {
        /// <summary>
        /// 唯一ID
        /// </summary>
        [PrimaryKey]
        public new string uuid { get; set; }

        /// <summary>
        /// 所属大屏ID
        /// </summary>
        public new string parentUUID { get; set; }

        /// <summary>
        /// 背景图像输出窗口编号
        /// </summary>
        public int winIndex { get; set; }

        
        /// <summary>
        /// 分割窗口的Idex编号
        /// </summary>
        public int outputIndex { get; set; }
    }

    /// <summary>
    /// 叠加窗口
    /// </summary>
    public class OverlayWindow : BaseWindow
    {
        /// <summary>
        /// px, py, pw and ph, together with areaUUID, exist only on the overlay window types, not
        /// on BaseWindow.
        /// </summary>
        public double px { get; set; }

        public double py { get; set; }

        public double pw { get; set; }

        public double ph { get; set; }

        public string areaUUID { get; set; }
    }

    /// <summary>
    /// 场景叠加窗口
    /// </summary>
    public class SceneOverlayWindow : BaseWindow
    {
        /// <summary>
        /// This class repeats OverlayWindow's members instead of deriving from it. sqlite-net names
        /// tables after the class, so scene overlays get a separate table, and a change to one
        /// class must be copied to the other.
        /// </summary>
        public double px { get; set; }

        public double py { get; set; }

        public double pw { get; set; }

        public double ph { get; set; }

        public string areaUUID { get; set; }
    }

    /// <summary>
    /// 场景窗口
    /// </summary>
    public class SceneWindow : BaseWindow
    {

    }

    /// <summary>
    /// 拼接窗口
    /// </summary>
    public class SpliceWindow : BaseWindow
    {

    }
}
