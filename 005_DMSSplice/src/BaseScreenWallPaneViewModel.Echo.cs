// Stand-in for the echo card, a capture box that plays signals back into the windows and the
// preview list. The device is not rebuilt: these calls change no picture, so the pane's code runs
// without one. IsUsedEchoCard stays false unless a caller sets it.
namespace DMS.Splice
{
    public partial class BaseScreenWallPaneViewModel
    {
        /// <summary>
        /// Connects to every echo card.
        /// </summary>
        public virtual void Connected_All_EchoCards()
        {
            IsRuned_ECHO_Task = true;
        }

        /// <summary>
        /// Points the echo channels at the windows (ECHO) or the preview; count is how many are used.
        /// </summary>
        public virtual void Setting_ECHO_Channels_Switch(ECHOMODE mode, int count)
        {
        }

        /// <summary>
        /// Returns the echo channels to the preview list.
        /// </summary>
        public virtual void Setting_PVW_Switch()
        {
            Setting_ECHO_Channels_Switch(PvwMode, 0);
        }

        /// <summary>
        /// Plays the echo of source's signal back in target.
        /// </summary>
        public virtual void Switch_Wnd_SG_ECHO(BaseWindowViewModel source, BaseWindowViewModel target)
        {
        }

        /// <summary>
        /// Takes a signal off the preview list.
        /// </summary>
        public virtual void Delete_SG_FROM_DISPLAY_LIST(PVWDISPLAY display)
        {
        }
    }
}
