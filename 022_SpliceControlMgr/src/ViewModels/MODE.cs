using DMS.Module;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The codes the left modules take: the scene module's (SpliceScenesViewModel.ReceiveMessage),
    /// each the code its sender uses (the scene settings, the controller's scene sync reply, the
    /// wall's scene picture and call), and the left modules' enable message, which is sent to the
    /// colleague of the same code.
    /// </summary>
    public static class MODE
    {
        public const int PANEL_CHANGEENABLE = (int)MainModes.LeftModule;
        public const int LM_SETLEFTMODULESENABLE = (int)MainModes.LeftModule;

        public const int SPLICECONTROL_MODULE_SPLICESCENE_SETSCENEPNG = (int)SceneModes.SceneSync;
        public const int SPLICECONTROL_MODULE_SPLICESCENE_SETSCENENAME = (int)SceneSettingModes.ModifyName;
        public const int SPLICECONTROL_MODULE_SPLICESCENE_SETSCENETOMAIN = (int)SceneModes.Scene_ScreenWall_SelectionChanged;
        public const int SPLICECONTROL_MODULE_SPLICESCENE_SETPICTURETOMAIN = (int)SceneModes.Scene_Picture;
        public const int SPLICECONTROL_MODULE_SPLICESCENE_DELECTSCENE = (int)SceneSettingModes.DeleteScene;
        public const int SPLICECONTROL_MODULE_SPLICESCENE_DELECTALLSCENE = (int)SceneSettingModes.DeleteAll;
        public const int SPLICECONTROL_MODULE_SPLICESCENE_SENDSCENETOPANEL = (int)SceneModes.Scene_Click_Picture;
        public const int SPLICE_SCENE_SETSCENEBACKGROUND = (int)SceneSettingModes.SceneSelete;
        public const int SPLICECONTROL_MODULE_SCREENSHOT_BUT_TOOLTIP = (int)SplicePaneModes.OpenContextualToolTip;
        /// <summary>
        /// Codes DataCenter has no action for count on from the scene base + 0x100.
        /// </summary>
        public const int SPLICECONTROL_MODULE_SPLICESCENE_BNTSYNCSCENE = (int)MainModes.Scene + 0x100;
        public const int SPLICE_SCENE_SETSCENECELLBACKGROUND = (int)MainModes.Scene + 0x102;
    }
}
