namespace DMS.Splice
{
    /// <summary>
    /// The splice pane: the walls of one controller, its signal tree and the echo card's preview.
    /// </summary>
    public partial class BaseScreenWallPaneViewModel : BaseScreenWallPaneViewModelProperty
    {
        /// <summary>
        /// Whether an echo card is used to play signals back in the windows and the preview.
        /// </summary>
        public bool IsUsedEchoCard { get; set; }

        /// <summary>
        /// Whether playback has been started.
        /// </summary>
        public bool IsStarted_ECHO { get; set; }

        /// <summary>
        /// Whether the echo cards are connected.
        /// </summary>
        public bool IsRuned_ECHO_Task { get; set; }

        /// <summary>
        /// Whether the preview list is open.
        /// </summary>
        public bool IsExpand_PVW { get; set; }

        /// <summary>
        /// Set while windows are opened in a batch; closing a window clears it.
        /// </summary>
        public bool IsNewBatchWnds { get; set; }

        /// <summary>
        /// What the echo channels show while the preview list is open.
        /// </summary>
        public ECHOMODE PvwMode { get; set; }

        /// <summary>
        /// The input with the given controller number, looked up under the signal tree's cards.
        /// </summary>
        public virtual BaseSignalViewModel Get_PVW_Drag_Signal(int id)
        {
            foreach (BaseSignalViewModel vm in SignalVMList)
            {
                foreach (BaseSignalViewModel child in vm.Children)
                {
                    if (child.Index == id)
                    {
                        return child;
                    }
                }
            }
            return null;
        }
    }
}
