using Caliburn.Micro;

namespace DMS.Splice
{
    /// <summary>
    /// An entry of a wall's window list. The entry stays while its window model may be replaced
    /// by one of another kind (Walls.SwitchWindow).
    /// </summary>
    public class WindowViewModelProperty : PropertyChangedBase
    {
        private BaseWindowViewModel wndModel;
        public BaseWindowViewModel WndModel
        {
            get { return wndModel; }
            set { wndModel = value; NotifyOfPropertyChange(() => WndModel); }
        }

        /// <summary>
        /// For a window kept in a scene: the scene's index and its wall's index.
        /// </summary>
        public int SceneIndex { get; set; }
        public int Parentwallindex { get; set; }
    }
}
