/*
 * Scene module of the left panel. The constructor gives it the identity that LeftModuleViewModel
 * matches against the saved layout, registers it with the mediator and fills its scene list.
 * ReceiveMessage routes each scene-related mediator message to the method that handles it.
 */
using DMS.Data;
using DMS.Module;
using DMS.Splice;
using PELRIMEX.MVVMUtils;
using SpliceControlMgr.Views.Scene;
using System;
using System.Linq;
using System.Windows;
using AppPath = DMS.Data.AppPath;

namespace SpliceControlMgr.ViewModels
{
    using SceneListIO = PELRIMEX.IO.SpliceControlIO;
    using SpliceCtrlIO = PELRIMEX.IO.SpliceControlIO;

    /// <summary>
    /// Ties this view model to SceneView under the "Modules" key through the View attribute.
    /// </summary>
    [View(typeof(SceneView), "Modules")]
    public class SpliceScenesViewModel : SpliceScenesViewModelFunc
    {
        public SpliceScenesViewModel(IMediator mediator,SplicePaneViewModel Parent)
        {
            // This is the key that LeftModuleViewModel.InitLeftModules compares with each saved
            // ModuleBase.uuid. Changing it leaves the module unmatched, and therefore hidden,
            // whenever a saved layout exists.
            UUID = "9463B988-4208-4147-8A3D-A41992A3C715";
            Name = "Splice_Scene";
            Ico = "Pack://application:,,,/SpliceControlMgrRC;Component/left/Mode.png";
            Mode = 263847936;
            this.mediator = mediator;
            mediator.Registor(this);

            // Set to the executable's base directory before InitSpliceSceneVMList runs.
            AppPath.AppDataPath = System.AppDomain.CurrentDomain.BaseDirectory;
            InitSpliceSceneVMList(this, Parent);
        }

        public override void ReceiveMessage(int mode, object data)
        {
            // Return and break act the same here, because nothing follows the switch. Modes not
            // listed are ignored.
            switch (mode)
            {
                case MODE.SPLICECONTROL_MODULE_SPLICESCENE_SETSCENEPNG:
                    SyncSene(data);
                    return;
                case MODE.SPLICECONTROL_MODULE_SPLICESCENE_BNTSYNCSCENE:
                    SyncSene_Clear();
                    return;
                case MODE.SPLICECONTROL_MODULE_SPLICESCENE_SETSCENENAME:
                    // A payload of any other type makes this cast throw.
                    SceneViewMode ItemClassm = (SceneViewMode)data;
                    ModifyName_Set(ItemClassm.Index, ItemClassm.Name, ItemClassm.ToolTip);
                    break;
                case MODE.SPLICECONTROL_MODULE_SPLICESCENE_SETSCENETOMAIN:
                    Scene_Set(data);
                    return;

                case MODE.SPLICECONTROL_MODULE_SPLICESCENE_SETPICTURETOMAIN:
                    Scene_Picture_Set(data);
                    break;

                case MODE.SPLICECONTROL_MODULE_SPLICESCENE_DELECTSCENE:
                    delete_scene(data);
                    break;

                case MODE.SPLICECONTROL_MODULE_SPLICESCENE_DELECTALLSCENE:
                    deleteall_scene(data);
                    break;

                case MODE.SPLICECONTROL_MODULE_SPLICESCENE_SENDSCENETOPANEL:
                    Scene_Click_Set(data);
                    break;
                case MODE.SPLICECONTROL_MODULE_SCREENSHOT_BUT_TOOLTIP:
                    OpenToolTipSet(data);
                    break;
                case MODE.SPLICE_SCENE_SETSCENEBACKGROUND:
                    SeleteSet(data);
                    break;
                // The message is accepted but does nothing.
                case MODE.SPLICE_SCENE_SETSCENECELLBACKGROUND:
                    break;
            }
        }
    }
}
