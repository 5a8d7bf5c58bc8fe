/*
 * Builds and tracks the left-hand module panel. InitLeftModules creates the signal tree, scene,
 * network video and programme view models and wires each one to a shared click handler. It puts
 * all four in AllModuleVMList and puts in ModuleVMList only those that the saved panel layout
 * marks as checked. The constructor runs this once and then selects the first visible module.
 * Later clicks move the selection through stvm_ModuleItemClicked, and SaveModulesToSQL writes
 * every module's state back through SpliceControlIO.SavePanel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using PELRIMEX.MVVMUtils;
using SpliceControlMgr.Views.Scene;
using DMS.Module;
using DMS.Models;

namespace SpliceControlMgr.ViewModels
{
    using IO = PELRIMEX.IO;
    public class LeftModuleViewModel : LeftModuleViewModelProperty
    {
        /// <summary>
        /// Replaced with a new instance on each InitLeftModules call, so a reference taken before a
        /// rebuild points at a module that is no longer in either list.
        /// </summary>
        public NetVideoViewModel moduleNetVideoVM;

        public LeftModuleViewModel(IMediator mpater, SpliceControlMgrMainViewModel controlvm)
            : base()
        {
            ParentVM = controlvm;
            mediator = mpater;
            Mode = MODE.PANEL_CHANGEENABLE;
            mediator.Registor(this);
            
            ModuleVMList.Clear();
            AllModuleVMList.Clear();
            SetModuleVMList(mpater);
        }

        public void ViewLoaded(object view)
        {

        }

        public override void ReceiveMessage(int mode, object data)
        {
            // Only the visible modules in ModuleVMList are enabled or disabled, and hidden ones
            // keep their state. The payload must be a boxed bool, or the unboxing cast throws.
            if (mode == MODE.LM_SETLEFTMODULESENABLE)
            {
                foreach (BaseModuleViewModel basevm in ModuleVMList)
                {
                    basevm.IsEnabled = (bool)data;
                }
            }
        }

        public void SetModuleVMList( IMediator mpater)
        {
            InitLeftModules(true);
            // When every saved module is unchecked, ModuleVMList is empty, nothing is selected and
            // SelectedModuleVM keeps its previous value.
            if (ModuleVMList == null || ModuleVMList.Count == 0)
                return;
            // The first visible module, in saved-entry order, starts as both selected and checked.
            ModuleVMList.First<BaseModuleViewModel>().IsSelect = true;
            ModuleVMList.First<BaseModuleViewModel>().IsChecked = true;
            SelectedModuleVM = ModuleVMList.First<BaseModuleViewModel>();
        }

        private void InitModuleVMSetting()
        {
            foreach(BaseModuleViewModel basevm in AllModuleVMList)
            {
                basevm.IsChecked = true;
                // Default order is the list position: signal tree 0, scenes 1, network video 2,
                // programmes 3.
                basevm.NIndex = AllModuleVMList.IndexOf(basevm);
            }
        }

        public void SaveModulesToSQL()
        {
            List<ModuleBase> lstModulesm = new List<ModuleBase>();
            // Unchecked modules are saved too, so their NIndex and hidden state survive the next
            // load.
            foreach (BaseModuleViewModel basevm in AllModuleVMList)
            {
               ModuleBase  modelm = basevm.ToModel();
               lstModulesm.Add(modelm);
            }

            IO.SpliceControlIO.SavePanel(lstModulesm);
        }

        /// <summary>
        /// Rebuilds all four modules each call, so handlers and instances from an earlier call are
        /// replaced.
        /// </summary>
        public void InitLeftModules(bool load = false)
        {
            AllModuleVMList.Clear();
            ModuleVMList.Clear();
            SpliceScenesViewModel stvm_Modules;
            List<ModuleBase> model = IO.SpliceControlIO.LoadPanel();
            SignalTreeViewModel stvm = new SignalTreeViewModel(mediator, ParentVM.SpliePaneVM);//spliepaneviewmodel
            

            stvm.ModuleItemClicked += new ModuleItemClickHandler(stvm_ModuleItemClicked);
            stvm_Modules = new SpliceScenesViewModel(mediator, ParentVM.SpliePaneVM);
            stvm_Modules.ModuleItemClicked += new ModuleItemClickHandler(stvm_ModuleItemClicked);

            moduleNetVideoVM = new NetVideoViewModel(mediator);
            moduleNetVideoVM.ModuleItemClicked += new ModuleItemClickHandler(stvm_ModuleItemClicked);
            // The programme module: the colleague the signal tree's IP list, the programme dialog
            // and the programme menus address (WinViewMode.Splice_VideoProg).
            VideoProgrammeViewModel moduleProgVM = new VideoProgrammeViewModel(mediator);
            moduleProgVM.ModuleItemClicked += new ModuleItemClickHandler(stvm_ModuleItemClicked);

            AllModuleVMList.Add(stvm);
            AllModuleVMList.Add(stvm_Modules);
            AllModuleVMList.Add(moduleNetVideoVM);
            AllModuleVMList.Add(moduleProgVM);


            // A saved layout takes priority. Each saved entry is matched to a module by UUID.
            // Checked modules are shown in saved-entry order, while unchecked ones only receive
            // their NIndex and stay hidden. Entries with an unknown UUID are skipped, and a module
            // with no saved entry is neither shown nor changed.
            if (model != null && model.Count > 0)
            {
                foreach (ModuleBase mobase in model)
                {
                  foreach (BaseModuleViewModel basevm in AllModuleVMList)
                    {
                        if (basevm.UUID == mobase.uuid)
                        {
                            if (mobase.IsChecked)
                            {
                                basevm.IsChecked = true;
                                basevm.NIndex = mobase.NIndex;
                                ModuleVMList.Add(basevm);
                            }
                            else
                            {
                                basevm.NIndex = mobase.NIndex;
                                basevm.IsChecked = false;
                            }
                        }
                    }
                 }
            }else if (load)
            {
                // With no saved layout and load set, all four modules are shown in list order and
                // that default is written back, so the next load takes the saved branch. With load
                // false, ModuleVMList stays empty.
                InitModuleVMSetting();
                ModuleVMList = new System.Collections.ObjectModel.ObservableCollection<BaseModuleViewModel>(AllModuleVMList);
                SaveModulesToSQL();
            }
        }

        private void LimitUserLeftModules()
        {
            List<DMS.Limits.EXPORT> lstActions = ParentVM.Parent.UserActions;
            if (lstActions != null && lstActions.Count > 0)
            {
                // Walks backwards so that RemoveAt does not shift entries not yet visited. It
                // stops above index 1, so the signal tree and scene modules are never removed. A
                // null or empty action list removes nothing.
                for (int i = AllModuleVMList.Count - 1; i > 1; i--)
                {
                    if (lstActions.FindIndex(e => e.Name == AllModuleVMList[i].Name)< 0)
                        AllModuleVMList.RemoveAt(i);
                }
            }
        }

        private void stvm_ModuleItemClicked(BaseModuleViewModel source)
        {
            if (source != null)
            {
                // Clicking the module that is already selected toggles its IsChecked, so two
                // clicks take it from checked to unchecked and back.
                if (source.UUID == SelectedModuleVM.UUID)
                {
                    source.IsChecked = !source.IsChecked;
                }
                else
                {
                    // Clears IsSelect on the first selected visible module only, and then the
                    // clicked module becomes selected and checked.
                    foreach (BaseModuleViewModel outvm in ModuleVMList)
                    {
                        if (outvm.IsSelect)
                        {
                            outvm.IsSelect = false;
                            break;
                        }
                    }
                    source.IsSelect = true;
                    source.IsChecked = true;
                }
                SelectedModuleVM = source;
            }
        }
    }
}
