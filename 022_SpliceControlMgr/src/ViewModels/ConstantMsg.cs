using DMS.Module;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The message codes of the scene polling and scene sync dialogs, as the mediator (MediatorPater)
    /// routes them: the scene settings colleague (MSG_MAIN_BASE) gets the controller's scene replies,
    /// the loop codes go to the controller, ROLL_OVER calls a scene on the pane, CLEAR_SCENE is the
    /// database colleague, which drops a wall's stored scenes before they are read back, and
    /// DISENABlED is the left modules' enable message (MODE.LM_SETLEFTMODULESENABLE).
    /// </summary>
    public enum ConstantMsg
    {
        MSG_MAIN_BASE = (int)MainModes.SceneSetting,
        MSG_MAIN_SYNSCENE = (int)SceneModes.ReadScene,
        MSG_MAIN_STARSYNSCENE = (int)SceneModes.SceneSync,
        MSG_MAIN_ROLL_OVER = (int)SceneSettingModes.OpenScene,
        MSG_MAIN_ENABLE_ROLL = (int)SceneSettingModes.StartLoopScene,
        MSG_MAIN_DISABLE_ROLL = (int)SceneSettingModes.StopLoopScene,
        MSG_MAIN_RECOVER_LIST = (int)SceneSettingModes.RestoreLoopScene,
        MSG_MAIN_CLEAR_SCENE = (int)MainModes.DataRW,
        MSG_MAIN_DISENABlED = MODE.LM_SETLEFTMODULESENABLE
    }
}
