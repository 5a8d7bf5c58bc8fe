using DMS.Module;

namespace DMS.Splice
{
    /// <summary>
    /// The messages a scene's and a signal's right-click items send: the scene ones are the scene
    /// settings' codes, which the mediator hands to the pane (open, save, edit) or to the scene
    /// module and the pane (delete, delete all); Data_Base is the database colleague.
    /// </summary>
    public enum SpliceMessage
    {
        Scene_OpenScene = (int)SceneSettingModes.OpenScene,
        Scene_SaveScene = (int)SceneSettingModes.SaveScene,
        Scene_EditScene = (int)SceneSettingModes.ModifyName,
        Scene_DeleteScene = (int)SceneSettingModes.DeleteScene,
        Scene_DeleteAll = (int)SceneSettingModes.DeleteAll,
        Scene_PollAddScene = (int)SceneModes.ScenePoll,
        Data_Base = (int)MainModes.DataRW,
        ProjectSignal_Delete = (int)SignalTreeModes.DeleteSignalModel,
        ProjectSignal_SelectRefresh = (int)SignalTreeModes.Selection
    }
}
