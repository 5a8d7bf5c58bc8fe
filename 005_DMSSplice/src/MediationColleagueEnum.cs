using DMS.Module;

namespace DMS.Splice
{
    /// <summary>
    /// The colleague a wall tells of its selected window: the status bar, which also gets the
    /// wall's mouse position (BaseWallViewModelProperty.MousePoint).
    /// </summary>
    public enum MediationColleagueEnum
    {
        MediationColleagueBase = (int)MainModes.StatusBar
    }
}
