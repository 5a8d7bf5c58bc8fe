namespace DMS.Module
{
    /// <summary>
    /// The colleagues that DMS.Communicate answers directly, by the Mode they register under.
    /// </summary>
    public enum ColleagueId
    {
        ID_StatusBar = (int)MainModes.StatusBar,
        ID_SystemInfo = (int)MenuSettingModes.AdvanceSeeting,
        ID_Temper = (int)MenuSettingModes.TemperatureSet,
    }
}
