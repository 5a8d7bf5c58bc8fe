// Stand-in for the echo card's playback in a window (see BaseScreenWallPaneViewModel.Echo.cs).
// The device is not rebuilt: no picture is added or released.
namespace DMS.Splice
{
    public partial class BaseWindowViewModelFunc
    {
        /// <summary>
        /// Starts playing the window's signal back in it; true when a playback was added.
        /// </summary>
        public virtual bool AddBackPlay()
        {
            return false;
        }

        /// <summary>
        /// Stops the playback in wnd (uuid is the window's UUID) and releases it.
        /// </summary>
        public virtual void DeleteBackPlay(BaseWindowViewModel wnd, string uuid)
        {
        }
    }
}
