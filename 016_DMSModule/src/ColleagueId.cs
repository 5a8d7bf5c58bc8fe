namespace DMS.Module
{
    /// <summary>
    /// The colleagues that DMS.Communicate answers directly, by the Mode they register under, and
    /// the codes a wall read from the database sends the pane.
    /// </summary>
    public enum ColleagueId
    {
        ID_StatusBar = (int)MainModes.StatusBar,
        ID_SystemInfo = (int)MenuSettingModes.AdvanceSeeting,
        ID_Temper = (int)MenuSettingModes.TemperatureSet,
        /// <summary>
        /// The pane, and what a wall read from the database hands it: the wall's windows, the
        /// end of a wall's scenes, a wall's scenes to the scene module.
        /// </summary>
        SCREENWALL = (int)MainModes.SplicePane,
        SCREENWALL_WINDOW = (int)SplicePaneModes.Full_SceneWnd,
        SCREENWALL_SURFACE = (int)SplicePaneModes.Close_Wait,
        SCREEN_SCENE = (int)SceneModes.Scene_ScreenWall_SelectionChanged,
    }
}
