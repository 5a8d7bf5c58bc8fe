using Caliburn.Micro;
using DMS.Splice;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// View model of the window property dialog (WindowPropertyView): the window's place, size,
    /// number and signal are put into the view's boxes by the caller, which reads them back when
    /// the dialog is confirmed.
    /// </summary>
    public class WindowPropertyViewModel : PropertyChangedBase
    {
        public WindowPropertyViewModel(BaseWallViewModel parentWall)
        {
            ParentWall = parentWall;
        }

        /// <summary>
        /// The wall of the window the dialog edits.
        /// </summary>
        public BaseWallViewModel ParentWall { get; set; }
    }
}
