namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The type of ScenePollingViewModelProperty.PollView, a field nothing sets or reads.
    /// </summary>
    public class OneToOne
    {
    }
}
